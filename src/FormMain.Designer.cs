namespace BigBoy
{
    partial class FormMain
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportAllRaces = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExportAustralianRaces = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportWithExtending = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFile = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbProcessProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsssStatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslReload = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lDate = new System.Windows.Forms.Label();
            this.cbDate = new System.Windows.Forms.ComboBox();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.cbTracks = new System.Windows.Forms.ComboBox();
            this.lTrack = new System.Windows.Forms.Label();
            this.lRace = new System.Windows.Forms.Label();
            this.cbRaces = new System.Windows.Forms.ComboBox();
            this.lRaceInfo = new System.Windows.Forms.Label();
            this.chShortView = new System.Windows.Forms.CheckBox();
            this.ColumnTabNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnForm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHorse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJokey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast4Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast3Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast2Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLast1Rating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAverageRating = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRatedPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTrend = new System.Windows.Forms.DataGridViewImageColumn();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(762, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportCSV,
            this.tsmiExportAllRaces,
            this.toolStripSeparator1,
            this.tsmiExportAustralianRaces,
            this.tsmiExportWithExtending,
            this.tssFile,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(37, 20);
            this.tsmiFile.Text = "File";
            // 
            // tsmiExportCSV
            // 
            this.tsmiExportCSV.Enabled = false;
            this.tsmiExportCSV.Name = "tsmiExportCSV";
            this.tsmiExportCSV.Size = new System.Drawing.Size(299, 22);
            this.tsmiExportCSV.Text = "Export Race to CSV...";
            this.tsmiExportCSV.Click += new System.EventHandler(this.tsmiExportCSV_Click);
            // 
            // tsmiExportAllRaces
            // 
            this.tsmiExportAllRaces.Enabled = false;
            this.tsmiExportAllRaces.Name = "tsmiExportAllRaces";
            this.tsmiExportAllRaces.Size = new System.Drawing.Size(299, 22);
            this.tsmiExportAllRaces.Text = "Export All Races to CSV...";
            this.tsmiExportAllRaces.Click += new System.EventHandler(this.tsmiExportAllRaces_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiExportAustralianRaces
            // 
            this.tsmiExportAustralianRaces.Enabled = false;
            this.tsmiExportAustralianRaces.Name = "tsmiExportAustralianRaces";
            this.tsmiExportAustralianRaces.Size = new System.Drawing.Size(299, 22);
            this.tsmiExportAustralianRaces.Text = "Export All Races to Single CSV...";
            this.tsmiExportAustralianRaces.Click += new System.EventHandler(this.tsmiExportAllRacesSingleFile_Click);
            // 
            // tsmiExportWithExtending
            // 
            this.tsmiExportWithExtending.Enabled = false;
            this.tsmiExportWithExtending.Name = "tsmiExportWithExtending";
            this.tsmiExportWithExtending.Size = new System.Drawing.Size(299, 22);
            this.tsmiExportWithExtending.Text = "Export All Races to Single CSV(extending)...";
            this.tsmiExportWithExtending.Click += new System.EventHandler(this.tsmiExportWithExtending_Click);
            // 
            // tssFile
            // 
            this.tssFile.Name = "tssFile";
            this.tssFile.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(299, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(44, 20);
            this.tsmiHelp.Text = "Help";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(107, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbProcessProgress,
            this.tsssStatusMessage,
            this.tsslReload});
            this.statusStrip1.Location = new System.Drawing.Point(0, 532);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(762, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tspbProcessProgress
            // 
            this.tspbProcessProgress.Name = "tspbProcessProgress";
            this.tspbProcessProgress.Size = new System.Drawing.Size(200, 18);
            this.tspbProcessProgress.Visible = false;
            // 
            // tsssStatusMessage
            // 
            this.tsssStatusMessage.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsssStatusMessage.Name = "tsssStatusMessage";
            this.tsssStatusMessage.Size = new System.Drawing.Size(40, 17);
            this.tsssStatusMessage.Text = "           ";
            // 
            // tsslReload
            // 
            this.tsslReload.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslReload.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsslReload.Name = "tsslReload";
            this.tsslReload.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.tsslReload.Size = new System.Drawing.Size(62, 19);
            this.tsslReload.Text = "Reload";
            this.tsslReload.Visible = false;
            this.tsslReload.Click += new System.EventHandler(this.tsslReload_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tlpMain.Controls.Add(this.lDate, 0, 0);
            this.tlpMain.Controls.Add(this.cbDate, 1, 0);
            this.tlpMain.Controls.Add(this.dgvResults, 0, 4);
            this.tlpMain.Controls.Add(this.cbTracks, 1, 1);
            this.tlpMain.Controls.Add(this.lTrack, 0, 1);
            this.tlpMain.Controls.Add(this.lRace, 0, 2);
            this.tlpMain.Controls.Add(this.cbRaces, 1, 2);
            this.tlpMain.Controls.Add(this.lRaceInfo, 0, 3);
            this.tlpMain.Controls.Add(this.chShortView, 2, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 24);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(762, 508);
            this.tlpMain.TabIndex = 3;
            // 
            // lDate
            // 
            this.lDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lDate.AutoSize = true;
            this.lDate.Location = new System.Drawing.Point(3, 7);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(30, 13);
            this.lDate.TabIndex = 6;
            this.lDate.Text = "Date";
            // 
            // cbDate
            // 
            this.cbDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbDate, 2);
            this.cbDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDate.Enabled = false;
            this.cbDate.FormattingEnabled = true;
            this.cbDate.Items.AddRange(new object[] {
            "Today",
            "Tomorrow"});
            this.cbDate.Location = new System.Drawing.Point(51, 3);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new System.Drawing.Size(708, 21);
            this.cbDate.TabIndex = 1;
            this.cbDate.SelectedIndexChanged += new System.EventHandler(this.cbDate_SelectedIndexChanged);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTabNo,
            this.ColumnForm,
            this.ColumnHorse,
            this.ColumnJokey,
            this.ColumnRating,
            this.ColumnLast4Rating,
            this.ColumnLast3Rating,
            this.ColumnLast2Rating,
            this.ColumnLast1Rating,
            this.ColumnAverageRating,
            this.ColumnRatedPrice,
            this.ColumnTrend});
            this.tlpMain.SetColumnSpan(this.dgvResults, 3);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.Location = new System.Drawing.Point(3, 115);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(756, 390);
            this.dgvResults.TabIndex = 1;
            // 
            // cbTracks
            // 
            this.cbTracks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbTracks, 2);
            this.cbTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTracks.Enabled = false;
            this.cbTracks.FormattingEnabled = true;
            this.cbTracks.Location = new System.Drawing.Point(51, 31);
            this.cbTracks.Name = "cbTracks";
            this.cbTracks.Size = new System.Drawing.Size(708, 21);
            this.cbTracks.TabIndex = 3;
            this.cbTracks.SelectedIndexChanged += new System.EventHandler(this.cbTracks_SelectedIndexChanged);
            // 
            // lTrack
            // 
            this.lTrack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lTrack.AutoSize = true;
            this.lTrack.Location = new System.Drawing.Point(3, 35);
            this.lTrack.Name = "lTrack";
            this.lTrack.Size = new System.Drawing.Size(35, 13);
            this.lTrack.TabIndex = 2;
            this.lTrack.Text = "Track";
            // 
            // lRace
            // 
            this.lRace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lRace.AutoSize = true;
            this.lRace.Location = new System.Drawing.Point(3, 63);
            this.lRace.Name = "lRace";
            this.lRace.Size = new System.Drawing.Size(33, 13);
            this.lRace.TabIndex = 4;
            this.lRace.Text = "Race";
            // 
            // cbRaces
            // 
            this.cbRaces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbRaces, 2);
            this.cbRaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRaces.Enabled = false;
            this.cbRaces.FormattingEnabled = true;
            this.cbRaces.Location = new System.Drawing.Point(51, 59);
            this.cbRaces.Name = "cbRaces";
            this.cbRaces.Size = new System.Drawing.Size(708, 21);
            this.cbRaces.TabIndex = 5;
            this.cbRaces.SelectedIndexChanged += new System.EventHandler(this.cbRaces_SelectedIndexChanged);
            // 
            // lRaceInfo
            // 
            this.lRaceInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lRaceInfo.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lRaceInfo, 2);
            this.lRaceInfo.Location = new System.Drawing.Point(3, 91);
            this.lRaceInfo.Name = "lRaceInfo";
            this.lRaceInfo.Size = new System.Drawing.Size(269, 13);
            this.lRaceInfo.TabIndex = 4;
            this.lRaceInfo.Text = "Distance: 2000 metres. Class R-64 Prizemoney: $17500";
            // 
            // chShortView
            // 
            this.chShortView.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chShortView.AutoSize = true;
            this.chShortView.Checked = true;
            this.chShortView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chShortView.Location = new System.Drawing.Point(682, 89);
            this.chShortView.Name = "chShortView";
            this.chShortView.Size = new System.Drawing.Size(77, 17);
            this.chShortView.TabIndex = 7;
            this.chShortView.Text = "Short View";
            this.chShortView.UseVisualStyleBackColor = true;
            this.chShortView.CheckedChanged += new System.EventHandler(this.chShortView_CheckedChanged);
            // 
            // ColumnTabNo
            // 
            this.ColumnTabNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnTabNo.HeaderText = "Tab No";
            this.ColumnTabNo.Name = "ColumnTabNo";
            this.ColumnTabNo.ReadOnly = true;
            this.ColumnTabNo.Width = 70;
            // 
            // ColumnForm
            // 
            this.ColumnForm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnForm.HeaderText = "Form";
            this.ColumnForm.Name = "ColumnForm";
            this.ColumnForm.ReadOnly = true;
            // 
            // ColumnHorse
            // 
            this.ColumnHorse.HeaderText = "Horse";
            this.ColumnHorse.Name = "ColumnHorse";
            this.ColumnHorse.ReadOnly = true;
            // 
            // ColumnJokey
            // 
            this.ColumnJokey.HeaderText = "Jokey";
            this.ColumnJokey.Name = "ColumnJokey";
            this.ColumnJokey.ReadOnly = true;
            this.ColumnJokey.Visible = false;
            // 
            // ColumnRating
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.ColumnRating.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnRating.HeaderText = "IV Rating";
            this.ColumnRating.Name = "ColumnRating";
            this.ColumnRating.ReadOnly = true;
            // 
            // ColumnLast4Rating
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ColumnLast4Rating.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnLast4Rating.HeaderText = "4th Last Start Rating";
            this.ColumnLast4Rating.Name = "ColumnLast4Rating";
            this.ColumnLast4Rating.ReadOnly = true;
            this.ColumnLast4Rating.Visible = false;
            // 
            // ColumnLast3Rating
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ColumnLast3Rating.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnLast3Rating.HeaderText = "3rd Last Start Rating";
            this.ColumnLast3Rating.Name = "ColumnLast3Rating";
            this.ColumnLast3Rating.ReadOnly = true;
            this.ColumnLast3Rating.Visible = false;
            // 
            // ColumnLast2Rating
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ColumnLast2Rating.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnLast2Rating.HeaderText = "2nd Last Start Rating";
            this.ColumnLast2Rating.Name = "ColumnLast2Rating";
            this.ColumnLast2Rating.ReadOnly = true;
            this.ColumnLast2Rating.Visible = false;
            // 
            // ColumnLast1Rating
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ColumnLast1Rating.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnLast1Rating.HeaderText = "Last Start Rating";
            this.ColumnLast1Rating.Name = "ColumnLast1Rating";
            this.ColumnLast1Rating.ReadOnly = true;
            // 
            // ColumnAverageRating
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ColumnAverageRating.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnAverageRating.HeaderText = "Average Rating";
            this.ColumnAverageRating.Name = "ColumnAverageRating";
            this.ColumnAverageRating.ReadOnly = true;
            // 
            // ColumnRatedPrice
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.NullValue = null;
            this.ColumnRatedPrice.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnRatedPrice.HeaderText = "Rated Price";
            this.ColumnRatedPrice.Name = "ColumnRatedPrice";
            this.ColumnRatedPrice.ReadOnly = true;
            // 
            // ColumnTrend
            // 
            this.ColumnTrend.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnTrend.HeaderText = "Trend";
            this.ColumnTrend.Name = "ColumnTrend";
            this.ColumnTrend.ReadOnly = true;
            this.ColumnTrend.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnTrend.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnTrend.Width = 85;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 554);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "Big Boy v.1.0";
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportCSV;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportAllRaces;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportAustralianRaces;
        private System.Windows.Forms.ToolStripSeparator tssFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar tspbProcessProgress;
        private System.Windows.Forms.ToolStripStatusLabel tsssStatusMessage;
        private System.Windows.Forms.ToolStripStatusLabel tsslReload;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lTrack;
        private System.Windows.Forms.ComboBox cbTracks;
        private System.Windows.Forms.Label lRace;
        private System.Windows.Forms.ComboBox cbRaces;
        private System.Windows.Forms.Label lDate;
        private System.Windows.Forms.ComboBox cbDate;
        private System.Windows.Forms.DataGridView dgvResults;
        private System.Windows.Forms.Label lRaceInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportWithExtending;
        private System.Windows.Forms.CheckBox chShortView;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTabNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnForm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHorse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJokey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast4Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast3Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast2Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLast1Rating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAverageRating;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRatedPrice;
        private System.Windows.Forms.DataGridViewImageColumn ColumnTrend;
    }
}
