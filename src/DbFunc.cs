/*
 * Holds one shared OleDb connection, command, reader and adapter as static fields for the whole
 * program, plus helpers for Jet date literals.
 */
using System;
using System.Data.OleDb;

namespace calbetia
{
    internal class DbFunc
    {
        public static OleDbConnection cn;
        public static OleDbCommand cmd;
        public static OleDbDataReader reader;
        public static OleDbTransaction sTrans;
        public static OleDbDataAdapter adpt;

        /// <summary>
        /// On any exception, shows a message and returns false, leaving cmd unset, so callers must
        /// check the result before running queries.
        /// </summary>
        public static bool open()
        {
            try
            {
                cn = new OleDbConnection(ConfOpt.cnStr);
                cn.Open();
                cmd = cn.CreateCommand();
                return true;
            }
            catch (Exception )
            {
                System.Windows.Forms.MessageBox.Show("データベースに接続できません");
                return false;
            }
        }
        /// <summary>
        /// Disposes the command before closing and disposing the connection it was created from.
        /// </summary>
        public static void close()
        {
            cmd.Dispose();
            cn.Close();
            cn.Dispose();
        }
        public static void createAdapter(string sql)
        {
            adpt = new OleDbDataAdapter(sql, cn);
        }
        /// <summary>
        /// Wraps text in # so Jet reads it as a date literal; rmSharp strips those marks again.
        /// </summary>
        public static string dbdate(string dt) { return "#" + dt + "#"; }
        public static string rmSharp(string dt) { return dt.Replace("#", ""); }
        /// <summary>
        /// The builder is not kept because constructing it registers it with the adapter, which can
        /// then generate insert, update and delete commands.
        /// </summary>
        public static void cmbldr(OleDbDataAdapter adpt) { new OleDbCommandBuilder(adpt); }
    }
}
