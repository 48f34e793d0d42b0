using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace velveRex.Class
{
    /// <summary>
    /// 数据库文件
    /// </summary>
    public class SQLiteDBHelper
    {
        /// <summary>
        /// 新建数据库文件: a new file at path with the tables and views of the current database, and the
        /// rows of the lists the program ships (users, barcode formats, units), so the new file
        /// can be logged into and edited. The current connection stays.
        /// </summary>
        public static void SyncDb(DbClass current, string path)
        {
            string[] lists = { "User", "cuscode", "Weight" };
            string file = path.Replace('\\', Path.DirectorySeparatorChar);
            File.Delete(file);
            DataTable schema = current.ReadRowsDataTable("select name, sql from sqlite_master where sql is not null and name not like 'sqlite_%'");
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                foreach (DataRow row in schema.Rows)
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(row["sql"].ToString(), connection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    if (Array.IndexOf(lists, row["name"].ToString()) < 0)
                    {
                        continue;
                    }
                    DataTable rows = current.ReadRowsDataTable("select * from " + row["name"]);
                    string[] names = new string[rows.Columns.Count];
                    for (int i = 0; i < names.Length; i++)
                    {
                        names[i] = "@p" + i;
                    }
                    foreach (DataRow r in rows.Rows)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand("insert into " + row["name"] + " values (" + string.Join(",", names) + ")", connection))
                        {
                            for (int i = 0; i < names.Length; i++)
                            {
                                cmd.Parameters.AddWithValue(names[i], r[i]);
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
    }
}
