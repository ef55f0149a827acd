using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Freza.Model;
using Xunit;

namespace Freza.Tests
{
    /// <summary>
    /// The input rules of the three pages, run through the models' own attributes and the
    /// validation base class as a property change raises them.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// Each model's own ErrorsChanged handler reports to a view model that needs WPF, which
        /// does not load here: it is taken off, so the test sees what the handler would get.
        /// </summary>
        static T WithoutViewHandler<T>(T model, List<string> changed) where T : ViewModelBase
        {
            typeof(ViewModelBase).GetField("ErrorsChanged", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(model, null);
            model.ErrorsChanged += (s, e) => changed.Add(e.PropertyName);
            return model;
        }

        [Fact]
        public void ShaftRangeRule_SetsAndClearsTheErrorOfTheProperty()
        {
            var changed = new List<string>();
            var shaft = WithoutViewHandler(new SplinedShaft(), changed);

            shaft.ShaftSplinesNumber = 2;

            Assert.True(shaft.HasErrors);
            string message = shaft.GetErrors("ShaftSplinesNumber").Cast<string>().Single();
            Assert.Contains("3", message);
            Assert.Contains("60", message);
            Assert.Equal(new[] { "ShaftSplinesNumber" }, changed);

            shaft.ShaftSplinesNumber = 2;   // the same error again: nothing changes
            Assert.Single(changed);

            shaft.ShaftSplinesNumber = 6;

            Assert.False(shaft.HasErrors);
            Assert.Null(shaft.GetErrors("ShaftSplinesNumber"));
            Assert.Equal(2, changed.Count);
        }

        [Fact]
        public void GearRangeRule_RejectsAModuleOutsideItsBounds()
        {
            var gear = WithoutViewHandler(new HobGearData.HobGear(), new List<string>());

            gear.Modul = 0;
            Assert.Contains("Modul", gear.Errors.Keys);

            gear.Modul = 100;   // the bounds are inclusive
            Assert.False(gear.HasErrors);
        }

        [Fact]
        public void WormRangeRule_RejectsAModuleOutsideItsBounds()
        {
            var worm = WithoutViewHandler(new ArchimedWormData(), new List<string>());

            worm.Modul = 100.5;
            Assert.Contains("Modul", worm.Errors.Keys);

            worm.Modul = 0.1;
            Assert.False(worm.HasErrors);
        }

        /// <summary>
        /// The worm page opens on the one row that ArchimedWorm.sql ships: each column goes to the
        /// model's property of that name, and the page shows no error.
        /// </summary>
        [Fact]
        public void WormStartingInput_PassesEveryRuleOfThePage()
        {
            var worm = WithoutViewHandler(new ArchimedWormData(), new List<string>());
            string script = File.ReadAllText(GearPageTests.Repo("src/DB/ArchimedWorm.sql"));

            foreach (var column in GearPageTests.Rows(script, "ArchimedWormHob").Single())
            {
                PropertyInfo property = typeof(ArchimedWormData).GetProperty(column.Key);
                if (property == null) continue;
                object value = property.PropertyType.IsEnum
                    ? Enum.ToObject(property.PropertyType, int.Parse(column.Value))
                    : Convert.ChangeType(column.Value, property.PropertyType, CultureInfo.InvariantCulture);
                property.SetValue(worm, value);
            }

            Assert.Empty(worm.Errors.Keys);
        }

        [Fact]
        public void SplineHobRangeRule_RejectsTooFewChipFlutes()
        {
            var hob = WithoutViewHandler(new HobSplinedShaft(), new List<string>());

            hob.HobChipFlute_zo = 2;
            Assert.Equal(new[] { "HobChipFlute_zo" }, hob.Errors.Keys.ToArray());

            hob.HobChipFlute_zo = 12;
            Assert.False(hob.HasErrors);
        }

        [Fact]
        public void SplineHobAccuracyClass_IsTheFlagLastSetTrue()
        {
            var hob = WithoutViewHandler(new HobSplinedShaft(), new List<string>());

            hob.HobAccuracyClassB = true;
            hob.HobAccuracyClassA = false;   // a radio button unchecked after B was checked
            Assert.Equal("B", hob.HobAccuracyClass);
        }

        /// <summary>
        /// The spline page opens on the last selection that SplineLine.sql ships: ShaftLoad finds
        /// shaft 1 by its id (no row answers its query by Z, Align and TypeCombine), and hob 1 is
        /// that shaft's hob and passes the hob's range rules (the pair rules need WPF).
        /// </summary>
        [Fact]
        public void SplineStartingInput_LoadsTheStartingShaftAndAValidHob()
        {
            string script = File.ReadAllText(GearPageTests.Repo("src/DB/SplineLine.sql"));
            var frzShaft = GearPageTests.Rows(script, "[_FrzShaft]");
            var selection = frzShaft.Single(r => r["AutoID"] == "0");
            var shaft = frzShaft.Single(r => r["AutoID"] == selection["Z"]);
            var hob = GearPageTests.Rows(script, "HobSplinedShaft").Single(r => r["ID"] == selection["Val"]);

            Func<Dictionary<string, string>, string, string> valueOf = (r, c) => r.ContainsKey(c) ? r[c] : "0";   // DEFAULT 0
            Assert.DoesNotContain(frzShaft, r => r["Z"] == selection["Z"] && valueOf(r, "Align") == selection["Align"] && valueOf(r, "TypeCombine") == selection["Access"]);
            Assert.True(Enum.IsDefined(typeof(SplinedShaft.ShaftAlignmentEnum), int.Parse(selection["Align"])));
            Assert.True(Enum.IsDefined(typeof(SplinedShaft.ShaftTypeJointEnum), int.Parse(selection["Access"])));
            Assert.Equal(new[] { selection["Val"], shaft["Z"], shaft["Di"], shaft["De"], selection["HobType"] },
                new[] { shaft["AutoID_Hob"], hob["Shaft_Z"], hob["Shaft_internal_d"], hob["Shaft_external_D"], hob["HobAccuracyClass"] });
            foreach (var column in hob)
                foreach (var range in typeof(HobSplinedShaft).GetProperty(column.Key)?.GetCustomAttributes<RangeAttribute>() ?? new RangeAttribute[0])
                    Assert.True(range.IsValid(double.Parse(column.Value, CultureInfo.InvariantCulture)), column.Key);
        }
    }
}
