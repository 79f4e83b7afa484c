using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics (ConfOpt, DbFunc, MainFormSub), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace calbetia
{
    /// <summary>
    /// Each test runs on a new, empty DRIVE_ROOT that holds a ready drive E, and answers the
    /// message boxes that the program shows from a timer.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected const string data = @"c:\0mktrns\data\trns.mdb";
        protected const string tmp = @"c:\0mktrns\tmp\trns.mdb";
        readonly string root = Path.Combine(Path.GetTempPath(), "mktrns-" + Guid.NewGuid());
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        /// <summary>The texts of the message boxes answered so far.</summary>
        protected readonly List<string> said = new List<string>();

        protected ProgramTest()
        {
            new DirectoryInfo(Path.Combine(root, "E")).Create();
            Environment.SetEnvironmentVariable("DRIVE_ROOT", root);
            timer.Tick += delegate {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (steps.Count > 0 && top != null)
                    steps.Dequeue()(top);
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            Environment.SetEnvironmentVariable("DRIVE_ROOT", null);
            new DirectoryInfo(root).Delete(true);
        }

        /// <summary>Runs each step on the topmost open window, one a timer tick, while a modal window waits.</summary>
        protected void Steps(params Action<Form>[] actions)
        {
            foreach (Action<Form> a in actions)
                steps.Enqueue(a);
        }

        /// <summary>A step that presses a button by its text; a message box's text is kept in said.</summary>
        protected Action<Form> Press(string text)
        {
            return f => {
                FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (message != null)
                    said.Add((string)message.GetValue(f));
                f.BeginInvoke((Action)(() => Click(f, text)));
            };
        }

        protected static void Click(Control form, string text)
        {
            Controls(form).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(Controls).Prepend(c);
        }

        protected static string[] Items(Control form, string listBox)
        {
            return Find<ListBox>(form, listBox).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>A new database as the start makes it when data\trns.mdb is missing.</summary>
        protected static void NewDatabase()
        {
            Directory.CreateDirectory(@"c:\0mktrns\data");
            Directory.CreateDirectory(@"c:\0mktrns\tmp");
            makedbFile.mkDB();
            makedbFile.createTable();
        }

        /// <summary>Runs one statement with ? parameters on its own connection; returns its first value.</summary>
        protected static object Sql(string sql, params object[] values)
        {
            Assert.True(DbFunc.open());
            DbFunc.cmd.CommandText = sql;
            foreach (object v in values)
                DbFunc.cmd.Parameters.AddWithValue("?", v);
            object first = DbFunc.cmd.ExecuteScalar();
            DbFunc.cmd.Parameters.Clear();
            DbFunc.close();
            return first;
        }

        protected static int Count(string sql)
        {
            return Convert.ToInt32(Sql(sql));
        }

        /// <summary>Leaves free pages in the database, which compacting gives back.</summary>
        protected static long Bloat()
        {
            Sql("insert into bankgroup (id, name) values (?, ?)", 9, new string('x', 200000));
            Sql("delete from bankgroup where id=9");
            return Size(data);
        }

        protected static long Size(string path)
        {
            return new FileInfo(WindowsPath.Map(path)).Length;
        }
    }
}
