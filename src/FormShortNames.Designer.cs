namespace BigBoy
{
    partial class FormShortNames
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
            this.lInfo = new System.Windows.Forms.Label();
            this.dgvNames = new System.Windows.Forms.DataGridView();
            this.ColumnShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLongName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pButtons = new System.Windows.Forms.Panel();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).BeginInit();
            this.pButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lInfo
            // 
            this.lInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lInfo.Location = new System.Drawing.Point(0, 0);
            this.lInfo.Name = "lInfo";
            this.lInfo.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.lInfo.Size = new System.Drawing.Size(384, 40);
            this.lInfo.TabIndex = 0;
            this.lInfo.Text = "These tracks are missing from the short names list. Type the name that heads each track's column of the vlookup table.";
            // 
            // dgvNames
            // 
            this.dgvNames.AllowUserToAddRows = false;
            this.dgvNames.AllowUserToDeleteRows = false;
            this.dgvNames.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnShortName,
            this.ColumnLongName});
            this.dgvNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNames.Location = new System.Drawing.Point(0, 40);
            this.dgvNames.Name = "dgvNames";
            this.dgvNames.RowHeadersVisible = false;
            this.dgvNames.Size = new System.Drawing.Size(384, 182);
            this.dgvNames.TabIndex = 1;
            // 
            // ColumnShortName
            // 
            this.ColumnShortName.HeaderText = "Track";
            this.ColumnShortName.Name = "ColumnShortName";
            this.ColumnShortName.ReadOnly = true;
            // 
            // ColumnLongName
            // 
            this.ColumnLongName.HeaderText = "Name in vlookup table";
            this.ColumnLongName.Name = "ColumnLongName";
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.bOk);
            this.pButtons.Controls.Add(this.bCancel);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(0, 222);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(384, 39);
            this.pButtons.TabIndex = 2;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(216, 8);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 0;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(297, 8);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // FormShortNames
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(384, 261);
            this.Controls.Add(this.dgvNames);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.pButtons);
            this.MinimizeBox = false;
            this.Name = "FormShortNames";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Missing Short Names";
            ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).EndInit();
            this.pButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.DataGridView dgvNames;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLongName;
        private System.Windows.Forms.Panel pButtons;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
    }
}
