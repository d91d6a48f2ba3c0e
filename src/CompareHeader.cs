/*
 * Shows the preamble and prefix of two compared files, each under a file-name label tinted with a
 * color from the settings. The text is formatted by the HeaderForm helpers, and the result line
 * only reflects the compHeader flag passed in. The form does no comparing of its own.
 */
using System.IO;
using System.Windows.Forms;
namespace CreateDicom
{
    /// <summary>
    /// 比較した2ファイルのヘッダーを、それぞれの比較色の下に並べて表示するフォーム
    /// </summary>
    public class CompareHeader : Form
    {
        public CompareHeader(ToDicom td, ToDicom td0, string file1, string file2, bool compHeader, tocreatedicomsettings settings)
        {
            InitializeComponent();
            labelFile1.Text = "file1: " + Path.GetFileName(file1);
            labelFile2.Text = "file2: " + Path.GetFileName(file2);
            // file比較1 always goes with td and file1, and file比較2 with td0 and file2.
            labelFile1.BackColor = settings.まとめデータ.setcolor.file比較1;
            labelFile2.BackColor = settings.まとめデータ.setcolor.file比較2;
            textBoxプリアンブル1.Text = HeaderForm.プリアンブル文字列(td.Preamble);
            textBoxプレフィックス1.Text = HeaderForm.プレフィックス文字列(td.Prefix);
            textBoxプリアンブル2.Text = HeaderForm.プリアンブル文字列(td0.Preamble);
            textBoxプレフィックス2.Text = HeaderForm.プレフィックス文字列(td0.Prefix);
            // True means the headers match.
            label結果.Text = compHeader ? "ヘッダーに違いはありません" : "ヘッダー内容が違います";
        }

        private void InitializeComponent()
        {
            this.labelFile1 = new System.Windows.Forms.Label();
            this.textBoxプリアンブル1 = new System.Windows.Forms.TextBox();
            this.textBoxプレフィックス1 = new System.Windows.Forms.TextBox();
            this.labelFile2 = new System.Windows.Forms.Label();
            this.textBoxプリアンブル2 = new System.Windows.Forms.TextBox();
            this.textBoxプレフィックス2 = new System.Windows.Forms.TextBox();
            this.label結果 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFile1
            // 
            this.labelFile1.Location = new System.Drawing.Point(12, 9);
            this.labelFile1.Name = "labelFile1";
            this.labelFile1.Size = new System.Drawing.Size(440, 18);
            this.labelFile1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxプリアンブル1
            // 
            this.textBoxプリアンブル1.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプリアンブル1.Location = new System.Drawing.Point(12, 30);
            this.textBoxプリアンブル1.Multiline = true;
            this.textBoxプリアンブル1.Name = "textBoxプリアンブル1";
            this.textBoxプリアンブル1.ReadOnly = true;
            this.textBoxプリアンブル1.Size = new System.Drawing.Size(440, 140);
            this.textBoxプリアンブル1.TabIndex = 1;
            // 
            // textBoxプレフィックス1
            // 
            this.textBoxプレフィックス1.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプレフィックス1.Location = new System.Drawing.Point(12, 173);
            this.textBoxプレフィックス1.Name = "textBoxプレフィックス1";
            this.textBoxプレフィックス1.ReadOnly = true;
            this.textBoxプレフィックス1.Size = new System.Drawing.Size(440, 19);
            this.textBoxプレフィックス1.TabIndex = 2;
            // 
            // labelFile2
            // 
            this.labelFile2.Location = new System.Drawing.Point(12, 204);
            this.labelFile2.Name = "labelFile2";
            this.labelFile2.Size = new System.Drawing.Size(440, 18);
            this.labelFile2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxプリアンブル2
            // 
            this.textBoxプリアンブル2.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプリアンブル2.Location = new System.Drawing.Point(12, 225);
            this.textBoxプリアンブル2.Multiline = true;
            this.textBoxプリアンブル2.Name = "textBoxプリアンブル2";
            this.textBoxプリアンブル2.ReadOnly = true;
            this.textBoxプリアンブル2.Size = new System.Drawing.Size(440, 140);
            this.textBoxプリアンブル2.TabIndex = 3;
            // 
            // textBoxプレフィックス2
            // 
            this.textBoxプレフィックス2.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプレフィックス2.Location = new System.Drawing.Point(12, 368);
            this.textBoxプレフィックス2.Name = "textBoxプレフィックス2";
            this.textBoxプレフィックス2.ReadOnly = true;
            this.textBoxプレフィックス2.Size = new System.Drawing.Size(440, 19);
            this.textBoxプレフィックス2.TabIndex = 4;
            // 
            // label結果
            // 
            this.label結果.AutoSize = true;
            this.label結果.Location = new System.Drawing.Point(12, 404);
            this.label結果.Name = "label結果";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(377, 399);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // CompareHeader
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 434);
            this.Controls.Add(this.labelFile1);
            this.Controls.Add(this.textBoxプリアンブル1);
            this.Controls.Add(this.textBoxプレフィックス1);
            this.Controls.Add(this.labelFile2);
            this.Controls.Add(this.textBoxプリアンブル2);
            this.Controls.Add(this.textBoxプレフィックス2);
            this.Controls.Add(this.label結果);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompareHeader";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ヘッダー比較";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelFile1;
        private System.Windows.Forms.TextBox textBoxプリアンブル1;
        private System.Windows.Forms.TextBox textBoxプレフィックス1;
        private System.Windows.Forms.Label labelFile2;
        private System.Windows.Forms.TextBox textBoxプリアンブル2;
        private System.Windows.Forms.TextBox textBoxプレフィックス2;
        private System.Windows.Forms.Label label結果;
        private System.Windows.Forms.Button buttonOK;
    }
}
