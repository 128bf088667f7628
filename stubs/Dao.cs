// Stand-in for Microsoft DAO 3.6 (Jet), on SQLite through Mono.Data.Sqlite (JetSql): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace dao
{
    public enum DatabaseTypeEnum { dbVersion40 = 64 }
    public enum RecordsetOptionEnum { dbRunAsync = 1024, dbConsistent = 32, dbInconsistent = 16 }
    public enum RecordsetTypeEnum { dbOpenDynaset = 2 }
    public enum LockTypeEnum { dbOptimistic = 3 }
    public enum DataTypeEnum { dbBoolean = 1, dbText = 10 }

    public class DBEngine
    {
        public List<Workspace> Workspaces { get; } = new List<Workspace> { new Workspace() };

        public void CompactDatabase(string src, string dst, object dstLocale, object options, object srcLocale)
        {
            // Locale and options are ignored in this stub, so the copy keeps the source's format;
            // DAO applies them to the new file.
            JetSql.Compact(src, dst);
        }
    }

    public class Workspace
    {
        public Database OpenDatabase(string name, object options, object readOnly, object connect)
        {
            // The options and read-only arguments are ignored here, so the file always opens
            // writable, where DAO honours a read-only request.
            return new Database(JetSql.Open(name));
        }
    }

    public class Database
    {
        internal readonly SqliteConnection Conn;

        internal Database(SqliteConnection c) { Conn = c; }

        /// <summary>
        /// Fixed in this stub; DAO reports the version of the opened file.
        /// </summary>
        public string Version { get { return "4.0"; } }

        public TableDefs TableDefs { get { return new TableDefs(this); } }

        public QueryDefs QueryDefs { get { return new QueryDefs(this); } }

        public TableDef CreateTableDef(string name, object attributes, object sourceTableName, object connect)
        {
            // Attributes, source table and connect string are dropped here and left null, unlike
            // DAO, which puts them on the new TableDef.
            return new TableDef(this, name, null, null);
        }

        /// <summary>Saves the query under its name (MSysQueries).</summary>
        public QueryDef CreateQueryDef(string name, string sql)
        {
            JetSql.Exec(Conn, "INSERT INTO MSysQueries (Name, SQL) VALUES (@p0, @p1)", name, sql);
            return new QueryDef(this, name, sql);
        }

        public void Execute(string sql, object options) { ExecuteSQL(sql); }

        public int ExecuteSQL(string sql)
        {
            using (var cmd = JetSql.Command(Conn, sql, new object[0])) return cmd.ExecuteNonQuery();
        }

        public Recordset OpenRecordset(string sql, object type, object options, object lockEdit)
        {
            var rs = new Recordset();
            using (var cmd = JetSql.Command(Conn, sql, new object[0]))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) rs.RecordCount++;
            return rs;
        }

        bool _closed;

        /// <summary>As DAO, a database closed already cannot be closed again.</summary>
        public void Close()
        {
            if (_closed) throw new InvalidOperationException("Object invalid or no longer set.");
            _closed = true;
            Conn.Dispose();
        }
    }

    /// <summary>Tables and linked tables (MSysLinks) of the file.</summary>
    public class TableDefs : List<TableDef>
    {
        readonly Database _db;

        internal TableDefs(Database db)
        {
            _db = db;
            foreach (object[] r in JetSql.Rows(db.Conn, "SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'"))
                Add(new TableDef(db, (string)r[0], "", null));
            foreach (object[] r in JetSql.Rows(db.Conn, "SELECT Name, Connect, SourceTableName FROM main.MSysLinks"))
                Add(new TableDef(db, (string)r[0], (string)r[1], (string)r[2]));
        }

        public TableDef this[string name]
        {
            get { return Find(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException("Item not found in this collection: " + name); }
        }

        public void Delete(string name)
        {
            if (JetSql.Exec(_db.Conn, "DELETE FROM main.MSysLinks WHERE Name = @p0", name) == 0)
                JetSql.Exec(_db.Conn, "DROP TABLE main.[" + name + "]");
        }

        /// <summary>Appends a linked table, once its source table is found.</summary>
        public void Append(TableDef t)
        {
            using (var src = JetSql.Open(JetSql.LinkFile(t.Connect)))
                if (JetSql.Rows(src, "SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = @p0", t.SourceTableName).Count == 0)
                    throw new InvalidOperationException("Table not found: " + t.SourceTableName);
            JetSql.Exec(_db.Conn, "INSERT INTO MSysLinks (Name, Connect, SourceTableName) VALUES (@p0, @p1, @p2)", t.Name, t.Connect, t.SourceTableName);
        }
    }

    public class TableDef
    {
        readonly Database _db;

        internal TableDef(Database db, string name, string connect, string source)
        {
            _db = db;
            Name = name;
            Connect = connect;
            SourceTableName = source;
        }

        public string Name { get; set; }
        public string Connect { get; set; }
        public string SourceTableName { get; set; }

        public Fields Fields { get { return new Fields(_db, Name); } }

        public Field CreateField(string name, object type, object size)
        {
            return new Field { Name = name, SqlType = JetSql.SqlType(type, Convert.ToInt32(size)) };
        }
    }

    public class Fields : List<Field>
    {
        readonly Database _db;
        readonly string _table;

        internal Fields(Database db, string table)
        {
            _db = db;
            _table = table;
            AddRange(JetSql.Rows(db.Conn, "PRAGMA table_info([" + table + "])").Select(r => new Field { Name = (string)r[1] }));
        }

        public void Append(Field f)
        {
            JetSql.Exec(_db.Conn, "ALTER TABLE [" + _table + "] ADD COLUMN [" + f.Name + "] " + f.SqlType);
            Add(f);
        }
    }

    public class Field
    {
        public string Name { get; set; }
        internal string SqlType;
    }

    /// <summary>Stored queries (MSysQueries) of the file.</summary>
    public class QueryDefs : List<QueryDef>
    {
        internal QueryDefs(Database db)
        {
            AddRange(JetSql.Rows(db.Conn, "SELECT Name, SQL FROM main.MSysQueries").Select(r => new QueryDef(db, (string)r[0], (string)r[1])));
        }
    }

    public class QueryDef
    {
        readonly Database _db;
        readonly string _sql;

        internal QueryDef(Database db, string name, string sql)
        {
            _db = db;
            Name = name;
            _sql = sql;
        }

        public string Name { get; }

        public void Execute(object options) { _db.ExecuteSQL(_sql); }
    }

    public class Recordset
    {
        public int RecordCount { get; internal set; }

        /// <summary>The rows are counted when the recordset opens, so there is nothing left to move through; as DAO, a recordset without rows has no record to move to.</summary>
        public void MoveLast(object options)
        {
            if (RecordCount == 0) throw new InvalidOperationException("No current record.");
        }

        public void Close() { }
    }
}
