namespace CreateDicom
{
    partial class TextOutGroup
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

        /// <summary>
        /// 構成フォームデータをコード
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxファイル = new System.Windows.Forms.ListBox();
            this.button追加 = new System.Windows.Forms.Button();
            this.button削除 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox出力フォルダ = new System.Windows.Forms.TextBox();
            this.button参照 = new System.Windows.Forms.Button();
            this.groupBox書式 = new System.Windows.Forms.GroupBox();
            this.radioButtonCsv = new System.Windows.Forms.RadioButton();
            this.radioButtonTab = new System.Windows.Forms.RadioButton();
            this.radioButtonExcel = new System.Windows.Forms.RadioButton();
            this.groupBoxExcel = new System.Windows.Forms.GroupBox();
            this.radioButton複数シート = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxブック名 = new System.Windows.Forms.TextBox();
            this.radioButton個別ファイル = new System.Windows.Forms.RadioButton();
            this.groupBoxオプション = new System.Windows.Forms.GroupBox();
            this.checkBoxデータ出力 = new System.Windows.Forms.CheckBox();
            this.radioButtonAscii = new System.Windows.Forms.RadioButton();
            this.radioButton16進 = new System.Windows.Forms.RadioButton();
            this.checkBoxUn = new System.Windows.Forms.CheckBox();
            this.checkBox長さ制限 = new System.Windows.Forms.CheckBox();
            this.numericUpDown長さ = new System.Windows.Forms.NumericUpDown();
            this.checkBoxストップタグ = new System.Windows.Forms.CheckBox();
            this.checkBox7fe00010 = new System.Windows.Forms.CheckBox();
            this.checkBoxfffee000 = new System.Windows.Forms.CheckBox();
            this.checkBox60xx3000 = new System.Windows.Forms.CheckBox();
            this.checkBox00283006 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxタグ = new System.Windows.Forms.TextBox();
            this.buttonタグ追加 = new System.Windows.Forms.Button();
            this.buttonタグ削除 = new System.Windows.Forms.Button();
            this.listBoxタグ = new System.Windows.Forms.ListBox();
            this.button実行 = new System.Windows.Forms.Button();
            this.button閉じる = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox書式.SuspendLayout();
            this.groupBoxExcel.SuspendLayout();
            this.groupBoxオプション.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown長さ)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "変換するファイル";
            // 
            // listBoxファイル
            // 
            this.listBoxファイル.HorizontalScrollbar = true;
            this.listBoxファイル.ItemHeight = 12;
            this.listBoxファイル.Location = new System.Drawing.Point(12, 24);
            this.listBoxファイル.Name = "listBoxファイル";
            this.listBoxファイル.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxファイル.Size = new System.Drawing.Size(452, 124);
            this.listBoxファイル.TabIndex = 1;
            // 
            // button追加
            // 
            this.button追加.Location = new System.Drawing.Point(477, 24);
            this.button追加.Name = "button追加";
            this.button追加.Size = new System.Drawing.Size(75, 23);
            this.button追加.TabIndex = 2;
            this.button追加.Text = "追加...";
            this.button追加.UseVisualStyleBackColor = true;
            this.button追加.Click += new System.EventHandler(this.button追加_Click);
            // 
            // button削除
            // 
            this.button削除.Location = new System.Drawing.Point(477, 53);
            this.button削除.Name = "button削除";
            this.button削除.Size = new System.Drawing.Size(75, 23);
            this.button削除.TabIndex = 3;
            this.button削除.Text = "削除";
            this.button削除.UseVisualStyleBackColor = true;
            this.button削除.Click += new System.EventHandler(this.button削除_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 162);
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            this.label2.Text = "出力フォルダ";
            // 
            // textBox出力フォルダ
            // 
            this.textBox出力フォルダ.Location = new System.Drawing.Point(90, 159);
            this.textBox出力フォルダ.Name = "textBox出力フォルダ";
            this.textBox出力フォルダ.Size = new System.Drawing.Size(374, 19);
            this.textBox出力フォルダ.TabIndex = 5;
            // 
            // button参照
            // 
            this.button参照.Location = new System.Drawing.Point(477, 157);
            this.button参照.Name = "button参照";
            this.button参照.Size = new System.Drawing.Size(75, 23);
            this.button参照.TabIndex = 6;
            this.button参照.Text = "参照...";
            this.button参照.UseVisualStyleBackColor = true;
            this.button参照.Click += new System.EventHandler(this.button参照_Click);
            // 
            // groupBox書式
            // 
            this.groupBox書式.Controls.Add(this.radioButtonCsv);
            this.groupBox書式.Controls.Add(this.radioButtonTab);
            this.groupBox書式.Controls.Add(this.radioButtonExcel);
            this.groupBox書式.Location = new System.Drawing.Point(12, 190);
            this.groupBox書式.Name = "groupBox書式";
            this.groupBox書式.Size = new System.Drawing.Size(180, 95);
            this.groupBox書式.TabIndex = 7;
            this.groupBox書式.TabStop = false;
            this.groupBox書式.Text = "出力書式";
            // 
            // radioButtonCsv
            // 
            this.radioButtonCsv.AutoSize = true;
            this.radioButtonCsv.Location = new System.Drawing.Point(12, 20);
            this.radioButtonCsv.Name = "radioButtonCsv";
            this.radioButtonCsv.TabIndex = 8;
            this.radioButtonCsv.Text = "csv（カンマ区切り）";
            this.radioButtonCsv.UseVisualStyleBackColor = true;
            // 
            // radioButtonTab
            // 
            this.radioButtonTab.AutoSize = true;
            this.radioButtonTab.Location = new System.Drawing.Point(12, 44);
            this.radioButtonTab.Name = "radioButtonTab";
            this.radioButtonTab.TabIndex = 9;
            this.radioButtonTab.Text = "タブ区切り（txt）";
            this.radioButtonTab.UseVisualStyleBackColor = true;
            // 
            // radioButtonExcel
            // 
            this.radioButtonExcel.AutoSize = true;
            this.radioButtonExcel.Location = new System.Drawing.Point(12, 68);
            this.radioButtonExcel.Name = "radioButtonExcel";
            this.radioButtonExcel.TabIndex = 10;
            this.radioButtonExcel.Text = "Excel（xlsx）";
            this.radioButtonExcel.UseVisualStyleBackColor = true;
            // 
            // groupBoxExcel
            // 
            this.groupBoxExcel.Controls.Add(this.radioButton複数シート);
            this.groupBoxExcel.Controls.Add(this.label3);
            this.groupBoxExcel.Controls.Add(this.textBoxブック名);
            this.groupBoxExcel.Controls.Add(this.radioButton個別ファイル);
            this.groupBoxExcel.Location = new System.Drawing.Point(204, 190);
            this.groupBoxExcel.Name = "groupBoxExcel";
            this.groupBoxExcel.Size = new System.Drawing.Size(348, 95);
            this.groupBoxExcel.TabIndex = 11;
            this.groupBoxExcel.TabStop = false;
            this.groupBoxExcel.Text = "Excelの保存方法";
            // 
            // radioButton複数シート
            // 
            this.radioButton複数シート.AutoSize = true;
            this.radioButton複数シート.Location = new System.Drawing.Point(12, 20);
            this.radioButton複数シート.Name = "radioButton複数シート";
            this.radioButton複数シート.TabIndex = 12;
            this.radioButton複数シート.Text = "1つのブックにファイル毎のシート";
            this.radioButton複数シート.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 45);
            this.label3.Name = "label3";
            this.label3.TabIndex = 13;
            this.label3.Text = "ブック名";
            // 
            // textBoxブック名
            // 
            this.textBoxブック名.Location = new System.Drawing.Point(84, 42);
            this.textBoxブック名.Name = "textBoxブック名";
            this.textBoxブック名.Size = new System.Drawing.Size(250, 19);
            this.textBoxブック名.TabIndex = 14;
            this.textBoxブック名.Text = "DICOM一括";
            // 
            // radioButton個別ファイル
            // 
            this.radioButton個別ファイル.AutoSize = true;
            this.radioButton個別ファイル.Location = new System.Drawing.Point(12, 68);
            this.radioButton個別ファイル.Name = "radioButton個別ファイル";
            this.radioButton個別ファイル.TabIndex = 15;
            this.radioButton個別ファイル.Text = "ファイル毎に1つのブック";
            this.radioButton個別ファイル.UseVisualStyleBackColor = true;
            // 
            // groupBoxオプション
            // 
            this.groupBoxオプション.Controls.Add(this.checkBoxデータ出力);
            this.groupBoxオプション.Controls.Add(this.radioButtonAscii);
            this.groupBoxオプション.Controls.Add(this.radioButton16進);
            this.groupBoxオプション.Controls.Add(this.checkBoxUn);
            this.groupBoxオプション.Controls.Add(this.checkBox長さ制限);
            this.groupBoxオプション.Controls.Add(this.numericUpDown長さ);
            this.groupBoxオプション.Controls.Add(this.checkBoxストップタグ);
            this.groupBoxオプション.Controls.Add(this.checkBox7fe00010);
            this.groupBoxオプション.Controls.Add(this.checkBoxfffee000);
            this.groupBoxオプション.Controls.Add(this.checkBox60xx3000);
            this.groupBoxオプション.Controls.Add(this.checkBox00283006);
            this.groupBoxオプション.Controls.Add(this.label4);
            this.groupBoxオプション.Controls.Add(this.textBoxタグ);
            this.groupBoxオプション.Controls.Add(this.buttonタグ追加);
            this.groupBoxオプション.Controls.Add(this.buttonタグ削除);
            this.groupBoxオプション.Controls.Add(this.listBoxタグ);
            this.groupBoxオプション.Location = new System.Drawing.Point(12, 295);
            this.groupBoxオプション.Name = "groupBoxオプション";
            this.groupBoxオプション.Size = new System.Drawing.Size(540, 175);
            this.groupBoxオプション.TabIndex = 16;
            this.groupBoxオプション.TabStop = false;
            this.groupBoxオプション.Text = "OB・OW・不明データの出力";
            // 
            // checkBoxデータ出力
            // 
            this.checkBoxデータ出力.AutoSize = true;
            this.checkBoxデータ出力.Location = new System.Drawing.Point(12, 20);
            this.checkBoxデータ出力.Name = "checkBoxデータ出力";
            this.checkBoxデータ出力.TabIndex = 17;
            this.checkBoxデータ出力.Text = "データを出力する";
            this.checkBoxデータ出力.UseVisualStyleBackColor = true;
            // 
            // radioButtonAscii
            // 
            this.radioButtonAscii.Checked = true;
            this.radioButtonAscii.Location = new System.Drawing.Point(160, 20);
            this.radioButtonAscii.Name = "radioButtonAscii";
            this.radioButtonAscii.Size = new System.Drawing.Size(60, 16);
            this.radioButtonAscii.TabIndex = 18;
            this.radioButtonAscii.Text = "ASCII";
            this.radioButtonAscii.UseVisualStyleBackColor = true;
            // 
            // radioButton16進
            // 
            this.radioButton16進.Location = new System.Drawing.Point(240, 20);
            this.radioButton16進.Name = "radioButton16進";
            this.radioButton16進.Size = new System.Drawing.Size(60, 16);
            this.radioButton16進.TabIndex = 19;
            this.radioButton16進.Text = "16進";
            this.radioButton16進.UseVisualStyleBackColor = true;
            // 
            // checkBoxUn
            // 
            this.checkBoxUn.AutoSize = true;
            this.checkBoxUn.Location = new System.Drawing.Point(12, 70);
            this.checkBoxUn.Name = "checkBoxUn";
            this.checkBoxUn.TabIndex = 20;
            this.checkBoxUn.Text = "VR不明のデータも出力する";
            this.checkBoxUn.UseVisualStyleBackColor = true;
            // 
            // checkBox長さ制限
            // 
            this.checkBox長さ制限.AutoSize = true;
            this.checkBox長さ制限.Checked = true;
            this.checkBox長さ制限.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox長さ制限.Location = new System.Drawing.Point(12, 45);
            this.checkBox長さ制限.Name = "checkBox長さ制限";
            this.checkBox長さ制限.TabIndex = 21;
            this.checkBox長さ制限.Text = "長さ制限（バイト）";
            this.checkBox長さ制限.UseVisualStyleBackColor = true;
            // 
            // numericUpDown長さ
            // 
            this.numericUpDown長さ.Location = new System.Drawing.Point(160, 44);
            this.numericUpDown長さ.Name = "numericUpDown長さ";
            this.numericUpDown長さ.Maximum = new decimal(new int[] { -1, 0, 0, 0});
            this.numericUpDown長さ.Size = new System.Drawing.Size(100, 19);
            this.numericUpDown長さ.TabIndex = 22;
            this.numericUpDown長さ.Value = new decimal(new int[] { 1024, 0, 0, 0});
            // 
            // checkBoxストップタグ
            // 
            this.checkBoxストップタグ.AutoSize = true;
            this.checkBoxストップタグ.Checked = true;
            this.checkBoxストップタグ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxストップタグ.Location = new System.Drawing.Point(12, 95);
            this.checkBoxストップタグ.Name = "checkBoxストップタグ";
            this.checkBoxストップタグ.TabIndex = 23;
            this.checkBoxストップタグ.Text = "ストップタグ";
            this.checkBoxストップタグ.UseVisualStyleBackColor = true;
            // 
            // checkBox7fe00010
            // 
            this.checkBox7fe00010.AutoSize = true;
            this.checkBox7fe00010.Checked = true;
            this.checkBox7fe00010.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7fe00010.Location = new System.Drawing.Point(30, 119);
            this.checkBox7fe00010.Name = "checkBox7fe00010";
            this.checkBox7fe00010.TabIndex = 24;
            this.checkBox7fe00010.Text = "7FE0,0010";
            this.checkBox7fe00010.UseVisualStyleBackColor = true;
            // 
            // checkBoxfffee000
            // 
            this.checkBoxfffee000.AutoSize = true;
            this.checkBoxfffee000.Checked = true;
            this.checkBoxfffee000.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxfffee000.Location = new System.Drawing.Point(130, 119);
            this.checkBoxfffee000.Name = "checkBoxfffee000";
            this.checkBoxfffee000.TabIndex = 25;
            this.checkBoxfffee000.Text = "FFFE,E000";
            this.checkBoxfffee000.UseVisualStyleBackColor = true;
            // 
            // checkBox60xx3000
            // 
            this.checkBox60xx3000.AutoSize = true;
            this.checkBox60xx3000.Checked = true;
            this.checkBox60xx3000.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox60xx3000.Location = new System.Drawing.Point(30, 143);
            this.checkBox60xx3000.Name = "checkBox60xx3000";
            this.checkBox60xx3000.TabIndex = 26;
            this.checkBox60xx3000.Text = "60xx,3000";
            this.checkBox60xx3000.UseVisualStyleBackColor = true;
            // 
            // checkBox00283006
            // 
            this.checkBox00283006.AutoSize = true;
            this.checkBox00283006.Checked = true;
            this.checkBox00283006.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox00283006.Location = new System.Drawing.Point(130, 143);
            this.checkBox00283006.Name = "checkBox00283006";
            this.checkBox00283006.TabIndex = 27;
            this.checkBox00283006.Text = "0028,3006";
            this.checkBox00283006.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 20);
            this.label4.Name = "label4";
            this.label4.TabIndex = 28;
            this.label4.Text = "その他のタグ（16進8桁）";
            // 
            // textBoxタグ
            // 
            this.textBoxタグ.Location = new System.Drawing.Point(300, 40);
            this.textBoxタグ.Name = "textBoxタグ";
            this.textBoxタグ.MaxLength = 8;
            this.textBoxタグ.Size = new System.Drawing.Size(90, 19);
            this.textBoxタグ.TabIndex = 29;
            // 
            // buttonタグ追加
            // 
            this.buttonタグ追加.Location = new System.Drawing.Point(300, 66);
            this.buttonタグ追加.Name = "buttonタグ追加";
            this.buttonタグ追加.Size = new System.Drawing.Size(60, 23);
            this.buttonタグ追加.TabIndex = 30;
            this.buttonタグ追加.Text = "追加";
            this.buttonタグ追加.UseVisualStyleBackColor = true;
            this.buttonタグ追加.Click += new System.EventHandler(this.buttonタグ追加_Click);
            // 
            // buttonタグ削除
            // 
            this.buttonタグ削除.Location = new System.Drawing.Point(300, 94);
            this.buttonタグ削除.Name = "buttonタグ削除";
            this.buttonタグ削除.Size = new System.Drawing.Size(60, 23);
            this.buttonタグ削除.TabIndex = 31;
            this.buttonタグ削除.Text = "削除";
            this.buttonタグ削除.UseVisualStyleBackColor = true;
            this.buttonタグ削除.Click += new System.EventHandler(this.buttonタグ削除_Click);
            // 
            // listBoxタグ
            // 
            this.listBoxタグ.ItemHeight = 12;
            this.listBoxタグ.Location = new System.Drawing.Point(400, 40);
            this.listBoxタグ.Name = "listBoxタグ";
            this.listBoxタグ.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxタグ.Size = new System.Drawing.Size(128, 124);
            this.listBoxタグ.TabIndex = 32;
            // 
            // button実行
            // 
            this.button実行.Location = new System.Drawing.Point(396, 480);
            this.button実行.Name = "button実行";
            this.button実行.Size = new System.Drawing.Size(75, 23);
            this.button実行.TabIndex = 33;
            this.button実行.Text = "実行";
            this.button実行.UseVisualStyleBackColor = true;
            this.button実行.Click += new System.EventHandler(this.button実行_Click);
            // 
            // button閉じる
            // 
            this.button閉じる.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button閉じる.Location = new System.Drawing.Point(477, 480);
            this.button閉じる.Name = "button閉じる";
            this.button閉じる.Size = new System.Drawing.Size(75, 23);
            this.button閉じる.TabIndex = 34;
            this.button閉じる.Text = "閉じる";
            this.button閉じる.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.Title = "変換するDICOMファイル";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "出力フォルダ";
            // 
            // TextOutGroup
            // 
            this.AcceptButton = this.button実行;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button閉じる;
            this.ClientSize = new System.Drawing.Size(564, 515);
            this.Controls.Add(this.button閉じる);
            this.Controls.Add(this.button実行);
            this.Controls.Add(this.groupBoxオプション);
            this.Controls.Add(this.groupBoxExcel);
            this.Controls.Add(this.groupBox書式);
            this.Controls.Add(this.button参照);
            this.Controls.Add(this.textBox出力フォルダ);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button削除);
            this.Controls.Add(this.button追加);
            this.Controls.Add(this.listBoxファイル);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextOutGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "テキスト化-一括";
            this.groupBox書式.ResumeLayout(false);
            this.groupBox書式.PerformLayout();
            this.groupBoxExcel.ResumeLayout(false);
            this.groupBoxExcel.PerformLayout();
            this.groupBoxオプション.ResumeLayout(false);
            this.groupBoxオプション.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown長さ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxファイル;
        private System.Windows.Forms.Button button追加;
        private System.Windows.Forms.Button button削除;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox出力フォルダ;
        private System.Windows.Forms.Button button参照;
        private System.Windows.Forms.GroupBox groupBox書式;
        private System.Windows.Forms.RadioButton radioButtonCsv;
        private System.Windows.Forms.RadioButton radioButtonTab;
        private System.Windows.Forms.RadioButton radioButtonExcel;
        private System.Windows.Forms.GroupBox groupBoxExcel;
        private System.Windows.Forms.RadioButton radioButton複数シート;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxブック名;
        private System.Windows.Forms.RadioButton radioButton個別ファイル;
        private System.Windows.Forms.GroupBox groupBoxオプション;
        private System.Windows.Forms.CheckBox checkBoxデータ出力;
        private System.Windows.Forms.RadioButton radioButtonAscii;
        private System.Windows.Forms.RadioButton radioButton16進;
        private System.Windows.Forms.CheckBox checkBoxUn;
        private System.Windows.Forms.CheckBox checkBox長さ制限;
        private System.Windows.Forms.NumericUpDown numericUpDown長さ;
        private System.Windows.Forms.CheckBox checkBoxストップタグ;
        private System.Windows.Forms.CheckBox checkBox7fe00010;
        private System.Windows.Forms.CheckBox checkBoxfffee000;
        private System.Windows.Forms.CheckBox checkBox60xx3000;
        private System.Windows.Forms.CheckBox checkBox00283006;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxタグ;
        private System.Windows.Forms.Button buttonタグ追加;
        private System.Windows.Forms.Button buttonタグ削除;
        private System.Windows.Forms.ListBox listBoxタグ;
        private System.Windows.Forms.Button button実行;
        private System.Windows.Forms.Button button閉じる;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
