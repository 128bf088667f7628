// Stand-in for ADOX 6.0 (Microsoft ADO Ext.), ADODB 6.0 and JRO 2.6 over Jet, on SQLite through Mono.Data.Sqlite (JetSql): only the members this program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ADOX
{
    public enum DataTypeEnum { adInteger = 3, adVarWChar = 202 }
    public enum ColumnAttributesEnum { adColNullable = 2 }

    public class Catalog
    {
        /// <summary>A connection string or an open ADODB.Connection.</summary>
        public object ActiveConnection { get; set; }

        internal string File
        {
            get
            {
                var cn = ActiveConnection as ADODB.Connection;
                return JetSql.DataSource(cn != null ? cn.ConnectionString : (string)ActiveConnection);
            }
        }

        /// <summary>Makes a new, empty .mdb and leaves its connection active; a file that exists is refused as Jet refuses it.</summary>
        public object Create(string connect)
        {
            if (System.IO.File.Exists(JetSql.DataSource(connect)))
                throw new IOException("データベースは既に存在します。");
            JetSql.Open(JetSql.DataSource(connect), true).Dispose();
            return ActiveConnection = new ADODB.Connection { ConnectionString = connect };
        }

        public Tables Tables { get { return new Tables(this); } }

        /// <summary>The stored queries.</summary>
        public List<View> Views
        {
            get
            {
                using (var c = JetSql.Open(File))
                    return JetSql.Rows(c, "SELECT Name FROM main.MSysQueries").Select(r => new View { Name = (string)r[0] }).ToList();
            }
        }
    }

    public class CatalogClass : Catalog { }

    public class Tables
    {
        readonly Catalog _cat;

        internal Tables(Catalog cat) { _cat = cat; }

        public void Append(Table t)
        {
            using (var c = JetSql.Open(_cat.File))
                JetSql.Exec(c, "CREATE TABLE [" + t.Name + "] (" + string.Join(", ", t.Columns.Select(col => "[" + col.Name + "] " + col.SqlType)) + ")");
        }
    }

    public class Table
    {
        public string Name { get; set; }
        public Columns Columns { get; } = new Columns();
    }

    public class TableClass : Table { }

    public class Columns : List<Column>
    {
        public void Append(string name, DataTypeEnum type, int size)
        {
            Add(new Column { Name = name, SqlType = JetSql.SqlType(type, size) });
        }

        public Column this[string name] { get { return Find(c => c.Name == name); } }
    }

    public class Column
    {
        public string Name { get; set; }
        internal string SqlType;
        /// <summary>SQLite columns are nullable as adColNullable asks.</summary>
        public ColumnAttributesEnum Attributes { get; set; }
    }

    public class View
    {
        public string Name { get; set; }
    }
}

namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; }

        public void Open(string connect, string userId, string password, int options)
        {
            JetSql.Open(JetSql.DataSource(connect)).Dispose();
            ConnectionString = connect;
        }

        /// <summary>Each call opens the file for itself, so there is nothing held to close.</summary>
        public void Close() { }
    }
}

namespace JRO
{
    public class JetEngine
    {
        /// <summary>Writes a compacted copy of the source file to the destination file.</summary>
        public void CompactDatabase(string sourceConnection, string destConnection)
        {
            JetSql.Compact(JetSql.DataSource(sourceConnection), JetSql.DataSource(destConnection));
        }
    }

    public class JetEngineClass : JetEngine { }
}
