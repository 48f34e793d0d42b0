/*
 * Checks DbClass against a new SQLite file. Instances made before and after connectionString is
 * set share one connection and its transaction, and the test covers how nested begins, a rollback
 * and surplus commits behave. It also checks what the read, query and delete helpers return for an
 * empty result, for several statements in one call and for a missing table. FreshDatabase only
 * builds a unique path under the temp folder; it creates neither the folder nor the file.
 */
using System;
using System.Data;
using System.IO;
using velveRex.Class;
using Xunit;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class DbClassTests
    {
        internal static string FreshDatabase()
        {
            // The "N" format gives the Guid as 32 hex digits without dashes, so each call names a
            // new folder; other test classes call this too.
            string dir = Path.Combine(Path.GetTempPath(), "plum-" + Guid.NewGuid().ToString("N"));
            return Path.Combine(dir, "data", "db.db");
        }

        [Fact]
        public void TransactionsAndStatementsOnOneSharedConnection()
        {
            DbClass early = new DbClass();             // made before the database is named, as Main's forms are
            // The connection string is set after early exists, yet early's statements below still
            // reach this database.
            DbClass.connectionString = "Data Source=" + FreshDatabase();
            DbClass other = new DbClass();
            early.PostRow("create table T (id integer, name text)");

            early.DataLayer1.BeginTransaction();
            early.DataLayer1.BeginTransaction();       // nested Begin joins the open transaction
            other.PostRow("insert into T values (1, 'a')");
            early.DataLayer1.RollbackTransaction();
            early.DataLayer1.CommitTransaction();      // Commit after Rollback does nothing
            early.DataLayer1.CommitTransaction();
            // Zero rows shows that other's insert ran inside early's open transaction and that the
            // rollback undid it.
            Assert.Equal(0, other.ReadRowsCount("select * from T"));

            // A transaction begun through other also covers early's insert, and the commit keeps
            // it.
            other.DataLayer1.BeginTransaction();
            early.PostRow("insert into T values (2, 'b')");
            other.DataLayer1.CommitTransaction();
            Assert.Equal("b", early.GetStr("select name from T where id=2"));
            // A query that finds no row gives the empty string rather than null.
            Assert.Equal("", early.GetStr("select name from T where id=99"));

            DataTable empty = early.ReadRowsDataTable("select * from T where 1=2");
            Assert.Equal(0, empty.Rows.Count);
            Assert.Equal(2, empty.Columns.Count);

            early.PostRow("insert into T values (3, 'c')");
            // Two delete statements in one call; the 2 is the total count of rows removed by both.
            Assert.Equal(2, early.DeleteRows("delete from T where id=2;delete from T where id=3;"));
            Assert.Throws<System.Data.SQLite.SQLiteException>(() => early.PostRow("insert into Missing values (1)"));
        }
    }
}
