// Replacement for the Jet OLE DB classes 共通DB uses (System.Data.OleDb throws under Mono): they hand on to SQLite through Mono.Data.Sqlite; 患者一覧.mdb is an SQLite file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Runs each command against an SQLite file through Mono.Data.Sqlite rather than an OLE DB
    /// provider, and opens a fresh connection for each Fill and each Update. Only the Data Source
    /// key of the connection string is read, unlike OleDbConnection, which also requires a
    /// Provider.
    /// </summary>
    public class OleDbConnection
    {
        public string ConnectionString { get; set; }

        // Opens the file named by Data Source=; as with Jet, a missing file is an error.
        internal SqliteConnection Open()
        {
            string path = "";
            foreach (string part in ConnectionString.Split(';'))
            {
                string[] kv = part.Split(new char[] { '=' }, 2);
                if (kv.Length == 2 && kv[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = kv[1].Trim().Replace('\\', '/');
            }
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            SqliteConnection con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
            con.Open();
            return con;
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        // An SQLite command with this command's text and the values of its ? marks.
        internal SqliteCommand Create(SqliteConnection con)
        {
            SqliteCommand cmd = new SqliteCommand(CommandText, con);
            foreach (object v in Parameters.Values)
                cmd.Parameters.Add(new SqliteParameter { Value = v });
            return cmd;
        }
    }

    // As with Jet, parameters are positional: the name is not used.
    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// This returns nothing, unlike the library's AddWithValue, which returns the new
        /// OleDbParameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value) => Values.Add(value);
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }
        internal OleDbCommandBuilder Builder;

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteConnection con = SelectCommand.Connection.Open())
            using (SqliteCommand cmd = SelectCommand.Create(con))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                DataTable schema = r.GetSchemaTable();
                // Tables.Add throws when the DataSet already holds a table of that name, whereas
                // the library's Fill adds the rows to the existing table.
                DataTable dt = dataSet.Tables.Add(srcTable);
                List<string> names = new List<string>();
                for (int i = 0; i < r.FieldCount; i++)
                    names.Add(r.GetName(i));
                for (int i = 0; i < r.FieldCount; i++)
                {
                    // Jet names a column that several joined tables share "table.column".
                    string name = names[i];
                    if (names.FindAll(n => n == name).Count > 1)
                        name = schema.Rows[i]["BaseTableName"] + "." + name;
                    dt.Columns.Add(name, r.GetFieldType(i));
                }
                object[] values = new object[r.FieldCount];
                while (r.Read())
                {
                    r.GetValues(values);
                    dt.Rows.Add(values);
                }
                dt.AcceptChanges();
                return dt.Rows.Count;
            }
        }

        // Applies the deleted and added rows, in their order, through the builder's commands.
        public int Update(DataSet dataSet, string srcTable)
        {
            DataTable dt = dataSet.Tables[srcTable];
            DataRow[] rows = new DataRow[dt.Rows.Count];
            dt.Rows.CopyTo(rows, 0);
            int count = 0;
            using (SqliteConnection con = SelectCommand.Connection.Open())
            {
                foreach (DataRow row in rows)
                {
                    if (row.RowState == DataRowState.Unchanged)
                        continue;
                    if (Builder == null)
                        throw new InvalidOperationException("Update requires a valid command when passed a DataRow collection with changed rows.");
                    // A modified row reaches Apply and throws NotSupportedException, whereas the
                    // library's Update writes it with an UPDATE command.
                    count += Builder.Apply(con, row);
                    row.AcceptChanges();
                }
            }
            return count;
        }
    }

    public class OleDbCommandBuilder
    {
        readonly OleDbDataAdapter adapter;
        string table;
        readonly List<string> keys = new List<string>();

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            this.adapter = adapter;
            adapter.Builder = this;
        }

        // The DELETE (keyed on the table's primary key) or INSERT of one row of the adapter's single-table SELECT.
        internal int Apply(SqliteConnection con, DataRow row)
        {
            if (table == null)
            {
                using (SqliteCommand sel = adapter.SelectCommand.Create(con))
                using (SqliteDataReader r = sel.ExecuteReader(CommandBehavior.SchemaOnly))
                    foreach (DataRow c in r.GetSchemaTable().Rows)
                    {
                        if (table != null && table != c["BaseTableName"].ToString())
                            throw new InvalidOperationException("Dynamic SQL generation is not supported against multiple base tables.");
                        table = c["BaseTableName"].ToString();
                        if (true.Equals(c["IsKey"]))
                            keys.Add(c["BaseColumnName"].ToString());
                    }
            }
            using (SqliteCommand cmd = new SqliteCommand(con))
            {
                List<string> names = new List<string>();
                if (row.RowState == DataRowState.Deleted)
                {
                    if (keys.Count == 0)
                        throw new InvalidOperationException("Dynamic SQL generation for the DeleteCommand is not supported against a SelectCommand that does not return any key column information.");
                    foreach (string k in keys)
                    {
                        cmd.Parameters.AddWithValue("@p" + names.Count, row[k, DataRowVersion.Original]);
                        names.Add("[" + k + "] = @p" + names.Count);
                    }
                    cmd.CommandText = "DELETE FROM [" + table + "] WHERE " + string.Join(" AND ", names);
                }
                else if (row.RowState == DataRowState.Added)
                {
                    foreach (DataColumn c in row.Table.Columns)
                    {
                        cmd.Parameters.AddWithValue("@p" + names.Count, row[c]);
                        names.Add("[" + c.ColumnName + "]");
                    }
                    cmd.CommandText = "INSERT INTO [" + table + "] (" + string.Join(", ", names) + ") VALUES ("
                        + string.Join(", ", cmd.Parameters.Cast<SqliteParameter>().Select(p => p.ParameterName)) + ")";
                }
                else
                    throw new NotSupportedException("Only deleted and added rows are written.");
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
