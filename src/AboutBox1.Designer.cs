namespace BigBoy
{
    partial class AboutBox1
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
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lProductName = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.lCopyright = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.bOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new System.Drawing.Point(12, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(128, 128);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // lProductName
            // 
            this.lProductName.Location = new System.Drawing.Point(152, 12);
            this.lProductName.Name = "lProductName";
            this.lProductName.Size = new System.Drawing.Size(240, 17);
            this.lProductName.TabIndex = 1;
            // 
            // lVersion
            // 
            this.lVersion.Location = new System.Drawing.Point(152, 36);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(240, 17);
            this.lVersion.TabIndex = 2;
            // 
            // lCopyright
            // 
            this.lCopyright.Location = new System.Drawing.Point(152, 60);
            this.lCopyright.Name = "lCopyright";
            this.lCopyright.Size = new System.Drawing.Size(240, 17);
            this.lCopyright.TabIndex = 3;
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(152, 84);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ReadOnly = true;
            this.tbDescription.Size = new System.Drawing.Size(240, 56);
            this.tbDescription.TabIndex = 4;
            this.tbDescription.TabStop = false;
            // 
            // bOk
            // 
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(317, 152);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 0;
            this.bOk.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 187);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lProductName);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lCopyright);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.bOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lProductName;
        private System.Windows.Forms.Label lVersion;
        private System.Windows.Forms.Label lCopyright;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Button bOk;
    }
}
