/*
 * Fills a fixed about dialog with the name and version of the assembly that contains this form. OK
 * is both the accept and the cancel button, so Enter and Esc both close it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CreateDicom
{
    /// <summary>
    /// バージョン情報。プログラム名とアセンブリのバージョンを表示する
    /// </summary>
    public class versionform : Form
    {
        public versionform()
        {
            InitializeComponent();
            AssemblyName an = Assembly.GetExecutingAssembly().GetName();
            labelプログラム名.Text = an.Name;
            // The assembly version has all four parts, so this shows text such as バージョン 1.2.0.0.
            labelバージョン.Text = "バージョン " + an.Version.ToString();
        }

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
            this.labelプログラム名 = new System.Windows.Forms.Label();
            this.labelバージョン = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelプログラム名
            // 
            this.labelプログラム名.AutoSize = true;
            this.labelプログラム名.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelプログラム名.Location = new System.Drawing.Point(24, 20);
            this.labelプログラム名.Name = "labelプログラム名";
            this.labelプログラム名.TabIndex = 0;
            this.labelプログラム名.Text = "プログラム名";
            // 
            // labelバージョン
            // 
            this.labelバージョン.AutoSize = true;
            this.labelバージョン.Location = new System.Drawing.Point(26, 52);
            this.labelバージョン.Name = "labelバージョン";
            this.labelバージョン.TabIndex = 1;
            this.labelバージョン.Text = "バージョン";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(177, 84);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // versionform
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(264, 119);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelバージョン);
            this.Controls.Add(this.labelプログラム名);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "versionform";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelプログラム名;
        private System.Windows.Forms.Label labelバージョン;
        private System.Windows.Forms.Button buttonOK;
    }
}
