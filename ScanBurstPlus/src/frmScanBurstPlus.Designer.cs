namespace ScanBurstPlus
{
    partial class frmScanBurstPlus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanBurstPlus));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.LicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnScan = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblItems = new System.Windows.Forms.Label();
            this.lblIndex5Reqd = new System.Windows.Forms.Label();
            this.lblIndex4Reqd = new System.Windows.Forms.Label();
            this.lblIndex2Reqd = new System.Windows.Forms.Label();
            this.lblIndex1Reqd = new System.Windows.Forms.Label();
            this.lblIndex3Reqd = new System.Windows.Forms.Label();
            this.cmdScan = new System.Windows.Forms.Button();
            this.lblIndex4 = new System.Windows.Forms.Label();
            this.txtIndex2 = new System.Windows.Forms.TextBox();
            this.lblIndex3 = new System.Windows.Forms.Label();
            this.txtIndex1 = new System.Windows.Forms.TextBox();
            this.lblIndex5 = new System.Windows.Forms.Label();
            this.txtIndex3 = new System.Windows.Forms.TextBox();
            this.lblIndex2 = new System.Windows.Forms.Label();
            this.txtIndex4 = new System.Windows.Forms.TextBox();
            this.lblIndex1 = new System.Windows.Forms.Label();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.txtIndex5 = new System.Windows.Forms.TextBox();
            this.cbJobs = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lvBatches = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnOptions = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chInterface = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.cmdScanFromFolder = new System.Windows.Forms.Button();
            this.txtScanFromFolder = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chScanFromFolder = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.cbWFolderJob = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdWatchFolder = new System.Windows.Forms.Button();
            this.txtWatchFolder = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chWatchFolder = new System.Windows.Forms.CheckBox();
            this.cmdApply = new System.Windows.Forms.Button();
            this.pnAdmin = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboDaysHoursMinutes = new System.Windows.Forms.ComboBox();
            this.nudPurgeInterval = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdPurgeApply = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmdChangeAdminPwd = new System.Windows.Forms.Button();
            this.txtNewPwdRepeat = new System.Windows.Forms.TextBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtOldPwd = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmdApplyWorkingFolder = new System.Windows.Forms.Button();
            this.cmdWorkingFolder = new System.Windows.Forms.Button();
            this.txtWorkingFolder = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cmdExportSystem = new System.Windows.Forms.Button();
            this.cmdImportSystem = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmdDeleteJob = new System.Windows.Forms.Button();
            this.cmdUpdateJob = new System.Windows.Forms.Button();
            this.cmdAddJob = new System.Windows.Forms.Button();
            this.lvJobs = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button9 = new System.Windows.Forms.Button();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.button10 = new System.Windows.Forms.Button();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.button11 = new System.Windows.Forms.Button();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tmRefreshBatchList = new System.Windows.Forms.Timer(this.components);
            this.tabStrip1 = new ScanBurstPlus.TabStrip();
            this.tabStripButton1 = new ScanBurstPlus.TabStripButton();
            this.tabStripButton2 = new ScanBurstPlus.TabStripButton();
            this.tabStripButton3 = new ScanBurstPlus.TabStripButton();
            this.cmdUserMode = new System.Windows.Forms.ToolStripButton();
            this.cmdAdminMode = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.pnScan.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pnOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.pnAdmin.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPurgeInterval)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.tsslMode});
            this.statusStrip1.Location = new System.Drawing.Point(0, 565);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(833, 23);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(739, 18);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tsslMode
            // 
            this.tsslMode.Name = "tsslMode";
            this.tsslMode.Size = new System.Drawing.Size(79, 18);
            this.tsslMode.Text = "User Mode";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(833, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(40, 22);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt;
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.exitToolStripMenuItem.Text = "E&xit...";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripSeparator4,
            this.LicenseToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(48, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(150, 6);
            // 
            // LicenseToolStripMenuItem
            // 
            this.LicenseToolStripMenuItem.Name = "LicenseToolStripMenuItem";
            this.LicenseToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.LicenseToolStripMenuItem.Text = "&License...";
            this.LicenseToolStripMenuItem.Click += new System.EventHandler(this.LicenseToolStripMenuItem_Click);
            // 
            // pnScan
            // 
            this.pnScan.BackColor = System.Drawing.Color.White;
            this.pnScan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnScan.Controls.Add(this.panel4);
            this.pnScan.Controls.Add(this.panel3);
            this.pnScan.Controls.Add(this.lblItems);
            this.pnScan.Controls.Add(this.lblIndex5Reqd);
            this.pnScan.Controls.Add(this.lblIndex4Reqd);
            this.pnScan.Controls.Add(this.lblIndex2Reqd);
            this.pnScan.Controls.Add(this.lblIndex1Reqd);
            this.pnScan.Controls.Add(this.lblIndex3Reqd);
            this.pnScan.Controls.Add(this.cmdScan);
            this.pnScan.Controls.Add(this.lblIndex4);
            this.pnScan.Controls.Add(this.txtIndex2);
            this.pnScan.Controls.Add(this.lblIndex3);
            this.pnScan.Controls.Add(this.txtIndex1);
            this.pnScan.Controls.Add(this.lblIndex5);
            this.pnScan.Controls.Add(this.txtIndex3);
            this.pnScan.Controls.Add(this.lblIndex2);
            this.pnScan.Controls.Add(this.txtIndex4);
            this.pnScan.Controls.Add(this.lblIndex1);
            this.pnScan.Controls.Add(this.cmdRefresh);
            this.pnScan.Controls.Add(this.txtIndex5);
            this.pnScan.Controls.Add(this.cbJobs);
            this.pnScan.Controls.Add(this.label7);
            this.pnScan.Controls.Add(this.lvBatches);
            this.pnScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnScan.ForeColor = System.Drawing.Color.Black;
            this.pnScan.Location = new System.Drawing.Point(0, 0);
            this.pnScan.Name = "pnScan";
            this.pnScan.Size = new System.Drawing.Size(833, 588);
            this.pnScan.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label5);
            this.panel4.Location = new System.Drawing.Point(9, 231);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(642, 28);
            this.panel4.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(8, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 17);
            this.label5.TabIndex = 1;
            this.label5.Text = "Batch List";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new System.Drawing.Point(9, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(642, 28);
            this.panel3.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(8, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "Scan Documents";
            // 
            // lblItems
            // 
            this.lblItems.AutoSize = true;
            this.lblItems.Location = new System.Drawing.Point(5, 498);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(0, 17);
            this.lblItems.TabIndex = 39;
            // 
            // lblIndex5Reqd
            // 
            this.lblIndex5Reqd.AutoSize = true;
            this.lblIndex5Reqd.ForeColor = System.Drawing.Color.Red;
            this.lblIndex5Reqd.Location = new System.Drawing.Point(399, 199);
            this.lblIndex5Reqd.Name = "lblIndex5Reqd";
            this.lblIndex5Reqd.Size = new System.Drawing.Size(16, 17);
            this.lblIndex5Reqd.TabIndex = 38;
            this.lblIndex5Reqd.Text = "*";
            this.lblIndex5Reqd.Visible = false;
            // 
            // lblIndex4Reqd
            // 
            this.lblIndex4Reqd.AutoSize = true;
            this.lblIndex4Reqd.ForeColor = System.Drawing.Color.Red;
            this.lblIndex4Reqd.Location = new System.Drawing.Point(399, 170);
            this.lblIndex4Reqd.Name = "lblIndex4Reqd";
            this.lblIndex4Reqd.Size = new System.Drawing.Size(16, 17);
            this.lblIndex4Reqd.TabIndex = 37;
            this.lblIndex4Reqd.Text = "*";
            this.lblIndex4Reqd.Visible = false;
            // 
            // lblIndex2Reqd
            // 
            this.lblIndex2Reqd.AutoSize = true;
            this.lblIndex2Reqd.ForeColor = System.Drawing.Color.Red;
            this.lblIndex2Reqd.Location = new System.Drawing.Point(399, 112);
            this.lblIndex2Reqd.Name = "lblIndex2Reqd";
            this.lblIndex2Reqd.Size = new System.Drawing.Size(16, 17);
            this.lblIndex2Reqd.TabIndex = 36;
            this.lblIndex2Reqd.Text = "*";
            this.lblIndex2Reqd.Visible = false;
            // 
            // lblIndex1Reqd
            // 
            this.lblIndex1Reqd.AutoSize = true;
            this.lblIndex1Reqd.ForeColor = System.Drawing.Color.Red;
            this.lblIndex1Reqd.Location = new System.Drawing.Point(399, 83);
            this.lblIndex1Reqd.Name = "lblIndex1Reqd";
            this.lblIndex1Reqd.Size = new System.Drawing.Size(16, 17);
            this.lblIndex1Reqd.TabIndex = 35;
            this.lblIndex1Reqd.Text = "*";
            this.lblIndex1Reqd.Visible = false;
            // 
            // lblIndex3Reqd
            // 
            this.lblIndex3Reqd.AutoSize = true;
            this.lblIndex3Reqd.ForeColor = System.Drawing.Color.Red;
            this.lblIndex3Reqd.Location = new System.Drawing.Point(399, 141);
            this.lblIndex3Reqd.Name = "lblIndex3Reqd";
            this.lblIndex3Reqd.Size = new System.Drawing.Size(16, 17);
            this.lblIndex3Reqd.TabIndex = 34;
            this.lblIndex3Reqd.Text = "*";
            this.lblIndex3Reqd.Visible = false;
            // 
            // cmdScan
            // 
            this.cmdScan.Location = new System.Drawing.Point(578, 185);
            this.cmdScan.Name = "cmdScan";
            this.cmdScan.Size = new System.Drawing.Size(75, 34);
            this.cmdScan.TabIndex = 32;
            this.cmdScan.Text = "&Scan";
            this.cmdScan.UseVisualStyleBackColor = true;
            this.cmdScan.Click += new System.EventHandler(this.cmdScan_Click);
            // 
            // lblIndex4
            // 
            this.lblIndex4.AutoSize = true;
            this.lblIndex4.Enabled = false;
            this.lblIndex4.Location = new System.Drawing.Point(10, 170);
            this.lblIndex4.Name = "lblIndex4";
            this.lblIndex4.Size = new System.Drawing.Size(94, 17);
            this.lblIndex4.TabIndex = 31;
            this.lblIndex4.Text = "Scan Index 4:";
            // 
            // txtIndex2
            // 
            this.txtIndex2.Enabled = false;
            this.txtIndex2.Location = new System.Drawing.Point(181, 109);
            this.txtIndex2.Name = "txtIndex2";
            this.txtIndex2.Size = new System.Drawing.Size(218, 23);
            this.txtIndex2.TabIndex = 30;
            // 
            // lblIndex3
            // 
            this.lblIndex3.AutoSize = true;
            this.lblIndex3.Enabled = false;
            this.lblIndex3.Location = new System.Drawing.Point(10, 141);
            this.lblIndex3.Name = "lblIndex3";
            this.lblIndex3.Size = new System.Drawing.Size(94, 17);
            this.lblIndex3.TabIndex = 29;
            this.lblIndex3.Text = "Scan Index 3:";
            // 
            // txtIndex1
            // 
            this.txtIndex1.Enabled = false;
            this.txtIndex1.Location = new System.Drawing.Point(181, 80);
            this.txtIndex1.Name = "txtIndex1";
            this.txtIndex1.Size = new System.Drawing.Size(218, 23);
            this.txtIndex1.TabIndex = 28;
            // 
            // lblIndex5
            // 
            this.lblIndex5.AutoSize = true;
            this.lblIndex5.Enabled = false;
            this.lblIndex5.Location = new System.Drawing.Point(10, 199);
            this.lblIndex5.Name = "lblIndex5";
            this.lblIndex5.Size = new System.Drawing.Size(94, 17);
            this.lblIndex5.TabIndex = 27;
            this.lblIndex5.Text = "Scan Index 5:";
            // 
            // txtIndex3
            // 
            this.txtIndex3.Enabled = false;
            this.txtIndex3.Location = new System.Drawing.Point(181, 138);
            this.txtIndex3.Name = "txtIndex3";
            this.txtIndex3.Size = new System.Drawing.Size(218, 23);
            this.txtIndex3.TabIndex = 26;
            // 
            // lblIndex2
            // 
            this.lblIndex2.AutoSize = true;
            this.lblIndex2.Enabled = false;
            this.lblIndex2.Location = new System.Drawing.Point(10, 112);
            this.lblIndex2.Name = "lblIndex2";
            this.lblIndex2.Size = new System.Drawing.Size(94, 17);
            this.lblIndex2.TabIndex = 25;
            this.lblIndex2.Text = "Scan Index 2:";
            // 
            // txtIndex4
            // 
            this.txtIndex4.Enabled = false;
            this.txtIndex4.Location = new System.Drawing.Point(181, 167);
            this.txtIndex4.Name = "txtIndex4";
            this.txtIndex4.Size = new System.Drawing.Size(218, 23);
            this.txtIndex4.TabIndex = 24;
            // 
            // lblIndex1
            // 
            this.lblIndex1.AutoSize = true;
            this.lblIndex1.Enabled = false;
            this.lblIndex1.Location = new System.Drawing.Point(10, 83);
            this.lblIndex1.Name = "lblIndex1";
            this.lblIndex1.Size = new System.Drawing.Size(94, 17);
            this.lblIndex1.TabIndex = 23;
            this.lblIndex1.Text = "Scan Index 1:";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(578, 498);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(75, 34);
            this.cmdRefresh.TabIndex = 18;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // txtIndex5
            // 
            this.txtIndex5.Enabled = false;
            this.txtIndex5.Location = new System.Drawing.Point(181, 196);
            this.txtIndex5.Name = "txtIndex5";
            this.txtIndex5.Size = new System.Drawing.Size(218, 23);
            this.txtIndex5.TabIndex = 17;
            // 
            // cbJobs
            // 
            this.cbJobs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJobs.FormattingEnabled = true;
            this.cbJobs.Location = new System.Drawing.Point(181, 50);
            this.cbJobs.Name = "cbJobs";
            this.cbJobs.Size = new System.Drawing.Size(471, 24);
            this.cbJobs.TabIndex = 9;
            this.cbJobs.SelectedIndexChanged += new System.EventHandler(this.cbJobs_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 17);
            this.label7.TabIndex = 8;
            this.label7.Text = "Job Type:";
            // 
            // lvBatches
            // 
            this.lvBatches.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvBatches.ContextMenuStrip = this.contextMenuStrip1;
            this.lvBatches.FullRowSelect = true;
            this.lvBatches.GridLines = true;
            this.lvBatches.Location = new System.Drawing.Point(8, 265);
            this.lvBatches.MultiSelect = false;
            this.lvBatches.Name = "lvBatches";
            this.lvBatches.Size = new System.Drawing.Size(645, 227);
            this.lvBatches.TabIndex = 19;
            this.lvBatches.UseCompatibleStateImageBehavior = false;
            this.lvBatches.View = System.Windows.Forms.View.Details;
            this.lvBatches.DoubleClick += new System.EventHandler(this.lvBatches_DoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Item";
            this.columnHeader5.Width = 43;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 167;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Pages";
            this.columnHeader2.Width = 53;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Job";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Status";
            this.columnHeader4.Width = 189;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetBatchToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem2,
            this.toolStripSeparator2,
            this.toolStripMenuItem1,
            this.toolStripSeparator3,
            this.exportBatchToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 110);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // resetBatchToolStripMenuItem
            // 
            this.resetBatchToolStripMenuItem.Name = "resetBatchToolStripMenuItem";
            this.resetBatchToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.resetBatchToolStripMenuItem.Text = "Reset Batch";
            this.resetBatchToolStripMenuItem.Click += new System.EventHandler(this.resetBatchToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem2.Text = "Discard Batch";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Splitting QC";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // exportBatchToolStripMenuItem
            // 
            this.exportBatchToolStripMenuItem.Name = "exportBatchToolStripMenuItem";
            this.exportBatchToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportBatchToolStripMenuItem.Text = "Export Batch";
            this.exportBatchToolStripMenuItem.Click += new System.EventHandler(this.exportBatchToolStripMenuItem_Click);
            // 
            // pnOptions
            // 
            this.pnOptions.BackColor = System.Drawing.Color.White;
            this.pnOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnOptions.Controls.Add(this.panel1);
            this.pnOptions.Controls.Add(this.groupBox13);
            this.pnOptions.Controls.Add(this.groupBox12);
            this.pnOptions.Controls.Add(this.groupBox11);
            this.pnOptions.Controls.Add(this.cmdApply);
            this.pnOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnOptions.Location = new System.Drawing.Point(0, 0);
            this.pnOptions.Name = "pnOptions";
            this.pnOptions.Size = new System.Drawing.Size(833, 588);
            this.pnOptions.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(9, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 28);
            this.panel1.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(8, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "Options";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.chInterface);
            this.groupBox13.Location = new System.Drawing.Point(8, 243);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(645, 58);
            this.groupBox13.TabIndex = 22;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Interface";
            // 
            // chInterface
            // 
            this.chInterface.AutoSize = true;
            this.chInterface.Location = new System.Drawing.Point(16, 22);
            this.chInterface.Name = "chInterface";
            this.chInterface.Size = new System.Drawing.Size(260, 21);
            this.chInterface.TabIndex = 17;
            this.chInterface.Text = "Display interface while aquiring images";
            this.chInterface.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.cmdScanFromFolder);
            this.groupBox12.Controls.Add(this.txtScanFromFolder);
            this.groupBox12.Controls.Add(this.label9);
            this.groupBox12.Controls.Add(this.chScanFromFolder);
            this.groupBox12.Location = new System.Drawing.Point(8, 44);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(645, 78);
            this.groupBox12.TabIndex = 20;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Scan From Folder";
            // 
            // cmdScanFromFolder
            // 
            this.cmdScanFromFolder.Location = new System.Drawing.Point(605, 43);
            this.cmdScanFromFolder.Name = "cmdScanFromFolder";
            this.cmdScanFromFolder.Size = new System.Drawing.Size(25, 23);
            this.cmdScanFromFolder.TabIndex = 27;
            this.cmdScanFromFolder.Text = "..";
            this.cmdScanFromFolder.UseVisualStyleBackColor = true;
            this.cmdScanFromFolder.Click += new System.EventHandler(this.cmdScanFromFolder_Click);
            // 
            // txtScanFromFolder
            // 
            this.txtScanFromFolder.Location = new System.Drawing.Point(112, 43);
            this.txtScanFromFolder.Name = "txtScanFromFolder";
            this.txtScanFromFolder.Size = new System.Drawing.Size(487, 23);
            this.txtScanFromFolder.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 17);
            this.label9.TabIndex = 25;
            this.label9.Text = "Initial folder:";
            // 
            // chScanFromFolder
            // 
            this.chScanFromFolder.AutoSize = true;
            this.chScanFromFolder.Location = new System.Drawing.Point(16, 22);
            this.chScanFromFolder.Name = "chScanFromFolder";
            this.chScanFromFolder.Size = new System.Drawing.Size(173, 21);
            this.chScanFromFolder.TabIndex = 24;
            this.chScanFromFolder.Text = "Enable scan from folder";
            this.chScanFromFolder.UseVisualStyleBackColor = true;
            this.chScanFromFolder.CheckedChanged += new System.EventHandler(this.chScanFromFolder_CheckedChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cbWFolderJob);
            this.groupBox11.Controls.Add(this.label8);
            this.groupBox11.Controls.Add(this.cmdWatchFolder);
            this.groupBox11.Controls.Add(this.txtWatchFolder);
            this.groupBox11.Controls.Add(this.label11);
            this.groupBox11.Controls.Add(this.chWatchFolder);
            this.groupBox11.Location = new System.Drawing.Point(8, 128);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(645, 109);
            this.groupBox11.TabIndex = 19;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Watch Folder";
            // 
            // cbWFolderJob
            // 
            this.cbWFolderJob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWFolderJob.FormattingEnabled = true;
            this.cbWFolderJob.Location = new System.Drawing.Point(112, 75);
            this.cbWFolderJob.Name = "cbWFolderJob";
            this.cbWFolderJob.Size = new System.Drawing.Size(218, 24);
            this.cbWFolderJob.TabIndex = 35;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 17);
            this.label8.TabIndex = 34;
            this.label8.Text = "Job Type:";
            // 
            // cmdWatchFolder
            // 
            this.cmdWatchFolder.Location = new System.Drawing.Point(605, 46);
            this.cmdWatchFolder.Name = "cmdWatchFolder";
            this.cmdWatchFolder.Size = new System.Drawing.Size(25, 23);
            this.cmdWatchFolder.TabIndex = 33;
            this.cmdWatchFolder.Text = "..";
            this.cmdWatchFolder.UseVisualStyleBackColor = true;
            this.cmdWatchFolder.Click += new System.EventHandler(this.cmdWatchFolder_Click);
            // 
            // txtWatchFolder
            // 
            this.txtWatchFolder.Location = new System.Drawing.Point(112, 46);
            this.txtWatchFolder.Name = "txtWatchFolder";
            this.txtWatchFolder.Size = new System.Drawing.Size(487, 23);
            this.txtWatchFolder.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(92, 17);
            this.label11.TabIndex = 31;
            this.label11.Text = "Watch folder:";
            // 
            // chWatchFolder
            // 
            this.chWatchFolder.AutoSize = true;
            this.chWatchFolder.Location = new System.Drawing.Point(16, 25);
            this.chWatchFolder.Name = "chWatchFolder";
            this.chWatchFolder.Size = new System.Drawing.Size(149, 21);
            this.chWatchFolder.TabIndex = 30;
            this.chWatchFolder.Text = "Enable watch folder";
            this.chWatchFolder.UseVisualStyleBackColor = true;
            this.chWatchFolder.CheckedChanged += new System.EventHandler(this.chWatchFolder_CheckedChanged);
            // 
            // cmdApply
            // 
            this.cmdApply.Location = new System.Drawing.Point(578, 496);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(75, 30);
            this.cmdApply.TabIndex = 18;
            this.cmdApply.Text = "&Apply";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // pnAdmin
            // 
            this.pnAdmin.BackColor = System.Drawing.Color.White;
            this.pnAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnAdmin.Controls.Add(this.panel2);
            this.pnAdmin.Controls.Add(this.groupBox3);
            this.pnAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAdmin.Location = new System.Drawing.Point(167, 26);
            this.pnAdmin.Name = "pnAdmin";
            this.pnAdmin.Size = new System.Drawing.Size(666, 539);
            this.pnAdmin.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(9, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(642, 28);
            this.panel2.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Administrator Options";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tabControl1);
            this.groupBox3.Location = new System.Drawing.Point(8, 44);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(641, 484);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(6, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(629, 465);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(621, 436);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuration";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Location = new System.Drawing.Point(14, 275);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(590, 70);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scanner Settings";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(22, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(114, 33);
            this.button1.TabIndex = 0;
            this.button1.Text = "C&onfigure";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboDaysHoursMinutes);
            this.groupBox1.Controls.Add(this.nudPurgeInterval);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmdPurgeApply);
            this.groupBox1.Location = new System.Drawing.Point(14, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(590, 74);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Purge Settings";
            // 
            // cboDaysHoursMinutes
            // 
            this.cboDaysHoursMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDaysHoursMinutes.FormattingEnabled = true;
            this.cboDaysHoursMinutes.Items.AddRange(new object[] {
            "Days",
            "Hours",
            "Minutes"});
            this.cboDaysHoursMinutes.Location = new System.Drawing.Point(365, 27);
            this.cboDaysHoursMinutes.Name = "cboDaysHoursMinutes";
            this.cboDaysHoursMinutes.Size = new System.Drawing.Size(132, 24);
            this.cboDaysHoursMinutes.TabIndex = 14;
            // 
            // nudPurgeInterval
            // 
            this.nudPurgeInterval.Location = new System.Drawing.Point(316, 28);
            this.nudPurgeInterval.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudPurgeInterval.Name = "nudPurgeInterval";
            this.nudPurgeInterval.Size = new System.Drawing.Size(43, 23);
            this.nudPurgeInterval.TabIndex = 13;
            this.nudPurgeInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(294, 17);
            this.label4.TabIndex = 12;
            this.label4.Text = "Purge batches in \'Export Complete\' state after ";
            // 
            // cmdPurgeApply
            // 
            this.cmdPurgeApply.Location = new System.Drawing.Point(509, 22);
            this.cmdPurgeApply.Name = "cmdPurgeApply";
            this.cmdPurgeApply.Size = new System.Drawing.Size(75, 33);
            this.cmdPurgeApply.TabIndex = 11;
            this.cmdPurgeApply.Text = "A&pply";
            this.cmdPurgeApply.UseVisualStyleBackColor = true;
            this.cmdPurgeApply.Click += new System.EventHandler(this.cmdPurgeApply_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmdChangeAdminPwd);
            this.groupBox4.Controls.Add(this.txtNewPwdRepeat);
            this.groupBox4.Controls.Add(this.txtNewPwd);
            this.groupBox4.Controls.Add(this.txtOldPwd);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Location = new System.Drawing.Point(14, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(590, 112);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Administrator Password";
            // 
            // cmdChangeAdminPwd
            // 
            this.cmdChangeAdminPwd.Location = new System.Drawing.Point(509, 71);
            this.cmdChangeAdminPwd.Name = "cmdChangeAdminPwd";
            this.cmdChangeAdminPwd.Size = new System.Drawing.Size(75, 33);
            this.cmdChangeAdminPwd.TabIndex = 11;
            this.cmdChangeAdminPwd.Text = "&Change";
            this.cmdChangeAdminPwd.UseVisualStyleBackColor = true;
            this.cmdChangeAdminPwd.Click += new System.EventHandler(this.cmdChangeAdminPwd_Click);
            // 
            // txtNewPwdRepeat
            // 
            this.txtNewPwdRepeat.Location = new System.Drawing.Point(141, 76);
            this.txtNewPwdRepeat.MaxLength = 16;
            this.txtNewPwdRepeat.Name = "txtNewPwdRepeat";
            this.txtNewPwdRepeat.PasswordChar = '•';
            this.txtNewPwdRepeat.Size = new System.Drawing.Size(356, 23);
            this.txtNewPwdRepeat.TabIndex = 10;
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(141, 47);
            this.txtNewPwd.MaxLength = 16;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '•';
            this.txtNewPwd.Size = new System.Drawing.Size(356, 23);
            this.txtNewPwd.TabIndex = 9;
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.Location = new System.Drawing.Point(141, 18);
            this.txtOldPwd.MaxLength = 16;
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '•';
            this.txtOldPwd.Size = new System.Drawing.Size(356, 23);
            this.txtOldPwd.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(17, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 17);
            this.label15.TabIndex = 7;
            this.label15.Text = "New Password:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(17, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(118, 17);
            this.label14.TabIndex = 6;
            this.label14.Text = "Repeat Password:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 17);
            this.label13.TabIndex = 5;
            this.label13.Text = "Old Password:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmdApplyWorkingFolder);
            this.groupBox6.Controls.Add(this.cmdWorkingFolder);
            this.groupBox6.Controls.Add(this.txtWorkingFolder);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Location = new System.Drawing.Point(14, 13);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(590, 58);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Folder Settings";
            // 
            // cmdApplyWorkingFolder
            // 
            this.cmdApplyWorkingFolder.Location = new System.Drawing.Point(509, 15);
            this.cmdApplyWorkingFolder.Name = "cmdApplyWorkingFolder";
            this.cmdApplyWorkingFolder.Size = new System.Drawing.Size(75, 33);
            this.cmdApplyWorkingFolder.TabIndex = 26;
            this.cmdApplyWorkingFolder.Text = "&Apply";
            this.cmdApplyWorkingFolder.UseVisualStyleBackColor = true;
            this.cmdApplyWorkingFolder.Click += new System.EventHandler(this.cmdApplyWorkingFolder_Click);
            // 
            // cmdWorkingFolder
            // 
            this.cmdWorkingFolder.Location = new System.Drawing.Point(474, 20);
            this.cmdWorkingFolder.Name = "cmdWorkingFolder";
            this.cmdWorkingFolder.Size = new System.Drawing.Size(25, 23);
            this.cmdWorkingFolder.TabIndex = 24;
            this.cmdWorkingFolder.Text = "..";
            this.cmdWorkingFolder.UseVisualStyleBackColor = true;
            this.cmdWorkingFolder.Click += new System.EventHandler(this.cmdWorkingFolder_Click);
            // 
            // txtWorkingFolder
            // 
            this.txtWorkingFolder.Location = new System.Drawing.Point(128, 20);
            this.txtWorkingFolder.Name = "txtWorkingFolder";
            this.txtWorkingFolder.Size = new System.Drawing.Size(340, 23);
            this.txtWorkingFolder.TabIndex = 11;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(17, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "Working Folder:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cmdExportSystem);
            this.groupBox10.Controls.Add(this.cmdImportSystem);
            this.groupBox10.Enabled = false;
            this.groupBox10.Location = new System.Drawing.Point(14, 351);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(590, 70);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Migration";
            // 
            // cmdExportSystem
            // 
            this.cmdExportSystem.Enabled = false;
            this.cmdExportSystem.Location = new System.Drawing.Point(141, 24);
            this.cmdExportSystem.Name = "cmdExportSystem";
            this.cmdExportSystem.Size = new System.Drawing.Size(113, 33);
            this.cmdExportSystem.TabIndex = 15;
            this.cmdExportSystem.Text = "&Export System";
            this.cmdExportSystem.UseVisualStyleBackColor = true;
            // 
            // cmdImportSystem
            // 
            this.cmdImportSystem.Enabled = false;
            this.cmdImportSystem.Location = new System.Drawing.Point(22, 24);
            this.cmdImportSystem.Name = "cmdImportSystem";
            this.cmdImportSystem.Size = new System.Drawing.Size(113, 33);
            this.cmdImportSystem.TabIndex = 14;
            this.cmdImportSystem.Text = "&Import System";
            this.cmdImportSystem.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmdDeleteJob);
            this.tabPage2.Controls.Add(this.cmdUpdateJob);
            this.tabPage2.Controls.Add(this.cmdAddJob);
            this.tabPage2.Controls.Add(this.lvJobs);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(621, 436);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Scan Jobs";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmdDeleteJob
            // 
            this.cmdDeleteJob.Location = new System.Drawing.Point(540, 396);
            this.cmdDeleteJob.Name = "cmdDeleteJob";
            this.cmdDeleteJob.Size = new System.Drawing.Size(75, 34);
            this.cmdDeleteJob.TabIndex = 3;
            this.cmdDeleteJob.Text = "&Delete";
            this.cmdDeleteJob.UseVisualStyleBackColor = true;
            this.cmdDeleteJob.Click += new System.EventHandler(this.cmdDeleteJob_Click);
            // 
            // cmdUpdateJob
            // 
            this.cmdUpdateJob.Location = new System.Drawing.Point(459, 397);
            this.cmdUpdateJob.Name = "cmdUpdateJob";
            this.cmdUpdateJob.Size = new System.Drawing.Size(75, 34);
            this.cmdUpdateJob.TabIndex = 2;
            this.cmdUpdateJob.Text = "&Update";
            this.cmdUpdateJob.UseVisualStyleBackColor = true;
            this.cmdUpdateJob.Click += new System.EventHandler(this.cmdUpdateJob_Click);
            // 
            // cmdAddJob
            // 
            this.cmdAddJob.Location = new System.Drawing.Point(378, 397);
            this.cmdAddJob.Name = "cmdAddJob";
            this.cmdAddJob.Size = new System.Drawing.Size(75, 34);
            this.cmdAddJob.TabIndex = 1;
            this.cmdAddJob.Text = "&Add";
            this.cmdAddJob.UseVisualStyleBackColor = true;
            this.cmdAddJob.Click += new System.EventHandler(this.cmdAddJob_Click);
            // 
            // lvJobs
            // 
            this.lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lvJobs.FullRowSelect = true;
            this.lvJobs.GridLines = true;
            this.lvJobs.Location = new System.Drawing.Point(6, 6);
            this.lvJobs.Name = "lvJobs";
            this.lvJobs.Size = new System.Drawing.Size(609, 385);
            this.lvJobs.TabIndex = 0;
            this.lvJobs.UseCompatibleStateImageBehavior = false;
            this.lvJobs.View = System.Windows.Forms.View.Details;
            this.lvJobs.DoubleClick += new System.EventHandler(this.lvJobs_DoubleClick);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Job Name";
            this.columnHeader6.Width = 416;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Date Modified";
            this.columnHeader7.Width = 162;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Number";
            this.columnHeader8.Width = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button9);
            this.groupBox7.Controls.Add(this.textBox7);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Location = new System.Drawing.Point(14, 234);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(590, 56);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Folder Settings";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(556, 20);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(25, 23);
            this.button9.TabIndex = 24;
            this.button9.Text = "..";
            this.button9.UseVisualStyleBackColor = true;
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(128, 20);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(422, 22);
            this.textBox7.TabIndex = 11;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(17, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(108, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "Working Folder:";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.button10);
            this.groupBox8.Controls.Add(this.textBox9);
            this.groupBox8.Controls.Add(this.textBox10);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Location = new System.Drawing.Point(14, 132);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(590, 96);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Licensing";
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(509, 52);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 33);
            this.button10.TabIndex = 13;
            this.button10.Text = "&License";
            this.button10.UseVisualStyleBackColor = true;
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(107, 49);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(149, 22);
            this.textBox9.TabIndex = 12;
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(107, 20);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(477, 22);
            this.textBox10.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(17, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 17);
            this.label19.TabIndex = 1;
            this.label19.Text = "Expiry:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(17, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 17);
            this.label20.TabIndex = 0;
            this.label20.Text = "Licensed to:";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.button11);
            this.groupBox9.Controls.Add(this.textBox11);
            this.groupBox9.Controls.Add(this.textBox12);
            this.groupBox9.Controls.Add(this.textBox13);
            this.groupBox9.Controls.Add(this.label21);
            this.groupBox9.Controls.Add(this.label22);
            this.groupBox9.Controls.Add(this.label23);
            this.groupBox9.Location = new System.Drawing.Point(14, 14);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(590, 112);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Administrator Password";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(509, 73);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 33);
            this.button11.TabIndex = 11;
            this.button11.Text = "&Change";
            this.button11.UseVisualStyleBackColor = true;
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(141, 78);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(356, 22);
            this.textBox11.TabIndex = 10;
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(141, 49);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(356, 22);
            this.textBox12.TabIndex = 9;
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(141, 18);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(356, 22);
            this.textBox13.TabIndex = 8;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(17, 52);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(104, 17);
            this.label21.TabIndex = 7;
            this.label21.Text = "New Password:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(17, 81);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(123, 17);
            this.label22.TabIndex = 6;
            this.label22.Text = "Repeat Password:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(16, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(99, 17);
            this.label23.TabIndex = 5;
            this.label23.Text = "Old Password:";
            // 
            // tmRefreshBatchList
            // 
            this.tmRefreshBatchList.Interval = 3000;
            this.tmRefreshBatchList.Tick += new System.EventHandler(this.tmRefreshBatchList_Tick);
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoSize = false;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabStrip1.FlipButtons = false;
            this.tabStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tabStripButton1,
            this.tabStripButton2,
            this.tabStripButton3,
            this.cmdUserMode,
            this.cmdAdminMode});
            this.tabStrip1.Location = new System.Drawing.Point(0, 26);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.RenderStyle = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tabStrip1.SelectedTab = this.tabStripButton2;
            this.tabStrip1.Size = new System.Drawing.Size(167, 539);
            this.tabStrip1.TabIndex = 2;
            this.tabStrip1.Text = "tabStrip1";
            this.tabStrip1.UseVisualStyles = true;
            this.tabStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tabStrip1_ItemClicked);
            // 
            // tabStripButton1
            // 
            this.tabStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tabStripButton1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripButton1.HotTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("tabStripButton1.Image")));
            this.tabStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tabStripButton1.IsSelected = false;
            this.tabStripButton1.Margin = new System.Windows.Forms.Padding(0);
            this.tabStripButton1.Name = "tabStripButton1";
            this.tabStripButton1.Padding = new System.Windows.Forms.Padding(0);
            this.tabStripButton1.SelectedFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripButton1.SelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton1.Size = new System.Drawing.Size(166, 31);
            this.tabStripButton1.Text = "Scan";
            // 
            // tabStripButton2
            // 
            this.tabStripButton2.Checked = true;
            this.tabStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tabStripButton2.HotTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("tabStripButton2.Image")));
            this.tabStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tabStripButton2.IsSelected = true;
            this.tabStripButton2.Margin = new System.Windows.Forms.Padding(0);
            this.tabStripButton2.Name = "tabStripButton2";
            this.tabStripButton2.Padding = new System.Windows.Forms.Padding(0);
            this.tabStripButton2.SelectedFont = new System.Drawing.Font("Tahoma", 8.400001F);
            this.tabStripButton2.SelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton2.Size = new System.Drawing.Size(166, 32);
            this.tabStripButton2.Text = "Options";
            // 
            // tabStripButton3
            // 
            this.tabStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tabStripButton3.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripButton3.HotTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("tabStripButton3.Image")));
            this.tabStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tabStripButton3.IsSelected = false;
            this.tabStripButton3.Margin = new System.Windows.Forms.Padding(0);
            this.tabStripButton3.Name = "tabStripButton3";
            this.tabStripButton3.Padding = new System.Windows.Forms.Padding(0);
            this.tabStripButton3.SelectedFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripButton3.SelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.tabStripButton3.Size = new System.Drawing.Size(166, 31);
            this.tabStripButton3.Text = "Administrator Options";
            // 
            // cmdUserMode
            // 
            this.cmdUserMode.Checked = true;
            this.cmdUserMode.CheckOnClick = true;
            this.cmdUserMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdUserMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdUserMode.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUserMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdUserMode.Name = "cmdUserMode";
            this.cmdUserMode.Size = new System.Drawing.Size(166, 21);
            this.cmdUserMode.Text = "User";
            this.cmdUserMode.ToolTipText = "Enable User Mode";
            this.cmdUserMode.Click += new System.EventHandler(this.cmdUserMode_Click);
            // 
            // cmdAdminMode
            // 
            this.cmdAdminMode.CheckOnClick = true;
            this.cmdAdminMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdAdminMode.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAdminMode.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdminMode.Image")));
            this.cmdAdminMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdminMode.Name = "cmdAdminMode";
            this.cmdAdminMode.Size = new System.Drawing.Size(166, 21);
            this.cmdAdminMode.Text = "Administrator";
            this.cmdAdminMode.ToolTipText = "Enable Administrator Mode";
            this.cmdAdminMode.Click += new System.EventHandler(this.cmdAdminMode_Click);
            // 
            // frmScanBurstPlus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 588);
            this.Controls.Add(this.pnAdmin);
            this.Controls.Add(this.tabStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pnScan);
            this.Controls.Add(this.pnOptions);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmScanBurstPlus";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RightToLeftLayout = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FenlaZo ScanBurst Plus";
            this.Load += new System.EventHandler(this.frmScanBurstPlus_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScanBurstPlus_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnScan.ResumeLayout(false);
            this.pnScan.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.pnAdmin.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPurgeInterval)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabStrip1.ResumeLayout(false);
            this.tabStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
