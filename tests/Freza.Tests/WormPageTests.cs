using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Freza.Tests
{
    public class WormPageTests
    {
        /// <summary>
        /// These worm fields' change handlers recompute the hob only while the flag that the
        /// field's LostFocus command sets stands, so they must run on LostFocus, after that command.
        /// (The b1 field's flag is set on GotFocus instead.)
        /// </summary>
        [Fact]
        public void EditedFields_RecomputeTheHobWhenLeft()
        {
            string view = File.ReadAllText(GearPageTests.Repo("src/View/HobArchimedWorm.xaml"));
            var wrong = new List<string>();
            foreach (Match box in Regex.Matches(view, "<TextBox x:Name=\"(\\w+)\"[^/]*?>.*?</TextBox>", RegexOptions.Singleline))
            {
                if (box.Groups[1].Value == "txtParameter3")
                    continue;
                // Each trigger's event name and its command, in the order they run.
                var triggers = Regex.Matches(box.Value, "EventName=\"(\\w+)\">\\s*<cmd:EventToCommand Command=\"\\{Binding (\\w+)\\}\"").Cast<Match>().ToList();
                int lostFocus = triggers.FindIndex(t => t.Groups[2].Value.StartsWith("LostFocus"));
                for (int i = 0; i < triggers.Count; i++)
                    if (triggers[i].Groups[2].Value.StartsWith("Change") && (triggers[i].Groups[1].Value != "LostFocus" || i < lostFocus))
                        wrong.Add(box.Groups[1].Value + ": " + triggers[i].Groups[1].Value + " " + triggers[i].Groups[2].Value);
            }
            Assert.Empty(wrong);
        }
    }
}
