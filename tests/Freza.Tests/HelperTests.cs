using System.Collections.Generic;
using Freza.Helper;
using Xunit;

namespace Freza.Tests
{
    /// <summary>
    /// The shared rules of Helper/ that every hob page rests on.
    /// </summary>
    public class HelperTests
    {
        [Theory]
        [InlineData(4.5, 4.0)]   // between the last two values: the nearer one, not the last
        [InlineData(7.0, 8.0)]   // nearer the last value
        [InlineData(9.0, 8.0)]   // past the end: the last value
        [InlineData(0.5, 1.0)]   // before the start: the first value
        [InlineData(3.0, 4.0)]   // equally far from 2 and 4: the upper neighbour
        [InlineData(2.0, 2.0)]   // an exact hit
        public void NearestArrayValue_SnapsToTheNearestModule(double m, double expected)
        {
            Assert.Equal(expected, CommonValues.NearestArrayValue_Get(new double[] { 1, 2, 4, 8 }, m));
        }

        [Fact]
        public void NearestArrayValue_OfAnEmptyArrayIsZero()
        {
            Assert.Equal(0.0, CommonValues.NearestArrayValue_Get(new double[0], 3));
        }

        [Fact]
        public void Wrap_BreaksWordsIntoLinesOfTheGivenLength()
        {
            Assert.Equal(new List<string> { "aa bb", "cc" }, FrezaCommon.WrapToList("aa bb cc", 5));
            Assert.Equal("aa bb\ncc", FrezaCommon.Wrap("aa bb cc", 5));
            Assert.Empty(FrezaCommon.WrapToList("", 5));
            Assert.Equal("", FrezaCommon.Wrap("", 5));
            Assert.Equal("", FrezaCommon.Wrap("   ", 5));
        }

        [Fact]
        public void RemoveLastAND_DropsTheTrailingConjunctionOfACondition()
        {
            Assert.Equal("[Modul] = 2", CommonValues.RemoveLastAND("[Modul] = 2 AND "));
            Assert.Equal("[Modul] = 2", CommonValues.RemoveLastAND("[Modul] = 2"));
            Assert.Equal("[Modul] = 2", CommonValues.RemoveLastAND("[Modul] = 2 AND   "));
            Assert.Equal("ab", CommonValues.RemoveLastAND("ab"));
        }

        [Fact]
        public void ConvertToDataTable_MakesAColumnPerPropertyAndDbNullForNull()
        {
            var table = new List<Row> { new Row { Name = "a", Value = 1.5 }, new Row { Name = null, Value = null } }.ConvertToDataTable();

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(typeof(double), table.Columns["Value"].DataType);
            Assert.Equal("a", table.Rows[0]["Name"]);
            Assert.Equal(System.DBNull.Value, table.Rows[1]["Value"]);
        }

        public class Row
        {
            public string Name { get; set; }
            public double? Value { get; set; }
        }

        [Fact]
        public void HobGearWeight_IsTheSteelMassOfTheToothedDiscAndChamfersLessTheBore()
        {
            // 7.85e-6 kg/mm³ · π/4 · (50²·18 + 40²·2·1 − 22²·20) ≈ 0.2375 kg
            Assert.Equal(0.24, FrezaMath.HobGear_GetWeight(50, 20, 1, 22, 40));
        }
    }
}
