namespace calbetia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxCstm = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listBoxBank = new System.Windows.Forms.ListBox();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonCompress = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "顧客";
            // 
            // listBoxCstm
            // 
            this.listBoxCstm.FormattingEnabled = true;
            this.listBoxCstm.ItemHeight = 16;
            this.listBoxCstm.Location = new System.Drawing.Point(32, 40);
            this.listBoxCstm.Name = "listBoxCstm";
            this.listBoxCstm.Size = new System.Drawing.Size(300, 436);
            this.listBoxCstm.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(352, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "銀行";
            // 
            // listBoxBank
            // 
            this.listBoxBank.FormattingEnabled = true;
            this.listBoxBank.ItemHeight = 16;
            this.listBoxBank.Location = new System.Drawing.Point(352, 40);
            this.listBoxBank.Name = "listBoxBank";
            this.listBoxBank.Size = new System.Drawing.Size(200, 180);
            this.listBoxBank.TabIndex = 13;
            // 
            // buttonBackup
            // 
            this.buttonBackup.AutoSize = true;
            this.buttonBackup.Location = new System.Drawing.Point(352, 240);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(200, 29);
            this.buttonBackup.TabIndex = 20;
            this.buttonBackup.Text = "バックアップ";
            this.buttonBackup.UseVisualStyleBackColor = true;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.Location = new System.Drawing.Point(352, 280);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(200, 29);
            this.buttonRestore.TabIndex = 21;
            this.buttonRestore.Text = "復元";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonCompress
            // 
            this.buttonCompress.AutoSize = true;
            this.buttonCompress.Location = new System.Drawing.Point(352, 320);
            this.buttonCompress.Name = "buttonCompress";
            this.buttonCompress.Size = new System.Drawing.Size(200, 29);
            this.buttonCompress.TabIndex = 22;
            this.buttonCompress.Text = "最適化";
            this.buttonCompress.UseVisualStyleBackColor = true;
            this.buttonCompress.Click += new System.EventHandler(this.buttonCompress_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.AutoSize = true;
            this.buttonEnd.Location = new System.Drawing.Point(352, 447);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(200, 29);
            this.buttonEnd.TabIndex = 23;
            this.buttonEnd.Text = "終了";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 500);
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.buttonCompress);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.listBoxBank);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listBoxCstm);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxCstm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listBoxBank;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Button buttonCompress;
        private System.Windows.Forms.Button buttonEnd;
    }
}
