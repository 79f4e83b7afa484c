/*
 * Keeps a startup counter in the kidocount table, adds missing tables and columns to the shared
 * Access database, and compacts that database into a temporary file that then replaces the data
 * file. mainFormClosing reads and increments the counter through setKidoCount, and compacts
 * silently only when the counter read was 1. checkTbl and checkTbl2 run their statements on the
 * already open DbFunc.cn and DbFunc.cmd, so the caller must open the connection first. compressDb
 * does the same compaction on request, after asking the user to confirm, and reports the result in
 * message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace calbetia
{
    public class MainFormSub
    {


        /// <summary>
        /// Counter value as read by setKidoCount, before it is incremented; mainFormClosing uses it
        /// to decide whether to compact.
        /// </summary>
        private static int kidoCount;


        /// <summary>
        /// データベース起動回数を調べオフセットします
        /// </summary>
        private static void setKidoCount()
        {
            // db open
           if (!DbFunc.open()) {
                // If the database cannot be opened, the counter is treated as 0, so
                // mainFormClosing skips compaction.
                kidoCount = 0;
                return;
           }

           // The value starts as "0" so an empty table reads as zero. When the table has several
           // rows, the loop keeps the first column of the last row read.
           string s = "0";
           DbFunc.cmd.CommandText = "select * from kidoCount";
           DbFunc.reader = DbFunc.cmd.ExecuteReader();
           while (DbFunc.reader.Read()) {
               s = DbFunc.reader[0].ToString();
           }
           DbFunc.reader.Close();

           // A value that does not parse as an int, such as a null turned into an empty string,
           // leaves kidoCount at 0.
           int.TryParse(s, out kidoCount);


            //update
            DbFunc.cmd.CommandText = "update kidocount set cnt=" + (kidoCount + 1).ToString();
            // The update has no WHERE, so every row gets the new value, while kidoCount keeps the
            // old one. A stored 0 becomes 1 here with kidoCount = 0; on the next close the stored
            // 1 is read, kidoCount = 1, and 2 is written.
            DbFunc.cmd.ExecuteNonQuery();

           // db close
           DbFunc.close();
        }



        /// <summary>
        /// 終了処理
        /// </summary>
        public static void mainFormClosing()
        {
            setKidoCount();

            // Compaction runs only on the close that reads a stored count of exactly 1. After that
            // the stored value is 2 or more, so later closes skip this block.
            if (kidoCount == 1) {
                // A leftover temporary file is deleted here, whereas compressDb stops and asks the
                // user to remove it.
                if (File.Exists(ConfOpt.workdir + @"\tmp\trns.mdb")) {
                    File.Delete(ConfOpt.workdir + @"\tmp\trns.mdb");
                }

                try {
                    JRO.JetEngineClass jec = new JRO.JetEngineClass();
                    string from = ConfOpt.cnStr;
                    // The target is a new file in the tmp folder, opened with Mode=Share
                    // Exclusive, so no other connection can use the compacted copy while it is
                    // being changed.
                    string to = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConfOpt.workdir + @"\tmp\trns.mdb;" + "Mode=Share Exclusive;";

                    jec.CompactDatabase(from, to);

                    using (OleDbConnection acn = new OleDbConnection(to)) {
                        OleDbCommand acm = acn.CreateCommand();

                        acn.Open();
                        // Runs a Jet ALTER DATABASE PASSWORD statement on the compacted copy
                        // before it replaces the data file.
                        acm.CommandText = "ALTER DATABASE PASSWORD YOUR_DB_PASSWORD NULL";
                        acm.ExecuteNonQuery();
                        acn.Close();
                    }

                    // The overwrite flag is true, so the compacted copy replaces data\trns.mdb.
                    // The temporary file is then deleted.
                    File.Copy(ConfOpt.workdir + @"\tmp\trns.mdb", ConfOpt.workdir + @"\data\trns.mdb", true);
                    File.Delete(ConfOpt.workdir + @"\tmp\trns.mdb");
                }
                catch (Exception e) {
                    // Any failure in compaction, password change or copy is only written to the
                    // console, so closing goes on. If the copy fails, the data file stays
                    // unchanged.
                    Console.WriteLine(e);
                }
            }
        }



        /// <summary>
        /// データベースの不足テーブルを作成
        /// 各テーブルのチェックにもなる
        /// </summary>
        public static void checkTbl()
        {
            DataTable schemaTbl;
            // Set when a table named kidocount is found, so the table is created only if it is
            // missing.
            bool kidoFlag = false;

            // テーブル構造
            schemaTbl = DbFunc.cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {
                null, null, null, "TABLE"
            });

            foreach (DataRow row in schemaTbl.Rows) {
                // Column 2 of the Tables schema row is the table name. The name is compared as an
                // exact, case-sensitive string.
                if (row [2].ToString() == "kidocount") {
                    kidoFlag = true;
                }
            }

            //kidocount(v2.0-)
            if (!kidoFlag) {
                // The new table gets one row with 0, so setKidoCount has a row to read and update.
                DbFunc.cmd.CommandText = "CREATE TABLE [kidocount] ([cnt] INTEGER );";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "insert into kidocount values(0);";
                DbFunc.cmd.ExecuteNonQuery();
            }

        }



        /// <summary>
        /// データベースの不足カラム作成
        /// 新規カラムテーブルチェックはここ
        /// </summary>
        public static void checkTbl2()
        {
            DataTable schemaTbl;
            bool kouikiFlag = false;
            bool nokouikiFlag = false;
            bool kaigyoFlag = false;
            bool endoffileFlag = false;


            //Mginko
            // カラム構造
            schemaTbl = DbFunc.cn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] {
                null, null, "Mginko", null
            });

            // Each flag marks one column that already exists in Mginko. Only the columns that are
            // missing are added below.
            foreach (DataRow row in schemaTbl.Rows) {
                if (row ["COLUMN_NAME"].ToString() == "kouiki") {
                    kouikiFlag = true;
                }
                if (row ["COLUMN_NAME"].ToString() == "nokouiki") {
                    nokouikiFlag = true;
                }
                if (row ["COLUMN_NAME"].ToString() == "kaigyo") {
                    kaigyoFlag = true;
                }
                if (row ["COLUMN_NAME"].ToString() == "endoffile") {
                    endoffileFlag = true;
                }
            }

            // Mginko（V5.4.5.0）
            if (!kouikiFlag) {
                // The default applies to rows added later; the update that follows fills the rows
                // that already exist with 0.
                DbFunc.cmd.CommandText = "alter table Mginko add column kouiki int default 0";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "update Mginko set kouiki=0";
                DbFunc.cmd.ExecuteNonQuery();
                // This widening of 口座名半角カナ to text(40) runs only in the same step that adds
                // kouiki, so it happens once, when kouiki is first added.
                DbFunc.cmd.CommandText = "alter table Mginko alter column 口座名半角カナ text(40)";
                DbFunc.cmd.ExecuteNonQuery();
            }
            if (!nokouikiFlag) {
                DbFunc.cmd.CommandText = "alter table Mginko add column nokouiki int default 0";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "update Mginko set nokouiki=0";
                DbFunc.cmd.ExecuteNonQuery();
            }
            if (!kaigyoFlag) {
                DbFunc.cmd.CommandText = "alter table Mginko add column kaigyo int default 0";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "update Mginko set kaigyo=0";
                DbFunc.cmd.ExecuteNonQuery();
            }
            if (!endoffileFlag) {
                DbFunc.cmd.CommandText = "alter table Mginko add column endoffile int default 0";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "update Mginko set endoffile=0";
                DbFunc.cmd.ExecuteNonQuery();
            }


            // Moptions 
            bool jp_v4Flag = false;
            // カラム構造
            schemaTbl = DbFunc.cn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] {
                null, null, "Moptions", null
            });

            foreach (DataRow row in schemaTbl.Rows) {
                if (row ["COLUMN_NAME"].ToString() == "jp_v4") {
                    jp_v4Flag = true;
                }
            }

            // Moptions（V5.4.5.0）
            if (!jp_v4Flag) {
                // Same pattern as Mginko: add jp_v4 with default 0, then set it to 0 on existing
                // rows.
                DbFunc.cmd.CommandText = "alter table Moptions add column jp_v4 int default 0";
                DbFunc.cmd.ExecuteNonQuery();
                DbFunc.cmd.CommandText = "update Moptions set jp_v4=0";
                DbFunc.cmd.ExecuteNonQuery();
            }
        }


        public static void compressDb()
        {
            // Only Yes continues. Any other answer returns with nothing changed.
            if (MessageBox.Show("念のためバックアップを作成してから最適化してください。\n\n" + "最適化しますか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes) {
                return;
            }
            // The tmp folder is created here if needed, because CompactDatabase writes its output
            // there.
            if (!Directory.Exists(ConfOpt.workdir + @"\tmp")) {
                Directory.CreateDirectory(ConfOpt.workdir + @"\tmp");
            }
            // An existing temporary file stops the run instead of being deleted, and the user is
            // told to remove it first.
            if (File.Exists(ConfOpt.workdir + @"\tmp\trns.mdb")) {
                MessageBox.Show(ConfOpt.workdir + @"\tmp\trns.mdb が存在します。" + "\n\n" + "削除してから最適化を行ってください。");
                return;
            }

            try {
                JRO.JetEngineClass jec = new JRO.JetEngineClass();
                string from = ConfOpt.cnStr;
                string to = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConfOpt.workdir + @"\tmp\trns.mdb;" + "Mode=Share Exclusive;";

                jec.CompactDatabase(from, to);

                using (OleDbConnection acn = new OleDbConnection(to)) {
                    OleDbCommand acm = acn.CreateCommand();
                    // Same password statement as in mainFormClosing, run on the compacted copy
                    // before it is copied over the data file.
                    acm.CommandText = "ALTER DATABASE PASSWORD YOUR_DB_PASSWORD NULL";

                    acn.Open();
                    acm.ExecuteNonQuery();
                    acn.Close();
                }

                File.Copy(ConfOpt.workdir + @"\tmp\trns.mdb", ConfOpt.workdir + @"\data\trns.mdb", true);
                File.Delete(ConfOpt.workdir + @"\tmp\trns.mdb");
                // The user is told to exit the program once after compaction.
                MessageBox.Show("最適化しました。" + "\n\n" + "一度 終了してください。");
            }
            catch (Exception e) {
                // Errors are shown to the user. If the failure comes before the copy,
                // data\trns.mdb is unchanged.
                MessageBox.Show("エラー: " + e.Message);
            }
        }


    }
}
