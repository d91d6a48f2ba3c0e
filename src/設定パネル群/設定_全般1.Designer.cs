using System;
using System.Windows.Forms;
namespace CreateDicom.設定パネル群 {
    public partial class 設定_全般1 : System.Windows.Forms.Form {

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
            this.groupBox出力書式 = new System.Windows.Forms.GroupBox();
            this.groupBoxExcel単体 = new System.Windows.Forms.GroupBox();
            this.groupBoxExcel一括 = new System.Windows.Forms.GroupBox();
            this.radioButtonCSV = new System.Windows.Forms.RadioButton();
            this.radioButtonタブ = new System.Windows.Forms.RadioButton();
            this.radioButtonExcel = new System.Windows.Forms.RadioButton();
            this.radioButton上書き新規 = new System.Windows.Forms.RadioButton();
            this.radioButtonシート追加 = new System.Windows.Forms.RadioButton();
            this.radioButton複数シート = new System.Windows.Forms.RadioButton();
            this.radioButton個別ファイル = new System.Windows.Forms.RadioButton();
            this.checkBox文法チェック = new System.Windows.Forms.CheckBox();
            this.groupBox出力書式.SuspendLayout();
            this.groupBoxExcel単体.SuspendLayout();
            this.groupBoxExcel一括.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox出力書式
            // 
            this.groupBox出力書式.Controls.Add(this.radioButtonExcel);
            this.groupBox出力書式.Controls.Add(this.radioButtonタブ);
            this.groupBox出力書式.Controls.Add(this.radioButtonCSV);
            this.groupBox出力書式.Location = new System.Drawing.Point(24, 12);
            this.groupBox出力書式.Name = "groupBox出力書式";
            this.groupBox出力書式.Size = new System.Drawing.Size(200, 94);
            this.groupBox出力書式.TabIndex = 0;
            this.groupBox出力書式.TabStop = false;
            this.groupBox出力書式.Text = "出力書式";
            // 
            // radioButtonCSV
            // 
            this.radioButtonCSV.AutoSize = true;
            this.radioButtonCSV.Location = new System.Drawing.Point(15, 18);
            this.radioButtonCSV.Name = "radioButtonCSV";
            this.radioButtonCSV.TabIndex = 0;
            this.radioButtonCSV.TabStop = true;
            this.radioButtonCSV.Text = "CSV";
            this.radioButtonCSV.UseVisualStyleBackColor = true;
            this.radioButtonCSV.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // radioButtonタブ
            // 
            this.radioButtonタブ.AutoSize = true;
            this.radioButtonタブ.Location = new System.Drawing.Point(15, 42);
            this.radioButtonタブ.Name = "radioButtonタブ";
            this.radioButtonタブ.TabIndex = 1;
            this.radioButtonタブ.TabStop = true;
            this.radioButtonタブ.Text = "タブ区切りテキスト";
            this.radioButtonタブ.UseVisualStyleBackColor = true;
            this.radioButtonタブ.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // radioButtonExcel
            // 
            this.radioButtonExcel.AutoSize = true;
            this.radioButtonExcel.Location = new System.Drawing.Point(15, 66);
            this.radioButtonExcel.Name = "radioButtonExcel";
            this.radioButtonExcel.TabIndex = 2;
            this.radioButtonExcel.TabStop = true;
            this.radioButtonExcel.Text = "Excel";
            this.radioButtonExcel.UseVisualStyleBackColor = true;
            this.radioButtonExcel.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // groupBoxExcel単体
            // 
            this.groupBoxExcel単体.Controls.Add(this.radioButtonシート追加);
            this.groupBoxExcel単体.Controls.Add(this.radioButton上書き新規);
            this.groupBoxExcel単体.Location = new System.Drawing.Point(24, 112);
            this.groupBoxExcel単体.Name = "groupBoxExcel単体";
            this.groupBoxExcel単体.Size = new System.Drawing.Size(200, 70);
            this.groupBoxExcel単体.TabIndex = 1;
            this.groupBoxExcel単体.TabStop = false;
            this.groupBoxExcel単体.Text = "Excel単体保存";
            // 
            // radioButton上書き新規
            // 
            this.radioButton上書き新規.AutoSize = true;
            this.radioButton上書き新規.Location = new System.Drawing.Point(15, 18);
            this.radioButton上書き新規.Name = "radioButton上書き新規";
            this.radioButton上書き新規.TabIndex = 0;
            this.radioButton上書き新規.TabStop = true;
            this.radioButton上書き新規.Text = "上書き新規";
            this.radioButton上書き新規.UseVisualStyleBackColor = true;
            this.radioButton上書き新規.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // radioButtonシート追加
            // 
            this.radioButtonシート追加.AutoSize = true;
            this.radioButtonシート追加.Location = new System.Drawing.Point(15, 42);
            this.radioButtonシート追加.Name = "radioButtonシート追加";
            this.radioButtonシート追加.TabIndex = 1;
            this.radioButtonシート追加.TabStop = true;
            this.radioButtonシート追加.Text = "既存ファイルにシート追加";
            this.radioButtonシート追加.UseVisualStyleBackColor = true;
            this.radioButtonシート追加.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // groupBoxExcel一括
            // 
            this.groupBoxExcel一括.Controls.Add(this.radioButton個別ファイル);
            this.groupBoxExcel一括.Controls.Add(this.radioButton複数シート);
            this.groupBoxExcel一括.Location = new System.Drawing.Point(24, 188);
            this.groupBoxExcel一括.Name = "groupBoxExcel一括";
            this.groupBoxExcel一括.Size = new System.Drawing.Size(200, 70);
            this.groupBoxExcel一括.TabIndex = 2;
            this.groupBoxExcel一括.TabStop = false;
            this.groupBoxExcel一括.Text = "Excel一括保存";
            // 
            // radioButton複数シート
            // 
            this.radioButton複数シート.AutoSize = true;
            this.radioButton複数シート.Location = new System.Drawing.Point(15, 18);
            this.radioButton複数シート.Name = "radioButton複数シート";
            this.radioButton複数シート.TabIndex = 0;
            this.radioButton複数シート.TabStop = true;
            this.radioButton複数シート.Text = "複数シート型";
            this.radioButton複数シート.UseVisualStyleBackColor = true;
            this.radioButton複数シート.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // radioButton個別ファイル
            // 
            this.radioButton個別ファイル.AutoSize = true;
            this.radioButton個別ファイル.Location = new System.Drawing.Point(15, 42);
            this.radioButton個別ファイル.Name = "radioButton個別ファイル";
            this.radioButton個別ファイル.TabIndex = 1;
            this.radioButton個別ファイル.TabStop = true;
            this.radioButton個別ファイル.Text = "個別ファイル型";
            this.radioButton個別ファイル.UseVisualStyleBackColor = true;
            this.radioButton個別ファイル.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // checkBox文法チェック
            // 
            this.checkBox文法チェック.AutoSize = true;
            this.checkBox文法チェック.Location = new System.Drawing.Point(24, 272);
            this.checkBox文法チェック.Name = "checkBox文法チェック";
            this.checkBox文法チェック.TabIndex = 3;
            this.checkBox文法チェック.Text = "読み込み時に文法チェックを行う";
            this.checkBox文法チェック.UseVisualStyleBackColor = true;
            this.checkBox文法チェック.CheckedChanged += new System.EventHandler(this.項目_CheckedChanged);
            // 
            // 設定_全般1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 355);
            this.Controls.Add(this.checkBox文法チェック);
            this.Controls.Add(this.groupBoxExcel一括);
            this.Controls.Add(this.groupBoxExcel単体);
            this.Controls.Add(this.groupBox出力書式);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "設定_全般1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "設定_全般1";
            this.groupBox出力書式.ResumeLayout(false);
            this.groupBox出力書式.PerformLayout();
            this.groupBoxExcel単体.ResumeLayout(false);
            this.groupBoxExcel単体.PerformLayout();
            this.groupBoxExcel一括.ResumeLayout(false);
            this.groupBoxExcel一括.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox出力書式;
        private System.Windows.Forms.GroupBox groupBoxExcel単体;
        private System.Windows.Forms.GroupBox groupBoxExcel一括;
        private System.Windows.Forms.RadioButton radioButtonCSV;
        private System.Windows.Forms.RadioButton radioButtonタブ;
        private System.Windows.Forms.RadioButton radioButtonExcel;
        private System.Windows.Forms.RadioButton radioButton上書き新規;
        private System.Windows.Forms.RadioButton radioButtonシート追加;
        private System.Windows.Forms.RadioButton radioButton複数シート;
        private System.Windows.Forms.RadioButton radioButton個別ファイル;
        private System.Windows.Forms.CheckBox checkBox文法チェック;
    }
}
