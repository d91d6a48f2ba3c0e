namespace CreateDicom
{
    public partial class ErrorDialog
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

        private void InitializeComponent()
        {
            this.Taglabel = new System.Windows.Forms.Label();
            this.TagtextBox = new System.Windows.Forms.TextBox();
            this.VRlabel = new System.Windows.Forms.Label();
            this.VRtextBox = new System.Windows.Forms.TextBox();
            this.Datalabel = new System.Windows.Forms.Label();
            this.DatatextBox = new System.Windows.Forms.TextBox();
            this.Errorlabel = new System.Windows.Forms.Label();
            this.ErrorlistBox = new System.Windows.Forms.ListBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Taglabel
            // 
            this.Taglabel.AutoSize = true;
            this.Taglabel.Location = new System.Drawing.Point(12, 15);
            this.Taglabel.Name = "Taglabel";
            this.Taglabel.Text = "タグ";
            // 
            // TagtextBox
            // 
            this.TagtextBox.Location = new System.Drawing.Point(60, 12);
            this.TagtextBox.Name = "TagtextBox";
            this.TagtextBox.ReadOnly = true;
            this.TagtextBox.Size = new System.Drawing.Size(100, 19);
            // 
            // VRlabel
            // 
            this.VRlabel.AutoSize = true;
            this.VRlabel.Location = new System.Drawing.Point(180, 15);
            this.VRlabel.Name = "VRlabel";
            this.VRlabel.Text = "VR";
            // 
            // VRtextBox
            // 
            this.VRtextBox.Location = new System.Drawing.Point(210, 12);
            this.VRtextBox.Name = "VRtextBox";
            this.VRtextBox.ReadOnly = true;
            this.VRtextBox.Size = new System.Drawing.Size(60, 19);
            // 
            // Datalabel
            // 
            this.Datalabel.AutoSize = true;
            this.Datalabel.Location = new System.Drawing.Point(12, 40);
            this.Datalabel.Name = "Datalabel";
            this.Datalabel.Text = "データ";
            // 
            // DatatextBox
            // 
            this.DatatextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.DatatextBox.Location = new System.Drawing.Point(12, 58);
            this.DatatextBox.Multiline = true;
            this.DatatextBox.Name = "DatatextBox";
            this.DatatextBox.ReadOnly = true;
            this.DatatextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.DatatextBox.Size = new System.Drawing.Size(538, 100);
            this.DatatextBox.WordWrap = false;
            // 
            // Errorlabel
            // 
            this.Errorlabel.AutoSize = true;
            this.Errorlabel.Location = new System.Drawing.Point(12, 168);
            this.Errorlabel.Name = "Errorlabel";
            this.Errorlabel.Text = "エラー・警告";
            // 
            // ErrorlistBox
            // 
            this.ErrorlistBox.ForeColor = System.Drawing.Color.Red;
            this.ErrorlistBox.HorizontalScrollbar = true;
            this.ErrorlistBox.ItemHeight = 12;
            this.ErrorlistBox.Location = new System.Drawing.Point(12, 186);
            this.ErrorlistBox.Name = "ErrorlistBox";
            this.ErrorlistBox.Size = new System.Drawing.Size(538, 100);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Location = new System.Drawing.Point(475, 296);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 23);
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            // 
            // ErrorDialog
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OKbutton;
            this.ClientSize = new System.Drawing.Size(562, 331);
            this.Controls.Add(this.Taglabel);
            this.Controls.Add(this.TagtextBox);
            this.Controls.Add(this.VRlabel);
            this.Controls.Add(this.VRtextBox);
            this.Controls.Add(this.Datalabel);
            this.Controls.Add(this.DatatextBox);
            this.Controls.Add(this.Errorlabel);
            this.Controls.Add(this.ErrorlistBox);
            this.Controls.Add(this.OKbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文法エラー";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Taglabel;
        private System.Windows.Forms.TextBox TagtextBox;
        private System.Windows.Forms.Label VRlabel;
        private System.Windows.Forms.TextBox VRtextBox;
        private System.Windows.Forms.Label Datalabel;
        private System.Windows.Forms.TextBox DatatextBox;
        private System.Windows.Forms.Label Errorlabel;
        private System.Windows.Forms.ListBox ErrorlistBox;
        private System.Windows.Forms.Button OKbutton;
    }
}
