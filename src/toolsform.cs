/*
 * Runs the settings dialog over a private copy of the settings. The constructor deep-copies the
 * caller's まとめデータ through XmlSerializer into tods and builds three panel forms that all edit that
 * copy. Load selects the remembered list index, which raises SelectedIndexChanged and embeds that
 * panel in panel設定. OK and Cancel only set DialogResult, so the caller reads tods and パネル位置
 * afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CreateDicom.設定パネル群;

namespace CreateDicom
{
    /// <summary>
    /// 設定ダイアログ。左の一覧で選んだ設定パネルを右に埋め込んで表示する
    /// </summary>
    public class toolsform : Form
    {
        /// <summary>
        /// パネルが編集する設定の複製。OKなら呼び出し元がこれを取り込み、キャンセルなら捨てる
        /// </summary>
        public tocreatedicomsettings tods;
        public int パネル位置;
        /// <summary>
        /// The order must match the list items 全般, DICOM辞書 and 表示カラー, because the selected list
        /// index is used directly as the array index.
        /// </summary>
        private Form[] パネル;

        public toolsform(tocreatedicomsettings settings, int panel)
        {
            InitializeComponent();
            // 保存時と同じXmlSerializerで丸ごと複製するので、元の設定とは何も共有しない
            XmlSerializer xs = new XmlSerializer(typeof(settingまとめ));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, settings.まとめデータ);
            tods = new tocreatedicomsettings();
            tods.まとめデータ = (settingまとめ)xs.Deserialize(new StringReader(sw.ToString()));

            // All panels live as long as the dialog and share tods, so edits made in one panel
            // survive switching to another.
            パネル = new Form[] { new 設定_全般1(tods), new 設定_Dicom辞書(tods), new 設定_表示カラー(tods) };
            パネル位置 = panel;
        }

        /// <summary>
        /// 最初のパネルは表示時に出す。Monoではダイアログ表示前に出したパネルは無効のままになる
        /// </summary>
        private void toolsform_Load(object sender, EventArgs e)
        {
            listBox設定.SelectedIndex = パネル位置;
        }

        /// <summary>
        /// 選ばれたパネルだけを右側に表示し、その位置を覚えておく
        /// </summary>
        private void listBox設定_SelectedIndexChanged(object sender, EventArgs e)
        {
            パネル位置 = listBox設定.SelectedIndex;
            // Controls.Clear only detaches the previous panel and does not dispose it, so the same
            // instance can be shown again with its state.
            panel設定.Controls.Clear();
            Form f = パネル[パネル位置];
            // A Form must stop being top level before it can be added to another control's
            // Controls collection.
            f.TopLevel = false;
            panel設定.Controls.Add(f);
            f.Show();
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
            this.listBox設定 = new System.Windows.Forms.ListBox();
            this.panel設定 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonキャンセル = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox設定
            // 
            this.listBox設定.FormattingEnabled = true;
            this.listBox設定.Items.AddRange(new object[] {
            "全般",
            "DICOM辞書",
            "表示カラー"});
            this.listBox設定.Location = new System.Drawing.Point(12, 12);
            this.listBox設定.Name = "listBox設定";
            this.listBox設定.Size = new System.Drawing.Size(120, 352);
            this.listBox設定.TabIndex = 0;
            this.listBox設定.SelectedIndexChanged += new System.EventHandler(this.listBox設定_SelectedIndexChanged);
            // 
            // panel設定
            // 
            this.panel設定.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel設定.Location = new System.Drawing.Point(138, 12);
            this.panel設定.Name = "panel設定";
            this.panel設定.Size = new System.Drawing.Size(409, 359);
            this.panel設定.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(391, 380);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonキャンセル
            // 
            this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonキャンセル.Location = new System.Drawing.Point(472, 380);
            this.buttonキャンセル.Name = "buttonキャンセル";
            this.buttonキャンセル.Size = new System.Drawing.Size(75, 23);
            this.buttonキャンセル.TabIndex = 3;
            this.buttonキャンセル.Text = "キャンセル";
            this.buttonキャンセル.UseVisualStyleBackColor = true;
            // 
            // toolsform
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonキャンセル;
            this.ClientSize = new System.Drawing.Size(559, 415);
            this.Controls.Add(this.buttonキャンセル);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panel設定);
            this.Controls.Add(this.listBox設定);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "toolsform";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.toolsform_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox listBox設定;
        private System.Windows.Forms.Panel panel設定;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonキャンセル;
    }
}
