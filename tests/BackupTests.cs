/*
 * Tests the backup form through its buttons, and the main window's backup and compact buttons, on
 * a fresh drive root. Each test queues answers with Steps before the click that opens a modal
 * window, because that click blocks until the timer has worked through them. It then checks the
 * files, the list contents and the message texts gathered in said.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace calbetia
{
    public class BackupTests : ProgramTest
    {
        const string backup = @"E:\0mkTrnsBU\trns1.mdb";

        static FormBackup Open(string mode)
        {
            FormBackup form = new FormBackup(mode);
            form.Show();
            return form;
        }

        [Fact]
        public void BackupFromTheMainWindowCopiesTheDatabaseToDriveE()
        {
            MainForm main = new MainForm();
            main.Show();
            string[] listed = null;
            // Presses create on the backup form, answers the result message, reads the file list
            // while the form is still open, then closes it so that ShowDialog returns.
            Steps(Press("バックアップファイルの作成"), Press("OK"), f => listed = Items(f, "listBox1"), Press("閉じる"));

            Click(main, "バックアップ");

            // The name carries today's short date with slashes turned into dots, and the copy goes
            // to E although no drive was typed.
            string copy = @"E:\0mkTrnsBU\trns" + DateTime.Today.ToShortDateString().Replace("/", ".") + ".mdb";
            Assert.True(File.Exists(copy));
            Assert.Equal(Size(data), Size(copy));
            Assert.Equal(new[] { copy }, listed);
            Assert.Equal(new[] { "バックアップファイルを作成しました" }, said);
        }

        [Fact]
        public void ModesHideTheButtonsOfTheOtherMode()
        {
            FormBackup backupForm = Open("backup");
            FormBackup restoreForm = Open("restore");

            Assert.True(Find<Button>(backupForm, "buttonBackUp").Visible);
            Assert.False(Find<Button>(backupForm, "buttonRestore").Visible);
            Assert.False(Find<Button>(backupForm, "buttonDelete").Visible);
            Assert.False(Find<Button>(restoreForm, "buttonBackUp").Visible);
            Assert.True(Find<Button>(restoreForm, "buttonRestore").Visible);
            Assert.True(Find<Button>(restoreForm, "buttonDelete").Visible);
        }

        [Fact]
        public void CreateNeedsADriveThatIsReadyAndListingNeedsTheFolder()
        {
            NewDatabase();
            FormBackup form = Open("backup");
            // One OK for each of the four messages that the four clicks below bring up.
            Steps(Press("OK"), Press("OK"), Press("OK"), Press("OK"));

            // A blank box counts as no drive, while " E" below works as E, so the text is trimmed.
            Find<TextBox>(form, "textBoxDrive").Text = " ";
            Click(form, "バックアップファイルの作成");
            Find<TextBox>(form, "textBoxDrive").Text = "Q";
            Click(form, "バックアップファイルの作成");
            Find<TextBox>(form, "textBoxDrive").Text = "E";
            Click(form, "バックアップファイルの表示");
            // A file where the folder should be: the folder cannot be made.
            File.Copy(data, @"E:\0mkTrnsBU", true);
            Find<TextBox>(form, "textBoxDrive").Text = " E";
            Click(form, "バックアップファイルの作成");

            // The fourth message comes from the failed folder creation and is only checked for the
            // folder name.
            Assert.Equal(new[] { "バックアップ先ドライブを指定してください", "転送先ドライブの準備ができていません", "バックアップ先フォルダが見つかりません" }, said.Take(3));
            Assert.Contains("0mkTrnsBU", said[3]);
            // After the failure the button stays enabled, and the path is still a file, not a
            // folder.
            Assert.True(Find<Button>(form, "buttonBackUp").Enabled);
            Assert.False(Directory.Exists(@"E:\0mkTrnsBU"));
        }

        [Fact]
        public void RestoreAndDeleteTakeTheChosenFileAfterYes()
        {
            NewDatabase();
            Directory.CreateDirectory(@"E:\0mkTrnsBU");
            File.Copy(data, backup, true);
            // Empties the live customers while the backup keeps all 26, so a restore shows in the
            // row count.
            Sql("delete from cstminfo");
            FormBackup form = Open("restore");
            Find<TextBox>(form, "textBoxDrive").Text = "E";
            Click(form, "バックアップファイルの表示");
            Assert.Equal(new[] { backup }, Items(form, "listBox1"));

            // In order: OK to the prompt for a selection, No to the first confirmation, which
            // leaves the table empty, Yes to the second, and OK to the message after it.
            Steps(Press("OK"), Press("No"), Press("Yes"), Press("OK"));
            Click(form, "バックアップファイルから復元");
            Find<ListBox>(form, "listBox1").SelectedIndex = 0;
            Click(form, "バックアップファイルから復元");
            Assert.Equal(0, Count("select count(*) from cstminfo"));
            Click(form, "バックアップファイルから復元");
            Assert.Equal(26, Count("select count(*) from cstminfo"));
            Assert.Equal("復元するファイルをリストから選択してください", said[0]);

            Steps(Press("Yes"));
            // Deleting needs only Yes; it removes the file and relists to empty.
            Click(form, "バックアップファイルの削除");
            Assert.False(File.Exists(backup));
            Assert.Empty(Items(form, "listBox1"));
        }

        [Fact]
        public void ClosingSavesTheDriveLetterAndCForAnEmptyBox()
        {
            NewDatabase();
            FormBackup form = Open("backup");
            // Closing saves the trimmed letter in Moptions row 0 and in ConfOpt.bu_drive; an empty
            // box saves C.
            Find<TextBox>(form, "textBoxDrive").Text = " F";
            Click(form, "閉じる");
            Assert.Equal("F", Sql("select bu_drive from Moptions where id=0"));
            Assert.Equal("F", ConfOpt.bu_drive);

            form = Open("backup");
            Find<TextBox>(form, "textBoxDrive").Text = "";
            Click(form, "閉じる");
            Assert.Equal("C", Sql("select bu_drive from Moptions where id=0"));
            Assert.Equal("C", ConfOpt.bu_drive);
        }

        [Fact]
        public void CompactFromTheMainWindowAsksAndRefusesWhileTmpExists()
        {
            MainForm main = new MainForm();
            main.Show();
            // Bloat returns the size of a file left with free pages that compaction gives back.
            long bloated = Bloat();

            Steps(Press("No"));
            Click(main, "最適化");
            Assert.Equal(bloated, Size(data));

            // A file at the tmp path makes the compaction refuse after Yes: the database is
            // untouched and tmp stays.
            File.Copy(data, tmp, true);
            Steps(Press("Yes"), Press("OK"));
            Click(main, "最適化");
            Assert.Equal(bloated, Size(data));
            Assert.True(File.Exists(tmp));
            File.Delete(tmp);

            Steps(Press("Yes"), Press("OK"));
            Click(main, "最適化");
            Assert.True(Size(data) < bloated);
            Assert.False(File.Exists(tmp));
            Assert.Equal(26, Count("select count(*) from cstminfo"));
            // The refusal names tmp by its Windows path, and success asks the user to exit once.
            string ask = "念のためバックアップを作成してから最適化してください。\n\n最適化しますか？";
            Assert.Equal(new[] { ask, ask, tmp + " が存在します。\n\n削除してから最適化を行ってください。",
                ask, "最適化しました。\n\n一度 終了してください。" }, said);
        }
    }
}
