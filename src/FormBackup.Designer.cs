namespace calbetia
{
    partial class FormBackup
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
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonBackUp = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDrive = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonHyoji = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.AutoSize = true;
            this.buttonClose.Location = new System.Drawing.Point(527, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 29);
            this.buttonClose.TabIndex = 21;
            this.buttonClose.TabStop = false;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonBackUp
            // 
            this.buttonBackUp.AutoSize = true;
            this.buttonBackUp.Location = new System.Drawing.Point(385, 144);
            this.buttonBackUp.Name = "buttonBackUp";
            this.buttonBackUp.Size = new System.Drawing.Size(242, 29);
            this.buttonBackUp.TabIndex = 22;
            this.buttonBackUp.TabStop = false;
            this.buttonBackUp.Text = "バックアップファイルの作成";
            this.buttonBackUp.UseVisualStyleBackColor = true;
            this.buttonBackUp.Click += new System.EventHandler(this.buttonBackUp_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.Location = new System.Drawing.Point(385, 247);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(242, 29);
            this.buttonRestore.TabIndex = 23;
            this.buttonRestore.TabStop = false;
            this.buttonRestore.Text = "バックアップファイルから復元";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(216, 16);
            this.label2.TabIndex = 61;
            this.label2.Text = "バックアップ先のドライブ名";
            // 
            // textBoxDrive
            // 
            this.textBoxDrive.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDrive.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxDrive.Location = new System.Drawing.Point(251, 69);
            this.textBoxDrive.Name = "textBoxDrive";
            this.textBoxDrive.Size = new System.Drawing.Size(49, 23);
            this.textBoxDrive.TabIndex = 60;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(32, 144);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(333, 372);
            this.listBox1.TabIndex = 62;
            // 
            // buttonDelete
            // 
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.Location = new System.Drawing.Point(385, 422);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(242, 29);
            this.buttonDelete.TabIndex = 63;
            this.buttonDelete.TabStop = false;
            this.buttonDelete.Text = "バックアップファイルの削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonHyoji
            // 
            this.buttonHyoji.AutoSize = true;
            this.buttonHyoji.Location = new System.Drawing.Point(385, 72);
            this.buttonHyoji.Name = "buttonHyoji";
            this.buttonHyoji.Size = new System.Drawing.Size(242, 29);
            this.buttonHyoji.TabIndex = 64;
            this.buttonHyoji.TabStop = false;
            this.buttonHyoji.Text = "バックアップファイルの表示";
            this.buttonHyoji.UseVisualStyleBackColor = true;
            this.buttonHyoji.Click += new System.EventHandler(this.buttonHyoji_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(82, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 16);
            this.label1.TabIndex = 65;
            this.label1.Text = "バックアップファイルのリスト";
            // 
            // FormBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 538);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonHyoji);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDrive);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonBackUp);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormBackup";
            this.Text = "FormBackup";
            this.Load += new System.EventHandler(this.FormBackup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonBackUp;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDrive;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonHyoji;
        private System.Windows.Forms.Label label1;
    }
}
