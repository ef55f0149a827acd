// Stand-in for JRO (Microsoft Jet and Replication Objects, the COM library msjro.dll): only
// JetEngine.CompactDatabase, which Freza calls on exit. It does not compact: it writes the
// database named by the source connection string to the file named by the destination one,
// and, like JRO, fails when that file already exists.
using System;
using System.Data.Common;
using System.IO;

namespace JRO
{
    public class JetEngine {
        public void CompactDatabase(string SourceConnection, string Destconnection) {
            File.Copy(DataSource(SourceConnection), DataSource(Destconnection), false);
        }

        /// <summary>
        /// The file named by "Data Source" in an OLE DB connection string.
        /// </summary>
        private static string DataSource(string connection) {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connection };
            return Convert.ToString(builder["Data Source"]);
        }
    }
}
