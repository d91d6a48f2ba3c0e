namespace CreateDicom
{
    public partial class CreateTag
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
            this.Taglabel = new System.Windows.Forms.Label();
            this.TagtextBox = new System.Windows.Forms.TextBox();
            this.SQlabel = new System.Windows.Forms.Label();
            this.SQtextBox = new System.Windows.Forms.TextBox();
            this.VRlabel = new System.Windows.Forms.Label();
            this.VRcomboBox = new System.Windows.Forms.ComboBox();
            this.DatagroupBox = new System.Windows.Forms.GroupBox();
            this.InputradioButton = new System.Windows.Forms.RadioButton();
            this.DatatextBox = new System.Windows.Forms.TextBox();
            this.FileradioButton = new System.Windows.Forms.RadioButton();
            this.FiletextBox = new System.Windows.Forms.TextBox();
            this.Filebutton = new System.Windows.Forms.Button();
            this.CodegroupBox = new System.Windows.Forms.GroupBox();
            this.JISradioButton = new System.Windows.Forms.RadioButton();
            this.UnicoderadioButton = new System.Windows.Forms.RadioButton();
            this.OKbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.DatagroupBox.SuspendLayout();
            this.CodegroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Taglabel
            // 
            this.Taglabel.AutoSize = true;
            this.Taglabel.Location = new System.Drawing.Point(12, 15);
            this.Taglabel.Name = "Taglabel";
            this.Taglabel.Text = "タグ";
            // 
            // TagtextBox
            // 
            this.TagtextBox.Location = new System.Drawing.Point(70, 12);
            this.TagtextBox.Name = "TagtextBox";
            this.TagtextBox.ReadOnly = true;
            this.TagtextBox.Size = new System.Drawing.Size(100, 19);
            // 
            // SQlabel
            // 
            this.SQlabel.AutoSize = true;
            this.SQlabel.Location = new System.Drawing.Point(12, 40);
            this.SQlabel.Name = "SQlabel";
            this.SQlabel.Text = "SQ構造";
            // 
            // SQtextBox
            // 
            this.SQtextBox.Location = new System.Drawing.Point(70, 37);
            this.SQtextBox.Name = "SQtextBox";
            this.SQtextBox.ReadOnly = true;
            this.SQtextBox.Size = new System.Drawing.Size(360, 19);
            // 
            // VRlabel
            // 
            this.VRlabel.AutoSize = true;
            this.VRlabel.Location = new System.Drawing.Point(190, 15);
            this.VRlabel.Name = "VRlabel";
            this.VRlabel.Text = "VR";
            // 
            // VRcomboBox
            // 
            this.VRcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VRcomboBox.Items.AddRange(new object[] {
            "AE", "AS", "CS", "DA", "DS", "DT", "IS", "TM", "UI", "LO", "LT", "PN", "SH", "ST", "UT",
            "US", "SS", "SL", "UL", "OF", "FL", "FD", "AT", "OB", "OW"});
            this.VRcomboBox.Location = new System.Drawing.Point(220, 12);
            this.VRcomboBox.Name = "VRcomboBox";
            this.VRcomboBox.Size = new System.Drawing.Size(60, 20);
            // 
            // DatagroupBox
            // 
            this.DatagroupBox.Controls.Add(this.InputradioButton);
            this.DatagroupBox.Controls.Add(this.DatatextBox);
            this.DatagroupBox.Controls.Add(this.FileradioButton);
            this.DatagroupBox.Controls.Add(this.FiletextBox);
            this.DatagroupBox.Controls.Add(this.Filebutton);
            this.DatagroupBox.Location = new System.Drawing.Point(12, 64);
            this.DatagroupBox.Name = "DatagroupBox";
            this.DatagroupBox.Size = new System.Drawing.Size(418, 120);
            this.DatagroupBox.TabStop = false;
            this.DatagroupBox.Text = "データ";
            // 
            // InputradioButton
            // 
            this.InputradioButton.AutoSize = true;
            this.InputradioButton.Checked = true;
            this.InputradioButton.Location = new System.Drawing.Point(10, 18);
            this.InputradioButton.Name = "InputradioButton";
            this.InputradioButton.TabStop = true;
            this.InputradioButton.Text = "入力値";
            this.InputradioButton.UseVisualStyleBackColor = true;
            // 
            // DatatextBox
            // 
            this.DatatextBox.Location = new System.Drawing.Point(28, 40);
            this.DatatextBox.Name = "DatatextBox";
            this.DatatextBox.Size = new System.Drawing.Size(380, 19);
            // 
            // FileradioButton
            // 
            this.FileradioButton.AutoSize = true;
            this.FileradioButton.Location = new System.Drawing.Point(10, 66);
            this.FileradioButton.Name = "FileradioButton";
            this.FileradioButton.Text = "ファイルから読み込む";
            this.FileradioButton.UseVisualStyleBackColor = true;
            // 
            // FiletextBox
            // 
            this.FiletextBox.Location = new System.Drawing.Point(28, 88);
            this.FiletextBox.Name = "FiletextBox";
            this.FiletextBox.Size = new System.Drawing.Size(300, 19);
            // 
            // Filebutton
            // 
            this.Filebutton.Location = new System.Drawing.Point(334, 86);
            this.Filebutton.Name = "Filebutton";
            this.Filebutton.Size = new System.Drawing.Size(75, 23);
            this.Filebutton.Text = "参照...";
            this.Filebutton.UseVisualStyleBackColor = true;
            this.Filebutton.Click += new System.EventHandler(this.Filebutton_Click);
            // 
            // CodegroupBox
            // 
            this.CodegroupBox.Controls.Add(this.JISradioButton);
            this.CodegroupBox.Controls.Add(this.UnicoderadioButton);
            this.CodegroupBox.Location = new System.Drawing.Point(12, 190);
            this.CodegroupBox.Name = "CodegroupBox";
            this.CodegroupBox.Size = new System.Drawing.Size(418, 46);
            this.CodegroupBox.TabStop = false;
            this.CodegroupBox.Text = "文字コード";
            // 
            // JISradioButton
            // 
            this.JISradioButton.AutoSize = true;
            this.JISradioButton.Checked = true;
            this.JISradioButton.Location = new System.Drawing.Point(10, 18);
            this.JISradioButton.Name = "JISradioButton";
            this.JISradioButton.TabStop = true;
            this.JISradioButton.Text = "JIS (ISO 2022)";
            this.JISradioButton.UseVisualStyleBackColor = true;
            // 
            // UnicoderadioButton
            // 
            this.UnicoderadioButton.AutoSize = true;
            this.UnicoderadioButton.Location = new System.Drawing.Point(180, 18);
            this.UnicoderadioButton.Name = "UnicoderadioButton";
            this.UnicoderadioButton.Text = "Unicode (UTF-8)";
            this.UnicoderadioButton.UseVisualStyleBackColor = true;
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Location = new System.Drawing.Point(274, 246);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 23);
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point(355, 246);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.Cancelbutton.Text = "キャンセル";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "データファイルを開く";
            // 
            // CreateTag
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size(442, 281);
            this.Controls.Add(this.Taglabel);
            this.Controls.Add(this.TagtextBox);
            this.Controls.Add(this.SQlabel);
            this.Controls.Add(this.SQtextBox);
            this.Controls.Add(this.VRlabel);
            this.Controls.Add(this.VRcomboBox);
            this.Controls.Add(this.DatagroupBox);
            this.Controls.Add(this.CodegroupBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Cancelbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTag";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "タグ編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateTag_FormClosing);
            this.DatagroupBox.ResumeLayout(false);
            this.DatagroupBox.PerformLayout();
            this.CodegroupBox.ResumeLayout(false);
            this.CodegroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Taglabel;
        private System.Windows.Forms.TextBox TagtextBox;
        private System.Windows.Forms.Label SQlabel;
        private System.Windows.Forms.TextBox SQtextBox;
        private System.Windows.Forms.Label VRlabel;
        public System.Windows.Forms.ComboBox VRcomboBox;
        private System.Windows.Forms.GroupBox DatagroupBox;
        public System.Windows.Forms.RadioButton InputradioButton;
        public System.Windows.Forms.TextBox DatatextBox;
        private System.Windows.Forms.RadioButton FileradioButton;
        public System.Windows.Forms.TextBox FiletextBox;
        private System.Windows.Forms.Button Filebutton;
        private System.Windows.Forms.GroupBox CodegroupBox;
        public System.Windows.Forms.RadioButton JISradioButton;
        private System.Windows.Forms.RadioButton UnicoderadioButton;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
