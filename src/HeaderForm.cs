/*
 * Shows a file's 128-byte preamble as hex rows and its 4-byte prefix as hex plus ASCII, both taken
 * from the given ToDicom. Each part reads "なし" when it is null.
 */
using System;
using System.Text;
using System.Windows.Forms;
namespace CreateDicom
{
    /// <summary>
    /// ヘッダー(プリアンブルとプレフィックス)を表示するフォーム
    /// </summary>
    public class HeaderForm : Form
    {
        public HeaderForm(ToDicom td)
        {
            InitializeComponent();
            textBoxプリアンブル.Text = プリアンブル文字列(td.Preamble);
            textBoxプレフィックス.Text = プレフィックス文字列(td.Prefix);
        }

        /// <summary>
        /// 16byteずつ一行の16進数にする。ヘッダーが無ければ「なし」
        /// </summary>
        internal static string プリアンブル文字列(byte[] preamble)
        {
            if (preamble == null) return "なし";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < preamble.Length; i += 16)
                sb.AppendLine(i.ToString("X4") + ": " + BitConverter.ToString(preamble, i, 16).Replace('-', ' '));
            return sb.ToString();
        }

        internal static string プレフィックス文字列(byte[] prefix)
        {
            if (prefix == null) return "なし";
            // The hex pairs are joined by spaces, followed by the same bytes decoded as ASCII in
            // parentheses.
            return BitConverter.ToString(prefix).Replace('-', ' ') + "  (" + Encoding.ASCII.GetString(prefix) + ")";
        }

        private void InitializeComponent()
        {
            this.labelプリアンブル = new System.Windows.Forms.Label();
            this.textBoxプリアンブル = new System.Windows.Forms.TextBox();
            this.labelプレフィックス = new System.Windows.Forms.Label();
            this.textBoxプレフィックス = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelプリアンブル
            // 
            this.labelプリアンブル.AutoSize = true;
            this.labelプリアンブル.Location = new System.Drawing.Point(12, 9);
            this.labelプリアンブル.Name = "labelプリアンブル";
            this.labelプリアンブル.Text = "プリアンブル (128byte)";
            // 
            // textBoxプリアンブル
            // 
            this.textBoxプリアンブル.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプリアンブル.Location = new System.Drawing.Point(12, 27);
            this.textBoxプリアンブル.Multiline = true;
            this.textBoxプリアンブル.Name = "textBoxプリアンブル";
            this.textBoxプリアンブル.ReadOnly = true;
            this.textBoxプリアンブル.Size = new System.Drawing.Size(440, 140);
            this.textBoxプリアンブル.TabIndex = 1;
            // 
            // labelプレフィックス
            // 
            this.labelプレフィックス.AutoSize = true;
            this.labelプレフィックス.Location = new System.Drawing.Point(12, 176);
            this.labelプレフィックス.Name = "labelプレフィックス";
            this.labelプレフィックス.Text = "プレフィックス (4byte)";
            // 
            // textBoxプレフィックス
            // 
            this.textBoxプレフィックス.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxプレフィックス.Location = new System.Drawing.Point(12, 194);
            this.textBoxプレフィックス.Name = "textBoxプレフィックス";
            this.textBoxプレフィックス.ReadOnly = true;
            this.textBoxプレフィックス.Size = new System.Drawing.Size(440, 19);
            this.textBoxプレフィックス.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(377, 225);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // HeaderForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 260);
            this.Controls.Add(this.labelプリアンブル);
            this.Controls.Add(this.textBoxプリアンブル);
            this.Controls.Add(this.labelプレフィックス);
            this.Controls.Add(this.textBoxプレフィックス);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeaderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ヘッダー表示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelプリアンブル;
        private System.Windows.Forms.TextBox textBoxプリアンブル;
        private System.Windows.Forms.Label labelプレフィックス;
        private System.Windows.Forms.TextBox textBoxプレフィックス;
        private System.Windows.Forms.Button buttonOK;
    }
}
