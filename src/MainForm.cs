/*
 * Main window. On load it makes the data and tmp folders and creates the database with its tables
 * when the file is missing. It then updates an older file's tables, reads options, customers and
 * banks into ConfOpt on one open connection, and fills both lists. Buttons open the backup form in
 * backup or restore mode or compact the database, and closing hands on to
 * MainFormSub.mainFormClosing.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace calbetia
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Directory.CreateDirectory(ConfOpt.workdir + @"\data");
            Directory.CreateDirectory(ConfOpt.workdir + @"\tmp");
            if (!File.Exists(ConfOpt.workdir + @"\data\trns.mdb"))
            {
                makedbFile.mkDB();
                makedbFile.createTable();
            }
            // On a failed open the method ends here and both lists stay empty.
            if (!DbFunc.open())
                return;
            // The checks run before setOptions because an older file lacks columns, such as jp_v4,
            // that setOptions reads.
            MainFormSub.checkTbl();
            MainFormSub.checkTbl2();
            ConfOpt.setOptions();
            ConfOpt.confNumCstm();
            ConfOpt.confBanks();
            DbFunc.close();
            listBoxCstm.Items.AddRange(ConfOpt.numCstmsAll);
            foreach (ConfOpt.ginko bank in ConfOpt.banks)
                listBoxBank.Items.Add(bank.bank_name);
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            using (FormBackup form = new FormBackup("backup"))
                form.ShowDialog();
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            using (FormBackup form = new FormBackup("restore"))
                form.ShowDialog();
        }

        private void buttonCompress_Click(object sender, EventArgs e)
        {
            MainFormSub.compressDb();
        }

        private void buttonEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainFormSub.mainFormClosing();
        }
    }
}
