// Stand-in for the Access database engine and the two ADO libraries the add-in uses over it
// (ADOX for the tables and columns, ADODB for the queries), which these machines lack. Each
// database is an SQLite 3 file reached through Mono.Data.Sqlite, and the add-in's SQL goes to it
// as is. A database keeps its password, if it has one, in its own table MSysPassword.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Connection
    {
        private SqliteConnection connection;
        private SqliteTransaction transaction;

        /// <summary>
        /// UserID, Password and Options are ignored here, while ADO passes UserID and Password on
        /// to the provider; only a password inside the connection string is checked.
        /// </summary>
        public void Open(string ConnectionString, string UserID = "", string Password = "", int Options = -1)
        {
            connection = Engine.Open(ConnectionString);
        }

        /// <summary>
        /// Unlike ADO, whose Recordset stays open on the result, the reader here is closed before
        /// the method returns.
        /// </summary>
        public Recordset Execute(string CommandText, out object RecordsAffected, int Options = -1)
        {
            using (SqliteCommand command = new SqliteCommand(CommandText, connection, transaction))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                Recordset recordset = new Recordset(reader);
                RecordsAffected = reader.RecordsAffected;
                return recordset;
            }
        }

        public int BeginTrans()
        {
            transaction = connection.BeginTransaction();
            return 1;
        }

        public void CommitTrans()
        {
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTrans()
        {
            transaction.Rollback();
            transaction = null;
        }

        public void Close()
        {
            // Closing a connection that is not open does nothing here, while ADO raises an error.
            if (connection != null) connection.Dispose();
            connection = null;
        }
    }

    /// <summary>
    /// The first row of a result, if there is one.
    /// </summary>
    public class Recordset
    {
        internal Recordset(DbDataReader reader)
        {
            EOF = !reader.Read();
            Fields = new Fields();
            for (int i = 0; !EOF && i < reader.FieldCount; i++) Fields.fields.Add(new Field { Value = reader.GetValue(i) });
        }

        public bool EOF { get; private set; }
        public Fields Fields { get; private set; }
    }

    public class Fields
    {
        internal readonly List<Field> fields = new List<Field>();
        /// <summary>
        /// Only a number works as the index here, since a name fails in Convert.ToInt32; ADO also
        /// takes a field name.
        /// </summary>
        public Field this[object Index] { get { return fields[Convert.ToInt32(Index)]; } }
    }

    public class Field
    {
        public object Value { get; internal set; }
    }

    /// <summary>
    /// Opens the SQLite file that an Access connection string names, with its password check.
    /// </summary>
    internal static class Engine
    {
        internal static SqliteConnection Open(string connectionString)
        {
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string path = Convert.ToString(settings["Data Source"]);
            object given;
            settings.TryGetValue("Jet OLEDB:Database Password", out given);
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find file '" + path + "'.");

            SqliteConnection connection = new SqliteConnection("Data Source=" + path);
            try
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand("select name from sqlite_master where name = 'MSysPassword'", connection))
                {
                    if (command.ExecuteScalar() == null) return connection;
                }
                using (SqliteCommand command = new SqliteCommand("select count(*) from MSysPassword where Password = @given", connection))
                {
                    command.Parameters.AddWithValue("@given", Convert.ToString(given));
                    if (Convert.ToInt64(command.ExecuteScalar()) == 0) throw new Exception("Not a valid password.");
                }
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }
}

namespace ADOX
{
    public enum DataTypeEnum
    {
        adEmpty, adTinyInt, adSmallInt, adInteger, adBigInt, adUnsignedTinyInt, adUnsignedSmallInt, adUnsignedInt,
        adUnsignedBigInt, adSingle, adDouble, adCurrency, adDecimal, adNumeric, adBoolean, adError, adUserDefined,
        adVariant, adIDispatch, adIUnknown, adGUID, adDate, adDBDate, adDBTime, adDBTimeStamp, adBSTR, adChar,
        adVarChar, adLongVarChar, adWChar, adVarWChar, adLongVarWChar, adBinary, adVarBinary, adLongVarBinary,
        adChapter, adFileTime, adPropVariant, adVarNumeric
    }

    public class Catalog
    {
        public List<Table> Tables { get; private set; } = new List<Table>();

