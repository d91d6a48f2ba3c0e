using System;
using System.Windows.Forms;
namespace CreateDicom.設定パネル群 {
    public partial class 設定_表示カラー : System.Windows.Forms.Form {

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button比較彩色2 = new System.Windows.Forms.Button();
            this.button比較彩色1 = new System.Windows.Forms.Button();
            this.colorサンプル2 = new System.Windows.Forms.Label();
            this.colorサンプル1 = new System.Windows.Forms.Label();
            this.colorダイアログ = new System.Windows.Forms.ColorDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button比較彩色2);
            this.groupBox1.Controls.Add(this.button比較彩色1);
            this.groupBox1.Controls.Add(this.colorサンプル2);
            this.groupBox1.Controls.Add(this.colorサンプル1);
            this.groupBox1.Location = new System.Drawing.Point(24, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(124, 70);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "比較時の彩色";
            // 
            // button比較彩色2
            // 
            this.button比較彩色2.Location = new System.Drawing.Point(40, 41);
            this.button比較彩色2.Name = "button比較彩色2";
            this.button比較彩色2.Size = new System.Drawing.Size(75, 23);
            this.button比較彩色2.TabIndex = 13;
            this.button比較彩色2.Text = "ファイル2";
            this.button比較彩色2.UseVisualStyleBackColor = true;
            this.button比較彩色2.Click += new System.EventHandler(this.button比較彩色2_Click);
            // 
            // button比較彩色1
            // 
            this.button比較彩色1.Location = new System.Drawing.Point(40, 14);
            this.button比較彩色1.Name = "button比較彩色1";
            this.button比較彩色1.Size = new System.Drawing.Size(75, 23);
            this.button比較彩色1.TabIndex = 12;
            this.button比較彩色1.Text = "ファイル1";
            this.button比較彩色1.UseVisualStyleBackColor = true;
            this.button比較彩色1.Click += new System.EventHandler(this.button比較彩色1_Click);
            // 
            // colorサンプル2
            // 
            this.colorサンプル2.BackColor = System.Drawing.Color.Yellow;
            this.colorサンプル2.Location = new System.Drawing.Point(12, 44);
            this.colorサンプル2.Name = "colorサンプル2";
            this.colorサンプル2.Size = new System.Drawing.Size(16, 16);
            this.colorサンプル2.TabIndex = 11;
            this.colorサンプル2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colorサンプル1
            // 
            this.colorサンプル1.BackColor = System.Drawing.Color.Red;
            this.colorサンプル1.Location = new System.Drawing.Point(12, 17);
            this.colorサンプル1.Name = "colorサンプル1";
            this.colorサンプル1.Size = new System.Drawing.Size(16, 16);
            this.colorサンプル1.TabIndex = 10;
            this.colorサンプル1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colorダイアログ
            // 
            this.colorダイアログ.AnyColor = true;
            // 
            // 設定_表示カラー
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 355);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "設定_表示カラー";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "設定_表示カラー";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label colorサンプル1;
        private System.Windows.Forms.Label colorサンプル2;
        private System.Windows.Forms.ColorDialog colorダイアログ;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button比較彩色1;
        private System.Windows.Forms.Button button比較彩色2;
    }
}
