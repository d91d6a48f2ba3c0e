/*
 * Adds a tag entry to an XML dictionary file, or replaces an existing one. The caller sets
 * DicFilename and calls group_init before showing the form. Each edit of the group or element
 * reloads the file and, if the tag already exists, copies its attributes into the fields. On
 * register the input is checked, the file is read again, the entry is appended or replaced under
 * /DicomDictionary/DicomTag and the whole document is saved. No document is kept between events,
 * so every action sees the current file on disk.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace CreateDicom
{
    /// <summary>
    /// 辞書登録。グループ・エレメントを指定して、辞書ファイルのタグを追加または置き換える
    /// </summary>
    public class DicEdit : Form
    {
        /// <summary>
        /// 登録先の辞書ファイル
        /// </summary>
        public string DicFilename;
        /// <summary>
        /// trueなら標準辞書(偶数グループ)、falseならプライベート辞書(奇数グループ)
        /// </summary>
        private bool 標準辞書;
        /// <summary>
        /// Anchored pattern for exactly four hex digits, so "8" or "00080" do not match.
        /// </summary>
        private static readonly Regex hex4 = new Regex("^[0-9A-Fa-f]{4}$");

        public DicEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the parity rule that registration enforces and puts a sample group of the
        /// matching parity into the field.
        /// </summary>
        public void group_init(bool 標準)
        {
            標準辞書 = 標準;
            textBoxグループ.Text = 標準 ? "0008" : "0009";
            labelグループ範囲.Text = 標準 ? "(偶数)" : "(奇数)";
        }

        public void element_init()
        {
            textBoxエレメント.Text = "";
        }

        /// <summary>
        /// グループ・エレメントが16進数4桁ずつなら辞書の要素名("Tag"+GGGG+EEEE)を返す。それ以外はnull
        /// </summary>
        private string タグ名()
        {
            // Group "0010" and element "0010" give "Tag00100010"; ToUpper lets lowercase input
            // such as "7fe0" find the same element name.
            if (!hex4.IsMatch(textBoxグループ.Text) || !hex4.IsMatch(textBoxエレメント.Text))
                return null;
            return "Tag" + textBoxグループ.Text.ToUpper() + textBoxエレメント.Text.ToUpper();
        }

        /// <summary>
        /// 辞書ファイルを読む。読めなければ、ToDicomの辞書読み込みと同じくメッセージを出してnullを返す
        /// </summary>
        private XmlDocument 辞書読み込み()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(DicFilename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
            return doc;
        }

        /// <summary>
        /// 辞書にすでにあるタグなら、その内容を表示する
        /// </summary>
        private void tag_TextChanged(object sender, EventArgs e)
        {
            // The handler runs on every keystroke, but the file is read only once both fields hold
            // four hex digits.
            string tag = タグ名();
            if (tag == null) return;
            // A load failure shows its message box here too, so an unreadable file produces a
            // message each time a complete tag is typed.
            XmlDocument doc = 辞書読み込み();
            if (doc == null) return;
            XmlNode node = doc.SelectSingleNode("/DicomDictionary/DicomTag/" + tag);
            // If the tag is not in the dictionary, the fields keep whatever they showed before.
            if (node == null) return;
            // A missing attribute gives null through ?. and leaves that field empty.
            comboBoxVR.Text = node.Attributes["VR"]?.Value;
            textBoxVM.Text = node.Attributes["VM"]?.Value;
            textBox日本語名.Text = node.Attributes["ExpJPN"]?.Value;
            textBox英語名.Text = node.Attributes["ExpENG"]?.Value;
        }

        /// <summary>
        /// 入力を確かめてから、辞書のタグを追加(同じタグがあれば置き換え)して保存する
        /// </summary>
        private void button登録_Click(object sender, EventArgs e)
        {
            string tag = タグ名();
            if (tag == null)
            {
                MessageBox.Show("グループとエレメントは16進数4桁で入力してください。");
                return;
            }
            // Parity comes from the group value, not from the text; in standard mode "0009" gives
            // 9 % 2 == 1, which is rejected.
            if ((Convert.ToInt32(textBoxグループ.Text, 16) % 2 == 0) != 標準辞書)
            {
                MessageBox.Show(標準辞書 ? "標準辞書には偶数グループしか登録できません。" : "プライベート辞書には奇数グループしか登録できません。");
                return;
            }
            if (comboBoxVR.Text.Trim() == "")
            {
                MessageBox.Show("VRを入力してください。");
                return;
            }
            XmlDocument doc = 辞書読み込み();
            if (doc == null) return;
            // The new element carries only these four attributes; on replace it takes the place of
            // the whole old node, so anything else on that node is dropped.
            XmlElement el = doc.CreateElement(tag);
            el.SetAttribute("VR", comboBoxVR.Text.Trim());
            el.SetAttribute("VM", textBoxVM.Text);
            el.SetAttribute("ExpJPN", textBox日本語名.Text);
            el.SetAttribute("ExpENG", textBox英語名.Text);
            // Requires the file to contain a /DicomDictionary/DicomTag node to hold the entries.
            XmlNode tags = doc.SelectSingleNode("/DicomDictionary/DicomTag");
            // The search is relative to the DicomTag node, so it finds only a direct child with
            // this name.
            XmlNode old = tags.SelectSingleNode(tag);
            if (old == null) tags.AppendChild(el);
            else tags.ReplaceChild(el, old);
            doc.Save(DicFilename);
            // "Tag00100010" gives "0010" from Substring(3, 4) and "0010" from Substring(7), so the
            // message shows "0010,0010".
            MessageBox.Show(tag.Substring(3, 4) + "," + tag.Substring(7) + " を登録しました。");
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

        /// <summary>
        /// Both tag text boxes are wired to tag_TextChanged, and MaxLength 4 keeps their input
        /// within the four digits the pattern needs.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelグループ = new System.Windows.Forms.Label();
            this.labelグループ範囲 = new System.Windows.Forms.Label();
            this.labelエレメント = new System.Windows.Forms.Label();
            this.labelVR = new System.Windows.Forms.Label();
            this.labelVM = new System.Windows.Forms.Label();
            this.label日本語名 = new System.Windows.Forms.Label();
            this.label英語名 = new System.Windows.Forms.Label();
            this.textBoxグループ = new System.Windows.Forms.TextBox();
            this.textBoxエレメント = new System.Windows.Forms.TextBox();
            this.textBoxVM = new System.Windows.Forms.TextBox();
            this.textBox日本語名 = new System.Windows.Forms.TextBox();
            this.textBox英語名 = new System.Windows.Forms.TextBox();
            this.comboBoxVR = new System.Windows.Forms.ComboBox();
            this.button登録 = new System.Windows.Forms.Button();
            this.button閉じる = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelグループ
            // 
            this.labelグループ.AutoSize = true;
            this.labelグループ.Location = new System.Drawing.Point(12, 15);
            this.labelグループ.Name = "labelグループ";
            this.labelグループ.TabIndex = 0;
            this.labelグループ.Text = "グループ";
            // 
            // textBoxグループ
            // 
            this.textBoxグループ.Location = new System.Drawing.Point(80, 12);
            this.textBoxグループ.MaxLength = 4;
            this.textBoxグループ.Name = "textBoxグループ";
            this.textBoxグループ.Size = new System.Drawing.Size(40, 19);
            this.textBoxグループ.TabIndex = 1;
            this.textBoxグループ.TextChanged += new System.EventHandler(this.tag_TextChanged);
            // 
            // labelグループ範囲
            // 
            this.labelグループ範囲.AutoSize = true;
            this.labelグループ範囲.Location = new System.Drawing.Point(124, 15);
            this.labelグループ範囲.Name = "labelグループ範囲";
            this.labelグループ範囲.TabIndex = 2;
            this.labelグループ範囲.Text = "(偶数)";
            // 
            // labelエレメント
            // 
            this.labelエレメント.AutoSize = true;
            this.labelエレメント.Location = new System.Drawing.Point(180, 15);
            this.labelエレメント.Name = "labelエレメント";
            this.labelエレメント.TabIndex = 3;
            this.labelエレメント.Text = "エレメント";
            // 
            // textBoxエレメント
            // 
            this.textBoxエレメント.Location = new System.Drawing.Point(248, 12);
            this.textBoxエレメント.MaxLength = 4;
            this.textBoxエレメント.Name = "textBoxエレメント";
            this.textBoxエレメント.Size = new System.Drawing.Size(40, 19);
            this.textBoxエレメント.TabIndex = 4;
            this.textBoxエレメント.TextChanged += new System.EventHandler(this.tag_TextChanged);
            // 
            // labelVR
            // 
            this.labelVR.AutoSize = true;
            this.labelVR.Location = new System.Drawing.Point(12, 44);
            this.labelVR.Name = "labelVR";
            this.labelVR.TabIndex = 5;
            this.labelVR.Text = "VR";
            // 
            // comboBoxVR
            // 
            this.comboBoxVR.FormattingEnabled = true;
            this.comboBoxVR.Items.AddRange(new object[] {
            "AE",
            "AS",
            "AT",
            "CS",
            "DA",
            "DS",
            "DT",
            "FD",
            "FL",
            "IS",
            "LO",
            "LT",
            "OB",
            "OD",
            "OF",
            "OL",
            "OW",
            "PN",
            "SH",
            "SL",
            "SQ",
            "SS",
            "ST",
            "TM",
            "UC",
            "UI",
            "UL",
            "UN",
            "UR",
            "US",
            "UT"});
            this.comboBoxVR.Location = new System.Drawing.Point(80, 41);
            this.comboBoxVR.Name = "comboBoxVR";
            this.comboBoxVR.Size = new System.Drawing.Size(80, 20);
            this.comboBoxVR.TabIndex = 6;
            // 
            // labelVM
            // 
            this.labelVM.AutoSize = true;
            this.labelVM.Location = new System.Drawing.Point(180, 44);
            this.labelVM.Name = "labelVM";
            this.labelVM.TabIndex = 7;
            this.labelVM.Text = "VM";
            // 
            // textBoxVM
            // 
            this.textBoxVM.Location = new System.Drawing.Point(248, 41);
            this.textBoxVM.Name = "textBoxVM";
            this.textBoxVM.Size = new System.Drawing.Size(60, 19);
            this.textBoxVM.TabIndex = 8;
            // 
            // label日本語名
            // 
            this.label日本語名.AutoSize = true;
            this.label日本語名.Location = new System.Drawing.Point(12, 73);
            this.label日本語名.Name = "label日本語名";
            this.label日本語名.TabIndex = 9;
            this.label日本語名.Text = "日本語名";
            // 
            // textBox日本語名
            // 
            this.textBox日本語名.Location = new System.Drawing.Point(80, 70);
            this.textBox日本語名.Name = "textBox日本語名";
            this.textBox日本語名.Size = new System.Drawing.Size(280, 19);
            this.textBox日本語名.TabIndex = 10;
            // 
            // label英語名
            // 
            this.label英語名.AutoSize = true;
            this.label英語名.Location = new System.Drawing.Point(12, 102);
            this.label英語名.Name = "label英語名";
            this.label英語名.TabIndex = 11;
            this.label英語名.Text = "英語名";
            // 
            // textBox英語名
            // 
            this.textBox英語名.Location = new System.Drawing.Point(80, 99);
            this.textBox英語名.Name = "textBox英語名";
            this.textBox英語名.Size = new System.Drawing.Size(280, 19);
            this.textBox英語名.TabIndex = 12;
            // 
            // button登録
            // 
            this.button登録.Location = new System.Drawing.Point(204, 134);
            this.button登録.Name = "button登録";
            this.button登録.Size = new System.Drawing.Size(75, 23);
            this.button登録.TabIndex = 13;
            this.button登録.Text = "登録";
            this.button登録.UseVisualStyleBackColor = true;
            this.button登録.Click += new System.EventHandler(this.button登録_Click);
            // 
            // button閉じる
            // 
            this.button閉じる.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button閉じる.Location = new System.Drawing.Point(285, 134);
            this.button閉じる.Name = "button閉じる";
            this.button閉じる.Size = new System.Drawing.Size(75, 23);
            this.button閉じる.TabIndex = 14;
            this.button閉じる.Text = "閉じる";
            this.button閉じる.UseVisualStyleBackColor = true;
            // 
            // DicEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button閉じる;
            this.ClientSize = new System.Drawing.Size(372, 169);
            this.Controls.Add(this.button閉じる);
            this.Controls.Add(this.button登録);
            this.Controls.Add(this.textBox英語名);
            this.Controls.Add(this.label英語名);
            this.Controls.Add(this.textBox日本語名);
            this.Controls.Add(this.label日本語名);
            this.Controls.Add(this.textBoxVM);
            this.Controls.Add(this.labelVM);
            this.Controls.Add(this.comboBoxVR);
            this.Controls.Add(this.labelVR);
            this.Controls.Add(this.textBoxエレメント);
            this.Controls.Add(this.labelエレメント);
            this.Controls.Add(this.labelグループ範囲);
            this.Controls.Add(this.textBoxグループ);
            this.Controls.Add(this.labelグループ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DicEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "辞書登録";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelグループ;
        private System.Windows.Forms.TextBox textBoxグループ;
        private System.Windows.Forms.Label labelグループ範囲;
        private System.Windows.Forms.Label labelエレメント;
        private System.Windows.Forms.TextBox textBoxエレメント;
        private System.Windows.Forms.Label labelVR;
        private System.Windows.Forms.ComboBox comboBoxVR;
        private System.Windows.Forms.Label labelVM;
        private System.Windows.Forms.TextBox textBoxVM;
        private System.Windows.Forms.Label label日本語名;
        private System.Windows.Forms.TextBox textBox日本語名;
        private System.Windows.Forms.Label label英語名;
        private System.Windows.Forms.TextBox textBox英語名;
        private System.Windows.Forms.Button button登録;
        private System.Windows.Forms.Button button閉じる;
    }
}
