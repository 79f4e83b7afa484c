/*
 * Keeps dated copies of the transaction data file in a fixed folder on a chosen drive. Backup
 * copies the working file there, restore copies a selected copy back over it, and delete removes
 * one. driveCheck sets budrive from the text box, and backup and updateListBox join budrive and
 * budir to get the folder. The list box holds the full paths returned by Directory.GetFiles, so
 * restore and delete use the selected item as the path. The constructor's mode string hides
 * buttons on load, and closing saves the drive letter.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;

namespace calbetia
{
    public partial class FormBackup : Form
    {
        /// <summary>
        /// The leading colon lets a bare letter complete a rooted path, for example "D" + budir
        /// gives "D:\0mkTrnsBU".
        /// </summary>
        readonly static string budir = @":\0mkTrnsBU";
        string budrive;
        /// <summary>
        /// Set only by the second constructor; left null, no button is hidden in FormBackup_Load.
        /// </summary>
        string localmode;
        public FormBackup()
        {
            InitializeComponent();
            textBoxDrive.Text = ConfOpt.bu_drive;
        }
        public FormBackup(string mode)
        {
            InitializeComponent();
            textBoxDrive.Text = ConfOpt.bu_drive;
            localmode = mode;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Only the first character of the trimmed box is kept as the drive letter; an empty box
            // falls back to "C" before it is saved to Moptions and ConfOpt.bu_drive.
            if (textBoxDrive.Text.Trim() == "" )
                textBoxDrive.Text = "C";
            else 
                textBoxDrive.Text = textBoxDrive.Text.Trim().Substring(0,1);
            DbFunc.open();
            // Single quotes are doubled before the letter is placed in the SQL text; the options
            // row updated is the one with id 0.
            DbFunc.cmd.CommandText =
                string.Format("update Moptions set bu_drive='{0}' where id={1}",
                textBoxDrive.Text.Trim().Replace("'", "''"), 0);
            DbFunc.cmd.ExecuteNonQuery();
            DbFunc.close();
            ConfOpt.bu_drive = textBoxDrive.Text.Trim();
            this.Close();
        }

        private void buttonBackUp_Click(object sender, EventArgs e)
        {
            if (!driveCheck())
                return;
            buttonBackUp.Enabled = false;
            try
            {
                // The folder is created on first backup, so a drive with no earlier backups still
                // works.
                if (!Directory.Exists(budrive + budir))
                    Directory.CreateDirectory(budrive + budir);
                // The extension follows sqlite3mode, so copies made in the other mode are neither
                // written under that name nor listed.
                string extdb = "mdb";
                if (ConfOpt.sqlite3mode)
                    extdb = "db3";
                // The name is built from today's short date with slashes turned to dots, so a
                // second backup on the same day overwrites the first (File.Copy with overwrite
                // true).
                string bufile =
                    @"\trns" +
                    DateTime.Today.ToShortDateString().Replace(@"/", ".") + @"." + extdb;
                File.Copy(ConfOpt.workdir + @"\data\trns." + extdb, budrive + budir + bufile, true);
                updateListBox();
                MessageBox.Show("バックアップファイルを作成しました");
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }
            // Reached after both success and a caught exception, so the button never stays
            // disabled.
            buttonBackUp.Enabled = true;
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
          
            string extdb = "mdb";
            if (ConfOpt.sqlite3mode)
                extdb = "db3";
            // No drive check is needed here because the selected item is already a full path.
            if (listBox1.SelectedItem == null)
            {
                MessageBox.Show("復元するファイルをリストから選択してください");
                return;
            }
            string bufile = listBox1.SelectedItem.ToString();
            if (MessageBox.Show(bufile + " \nを復元しますか", "確認",
                MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            try
            {
                File.Copy(bufile,
                    ConfOpt.workdir + @"\data\trns."+extdb, true);
                // The user is told to exit so the restored file is read on the next start.
                MessageBox.Show("復元しました\nデータを反映するために\n終了してください");
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }
        }

        /// <summary>
        /// Takes the first character of the trimmed box as the drive and checks DriveInfo.IsReady;
        /// sets budrive, which the callers use for the path.
        /// </summary>
        private bool driveCheck()
        {
            if (textBoxDrive.Text.Trim() == "" )
            {
                MessageBox.Show("バックアップ先ドライブを指定してください");
                textBoxDrive.Focus();
                return false;
            }
            budrive = textBoxDrive.Text.Trim().Substring(0,1);

            DriveInfo drive = new DriveInfo(budrive);
            if (!drive.IsReady)
            {
                MessageBox.Show("転送先ドライブの準備ができていません");
                textBoxDrive.Focus();
                return false;
            }
            return true;
        }
        private void updateListBox()
        {
            // Cleared before the checks, so a failed drive or folder check leaves an empty list.
            listBox1.Items.Clear();
            if (!driveCheck())
                return;
            if (!Directory.Exists(budrive + budir))
            {
                MessageBox.Show("バックアップ先フォルダが見つかりません");
                textBoxDrive.Focus();
                return;
            }
            string extdb = "mdb";
            if (ConfOpt.sqlite3mode)
                extdb = "db3";
            foreach (string bufile in Directory.GetFiles(budrive + budir, "trns*."+extdb))
            {
                listBox1.Items.Add(bufile);
            }
        }

        private void buttonHyoji_Click(object sender, EventArgs e)
        {
            updateListBox();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null)
            {
                MessageBox.Show("削除するファイルをリストから選択してください");
                return;
            }
            string bufile = listBox1.SelectedItem.ToString();
            if (MessageBox.Show(bufile + " \nを削除しますか", "確認",
                MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            File.Delete(bufile);
            // The list is rebuilt from disk, so the deleted path disappears from it.
            updateListBox();
        }

        private void FormBackup_Load(object sender, EventArgs e)
        {
            // "backup" hides restore and delete; "restore" hides only backup, so delete stays
            // visible.
            if (localmode == "backup")
            {
                buttonRestore.Visible = false;
                buttonDelete.Visible = false;
            }
            if (localmode == "restore")
            {
                buttonBackUp.Visible = false;
            }
        }
    }
}
