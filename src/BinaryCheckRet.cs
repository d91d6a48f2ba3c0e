/*
 * Shows a modal list of the elements that block writing a DICOM file, one row per error with a
 * 1-based row number, an eight-digit hex tag, the VR and a message. The constructor looks up each
 * error's element in td.dcm by its index, so every index must be valid there.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace CreateDicom
{
    /// <summary>
    /// DICOMファイル化できない理由を一覧で表示するフォーム
    /// </summary>
    public class BinaryCheckRet : Form
    {
        /// <summary>
        /// エラーごとに行番号、タグ、VR、内容を並べる
        /// </summary>
        public BinaryCheckRet(ToDicom td, List<OutputBinCheckError> errors)
        {
            InitializeComponent();
            foreach (OutputBinCheckError error in errors)
            {
                // error.index is used twice: to fetch the element here, and plus one as the
                // displayed row number.
                DicomData dd = td.dcm[error.index];
                string msg;
                // Any flag other than the two handled leaves the message column empty.
                switch ((OutputBinCheckErrorEnum)error.errorflag)
                {
                    case OutputBinCheckErrorEnum.NoVr:
                        msg = "VRが無いか確定していません";
                        break;
                    case OutputBinCheckErrorEnum.Transfersyntax_2error:
                        msg = "シーケンス内に転送構文(0002,0010)があります";
                        break;
                    default:
                        msg = "";
                        break;
                }
                // For example, index 0 with tag 0x00020010 shows "1" and "00020010".
                listViewエラー.Items.Add(new ListViewItem(new string[] { (error.index + 1).ToString(), dd.Tag.ToString("X08"), dd.Vr, msg }));
            }
        }

        private void InitializeComponent()
        {
            this.labelメッセージ = new System.Windows.Forms.Label();
            this.listViewエラー = new System.Windows.Forms.ListView();
            this.columnHeader行 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderタグ = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVR = new System.Windows.Forms.ColumnHeader();
            this.columnHeader内容 = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelメッセージ
            // 
            this.labelメッセージ.AutoSize = true;
            this.labelメッセージ.Location = new System.Drawing.Point(12, 9);
            this.labelメッセージ.Name = "labelメッセージ";
            this.labelメッセージ.Size = new System.Drawing.Size(300, 12);
            this.labelメッセージ.TabIndex = 0;
            this.labelメッセージ.Text = "次のタグがあるため、DICOMファイル化できません。";
            // 
            // listViewエラー
            // 
            this.listViewエラー.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader行,
            this.columnHeaderタグ,
            this.columnHeaderVR,
            this.columnHeader内容});
            this.listViewエラー.FullRowSelect = true;
            this.listViewエラー.GridLines = true;
            this.listViewエラー.Location = new System.Drawing.Point(12, 30);
            this.listViewエラー.Name = "listViewエラー";
            this.listViewエラー.Size = new System.Drawing.Size(460, 200);
            this.listViewエラー.TabIndex = 1;
            this.listViewエラー.UseCompatibleStateImageBehavior = false;
            this.listViewエラー.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader行
            // 
            this.columnHeader行.Text = "行";
            this.columnHeader行.Width = 50;
            // 
            // columnHeaderタグ
            // 
            this.columnHeaderタグ.Text = "タグ";
            this.columnHeaderタグ.Width = 80;
            // 
            // columnHeaderVR
            // 
            this.columnHeaderVR.Text = "VR";
            this.columnHeaderVR.Width = 70;
            // 
            // columnHeader内容
            // 
            this.columnHeader内容.Text = "内容";
            this.columnHeader内容.Width = 255;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(397, 238);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // BinaryCheckRet
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 273);
            this.Controls.Add(this.labelメッセージ);
            this.Controls.Add(this.listViewエラー);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BinaryCheckRet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DICOMファイル化エラー";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelメッセージ;
        private System.Windows.Forms.ListView listViewエラー;
        private System.Windows.Forms.ColumnHeader columnHeader行;
        private System.Windows.Forms.ColumnHeader columnHeaderタグ;
        private System.Windows.Forms.ColumnHeader columnHeaderVR;
        private System.Windows.Forms.ColumnHeader columnHeader内容;
        private System.Windows.Forms.Button buttonOK;
    }
}
