using System;
using System.Windows.Forms;
namespace CreateDicom.設定パネル群 {
    public partial class 設定_Dicom辞書 : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 構成フォームデータをコード
        /// </summary>
        private void InitializeComponent() {
            this.groupBox標準辞書 = new System.Windows.Forms.GroupBox();
            this.textBox標準辞書 = new System.Windows.Forms.TextBox();
            this.button標準辞書 = new System.Windows.Forms.Button();
            this.groupBoxプライベート辞書 = new System.Windows.Forms.GroupBox();
            this.textBoxプライベート辞書 = new System.Windows.Forms.TextBox();
            this.buttonプライベート辞書 = new System.Windows.Forms.Button();
            this.openFileDialog辞書 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox標準辞書.SuspendLayout();
            this.groupBoxプライベート辞書.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox標準辞書
            // 
            this.groupBox標準辞書.Controls.Add(this.button標準辞書);
            this.groupBox標準辞書.Controls.Add(this.textBox標準辞書);
            this.groupBox標準辞書.Location = new System.Drawing.Point(24, 12);
            this.groupBox標準辞書.Name = "groupBox標準辞書";
            this.groupBox標準辞書.Size = new System.Drawing.Size(360, 52);
            this.groupBox標準辞書.TabIndex = 0;
            this.groupBox標準辞書.TabStop = false;
            this.groupBox標準辞書.Text = "標準辞書";
            // 
            // textBox標準辞書
            // 
            this.textBox標準辞書.Location = new System.Drawing.Point(12, 20);
            this.textBox標準辞書.Name = "textBox標準辞書";
            this.textBox標準辞書.Size = new System.Drawing.Size(270, 19);
            this.textBox標準辞書.TabIndex = 0;
            this.textBox標準辞書.TextChanged += new System.EventHandler(this.textBox標準辞書_TextChanged);
            // 
            // button標準辞書
            // 
            this.button標準辞書.Location = new System.Drawing.Point(288, 18);
            this.button標準辞書.Name = "button標準辞書";
            this.button標準辞書.Size = new System.Drawing.Size(60, 23);
            this.button標準辞書.TabIndex = 1;
            this.button標準辞書.Text = "参照...";
            this.button標準辞書.UseVisualStyleBackColor = true;
            this.button標準辞書.Click += new System.EventHandler(this.button標準辞書_Click);
            // 
            // groupBoxプライベート辞書
            // 
            this.groupBoxプライベート辞書.Controls.Add(this.buttonプライベート辞書);
            this.groupBoxプライベート辞書.Controls.Add(this.textBoxプライベート辞書);
            this.groupBoxプライベート辞書.Location = new System.Drawing.Point(24, 76);
            this.groupBoxプライベート辞書.Name = "groupBoxプライベート辞書";
            this.groupBoxプライベート辞書.Size = new System.Drawing.Size(360, 52);
            this.groupBoxプライベート辞書.TabIndex = 1;
            this.groupBoxプライベート辞書.TabStop = false;
            this.groupBoxプライベート辞書.Text = "プライベート辞書";
            // 
            // textBoxプライベート辞書
            // 
            this.textBoxプライベート辞書.Location = new System.Drawing.Point(12, 20);
            this.textBoxプライベート辞書.Name = "textBoxプライベート辞書";
            this.textBoxプライベート辞書.Size = new System.Drawing.Size(270, 19);
            this.textBoxプライベート辞書.TabIndex = 0;
            this.textBoxプライベート辞書.TextChanged += new System.EventHandler(this.textBoxプライベート辞書_TextChanged);
            // 
            // buttonプライベート辞書
            // 
            this.buttonプライベート辞書.Location = new System.Drawing.Point(288, 18);
            this.buttonプライベート辞書.Name = "buttonプライベート辞書";
            this.buttonプライベート辞書.Size = new System.Drawing.Size(60, 23);
            this.buttonプライベート辞書.TabIndex = 1;
            this.buttonプライベート辞書.Text = "参照...";
            this.buttonプライベート辞書.UseVisualStyleBackColor = true;
            this.buttonプライベート辞書.Click += new System.EventHandler(this.buttonプライベート辞書_Click);
            // 
            // openFileDialog辞書
            // 
            this.openFileDialog辞書.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            this.openFileDialog辞書.Title = "辞書ファイルを選ぶ";
            // 
            // 設定_Dicom辞書
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 355);
            this.Controls.Add(this.groupBoxプライベート辞書);
            this.Controls.Add(this.groupBox標準辞書);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "設定_Dicom辞書";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "設定_Dicom辞書";
            this.groupBox標準辞書.ResumeLayout(false);
            this.groupBox標準辞書.PerformLayout();
            this.groupBoxプライベート辞書.ResumeLayout(false);
            this.groupBoxプライベート辞書.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox標準辞書;
        private System.Windows.Forms.TextBox textBox標準辞書;
        private System.Windows.Forms.Button button標準辞書;
        private System.Windows.Forms.GroupBox groupBoxプライベート辞書;
        private System.Windows.Forms.TextBox textBoxプライベート辞書;
        private System.Windows.Forms.Button buttonプライベート辞書;
        private System.Windows.Forms.OpenFileDialog openFileDialog辞書;
    }
}
