using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Freza.Tests
{
    public class HelpFileTests
    {
        /// <summary>
        /// The pages' help buttons open Help\EN.chm beside the program at the topic their view
        /// passes; the file's directory lists each topic as "/name".
        /// </summary>
        [Fact]
        public void HelpFile_ShipsBesideTheProgramWithEveryTopicAPageOpens()
        {
            string help = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "EN.chm"), Encoding.GetEncoding("iso-8859-1"));
            var topics = Directory.GetFiles(GearPageTests.Repo("src/View"), "*.xaml")
                .SelectMany(view => Regex.Matches(File.ReadAllText(view), "Command=\"\\{Binding HelpCommand\\}\" CommandParameter=\"(\\w+)\"").Cast<Match>())
                .Select(m => m.Groups[1].Value).ToList();

            Assert.Equal(3, topics.Count);
            Assert.All(topics, topic => Assert.Contains("/" + topic, help));
        }
    }
}
