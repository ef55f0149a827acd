using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Freza.Tests
{
    public class SqlStatementTests
    {
        /// <summary>
        /// Two forms Jet refuses, which made the spline page's shaft and hob saves fail: an INSERT
        /// without INTO, and an aggregate named after the column it aggregates.
        /// </summary>
        [Fact]
        public void ProgramSql_HasNoStatementJetRefuses()
        {
            string code = string.Concat(Directory.GetFiles(GearPageTests.Repo("src"), "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar)).Select(File.ReadAllText));

            Assert.Empty(Regex.Matches(code, "\"INSERT (?!INTO )[^\"]*\"", RegexOptions.IgnoreCase));
            Assert.Empty(Regex.Matches(code, @"(MAX|MIN|SUM|COUNT)\(\[?(\w+)\]?\) AS \[?\2\b", RegexOptions.IgnoreCase));
        }
    }
}
