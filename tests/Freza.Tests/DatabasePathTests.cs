using System.IO;
using Freza.Helper;
using Xunit;

namespace Freza.Tests
{
    public class DatabasePathTests
    {
        [Fact]
        public void PageDatabases_AreJetFilesInTheDbFolderBesideTheProgram()
        {
            string folder = Path.GetDirectoryName(typeof(CommonValues).Assembly.Location) + "\\DB\\";

            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + "SplineLine.mdb", CommonValues.ConnectionStringSplineLine);
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + "ArchimedWorm.mdb", CommonValues.ConnectionStringArchimedWorm);
        }
    }
}
