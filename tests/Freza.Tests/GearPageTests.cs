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
            return Regex.Matches(File.ReadAllText(Repo("src/DB/FrezaDB.sql")), @"VALUES \(([\d.]+), '" + table + @"'\)")
                .Cast<Match>().Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void ShippedModules_SnapToTheStandardSeriesAndAlwaysFindAHob()
        {
            double[] series = Modules("m0");
            Assert.Equal(2.5, CommonValues.NearestArrayValue_Get(series, 2.6));
            Assert.Equal(series.OrderBy(m => m), series);

            // Each hob module has a row of Tablica 1 and of Tablica 2, as hobGear_Get looks for them.
            var hobs = Regex.Matches(File.ReadAllText(Repo("src/DB/Hobs.sql")), @"INSERT INTO HobForGear .* VALUES \(([\d.]+),.* (\d)\);")
                .Cast<Match>().Select(m => Tuple.Create(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), m.Groups[2].Value)).ToList();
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
