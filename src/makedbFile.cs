/*
 * Builds a new Access 2000 database file with the program's tables and loads it with sample rows.
 * mkDB creates only the empty file at a fixed path through an ADOX Catalog. createTable then opens
 * a connection through DbFunc, runs the CREATE TABLE and CREATE INDEX statements in order, and
 * calls insertSample to load the sample rows, closing the connection in a finally block. The
 * tables it creates already include the kidocount table and the Mginko columns that
 * MainFormSub.checkTbl and checkTbl2 look for. Moptions is created without the jp_v4 column, so
 * checkTbl2 adds that column later.
 */
using System;
using System.Data.OleDb;
using ADOX;



namespace calbetia
{
    /// <summary>
    /// 新規データベースファイル作成（MS-ACCESS 2000）
    /// </summary>
    class makedbFile
    {
        /// <summary>
        /// Creates an empty database file and nothing else. The tables are added by createTable.
        /// </summary>
        public static void mkDB()
        {
            // The path is fixed here and does not use ConfOpt.workdir, unlike the paths in
            // MainFormSub.
            string dbpath = @"C:\0mktrns\data\trns.mdb";

            Catalog cat = new Catalog();

            // Jet OLEDB:Engine Type=5 selects the Jet 4.0 file format, which is the Access 2000
            // format named in the class summary.
            string csmdb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + ";" 
                + "Jet OLEDB:Engine Type=5;";

            cat.Create(csmdb);
        }
        
        public static void createTable()
        {
            // If the connection cannot be opened, the method returns without creating anything and
            // without an error.
            if (!DbFunc.open()) {
                return;
            }

            // Each table is created before its index. Every index uses WITH PRIMARY DISALLOW NULL,
            // so it is the table's primary key and its columns cannot hold null. The branch key is
            // bankid plus branchnum, not banknum, so two branches may share a number only under
            // different bankid values. Columns outside a key, such as branch.banknum, can still be
            // null. Mginko already includes kouiki, nokouiki, kaigyo and endoffile, so checkTbl2
            // finds them. Moptions has no jp_v4 column, so checkTbl2 adds it later.
            string[] sqls = {
                "CREATE TABLE [bankgroup] ( [id] INTEGER, [name] LONGTEXT);",
                "CREATE UNIQUE INDEX [Index_4CDF3627_88BB_4D2C] ON [bankgroup] ([id] ASC) WITH PRIMARY DISALLOW NULL;",
                "CREATE TABLE [branch] (\r\n[bankid] INTEGER,\r\n[banknum] INTEGER,\r\n[branchnum] INTEGER,\r\n[name] LONGTEXT,\r\n[kana] LONGTEXT\r\n);",
                "CREATE UNIQUE INDEX [Index_93A8DA96_C86A_4AB1] ON [branch] (\r\n[bankid] ASC,\r\n[branchnum] ASC\r\n) WITH PRIMARY DISALLOW NULL;",
                "CREATE TABLE [cstminfo] (\r\n[cstmid] INTEGER NOT NULL,\r\n[name] LONGTEXT,\r\n[name2] LONGTEXT,\r\n[sinki] INTEGER,\r\n[tel] LONGTEXT,\r\n[memo1] LONGTEXT,\r\n[bank] INTEGER,\r\n[k_name] LONGTEXT,\r\n[kana] LONGTEXT,\r\n[k_num] LONGTEXT,\r\n[addr3] LONGTEXT,\r\n[jzip] LONGTEXT,\r\n[addr12] LONGTEXT,\r\n[kingaku] INTEGER NOT NULL DEFAULT 0\r\n);",
                "CREATE UNIQUE INDEX [Index_E8A3AE0A_E242_40B6] ON [cstminfo] ([cstmid] ASC) WITH PRIMARY DISALLOW NULL;",
                "CREATE TABLE [kidocount] (\r\n[cnt] INTEGER\r\n);",
                "CREATE TABLE [Mginko] (\r\n[id] INTEGER,\r\n[銀行名] LONGTEXT,\r\n[振替日] DATETIME,\r\n[銀行番号] INTEGER DEFAULT 0,\r\n[銀行名半角カナ] LONGTEXT,\r\n[口座名] LONGTEXT,\r\n[口座名半角カナ] LONGTEXT,\r\n[口座番号] LONGTEXT,\r\n[事業主番号] LONGTEXT DEFAULT 0,\r\n[FDFile名] LONGTEXT,\r\n[kouiki] INTEGER DEFAULT 0,\r\n[nokouiki] INTEGER DEFAULT 0,\r\n[kaigyo] INTEGER DEFAULT 0,\r\n[endoffile] INTEGER DEFAULT 0\r\n);",
                "CREATE UNIQUE INDEX [Index_90AAE2FA_5D77_4BFA] ON [Mginko] ([id] ASC) WITH PRIMARY DISALLOW NULL;",
                "CREATE TABLE [Moptions] (\r\n[id] INTEGER NOT NULL,\r\n[cstm_keta] INTEGER DEFAULT 0,\r\n[bu_drive] LONGTEXT,\r\n[zdrive] LONGTEXT,\r\n[tax] FLOAT DEFAULT 0,\r\n[jpost] INTEGER DEFAULT 0,\r\n[syubetu] INTEGER DEFAULT 0,\r\n[syokai] INTEGER DEFAULT 0,\r\n[sjis] INTEGER DEFAULT 0,\r\n[sjisw] INTEGER DEFAULT 0\r\n);",
                "CREATE UNIQUE INDEX [Index_194F4DBF_6037_4BC6] ON [Moptions] ([id] ASC) WITH PRIMARY DISALLOW NULL;"
            };


            // The database must be empty. An existing table throws here, and insertSample is then
            // skipped, but the connection is still closed.
            try {
                // The statements run in array order. The first one that fails throws out of the
                // loop, and the statements after it do not run.
                for (int i=0; i<sqls.Length; i++) {
                    DbFunc.cmd.CommandText = sqls [i];
                    DbFunc.cmd.ExecuteNonQuery();
                }

                // The sample rows are loaded only after every CREATE statement has succeeded, on
                // the same open connection.
                insertSample();
            }
            finally {
                DbFunc.close();
            }
        }



