/*
 * Runs SQL against SQLite through a DataLayer, one per connection string, shared by all DbClass
 * instances. Each query or update locks that layer, and the layer's transaction methods lock the
 * same object, so they never overlap. DataLayer opens its connection when it is created. For a
 * file that does not exist yet, it first creates the folder and then runs schema.sql from the
 * program's folder. Transactions nest by count, and every new command joins the open transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace velveRex.Class
{
    /// <summary>
    /// 数据库访问类: every instance works on one shared SQLite connection per database file,
    /// opened at the first call, so transactions begun through one instance cover the SQL run
    /// through the others.
    /// </summary>
    public class DbClass
    {
        /// <summary>
        /// "Data Source=file"; read at each call, so instances made before it is set use it too.
        /// </summary>
        public static string connectionString = string.Empty;

        /// <summary>
        /// Keyed by the exact connection string, so two strings that name the same file differently
        /// get two connections and two transactions.
        /// </summary>
        private static readonly Dictionary<string, DataLayer> layers = new Dictionary<string, DataLayer>();

        /// <summary>
        /// The transaction of the current database.
        /// </summary>
        public DataLayer DataLayer1
        {
            get
            {
                lock (layers)
                {
                    DataLayer layer;
                    // The first use of a connection string creates its layer, which opens the
                    // database; later uses return the same layer.
                    if (!layers.TryGetValue(connectionString, out layer))
                    {
                        layer = new DataLayer(connectionString);
                        layers[connectionString] = layer;
                    }
                    return layer;
                }
            }
        }

        public DataTable ReadRowsDataTable(string sql, params SQLiteParameter[] parameters)
        {
            DataLayer layer = DataLayer1;
            // This is the same object DataLayer locks in its transaction methods, so no Begin or
            // Commit can run while this query reads.
            lock (layer)
            {
                DataTable table = new DataTable();
                using (SQLiteCommand cmd = layer.Command(sql, parameters))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }

        public int ReadRowsCount(string sql)
        {
            return ReadRowsDataTable(sql).Rows.Count;
        }

        public string GetStr(string sql)
        {
            DataLayer layer = DataLayer1;
            lock (layer)
            {
                using (SQLiteCommand cmd = layer.Command(sql))
                {
                    object value = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when there are no rows and DBNull for a NULL value;
                    // both become "".
                    return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
                }
            }
        }

        public int PostRow(string sql, params SQLiteParameter[] parameters)
        {
            DataLayer layer = DataLayer1;
            lock (layer)
            {
                using (SQLiteCommand cmd = layer.Command(sql, parameters))
                {
                    // Returns the number of rows the statement changed.
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public int PostRows(string sql)
        {
            return PostRow(sql);
        }

        public int DeleteRows(string sql)
        {
            return PostRow(sql);
        }
    }

    /// <summary>
    /// One database's connection and its transaction. A Begin while one is open joins it; a
    /// Commit after a Rollback, or with none open, does nothing.
    /// </summary>
    public class DataLayer
    {
        private readonly SQLiteConnection connection;
        private SQLiteTransaction transaction;
        /// <summary>
        /// Counts the Begins that are still open; only the change from 0 to 1 starts a real
        /// transaction.
        /// </summary>
        private int depth;

        public DataLayer(string connectionString)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connectionString);
            // Backslashes become the platform's separator, so a Windows-style path also works on
            // other systems.
            string file = builder.DataSource.Replace('\\', Path.DirectorySeparatorChar);
            // Checked before Open, because opening creates the file; ":memory:" is never a file on
            // disk.
            bool isNew = file != ":memory:" && !File.Exists(file);
            if (isNew && Path.GetDirectoryName(Path.GetFullPath(file)) != "")
            {
                // Creates the parent folders, since opening only creates the file itself.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            }
            builder.DataSource = file;
            connection = new SQLiteConnection(builder.ConnectionString);
            connection.Open();
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
            // The schema runs only for a newly created file; an existing file is used as it is.
            if (isNew && File.Exists(schema))
            {
                using (SQLiteCommand cmd = Command(File.ReadAllText(schema)))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        internal SQLiteCommand Command(string sql, params SQLiteParameter[] parameters)
        {
            SQLiteCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            // The transaction is taken when the command is made; commands here are made per call,
            // so each one sees the current transaction.
            cmd.Transaction = transaction;
            return cmd;
        }

        public void BeginTransaction()
        {
            lock (this)
            {
                // First Begin: depth 0→1 opens a transaction. A nested Begin: 1→2 joins it.
                if (depth++ == 0)
                {
                    transaction = connection.BeginTransaction();
                }
            }
        }

        public void CommitTransaction()
        {
            lock (this)
            {
                // With depth 2, the first Commit only lowers it to 1; the second lowers it to 0
                // and commits.
                if (depth > 0 && --depth == 0 && transaction != null)
                {
                    transaction.Commit();
                    transaction = null;
                }
            }
        }

        public void RollbackTransaction()
        {
            lock (this)
            {
                // depth is not reset here, so Commits still pending count it down without
                // committing anything.
                if (transaction != null)
                {
                    transaction.Rollback();
                    transaction = null;
                }
            }
        }
    }
}
