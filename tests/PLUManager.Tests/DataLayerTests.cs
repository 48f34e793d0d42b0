/*
 * Runs the data-layer tests against the settings that ship with the program. ProgramFolder copies
 * those settings once into the folder PublicDefine reads from, and DbCollection attaches that
 * fixture to the "db" collection so that it runs before DataLayerTests. The tests then check three
 * things: that a new database gets its schema and seed rows, that ini keys match regardless of
 * case, and that the translator records a form's texts the first time it is used.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    /// <summary>
    /// PublicDefine reads its settings from Application.StartupPath, which under the test host is
    /// the test host's own folder (in the .NET SDK), not this output folder: the settings that ship
    /// with the program are copied there once per run, before any test of the "db" collection.
    /// </summary>
    public class ProgramFolder
    {
        public ProgramFolder()
        {
            string from = AppDomain.CurrentDomain.BaseDirectory;
            string to = Application.StartupPath;
            // BaseDirectory ends with a separator, so it is trimmed before comparing; when both
            // folders are the same, copying each file onto itself would throw.
            if (Path.GetFullPath(from).TrimEnd('/') == Path.GetFullPath(to))
            {
                return;
            }
            Directory.CreateDirectory(Path.Combine(to, "Language"));
            // These paths are relative to both folders, so the Language subfolder must exist
            // before its files are copied.
            foreach (string file in new[] { "Config.ini", "Language/Config.ini", "Language/Chinese.ini", "Language/English.ini" })
            {
                File.Copy(Path.Combine(from, file), Path.Combine(to, file), true);
            }
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<ProgramFolder>
    {
    }

    [Collection("db")]
    public class DataLayerTests
    {
        [Fact]
        public void FreshDatabaseOpenedAsMainDoesHasSchemaAndSeedRows()
        {
            // The queries below all go through this instance, so they pass only if DbClass uses
            // the connection string set afterwards.
            DbClass early = new DbClass();             // Main's forms are made before the database is named
            // The folder two levels above the fresh database file; data\db.db under it is expected
            // to be created on first use.
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(DbClassTests.FreshDatabase()));
            DbClass.connectionString = "Data Source=" + dir + "\\data\\db.db";

            Assert.True(Login.Verify("admin", early.GetStr("select psw from User where name = 'admin'")));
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
            // These columns are left out of the insert, so they must read back as 0 for the parse
            // to succeed.
            Assert.Equal(0, int.Parse(scale["PrinterDesity"].ToString()));
            Assert.Equal(0, Convert.ToInt16(scale["ScaleNo"].ToString()));
        }

        [Fact]
        public void IniFilesReadWriteAndMatchCase()
        {
            string file = Path.Combine(NewFolder(), "t.ini");
            inifiles ini = new inifiles(file);
            Assert.Equal("0", ini.IniReadValue("default", "Languageid", "0"));   // no file yet

            ini.IniWriteValue("Default", "Languageid", "1");
            ini.IniWriteValue("db", "dbPath", " x.db ");
            // This overwrites the earlier key instead of adding a second one; the file keeps the
            // section's first spelling but the key's latest spelling.
            ini.IniWriteValue("DEFAULT", "LANGUAGEID", "2");                    // same key, other case
            Assert.Equal("2", ini.IniReadValue("default", "languageid"));
            // The value is stored with its spaces but read back trimmed.
            Assert.Equal("x.db", ini.IniReadValue("DB", "DBPATH"));
            Assert.Equal("d", ini.IniReadValue("db", "missing", "d"));
            Assert.Equal(new[] { "[Default]", "LANGUAGEID=2", "[db]", "dbPath= x.db " }, File.ReadAllLines(file));
        }

        [Fact]
        public void PublicDefineStartsFromTheShippedSettings()
        {
            // The ids come from the shipped Config.ini.
            Assert.Equal(new[] { 0, 1 }, new[] { PublicDefine.language1[0].Id, PublicDefine.language1[1].Id });
            Assert.EndsWith("Chinese.ini", PublicDefine.CurrentlyLanguage);
            Assert.Equal("任务菜单", PublicDefine.translatelanguage1.TrMsg(new string[] { "Task Menu", "任务菜单" }));
            Assert.Equal("OK", PublicDefine.translatelanguage1.GetMsg(new string[] { "okMessage", "OK" }));

            Form form = new Form { Name = "ShippedForm" };
            form.Controls.Add(new Label { Name = "label1", Text = "单价" });
            // The texts are stored in the current language file under the section
            // "Test.ShippedForm" and the key "label1.Text".
            PublicDefine.translatelanguage1.Execute("Test", form);             // the first use records the texts
            Assert.Equal("单价", new inifiles(PublicDefine.CurrentlyLanguage).IniReadValue("Test.ShippedForm", "label1.Text"));
        }
    }
}
