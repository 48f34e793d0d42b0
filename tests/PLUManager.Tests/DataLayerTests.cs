using System;
using System.Data;
using System.IO;
using velveRex.Class;
using Xunit;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class DataLayerTests
    {
        [Fact]
        public void FreshDatabaseOpenedAsMainDoesHasSchemaAndSeedRows()
        {
            DbClass early = new DbClass();             // Main's forms are made before the database is named
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(DbClassTests.FreshDatabase()));
            DbClass.connectionString = "Data Source=" + dir + "\\data\\db.db";

            Assert.Equal("admin", early.GetStr("select psw from User where name = 'admin'"));
            Assert.True(File.Exists(Path.Combine(dir, "data", "db.db")));
            Assert.Equal(1, early.ReadRowsCount("select * from cuscode  where id ='32'"));
            Assert.Equal("Kg", early.GetStr("select WeightName from WeightEx where WeightNo = 0"));

            Assert.Equal(1, early.PostRow("insert into PLU (lfcode,code,name1,price,packagetime) values (7,'0007','apple',12.5,'2024-05-01 08:00')"));
            DataTable plu = early.ReadRowsDataTable("select * from PLU");
            Assert.Equal(12.5, (double)plu.Rows[0]["price"]);
            Assert.Equal("2024-05-01 08:00", plu.Rows[0]["packagetime"]);

            // the scale list's insert gives 8 columns; the device editor parses the others as numbers
            early.PostRow("insert into MachineManger (id,name,MachineTypeid,mode,comname,baudrate,host,mcvalid) Values(0,'s',1,0,'',9600,'127.0.0.1','0')");
            DataRow scale = early.ReadRowsDataTable("select * from MachineManger").Rows[0];
            Assert.Equal(0, int.Parse(scale["PrinterDesity"].ToString()) + Convert.ToInt16(scale["ScaleNo"].ToString()));
        }

        [Fact]
        public void SyncDbMakesNewFileWithTheTablesAndKeepsTheCurrentDatabase()
        {
            DbClass.connectionString = "Data Source=" + DbClassTests.FreshDatabase();
            string current = DbClass.connectionString;
            DbClass db = new DbClass();
            db.PostRow("insert into PLU (lfcode,name1) values (1,'pear')");
            db.PostRow("create table Extra (x INTEGER)");
            string path = Path.Combine(Path.GetTempPath(), "plum-" + Guid.NewGuid().ToString("N") + ".db");

            SQLiteDBHelper.SyncDb(new DbClass(), path);

            Assert.Equal(current, DbClass.connectionString);
            Assert.Equal(1, db.ReadRowsCount("select * from PLU"));
            DbClass.connectionString = "Data Source=" + path;
            Assert.Equal(0, db.ReadRowsCount("select * from PLU"));
            Assert.Equal(1, db.ReadRowsCount("select * from User where name = 'admin'"));
            Assert.Equal(1, db.ReadRowsCount("select * from cuscode where id = 32"));
            Assert.Equal(0, db.ReadRowsCount("select * from Extra"));
        }
    }
}
