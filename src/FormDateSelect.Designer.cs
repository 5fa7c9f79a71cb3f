namespace BigBoy
{
    partial class FormDateSelect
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
            this.lSelect = new System.Windows.Forms.Label();
            this.chToday = new System.Windows.Forms.CheckBox();
            this.chTomorrow = new System.Windows.Forms.CheckBox();
            this.bOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lSelect
            // 
            this.lSelect.AutoSize = true;
            this.lSelect.Location = new System.Drawing.Point(12, 9);
            this.lSelect.Name = "lSelect";
            this.lSelect.Size = new System.Drawing.Size(140, 13);
            this.lSelect.TabIndex = 0;
            this.lSelect.Text = "Load the races of:";
            // 
            // chToday
            // 
            this.chToday.AutoSize = true;
            this.chToday.Checked = true;
            this.chToday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chToday.Location = new System.Drawing.Point(15, 32);
            this.chToday.Name = "chToday";
            this.chToday.Size = new System.Drawing.Size(56, 17);
            this.chToday.TabIndex = 1;
            this.chToday.Text = "Today";
            this.chToday.UseVisualStyleBackColor = true;
            this.chToday.CheckedChanged += new System.EventHandler(this.chDay_CheckedChanged);
            // 
            // chTomorrow
            // 
            this.chTomorrow.AutoSize = true;
            this.chTomorrow.Location = new System.Drawing.Point(15, 55);
            this.chTomorrow.Name = "chTomorrow";
            this.chTomorrow.Size = new System.Drawing.Size(71, 17);
            this.chTomorrow.TabIndex = 2;
            this.chTomorrow.Text = "Tomorrow";
            this.chTomorrow.UseVisualStyleBackColor = true;
            this.chTomorrow.CheckedChanged += new System.EventHandler(this.chDay_CheckedChanged);
            // 
            // bOk
            // 
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(117, 84);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 3;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // FormDateSelect
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(204, 119);
            this.Controls.Add(this.lSelect);
            this.Controls.Add(this.chToday);
            this.Controls.Add(this.chTomorrow);
            this.Controls.Add(this.bOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDateSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Date";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lSelect;
        internal System.Windows.Forms.CheckBox chToday;
        internal System.Windows.Forms.CheckBox chTomorrow;
        private System.Windows.Forms.Button bOk;
    }
}
