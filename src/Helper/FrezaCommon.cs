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
            string[] n = source.Split(new char[] { ' ' });
            List<string> q = new List<string>();
            string b = "";
            string[] array = n;
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                if (b.Length > 0 && (b.Length > maxLength || b.Length + text.Length > maxLength))
                {
                    q.Add(b);
                    b = "";
                }
                if (b.Length > 0)
                {
                    b = b + " " + text;
                }
                else
                {
                    b += text;
                }
            }
            if (b.Length > 0)
            {
                q.Add(b);
            }
            return q;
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
            string[] n = source.Split(new char[] { ' ' });
            string text = string.Empty;
            string text2 = "";
            string[] array = n;
            for (int i = 0; i < array.Length; i++)
            {
                string text3 = array[i];
                if (text2.Length > 0 && (text2.Length > maxLength || text2.Length + text3.Length > maxLength))
                {
                    text = text + text2 + "\n";
                    text2 = "";
                }
                if (text2.Length > 0)
                {
                    text2 = text2 + " " + text3;
                }
                else
                {
                    text2 += text3;
                }
            }
            if (text2.Length > 0)
            {
                text = text + text2 + "\n";
            }
            // Drops the "\n" that was appended after the last line; text with no word (only
            // spaces) gives an empty string.
            text = text.Substring(0, Math.Max(0, text.LastIndexOf("\n")));
            return text;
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
