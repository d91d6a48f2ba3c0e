namespace CreateDicom
{
    public partial class DataDitail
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
            this.VMlabel = new System.Windows.Forms.Label();
            this.VMtextBox = new System.Windows.Forms.TextBox();
            this.Lengthlabel = new System.Windows.Forms.Label();
            this.LengthtextBox = new System.Windows.Forms.TextBox();
            this.Jplabel = new System.Windows.Forms.Label();
            this.JptextBox = new System.Windows.Forms.TextBox();
            this.Enlabel = new System.Windows.Forms.Label();
            this.EntextBox = new System.Windows.Forms.TextBox();
            this.DatatextBox = new System.Windows.Forms.TextBox();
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
            this.TagtextBox.Location = new System.Drawing.Point(90, 12);
            this.TagtextBox.Name = "TagtextBox";
            this.TagtextBox.ReadOnly = true;
            this.TagtextBox.Size = new System.Drawing.Size(100, 19);
            // 
            // VRlabel
            // 
            this.VRlabel.AutoSize = true;
            this.VRlabel.Location = new System.Drawing.Point(210, 15);
            this.VRlabel.Name = "VRlabel";
            this.VRlabel.Text = "VR";
            // 
            // VRtextBox
            // 
            this.VRtextBox.Location = new System.Drawing.Point(240, 12);
            this.VRtextBox.Name = "VRtextBox";
            this.VRtextBox.ReadOnly = true;
            this.VRtextBox.Size = new System.Drawing.Size(60, 19);
            // 
            // VMlabel
            // 
            this.VMlabel.AutoSize = true;
            this.VMlabel.Location = new System.Drawing.Point(320, 15);
            this.VMlabel.Name = "VMlabel";
            this.VMlabel.Text = "VM";
            // 
            // VMtextBox
            // 
            this.VMtextBox.Location = new System.Drawing.Point(350, 12);
            this.VMtextBox.Name = "VMtextBox";
            this.VMtextBox.ReadOnly = true;
            this.VMtextBox.Size = new System.Drawing.Size(60, 19);
            // 
            // Lengthlabel
            // 
            this.Lengthlabel.AutoSize = true;
            this.Lengthlabel.Location = new System.Drawing.Point(430, 15);
            this.Lengthlabel.Name = "Lengthlabel";
            this.Lengthlabel.Text = "長さ";
            // 
            // LengthtextBox
            // 
            this.LengthtextBox.Location = new System.Drawing.Point(470, 12);
            this.LengthtextBox.Name = "LengthtextBox";
            this.LengthtextBox.ReadOnly = true;
            this.LengthtextBox.Size = new System.Drawing.Size(80, 19);
            // 
            // Jplabel
            // 
            this.Jplabel.AutoSize = true;
            this.Jplabel.Location = new System.Drawing.Point(12, 40);
            this.Jplabel.Name = "Jplabel";
            this.Jplabel.Text = "項目名(日)";
            // 
            // JptextBox
            // 
            this.JptextBox.Location = new System.Drawing.Point(90, 37);
            this.JptextBox.Name = "JptextBox";
            this.JptextBox.ReadOnly = true;
            this.JptextBox.Size = new System.Drawing.Size(460, 19);
            // 
            // Enlabel
            // 
            this.Enlabel.AutoSize = true;
            this.Enlabel.Location = new System.Drawing.Point(12, 65);
            this.Enlabel.Name = "Enlabel";
            this.Enlabel.Text = "項目名(英)";
            // 
            // EntextBox
            // 
            this.EntextBox.Location = new System.Drawing.Point(90, 62);
            this.EntextBox.Name = "EntextBox";
            this.EntextBox.ReadOnly = true;
            this.EntextBox.Size = new System.Drawing.Size(460, 19);
            // 
            // DatatextBox
            // 
            this.DatatextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DatatextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.DatatextBox.Location = new System.Drawing.Point(12, 90);
            this.DatatextBox.Multiline = true;
            this.DatatextBox.Name = "DatatextBox";
            this.DatatextBox.ReadOnly = true;
            this.DatatextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.DatatextBox.Size = new System.Drawing.Size(538, 220);
            this.DatatextBox.WordWrap = false;
            // 
            // OKbutton
            // 
            this.OKbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKbutton.Location = new System.Drawing.Point(475, 320);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 23);
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            // 
            // DataDitail
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OKbutton;
            this.ClientSize = new System.Drawing.Size(562, 355);
            this.Controls.Add(this.Taglabel);
            this.Controls.Add(this.TagtextBox);
            this.Controls.Add(this.VRlabel);
            this.Controls.Add(this.VRtextBox);
            this.Controls.Add(this.VMlabel);
            this.Controls.Add(this.VMtextBox);
            this.Controls.Add(this.Lengthlabel);
            this.Controls.Add(this.LengthtextBox);
            this.Controls.Add(this.Jplabel);
            this.Controls.Add(this.JptextBox);
            this.Controls.Add(this.Enlabel);
            this.Controls.Add(this.EntextBox);
            this.Controls.Add(this.DatatextBox);
            this.Controls.Add(this.OKbutton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataDitail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "詳細表示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label Taglabel;
        private System.Windows.Forms.TextBox TagtextBox;
        private System.Windows.Forms.Label VRlabel;
        private System.Windows.Forms.TextBox VRtextBox;
        private System.Windows.Forms.Label VMlabel;
        private System.Windows.Forms.TextBox VMtextBox;
        private System.Windows.Forms.Label Lengthlabel;
        private System.Windows.Forms.TextBox LengthtextBox;
        private System.Windows.Forms.Label Jplabel;
        private System.Windows.Forms.TextBox JptextBox;
        private System.Windows.Forms.Label Enlabel;
        private System.Windows.Forms.TextBox EntextBox;
        private System.Windows.Forms.TextBox DatatextBox;
        private System.Windows.Forms.Button OKbutton;
    }
}
