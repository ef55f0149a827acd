using System;
using System.Collections.Generic;

namespace JRO
{
    public class JetEngine {
        public void CompactDatabase(string SourceConnection, string Destconnection) { }
    }
}
