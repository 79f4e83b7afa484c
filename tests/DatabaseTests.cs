/*
 * Checks the static database helpers: the tables a new file gets, the upgrade of an older file,
 * and how options, customer numbers and banks are read into ConfOpt. It also covers the customer
 * limit without a licence and the launch count and compaction on closing. Each ConfOpt read runs
 * between DbFunc.open and close, as at start.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Xunit;

namespace calbetia
{
    public class DatabaseTests : ProgramTest
    {
        [Fact]
        public void NewDatabaseHasTheSixTablesWithTheirKeysAndSampleRows()
        {
            NewDatabase();

            Assert.True(DbFunc.open());
            // The fourth restriction keeps tables of type TABLE, and column 2 of each row is the
            // table name.
            DataTable tables = DbFunc.cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            DbFunc.close();
            // Ordinal order puts capitals first, so Mginko and Moptions come before bankgroup.
            Assert.Equal(new[] { "Mginko", "Moptions", "bankgroup", "branch", "cstminfo", "kidocount" },
                tables.Rows.Cast<DataRow>().Select(r => r[2].ToString()).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(26, Count("select count(*) from cstminfo"));
            // The sample data has six banks with ids 0 to 5, one options row with id 0, and a
            // launch count of 0.
            Assert.Equal(6, Count("select count(distinct id) from Mginko where id between 0 and 5"));
            Assert.Equal(1, Count("select count(*) from Moptions where id=0"));
            Assert.Equal(0, Count("select cnt from kidocount"));
            // Customer 11 already exists, so a second row with that cstmid is refused.
            Assert.ThrowsAny<Exception>(() => Sql("insert into cstminfo (cstmid, name) values (?, ?)", 11, "重複"));
        }

        [Fact]
        public void UpgradeAddsWhatAnOlderDatabaseLacksOnlyOnce()
        {
            // An empty file holding the older, narrower shape of Mginko and Moptions, with one row
            // each and no kidocount table.
            Directory.CreateDirectory(@"c:\0mktrns\data");
            makedbFile.mkDB();
            Sql("CREATE TABLE [Mginko] ([id] INTEGER, [銀行名] LONGTEXT, [口座名半角カナ] LONGTEXT)");
            Sql("CREATE TABLE [Moptions] ([id] INTEGER, [cstm_keta] INTEGER)");
            Sql("insert into Mginko (id, 銀行名) values (?, ?)", 1, "郵便局");
            Sql("insert into Moptions (id, cstm_keta) values (?, ?)", 0, 5);

            // The second run shows that the checks neither add anything twice nor fail on an
            // upgraded file.
            for (int run = 0; run < 2; run++)
            {
                Assert.True(DbFunc.open());
                MainFormSub.checkTbl();
                MainFormSub.checkTbl2();
                DbFunc.close();
            }

            // The existing rows get 0 in every added column, and kidocount is made with a single
            // row of 0.
            Assert.Equal(1, Count("select count(*) from Mginko where kouiki=0 and nokouiki=0 and kaigyo=0 and endoffile=0"));
            Assert.Equal(1, Count("select count(*) from Moptions where jp_v4=0"));
            Assert.Equal(1, Count("select count(*) from kidocount where cnt=0"));
            Assert.Equal(1, Count("select count(*) from kidocount"));
        }

        [Fact]
        public void OptionsOfId0LandInConfOpt()
        {
            NewDatabase();
            Assert.True(DbFunc.open());
            MainFormSub.checkTbl2();
            DbFunc.close();
            Sql("update Moptions set cstm_keta=?, syubetu=?, bu_drive=?, jpost=?, syokai=?, sjis=?, sjisw=?, jp_v4=? where id=0", 7, 11, "F", 3, 1, 1, 2, 1);

            Assert.True(DbFunc.open());
            ConfOpt.setOptions();
            DbFunc.close();

            Assert.Equal(new object[] { 7, 11, "F", 3, 1, 1, 2, 1 }, new object[] {
                ConfOpt.cstm_keta, ConfOpt.syubetu, ConfOpt.bu_drive, ConfOpt.jpost, ConfOpt.syokai, ConfOpt.sjis, ConfOpt.sjisw, ConfOpt.jp_v4 });
        }

        [Fact]
        public void CustomerNumbersFollowCstmKetaAndTheSignOfTheirId()
        {
            NewDatabase();
            Sql("insert into cstminfo (cstmid, name) values (?, ?)", -3, "戻三");
            Sql("insert into cstminfo (cstmid, name) values (?, ?)", -1, "戻一");
            Assert.True(DbFunc.open());

            // With cstm_keta 4, numbers pad to four digits and the name follows a colon, so id 1
            // gives 0001:テスト.
            ConfOpt.cstm_keta = 4;
            ConfOpt.confNumCstm();
            Assert.Equal("0001:テスト", ConfOpt.numCstmsAll[0]);
            Assert.Equal("0011", ConfOpt.cstmNumsAll[1]);
            Assert.Equal("3135:福田健六", ConfOpt.numCstmsAll[25]);
            // Negative ids land in numCstms4restore with the sign before the padded number, -1
            // before -3.
            Assert.Equal(new[] { "-0001:戻一", "-0003:戻三" }, ConfOpt.numCstms4restore);

            ConfOpt.cstm_keta = 9;
            ConfOpt.confNumCstm();
            DbFunc.close();
            Assert.Equal("000000011:青木一郎", ConfOpt.numCstmsAll[1]);
        }

        [Fact]
        public void UnlicensedOnlyTheFirst30CustomersStay()
        {
            NewDatabase();
            // Ten more customers make 36. The limit keeps the first 30 by number, the 26 samples
            // and 4000 to 4003, and deletes 4004 to 4009 from the table.
            for (int id = 4000; id < 4010; id++)
                Sql("insert into cstminfo (cstmid, name) values (?, ?)", id, "追加");
            Assert.True(DbFunc.open());
            ConfOpt.cstm_keta = 5;

            ConfOpt.confNumCstm();
            DbFunc.close();

            Assert.False(LicenseCheck.ok);
            Assert.Equal(30, Count("select count(*) from cstminfo"));
            Assert.Equal(4003, Count("select max(cstmid) from cstminfo"));
            Assert.Equal(30, ConfOpt.numCstmsAll.Length);
            Assert.Equal("04003:追加", ConfOpt.numCstmsAll[29]);
        }

        [Fact]
        public void BanksFollowMginkoAfterCollection()
        {
            NewDatabase();
            Assert.True(DbFunc.open());

            ConfOpt.confBanks();
            DbFunc.close();

            Assert.Equal(new[] { "集金", "郵便局", "大分県農協", "大分信用金庫", "大分銀行", "豊和" }, ConfOpt.banks.Select(b => b.bank_name));
            // Collection comes first and has no bank number. The dictionary maps each of the other
            // five numbers to its id as a string, so 0183 gives 4.
            Assert.Equal(new[] { null, "9900", "9104", "1960", "0183", "0156" }, ConfOpt.banks.Select(b => b.bank_num));
            Assert.Equal("4", ConfOpt.BankNumDic["0183"]);
            Assert.Equal(5, ConfOpt.BankNumDic.Count);
        }

        [Fact]
        public void ClosingCountsLaunchesAndCompactsWhenTheCountReadIs1()
        {
            NewDatabase();
            long bloated = Bloat();

            // The first close reads 0 and stores 1 without compacting. The second reads 1, stores
            // 2 and compacts, leaving no tmp file and all rows, and the third stores 3.
            MainFormSub.mainFormClosing();
            Assert.Equal(1, Count("select cnt from kidocount"));
            Assert.Equal(bloated, Size(data));

            MainFormSub.mainFormClosing();
            Assert.Equal(2, Count("select cnt from kidocount"));
            Assert.True(Size(data) < bloated);
            Assert.False(File.Exists(tmp));
            Assert.Equal(26, Count("select count(*) from cstminfo"));

            MainFormSub.mainFormClosing();
            Assert.Equal(3, Count("select cnt from kidocount"));
        }

        [Fact]
        public void ClosingWithoutADatabaseReadsCount0AndCompactsNothing()
        {
            NewDatabase();
            // A close with count 1 compacts. The database is then moved to tmp, so the next close
            // cannot connect.
            Sql("update kidocount set cnt=1");
            MainFormSub.mainFormClosing();
            File.Copy(data, tmp, true);
            File.Delete(data);
            Steps(Press("OK"));

            MainFormSub.mainFormClosing();

            // Without a connection the close shows one message, and nothing removes tmp.
            Assert.Equal(new[] { "データベースに接続できません" }, said);
            Assert.True(File.Exists(tmp));
        }
    }
}
