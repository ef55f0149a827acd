using System;
using System.Collections.Generic;

namespace Freza.Helper
{
    public class FrezaCommon
    {
        /// <summary>
        /// видає список слів довжиною maxLength.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static List<string> WrapToList(string source, int maxLength)
        {
            // Empty input returns an empty list, not a list holding one empty line. source must not be
            // null.
            if (source.Length == 0)
            {
                return new List<string>();
            }
            // Words are split on single spaces, so two spaces in a row give an empty word. A line
            // is flushed when its length plus the next word would exceed maxLength (an empty line never is,
            // so a first word longer than maxLength stands alone on the first line). The joining space is
            // not counted, so a line can reach maxLength + 1 characters. Example: "aa bb cc" with maxLength = 5
            // gives "aa bb" and "cc".
            string[] words = source.Split(new char[] { ' ' });
            List<string> lines = new List<string>();
            string line = "";
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                if (line.Length > 0 && (line.Length > maxLength || line.Length + word.Length > maxLength))
                {
                    lines.Add(line);
                    line = "";
                }
                if (line.Length > 0)
                {
                    line = line + " " + word;
                }
                else
                {
                    line += word;
                }
            }
            if (line.Length > 0)
            {
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// видає список слів довжиною maxLength. 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Wrap(string source, int maxLength)
        {
            if (source.Length == 0)
            {
                return string.Empty;
            }
            // Same line-breaking rule as WrapToList, but lines are joined with "\n": "aa bb cc"
            // with maxLength = 5 gives "aa bb\ncc".
            string[] words = source.Split(new char[] { ' ' });
            string result = string.Empty;
            string line = "";
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                if (line.Length > 0 && (line.Length > maxLength || line.Length + word.Length > maxLength))
                {
                    result = result + line + "\n";
                    line = "";
                }
                if (line.Length > 0)
                {
                    line = line + " " + word;
                }
                else
                {
                    line += word;
                }
            }
            if (line.Length > 0)
            {
                result = result + line + "\n";
            }
            // Drops the "\n" that was appended after the last line; text with no word (only
            // spaces) gives an empty string.
            return result.Substring(0, Math.Max(0, result.LastIndexOf("\n")));
        }

        /// <summary>
        /// Numbering starts at 1, so default(DrawingType), which is 0, matches no member.
        /// </summary>
        public enum DrawingType
        {
            HobGear = 1,
            HobSplineLine,
            HobArchimedWorm
        }
    }
}
