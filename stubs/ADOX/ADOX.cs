using System;
using System.Collections.Generic;

namespace ADOX
{
    public enum DataTypeEnum { adEmpty = 0 }
    public class Column {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public int DefinedSize { get; set; }
    }
    public class ColumnClass : Column { }
    public class Columns : System.Collections.IEnumerable {
        public void Append(object Item, DataTypeEnum Type = DataTypeEnum.adEmpty, int DefinedSize = 0) { }
        public System.Collections.IEnumerator GetEnumerator() { return null; }
    }
    public class Table {
        public string Name { get; set; }
        public Columns Columns { get { return null; } }
    }
    public class Tables : System.Collections.IEnumerable {
        public Table this[object Item] { get { return null; } }
        public System.Collections.IEnumerator GetEnumerator() { return null; }
    }
    public class Catalog {
        public object ActiveConnection { get; set; }
        public void let_ActiveConnection(object pVal) { }
        public Tables Tables { get { return null; } }
    }
    public class CatalogClass : Catalog { }
}