        /// <summary>
        /// Opens the database and reads its tables (SQLite's own sqlite_* tables left out) and columns.
        /// </summary>
        public void let_ActiveConnection(object pVal)
        {
            Tables.Clear();
            using (SqliteConnection connection = ADODB.Engine.Open(Convert.ToString(pVal)))
            {
                List<string[]> tables = new List<string[]>();
                using (SqliteCommand command = new SqliteCommand("select name, sql from sqlite_master where type = 'table' and name not like 'sqlite%'", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(new[] { reader.GetString(0), reader.GetString(1) });
                }
                foreach (string[] table in tables)
                {
                    Table item = new Table { Name = table[0] };
                    using (SqliteCommand command = new SqliteCommand("pragma table_info([" + table[0] + "])", connection))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            item.Columns.Add(new Column(reader.GetString(1), Convert.ToString(reader.GetValue(2)), Convert.ToInt32(reader.GetValue(3)) == 0,
                                Convert.ToInt32(reader.GetValue(5)) == 1 && table[1].ToUpperInvariant().Contains("AUTOINCREMENT")));
                        }
                    }
                    Tables.Add(item);
                }
            }
        }
    }

    public class Table
    {
        public string Name { get; internal set; }
        public List<Column> Columns { get; private set; } = new List<Column>();
    }

    public class Column
    {
        /// <summary>
        /// The Access type that each declared type stands for; any other is text.
        /// </summary>
        private static readonly Dictionary<string, DataTypeEnum> types = new Dictionary<string, DataTypeEnum>
        {
            { "INTEGER", DataTypeEnum.adInteger }, { "LONG", DataTypeEnum.adInteger },
            { "SMALLINT", DataTypeEnum.adSmallInt }, { "SHORT", DataTypeEnum.adSmallInt },
            { "BYTE", DataTypeEnum.adUnsignedTinyInt },
            { "DOUBLE", DataTypeEnum.adDouble }, { "FLOAT", DataTypeEnum.adDouble },
            { "SINGLE", DataTypeEnum.adSingle }, { "REAL", DataTypeEnum.adSingle },
            { "CURRENCY", DataTypeEnum.adCurrency },
            { "DECIMAL", DataTypeEnum.adNumeric }, { "NUMERIC", DataTypeEnum.adNumeric },
            { "DATETIME", DataTypeEnum.adDate },
            { "BIT", DataTypeEnum.adBoolean }, { "YESNO", DataTypeEnum.adBoolean },
            { "MEMO", DataTypeEnum.adLongVarWChar }, { "LONGTEXT", DataTypeEnum.adLongVarWChar },
            { "GUID", DataTypeEnum.adGUID },
            { "LONGBINARY", DataTypeEnum.adLongVarBinary }, { "OLEOBJECT", DataTypeEnum.adLongVarBinary },
        };

        internal Column(string name, string declaredType, bool nullable, bool autoIncrement)
        {
            Name = name;
            Match type = Regex.Match(declaredType.ToUpperInvariant(), @"^\s*(\w+)\s*(?:\(\s*(\d+))?");
            DataTypeEnum dataType;
            Type = types.TryGetValue(type.Groups[1].Value, out dataType) ? dataType : DataTypeEnum.adVarWChar;
            DefinedSize = type.Groups[2].Success ? int.Parse(type.Groups[2].Value) : 0;
            Properties = new Properties();
            Properties.Add(new Property { Name = "Nullable", Value = nullable });
            Properties.Add(new Property { Name = "AutoIncrement", Value = autoIncrement });
        }

        public string Name { get; private set; }
        public DataTypeEnum Type { get; private set; }
        public int DefinedSize { get; private set; }
        public Properties Properties { get; private set; }
    }

    /// <summary>
    /// For a name the column lacks, ADOX raises an error, where this stub gives null.
    /// </summary>
    public class Properties : List<Property>
    {
        /// <summary>
        /// The property of that name, or null where the column keeps none.
        /// </summary>
        public Property this[string Name] { get { return Find(p => p.Name == Name); } }
    }

    public class Property
    {
        public string Name { get; internal set; }
        public dynamic Value { get; internal set; }
    }
}