        /// <summary>
        /// Must run while DbFunc's connection is open, after the tables exist. createTable meets
        /// both conditions.
        /// </summary>
        private static void insertSample()
        {
            // The kidocount row with 0 comes first, so the counter that MainFormSub reads starts
            // at zero. Date values use Jet's # delimiters. The Moptions row leaves out zdrive and
            // tax, so those columns take their defaults or stay null. Every cstminfo row gives a
            // value for kingaku, because that column is NOT NULL. Rows may come in any order,
            // since the primary key indexes do not depend on insertion order.
            string[] sqls = {
                "insert into kidocount values(0);",
                "INSERT INTO [bankgroup] ([id],[name]) VALUES (0,'無所属');",
                "INSERT INTO [bankgroup] ([id],[name]) VALUES (1,'広域回収グループ１');",
                "INSERT INTO [bankgroup] ([id],[name]) VALUES (2,'広域回収グループ２');",
                "INSERT INTO [branch] ([bankid],[banknum],[branchnum],[name],[kana]) VALUES (2,NULL,485,'八幡','ﾔﾊﾀ');",
                "INSERT INTO [branch] ([bankid],[banknum],[branchnum],[name],[kana]) VALUES (3,NULL,31,'海崎','ｶｲｻﾞｷ');",
                "INSERT INTO [branch] ([bankid],[banknum],[branchnum],[name],[kana]) VALUES (4,NULL,53,'佐伯駅前','ｻｲｷｴｷﾏｴ');",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (11,'青木一郎','',0,'','1234567890',2,'','ｱｵｷｲﾁﾛｳ','722-1-1589637','','','',2580);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1030,'石井二郎','',0,'','12345678910',1,'','ｲｼｲｼﾞﾛｳ','17200-15975381','','',NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1040,'上田花子','',0,'','あいうえおかくけこさし',1,'','ｳｴﾀﾞﾊﾅｺ','17270-16982741',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1050,'江口三郎','',0,'','',1,'','ｴｸﾞﾁｻﾌﾞﾛｳ','17280-09764321',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1070,'大山ハナ','',0,'','12345',2,'','ｵｵﾔﾏﾊﾅ','722-1-7654321',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1080,'加藤四郎','',0,'','',1,'','ｶﾄｳｼﾛｳ','17250-19768321',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2020,'菊池春子',NULL,0,'','',2,'','ｷｸﾁﾊﾙｺ','478-1-3685655',NULL,NULL,NULL,3470);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2021,'ｸﾄﾞｳｺﾞﾛｳ',NULL,0,NULL,NULL,2,NULL,'ｸﾄﾞｳｺﾞﾛｳ','485-1-369852',NULL,NULL,NULL,3471);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2022,'ｺﾝﾄﾞｳﾛｸﾛｳ',NULL,1,NULL,NULL,2,NULL,'ｺﾝﾄﾞｳﾛｸﾛｳ','485-1-2576324',NULL,NULL,NULL,3472);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2030,'佐藤夏子','',0,'','',1,'','ｻﾄｳﾅﾂｺ','17220-16548951','','',NULL,2340);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2040,'清水秋子','',0,'','',1,'','ｼﾐｽﾞｱｷｺ','17290-06853241',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2050,'鈴木七郎','',0,'','',1,'','ｽｽﾞｷｼﾁﾛｳ','17250-16548321',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2070,'関口八郎','',0,'','',1,'','ｾｷｸﾞﾁﾊﾁﾛｳ','17280-16547891',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2100,'高田冬子','',0,'','',1,'','ﾀｶﾀﾞﾌﾕｺ','17230-03289541',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2110,'千葉九郎','',0,'','',1,'','ﾁﾊﾞｸﾛｳ','17280-09785421','','',NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2140,'山田太郎','',0,'','',1,'','ﾔﾏﾀﾞﾀﾛｳ','17280-12547891',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2150,'山田商店','',0,'','',1,'','ﾔﾏﾀﾞﾀﾛｳ','17280-12547891',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (2160,'山田商店（作業場）','',0,'','',1,'','ﾔﾏﾀﾞﾀﾛｳ','17280-12547891',NULL,NULL,NULL,1230);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3010,'辻十郎','',0,'','',1,'','ﾂｼﾞｼﾞﾕｳﾛｳ','17270-12345671',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3030,'寺田健司','',0,'','',1,'','ﾃﾗﾀﾞｹﾝｼﾞ','17220-12596321','','',NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3060,'平井健吉','',0,'','',1,'','ﾋﾗｲｹﾝｷﾁ','17210-15487541',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3070,'沼田健三','',0,'','',1,'','ﾇﾏﾀｹﾝｿﾞｳ','17220-13265421',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3080,'根岸健吾','',0,'','',1,'','ﾈｷﾞｼｹﾝｺﾞ','17280-19658241',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3120,'浜田健太','',0,'','',1,'','ﾊﾏﾀﾞｹﾝﾀ','17260-16565211',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (3135,'福田健六','',0,'','',1,'','ﾌｸﾀﾞｹﾝﾛｸ','17250-13213241',NULL,NULL,NULL,0);",
                "INSERT INTO [cstminfo] ([cstmid],[name],[name2],[sinki],[tel],[memo1],[bank],[k_name],[kana],[k_num],[addr3],[jzip],[addr12],[kingaku]) VALUES (1,'テスト',NULL,NULL,NULL,'備考',1,NULL,'ﾃｽﾄ','17230-87654321',NULL,NULL,NULL,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (0,NULL,#05-25-2012#,NULL,NULL,NULL,NULL,NULL,'1',NULL,0,0,0,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (1,'郵便局',#10-10-2013#,9900,'ﾕｳﾋﾞﾝｷﾖｸ','松井太一','ﾏﾂｲﾀｲﾁ','01780-3-123456','87654321','JP.txt',0,1,0,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (2,'大分県農協',#10-28-2013#,9104,'ｵｵｲﾀﾉｳｷﾖｳ','松井太一','ﾏﾂｲﾀｲﾁ','485-1-0345621','1287654321','JA.txt',0,1,0,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (3,'大分信用金庫',#04-07-2011#,1960,'ｵｵｲﾀ','松井太一','ﾏﾂｲﾀｲﾁ','031-1-0325914','1122334455','DAISIN.txt',0,0,0,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (4,'大分銀行',#04-27-2011#,183,'ｵｵｲﾀ','松井太一','ﾏﾂｲﾀｲﾁ','053-1-0524391','1237896540','OITA.txt',1,1,0,0);",
                "INSERT INTO [Mginko] ([id],[銀行名],[振替日],[銀行番号],[銀行名半角カナ],[口座名],[口座名半角カナ],[口座番号],[事業主番号],[FDFile名],[kouiki],[nokouiki],[kaigyo],[endoffile]) VALUES (5,'豊和',#10-05-2013#,156,'ﾎｳﾜ','','','','','FD05.txt',0,0,0,0);",
                "INSERT INTO [Moptions] ([id],[cstm_keta],[bu_drive],[jpost],[syubetu],[syokai],[sjis],[sjisw]) VALUES (0,5,'E',17,21,0,0,0);"
            };


            // Each insert has its own try block, so a failing row, such as a duplicate key, skips
            // only that row and the rest are still inserted.
            for (int i=0; i<sqls.Length; i++) {
                try {
                    DbFunc.cmd.CommandText = sqls [i];
                    DbFunc.cmd.ExecuteNonQuery();
                }
                catch {
                    // Only the failing SQL text is printed, not the exception. No exception leaves
                    // this method, so createTable's finally block still closes the connection.
                    Console.WriteLine(sqls [i]);
                }
            }
        }

    }
}
