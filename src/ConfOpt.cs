/*
 * Loads program settings, customer lists and bank records from the Jet database into static fields
 * that the rest of the program reads. Every query goes through the shared DbFunc.cmd and
 * DbFunc.reader, so DbFunc.open must have succeeded first, and each reader is closed before the
 * next command runs. setOptions should run before confNumCstm, because decideCstmFmt picks the
 * customer-number width from cstm_keta, which setOptions loads. confBanks fills the banks array
 * and the bank-number lookup separately.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace calbetia
{
    public class ConfOpt
    {
        public static string workdir = @"c:\0mktrns";
        public static int cstmLimit = 30;
        public static int winfontsize = 12;  //2005/08/07
        public static float fontSize = 12;  //2005/08/07
        public static int cstm_keta = 5;
        public static string bu_drive = "G";
        public static int jpost = 17;
        public static int jp_v4 = 0;
        public static int syubetu = 21;
        public static int syokai = 0;	//省略式銀行振込み可
        public static int bankNum = 21;
        public static int sjis = 0; //2007/04/26
        public static int sjisw = 0;
        public static bool sqlite3mode = false;
        public static Dictionary<string, string> BankNumDic;
        public struct ginko {
            public string bank_name;
            public string bank_num;
            public string bank_kana;
            public string koza_name;
            public string koza_kana;
            public string koza_num;
            public string jigyo_nusi_num;
            public string syubetu;
            public string mark;
            public string trnsDate;
            public string fd_file;
            public string kouiki;
            public string nokouiki;
            public string kaigyo;
            public string endoffile;
        }
        /// <summary>
        /// Built once during static initialization from the value workdir has at that moment, so
        /// assigning workdir later does not change the database path.
        /// </summary>
        public static string cnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + workdir + "\\data\\trns.mdb" + ";Jet OLEDB:Database Password=<database-password>";
        public static bool jzip;
        /// <summary>
        /// Select-list fragment that zero-pads c.cstmid to the chosen width under the alias cid, so
        /// any query using it must alias the customer table as c.
        /// </summary>
        public static string cstmIdSql;
        public static string cstmidFmt;
        public static string numNameFmt;	//0000:にほん （加工キー：「：」）
        /// <summary>
        /// Entries for customers with negative ids, formatted as id plus ":" plus name; with a
        /// width of 4, id -3 becomes "-0003".
        /// </summary>
        public static string[] numCstms4restore;
        public static string[] numCstmsAll;
        /// <summary>
        /// Holds the formatted ids alone, index-aligned with numCstmsAll.
        /// </summary>
        public static string[] cstmNumsAll;
        /// <summary>
        /// Index 0 is filled by confBanks itself rather than from a table row; table rows start at
        /// index 1.
        /// </summary>
        public static ginko[] banks;
        /// <summary>
        /// Reads the row with id 0 from Moptions; if there is none, the defaults above stay, and if
        /// there were several, the last row would win.
        /// </summary>
        public static void setOptions() {
            DbFunc.cmd.CommandText = "select * from Moptions where id=0";
            DbFunc.reader = DbFunc.cmd.ExecuteReader();
            while (DbFunc.reader.Read()) {
                // The first four columns use int.Parse and throw on non-numeric text, while the
                // later TryParse calls set their field to 0 when the text does not parse.
                cstm_keta = int.Parse(DbFunc.reader["cstm_keta"].ToString());
                syubetu = int.Parse(DbFunc.reader["syubetu"].ToString());
                bu_drive = (string)DbFunc.reader["bu_drive"];
                jpost = int.Parse(DbFunc.reader["jpost"].ToString());
                //2005/08/07
                int.TryParse(DbFunc.reader["syokai"].ToString(), out syokai);
                //2007/04/26
                int.TryParse(DbFunc.reader["sjis"].ToString(), out sjis);
                //2007/04/27
                int.TryParse(DbFunc.reader["sjisw"].ToString(), out sjisw);
                //2009/10/29
                int.TryParse(DbFunc.reader["jp_v4"].ToString(), out jp_v4);
            }
            DbFunc.reader.Close();
        }
        /// <summary>
        /// Rebuilds the formatted customer lists, positive ids ascending and negative ids
        /// descending, each array sized by a count query run just before it is filled.
        /// </summary>
        public static void confNumCstm() {
            decideCstmFmt();
            //0000:にほん　1:：カード払い　2:：gold and garbage　3:：fff
            //cstmidから先頭に "0000:" を加えたもの
            //加工をコードを識別している「：」をキーにしている
            int cno = 0;
            //cstmid 正のみの顧客
            DbFunc.cmd.CommandText = "select count(cstmid) from cstminfo where cstmid > 0";
            int maxRec = int.Parse(DbFunc.cmd.ExecuteScalar().ToString());

            cstmNumsAll = new string[maxRec];
            numCstmsAll = new string[maxRec];
            //cstmidの昇順
            DbFunc.cmd.CommandText = "select cstmid,name,kana from cstminfo where cstmid > 0  order by cstmid";
            DbFunc.reader = DbFunc.cmd.ExecuteReader();
            cno = 0;
            while (DbFunc.reader.Read()) {
                // With cstm_keta 5, cstmid 42 becomes "00042", and the name entry becomes "00042:"
                // plus the name.
                cstmNumsAll[cno] = string.Format(cstmidFmt, DbFunc.reader["cstmid"]);
                numCstmsAll[cno] = cstmNumsAll[cno] + ":" + DbFunc.reader["name"].ToString();
                cno++;
            }
            DbFunc.reader.Close();
            //cstmid 負 の顧客
            DbFunc.cmd.CommandText = "select count(cstmid) from cstminfo where cstmid<0";
            numCstms4restore = new string[int.Parse(DbFunc.cmd.ExecuteScalar().ToString())];
            DbFunc.cmd.CommandText = "select cstmid,name,kana from cstminfo where cstmid < 0 order by cstmid desc";
            DbFunc.reader = DbFunc.cmd.ExecuteReader();
            cno = 0;
            while (DbFunc.reader.Read()) {
                numCstms4restore[cno] = string.Format(cstmidFmt, DbFunc.reader["cstmid"]) + ":" + DbFunc.reader["name"].ToString();
                cno++;
            }
            DbFunc.reader.Close();
            // Without a valid license, only cstmLimit positive customers are kept. With 35
            // customers and a limit of 30, the id at index 29 is the 30th lowest, so the delete
            // removes the five higher ids.
            if (!LicenseCheck.ok) {
                if (numCstmsAll.Length > cstmLimit) {
                    // Only rec[0] is used, so a name that itself contains ':' does not affect the
                    // id taken.
                    string[] rec = numCstmsAll[cstmLimit - 1].Split(new char[] { ':' });
                    DbFunc.cmd.CommandText = "delete from cstminfo where cstmid>?";
                    // OleDb binds parameters by position to the "?", so the name given here is not
                    // what matches it.
                    DbFunc.cmd.Parameters.AddWithValue("@cstmid", int.Parse(rec[0]));
                    DbFunc.cmd.ExecuteNonQuery();
                    // The command is shared, so the parameter must be removed before the recursive
                    // call reuses cmd for queries that have no placeholder.
                    DbFunc.cmd.Parameters.Clear();
                    // After the delete, exactly cstmLimit positive rows remain, so the nested call
                    // finds no excess and stops.
                    confNumCstm();//再構成
                }
            }
        }
        /// <summary>
        /// Fills banks from Mginko rows with id above 0, in id order, and maps each bank number to
        /// a row id.
        /// </summary>
        public static void confBanks() {
            BankNumDic = new Dictionary<string, string>();
            DbFunc.cmd.CommandText = "select count(*) from Mginko";
            // Sized by a count of all Mginko rows, while the read below skips id 0.
            banks = new ginko[int.Parse(DbFunc.cmd.ExecuteScalar().ToString())];
            banks[0].bank_name = "集金";
            DbFunc.cmd.CommandText = "select * from Mginko where id> 0 order by id";
            DbFunc.reader = DbFunc.cmd.ExecuteReader();
            int bno = 1;
            while (DbFunc.reader.Read()) {
                banks[bno].jigyo_nusi_num = DbFunc.reader["事業主番号"].ToString();
                banks[bno].koza_kana = DbFunc.reader["口座名半角カナ"].ToString();
                banks[bno].koza_name = DbFunc.reader["口座名"].ToString();
                banks[bno].koza_num = DbFunc.reader["口座番号"].ToString();
                banks[bno].trnsDate = DbFunc.reader["振替日"].ToString();
                banks[bno].bank_kana = DbFunc.reader["銀行名半角カナ"].ToString();
                banks[bno].bank_name = DbFunc.reader["銀行名"].ToString();
                // 08/04/14
                banks[bno].bank_num = string.Format("{0:D4}", int.Parse(DbFunc.reader["銀行番号"].ToString()));
                banks[bno].fd_file = DbFunc.reader["FDFile名"].ToString();
                banks[bno].kouiki = DbFunc.reader["kouiki"].ToString();
                banks[bno].nokouiki = DbFunc.reader["nokouiki"].ToString();
                banks[bno].kaigyo = DbFunc.reader["kaigyo"].ToString();
                banks[bno].endoffile = DbFunc.reader["endoffile"].ToString();
                // Because rows arrive in id order, a duplicated bank number keeps the lowest id
                // and later duplicates are skipped.
                if (!BankNumDic.ContainsKey(banks[bno].bank_num)) {
                    BankNumDic.Add(banks[bno].bank_num, DbFunc.reader["id"].ToString());
                }
                bno++;
            }
            DbFunc.reader.Close();
        }
        /// <summary>
        /// Sets three matching formats for the widths 5 to 9; any other cstm_keta value, 4
        /// included, keeps the four-digit defaults set first.
        /// </summary>
        public static void decideCstmFmt() {
            //顧客番号 0000,00000による書式の決定 //cstm_keta=5,4
            cstmidFmt = "{0:D4}";
            numNameFmt = "{0:D4}:{1}";
            cstmIdSql = "format$(c.cstmid,'0000') as cid ";
            if (cstm_keta == 5) {
                cstmidFmt = "{0:D5}";
                numNameFmt = "{0:D5}:{1}";
                cstmIdSql = "format$(c.cstmid,'00000') as cid ";
            }
            //2008/02/14
            if (cstm_keta == 6) {
                cstmidFmt = "{0:D6}";
                numNameFmt = "{0:D6}:{1}";
                cstmIdSql = "format$(c.cstmid,'000000') as cid ";
            }
            //2008/07/04
            if (cstm_keta == 7) {
                cstmidFmt = "{0:D7}";
                numNameFmt = "{0:D7}:{1}";
                cstmIdSql = "format$(c.cstmid,'0000000') as cid ";
            }
            //2009/12/17
            if (cstm_keta == 8) {
                cstmidFmt = "{0:D8}";
                numNameFmt = "{0:D8}:{1}";
                cstmIdSql = "format$(c.cstmid,'00000000') as cid ";
            }
            //2010/07/09
            if (cstm_keta == 9) {
                cstmidFmt = "{0:D9}";
                numNameFmt = "{0:D9}:{1}";
                cstmIdSql = "format$(c.cstmid,'000000000') as cid ";
            }
        }
    }
}
