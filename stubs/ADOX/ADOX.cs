// Stand-in for ADOX (Microsoft ADO Ext. for DDL and Security, the COM library msadox.dll):
// only the members Freza calls. The catalog reads tables and columns through
// System.Data.OleDb (OleDbConnection.GetOleDbSchemaTable), and Columns.Append runs
// ALTER TABLE ... ADD COLUMN over the catalog's connection string.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace ADOX
{
    /// <summary>
    /// ADO data types. The values are those of ADO's DataTypeEnum, which are also the
    /// OleDbType values the schema rowset reports in DATA_TYPE.
    /// </summary>
    public enum DataTypeEnum { adEmpty = 0 }

    public class Column {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public int DefinedSize { get; set; }
    }

    public class ColumnClass : Column { }

    public class Columns : System.Collections.IEnumerable {
        private readonly string connectionString;
        private readonly string tableName;
        private List<Column> items;

        internal Columns(string connectionString, string tableName)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
        }

        /// <summary>
        /// Adds the column to the table in the database (ALTER TABLE ... ADD COLUMN).
        /// Item is a Column or a column name.
        /// </summary>
        public void Append(object Item, DataTypeEnum Type = DataTypeEnum.adEmpty, int DefinedSize = 0) {
            Column column = Item as Column;
            string name = (column != null) ? column.Name : Convert.ToString(Item);
            string sql = "ALTER TABLE [" + tableName + "] ADD COLUMN [" + name + "] " + JetType(Type, DefinedSize);
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            if (items != null)
            {
                items.Add(new ColumnClass { Name = name, Type = Type, DefinedSize = DefinedSize });
            }
        }

        public System.Collections.IEnumerator GetEnumerator() {
            if (items == null)
            {
                items = new List<Column>();
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    DataTable schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                    DataRow[] rows = schema.Select("", "ORDINAL_POSITION");
                    foreach (DataRow row in rows)
                    {
                        items.Add(new ColumnClass
                        {
                            Name = (string)row["COLUMN_NAME"],
                            Type = (DataTypeEnum)Convert.ToInt32(row["DATA_TYPE"]),
                            DefinedSize = (row["CHARACTER_MAXIMUM_LENGTH"] == DBNull.Value) ? 0 : Convert.ToInt32(row["CHARACTER_MAXIMUM_LENGTH"])
                        });
                    }
                }
            }
            return items.GetEnumerator();
        }

        /// <summary>
        /// Jet SQL type for an ADO data type.
        /// </summary>
        private static string JetType(DataTypeEnum type, int size)
        {
            switch ((int)type)
            {
                case 2: return "SHORT";                     // adSmallInt
                case 3: return "LONG";                      // adInteger
                case 4: return "SINGLE";                    // adSingle
                case 5: return "DOUBLE";                    // adDouble
                case 6: return "CURRENCY";                  // adCurrency
                case 7: return "DATETIME";                  // adDate
                case 11: return "BIT";                      // adBoolean
                case 17: return "BYTE";                     // adUnsignedTinyInt
                case 72: return "GUID";                     // adGUID
                case 131: return "DECIMAL";                 // adNumeric
                case 128:                                   // adBinary
                case 204:                                   // adVarBinary (Jet reports an OLE object as adBinary of size 0)
                    return (size > 0 && size <= 255) ? "BINARY(" + size + ")" : "LONGBINARY";
                case 205: return "LONGBINARY";              // adLongVarBinary
                case 203: return "MEMO";                    // adLongVarWChar
                default: return (size > 0 && size <= 255) ? "TEXT(" + size + ")" : "MEMO"; // adWChar, adVarWChar (Jet reports a memo as adWChar of size 0)
            }
        }
    }

    public class Table {
        private Columns columns;
        internal string ConnectionString;

        public string Name { get; set; }

        public Columns Columns {
            get {
                if (columns == null)
                {
                    columns = new Columns(ConnectionString, Name);
                }
                return columns;
            }
        }
    }

    public class Tables : System.Collections.IEnumerable {
        private readonly List<Table> items = new List<Table>();

        internal Tables(string connectionString)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                DataTable schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow row in schema.Rows)
                {
                    items.Add(new Table { Name = (string)row["TABLE_NAME"], ConnectionString = connectionString });
                }
            }
        }

        /// <summary>
        /// A table by name (or by index); as in ADOX, a name not in the catalog throws.
        /// </summary>
        public Table this[object Item] {
            get {
                if (Item is int)
                {
                    return items[(int)Item];
                }
                foreach (Table table in items)
                {
                    if (string.Equals(table.Name, Convert.ToString(Item), StringComparison.OrdinalIgnoreCase))
                    {
                        return table;
                    }
                }
                throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + Item);
            }
        }

        public System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Catalog {
        private Tables tables;
        private object activeConnection;

        /// <summary>
        /// The connection string of the database the catalog describes.
        /// </summary>
        public object ActiveConnection {
            get { return activeConnection; }
            set { activeConnection = value; tables = null; }
        }

        public void let_ActiveConnection(object pVal) { ActiveConnection = pVal; }

        public Tables Tables {
            get {
                if (tables == null)
                {
                    tables = new Tables(Convert.ToString(activeConnection));
                }
                return tables;
            }
        }
    }

    public class CatalogClass : Catalog { }
}
