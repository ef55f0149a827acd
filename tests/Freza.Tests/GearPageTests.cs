using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Freza.Helper;
using Xunit;

namespace Freza.Tests
{
    /// <summary>
    /// What the gear page's option buttons and module choice rest on, read from the views and the
    /// database scripts as they ship.
    /// </summary>
    public class GearPageTests
    {
        internal static string Repo(string path)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "src", "Freza.csproj")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, path);
        }

        /// <summary>
        /// The rows a script inserts into a table, each by its column names (brackets and quotes
        /// dropped).
        /// </summary>
        internal static List<Dictionary<string, string>> Rows(string script, string table)
        {
            return Regex.Matches(script, @"INSERT INTO " + Regex.Escape(table) + @" \(([^)]*)\)\s*VALUES \(([^)]*)\)").Cast<Match>()
                .Select(m => Regex.Split(m.Groups[1].Value.Replace("[", "").Replace("]", ""), @",\s*")
                    .Zip(Regex.Split(m.Groups[2].Value.Replace("'", ""), @",\s*"), (c, v) => new { c, v }).ToDictionary(x => x.c, x => x.v))
                .ToList();
        }

        /// <summary>
        /// MVVM Light's RelayCommand&lt;T&gt; casts its parameter without converting it, so a
        /// parameter written as an attribute (a string) only fits a command of object or string.
        /// </summary>
        [Fact]
        public void TextCommandParameters_GoOnlyToCommandsOfObjectOrString()
        {
            string viewModels = string.Concat(Directory.GetFiles(Repo("src/ViewModel"), "*.cs").Select(File.ReadAllText));
            var wrong = new List<string>();
            foreach (string view in Directory.GetFiles(Repo("src/View"), "*.xaml"))
            {
                foreach (Match m in Regex.Matches(File.ReadAllText(view), "Command=\"\\{Binding (\\w+)\\}\"[^>]*?CommandParameter=\"([^{\"][^\"]*)\""))
                {
                    foreach (Match type in Regex.Matches(viewModels, "RelayCommand<(\\w+)> " + m.Groups[1].Value + "\\b"))
                    {
                        if (!new[] { "object", "Object", "string" }.Contains(type.Groups[1].Value))
                            wrong.Add(Path.GetFileName(view) + ": " + m.Groups[1].Value + " " + m.Groups[2].Value);
                    }
                }
            }
            Assert.Empty(wrong);
        }

        static double[] Modules(string table)
        {
            return Rows(File.ReadAllText(Repo("src/DB/FrezaDB.sql")), "Modules").Where(r => r["TableName"] == table)
                .Select(r => double.Parse(r["Module"], CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void ShippedModules_SnapToTheStandardSeriesAndAlwaysFindAHob()
        {
            double[] series = Modules("m0");
            Assert.Equal(2.5, CommonValues.NearestArrayValue_Get(series, 2.6));
            Assert.Equal(series.OrderBy(m => m), series);

            // Each hob module has a row of Tablica 1 and of Tablica 2, as hobGear_Get looks for them.
            var hobs = Rows(File.ReadAllText(Repo("src/DB/Hobs.sql")), "HobForGear")
                .Select(r => Tuple.Create(double.Parse(r["Modul"], CultureInfo.InvariantCulture), r["Tablica"])).ToList();
            double[] hobModules = Modules("RTable10_8");
            Assert.Equal(hobModules.OrderBy(m => m), hobModules);
            foreach (double m in series)
            {
                double nearest = CommonValues.NearestArrayValue_Get(hobModules, m);
                Assert.Contains(Tuple.Create(nearest, "1"), hobs);
                Assert.Contains(Tuple.Create(nearest, "2"), hobs);
            }
        }
    }
}
