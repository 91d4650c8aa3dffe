/*
 * Runs a fixed-size dialog for creating or editing one job's settings: the job name, five custom
 * index slots, how scanned images are split, where and how images are exported, and a list of
 * export agents. When the form loads, it fills the controls from the stored job only if cmdUpdate
 * is visible. While the user works, CheckedChanged handlers switch dependent controls on and off.
 * On save, AddJobChecks validates the input, every control value is copied into a new Job, and
 * SaveJob or UpdateJob is called. The form closes only when that call returns true. Export agents
 * are edited through separate dialogs that exchange values with this form through static fields on
 * clsGeneral.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FENTETOR.ADO;

namespace ScanBurstPlus
{
	public class frmJob : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtJobName;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdExportFolder;
		private System.Windows.Forms.TextBox txtExportFolder;
		private System.Windows.Forms.Label lblExportFolder;
		private System.Windows.Forms.CheckBox chSinglePages;
		private System.Windows.Forms.CheckBox chExportImages;
		private System.Windows.Forms.Button cmdBackupExportFolder;
		private System.Windows.Forms.TextBox txtBackupExportFolder;
		private System.Windows.Forms.Label lblBackupFolder;
		private System.Windows.Forms.CheckBox chBackupExport;
		private System.Windows.Forms.Button cmdNoBarcodesAlternateFolder;
		private System.Windows.Forms.TextBox txtNoBarcodesAlternateFolder;
		private System.Windows.Forms.Label lblNoBarcode;
		private System.Windows.Forms.CheckBox chNoBarcodesAlternateFolder;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblSplitOnPgCount2;
		private System.Windows.Forms.Label lblSplitOnPgCount1;
		/// <summary>
		/// Limited by the designer to 1–500 and starts at 2. It is enabled only while page-count
		/// splitting is selected.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudSplitPageCount;
		private System.Windows.Forms.RadioButton rbSplitBasedonBarcode;
		private System.Windows.Forms.RadioButton rbSplitOnPageCount;
		private System.Windows.Forms.RadioButton rbDoNotSplit;
		private System.Windows.Forms.TextBox txtBarcode;
		private System.Windows.Forms.Label lblBarcode;
		private System.Windows.Forms.Button cmdBarcodeAdd;
		private System.Windows.Forms.Button cmdBarcodeRemove;
		/// <summary>
		/// Single-select list of barcode strings in one column. Its contents are copied into
		/// Job.Barcodes on save, in the order shown.
		/// </summary>
		private System.Windows.Forms.ListView lvBarcodes;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblCust1;
		private System.Windows.Forms.CheckBox chIndexEntryReqd1;
		private System.Windows.Forms.CheckBox chIndex1;
		private System.Windows.Forms.TextBox txtIndexTitle1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblPrefix;
		private System.Windows.Forms.TextBox txtPrefix;
		private System.Windows.Forms.RadioButton rbNameOnPrefix;
		private System.Windows.Forms.RadioButton rbNameOnGuid;
		private System.Windows.Forms.CheckBox chManulExporting;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox chSplittingQC;
		/// <summary>
		/// Each browse handler replaces this field with a new dialog, so the instance created by
		/// the designer is never shown.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Public so that the caller can show it for edit mode. It sits at the same position as
		/// cmdJobAdd, so only one of the two should be visible at a time.
		/// </summary>
		public System.Windows.Forms.Button cmdUpdate;
		public System.Windows.Forms.Button cmdJobAdd;
		/// <summary>
		/// Each row carries seven columns: name, type, date, enabled, then three data columns. The
		/// last three have width 0, so they hold data without being visible.
		/// </summary>
		private System.Windows.Forms.ListView lvExports;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		public System.Windows.Forms.Button cmdAddExportAgent;
		private System.Windows.Forms.Button cmdDeleteExportAgent;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label lblCust5;
		private System.Windows.Forms.CheckBox chIndexEntryReqd5;
		private System.Windows.Forms.CheckBox chIndex5;
		private System.Windows.Forms.TextBox txtIndexTitle5;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblCust4;
		private System.Windows.Forms.CheckBox chIndexEntryReqd4;
		private System.Windows.Forms.CheckBox chIndex4;
		private System.Windows.Forms.TextBox txtIndexTitle4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lblCust3;
		private System.Windows.Forms.CheckBox chIndexEntryReqd3;
		private System.Windows.Forms.CheckBox chIndex3;
		private System.Windows.Forms.TextBox txtIndexTitle3;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblCust2;
		private System.Windows.Forms.CheckBox chIndexEntryReqd2;
		private System.Windows.Forms.CheckBox chIndex2;
		private System.Windows.Forms.TextBox txtIndexTitle2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		public System.Windows.Forms.Button cmdUpdateExportAgent;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child controls are released by the base call whether or not disposing is true. The
			// components container is disposed only on the disposing path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJob));
			this.label1 = new System.Windows.Forms.Label();
			this.txtJobName = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.lblCust5 = new System.Windows.Forms.Label();
			this.chIndexEntryReqd5 = new System.Windows.Forms.CheckBox();
			this.chIndex5 = new System.Windows.Forms.CheckBox();
			this.txtIndexTitle5 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.lblCust4 = new System.Windows.Forms.Label();
			this.chIndexEntryReqd4 = new System.Windows.Forms.CheckBox();
			this.chIndex4 = new System.Windows.Forms.CheckBox();
			this.txtIndexTitle4 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.lblCust3 = new System.Windows.Forms.Label();
			this.chIndexEntryReqd3 = new System.Windows.Forms.CheckBox();
			this.chIndex3 = new System.Windows.Forms.CheckBox();
			this.txtIndexTitle3 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lblCust2 = new System.Windows.Forms.Label();
			this.chIndexEntryReqd2 = new System.Windows.Forms.CheckBox();
			this.chIndex2 = new System.Windows.Forms.CheckBox();
			this.txtIndexTitle2 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.lblCust1 = new System.Windows.Forms.Label();
			this.chIndexEntryReqd1 = new System.Windows.Forms.CheckBox();
			this.chIndex1 = new System.Windows.Forms.CheckBox();
			this.txtIndexTitle1 = new System.Windows.Forms.TextBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chSplittingQC = new System.Windows.Forms.CheckBox();
			this.txtBarcode = new System.Windows.Forms.TextBox();
			this.lblBarcode = new System.Windows.Forms.Label();
			this.cmdBarcodeAdd = new System.Windows.Forms.Button();
			this.cmdBarcodeRemove = new System.Windows.Forms.Button();
			this.lvBarcodes = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lblSplitOnPgCount2 = new System.Windows.Forms.Label();
			this.lblSplitOnPgCount1 = new System.Windows.Forms.Label();
			this.nudSplitPageCount = new System.Windows.Forms.NumericUpDown();
			this.rbSplitBasedonBarcode = new System.Windows.Forms.RadioButton();
			this.rbSplitOnPageCount = new System.Windows.Forms.RadioButton();
			this.rbDoNotSplit = new System.Windows.Forms.RadioButton();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chManulExporting = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblPrefix = new System.Windows.Forms.Label();
			this.txtPrefix = new System.Windows.Forms.TextBox();
			this.rbNameOnPrefix = new System.Windows.Forms.RadioButton();
			this.rbNameOnGuid = new System.Windows.Forms.RadioButton();
			this.cmdNoBarcodesAlternateFolder = new System.Windows.Forms.Button();
			this.txtNoBarcodesAlternateFolder = new System.Windows.Forms.TextBox();
			this.lblNoBarcode = new System.Windows.Forms.Label();
			this.chNoBarcodesAlternateFolder = new System.Windows.Forms.CheckBox();
			this.chSinglePages = new System.Windows.Forms.CheckBox();
			this.chExportImages = new System.Windows.Forms.CheckBox();
			this.cmdBackupExportFolder = new System.Windows.Forms.Button();
			this.txtBackupExportFolder = new System.Windows.Forms.TextBox();
			this.lblBackupFolder = new System.Windows.Forms.Label();
			this.chBackupExport = new System.Windows.Forms.CheckBox();
			this.cmdExportFolder = new System.Windows.Forms.Button();
			this.txtExportFolder = new System.Windows.Forms.TextBox();
			this.lblExportFolder = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.cmdUpdateExportAgent = new System.Windows.Forms.Button();
			this.cmdAddExportAgent = new System.Windows.Forms.Button();
			this.cmdDeleteExportAgent = new System.Windows.Forms.Button();
			this.lvExports = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.cmdUpdate = new System.Windows.Forms.Button();
			this.cmdJobAdd = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.tabControl1.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSplitPageCount)).BeginInit();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Job Name:";
			// 
			// txtJobName
			// 
			this.txtJobName.Location = new System.Drawing.Point(93, 12);
			this.txtJobName.Name = "txtJobName";
			this.txtJobName.Size = new System.Drawing.Size(529, 23);
			this.txtJobName.MaxLength = 100;
			this.txtJobName.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(16, 41);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(606, 401);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.groupBox3);
			this.tabPage5.Location = new System.Drawing.Point(4, 25);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(598, 372);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "General";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.lblCust5);
			this.groupBox3.Controls.Add(this.chIndexEntryReqd5);
			this.groupBox3.Controls.Add(this.chIndex5);
			this.groupBox3.Controls.Add(this.txtIndexTitle5);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.lblCust4);
			this.groupBox3.Controls.Add(this.chIndexEntryReqd4);
			this.groupBox3.Controls.Add(this.chIndex4);
			this.groupBox3.Controls.Add(this.txtIndexTitle4);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.lblCust3);
			this.groupBox3.Controls.Add(this.chIndexEntryReqd3);
			this.groupBox3.Controls.Add(this.chIndex3);
			this.groupBox3.Controls.Add(this.txtIndexTitle3);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.lblCust2);
			this.groupBox3.Controls.Add(this.chIndexEntryReqd2);
			this.groupBox3.Controls.Add(this.chIndex2);
			this.groupBox3.Controls.Add(this.txtIndexTitle2);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.lblCust1);
			this.groupBox3.Controls.Add(this.chIndexEntryReqd1);
			this.groupBox3.Controls.Add(this.chIndex1);
			this.groupBox3.Controls.Add(this.txtIndexTitle1);
			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(583, 173);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Scan Indices";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(23, 141);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(21, 17);
			this.label18.TabIndex = 29;
			this.label18.Text = "5:";
			// 
			// lblCust5
			// 
			this.lblCust5.AutoSize = true;
			this.lblCust5.Enabled = false;
			this.lblCust5.Location = new System.Drawing.Point(134, 141);
			this.lblCust5.Name = "lblCust5";
			this.lblCust5.Size = new System.Drawing.Size(37, 17);
			this.lblCust5.TabIndex = 28;
			this.lblCust5.Text = "Title:";
			// 
			// chIndexEntryReqd5
			// 
			this.chIndexEntryReqd5.AutoSize = true;
			this.chIndexEntryReqd5.Enabled = false;
			this.chIndexEntryReqd5.Location = new System.Drawing.Point(398, 140);
			this.chIndexEntryReqd5.Name = "chIndexEntryReqd5";
			this.chIndexEntryReqd5.Size = new System.Drawing.Size(122, 21);
			this.chIndexEntryReqd5.TabIndex = 27;
			this.chIndexEntryReqd5.Text = "Entry Required";
			this.chIndexEntryReqd5.UseVisualStyleBackColor = true;
			// 
			// chIndex5
			// 
			this.chIndex5.AutoSize = true;
			this.chIndex5.Location = new System.Drawing.Point(50, 140);
			this.chIndex5.Name = "chIndex5";
			this.chIndex5.Size = new System.Drawing.Size(78, 21);
			this.chIndex5.TabIndex = 26;
			this.chIndex5.Text = "Enabled";
			this.chIndex5.UseVisualStyleBackColor = true;
			this.chIndex5.CheckedChanged += new System.EventHandler(this.chIndex5_CheckedChanged);
			// 
			// txtIndexTitle5
			// 
			this.txtIndexTitle5.Enabled = false;
			this.txtIndexTitle5.Location = new System.Drawing.Point(177, 138);
			this.txtIndexTitle5.Name = "txtIndexTitle5";
			this.txtIndexTitle5.Size = new System.Drawing.Size(215, 23);
			this.txtIndexTitle5.MaxLength = 20;
			this.txtIndexTitle5.TabIndex = 25;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(23, 112);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(21, 17);
			this.label16.TabIndex = 24;
			this.label16.Text = "4:";
			// 
			// lblCust4
			// 
			this.lblCust4.AutoSize = true;
			this.lblCust4.Enabled = false;
			this.lblCust4.Location = new System.Drawing.Point(134, 112);
			this.lblCust4.Name = "lblCust4";
			this.lblCust4.Size = new System.Drawing.Size(37, 17);
			this.lblCust4.TabIndex = 23;
			this.lblCust4.Text = "Title:";
			// 
			// chIndexEntryReqd4
			// 
			this.chIndexEntryReqd4.AutoSize = true;
			this.chIndexEntryReqd4.Enabled = false;
			this.chIndexEntryReqd4.Location = new System.Drawing.Point(398, 111);
			this.chIndexEntryReqd4.Name = "chIndexEntryReqd4";
			this.chIndexEntryReqd4.Size = new System.Drawing.Size(122, 21);
			this.chIndexEntryReqd4.TabIndex = 22;
			this.chIndexEntryReqd4.Text = "Entry Required";
			this.chIndexEntryReqd4.UseVisualStyleBackColor = true;
			// 
			// chIndex4
			// 
			this.chIndex4.AutoSize = true;
			this.chIndex4.Location = new System.Drawing.Point(50, 111);
			this.chIndex4.Name = "chIndex4";
			this.chIndex4.Size = new System.Drawing.Size(78, 21);
			this.chIndex4.TabIndex = 21;
			this.chIndex4.Text = "Enabled";
			this.chIndex4.UseVisualStyleBackColor = true;
			this.chIndex4.CheckedChanged += new System.EventHandler(this.chIndex4_CheckedChanged);
			// 
			// txtIndexTitle4
			// 
			this.txtIndexTitle4.Enabled = false;
			this.txtIndexTitle4.Location = new System.Drawing.Point(177, 109);
			this.txtIndexTitle4.Name = "txtIndexTitle4";
			this.txtIndexTitle4.Size = new System.Drawing.Size(215, 23);
			this.txtIndexTitle4.MaxLength = 20;
			this.txtIndexTitle4.TabIndex = 20;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(23, 83);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(21, 17);
			this.label14.TabIndex = 19;
			this.label14.Text = "3:";
			// 
			// lblCust3
			// 
			this.lblCust3.AutoSize = true;
			this.lblCust3.Enabled = false;
			this.lblCust3.Location = new System.Drawing.Point(134, 83);
			this.lblCust3.Name = "lblCust3";
			this.lblCust3.Size = new System.Drawing.Size(37, 17);
			this.lblCust3.TabIndex = 18;
			this.lblCust3.Text = "Title:";
			// 
			// chIndexEntryReqd3
			// 
			this.chIndexEntryReqd3.AutoSize = true;
			this.chIndexEntryReqd3.Enabled = false;
			this.chIndexEntryReqd3.Location = new System.Drawing.Point(398, 82);
			this.chIndexEntryReqd3.Name = "chIndexEntryReqd3";
			this.chIndexEntryReqd3.Size = new System.Drawing.Size(122, 21);
			this.chIndexEntryReqd3.TabIndex = 17;
			this.chIndexEntryReqd3.Text = "Entry Required";
			this.chIndexEntryReqd3.UseVisualStyleBackColor = true;
			// 
			// chIndex3
			// 
			this.chIndex3.AutoSize = true;
			this.chIndex3.Location = new System.Drawing.Point(50, 82);
			this.chIndex3.Name = "chIndex3";
			this.chIndex3.Size = new System.Drawing.Size(78, 21);
			this.chIndex3.TabIndex = 16;
			this.chIndex3.Text = "Enabled";
			this.chIndex3.UseVisualStyleBackColor = true;
			this.chIndex3.CheckedChanged += new System.EventHandler(this.chIndex3_CheckedChanged);
			// 
			// txtIndexTitle3
			// 
			this.txtIndexTitle3.Enabled = false;
			this.txtIndexTitle3.Location = new System.Drawing.Point(177, 80);
			this.txtIndexTitle3.Name = "txtIndexTitle3";
			this.txtIndexTitle3.Size = new System.Drawing.Size(215, 23);
			this.txtIndexTitle3.MaxLength = 20;
			this.txtIndexTitle3.TabIndex = 15;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(23, 54);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(21, 17);
			this.label12.TabIndex = 14;
			this.label12.Text = "2:";
			// 
			// lblCust2
			// 
			this.lblCust2.AutoSize = true;
			this.lblCust2.Enabled = false;
			this.lblCust2.Location = new System.Drawing.Point(134, 54);
			this.lblCust2.Name = "lblCust2";
			this.lblCust2.Size = new System.Drawing.Size(37, 17);
			this.lblCust2.TabIndex = 13;
			this.lblCust2.Text = "Title:";
			// 
			// chIndexEntryReqd2
			// 
			this.chIndexEntryReqd2.AutoSize = true;
			this.chIndexEntryReqd2.Enabled = false;
			this.chIndexEntryReqd2.Location = new System.Drawing.Point(398, 53);
			this.chIndexEntryReqd2.Name = "chIndexEntryReqd2";
			this.chIndexEntryReqd2.Size = new System.Drawing.Size(122, 21);
			this.chIndexEntryReqd2.TabIndex = 12;
			this.chIndexEntryReqd2.Text = "Entry Required";
			this.chIndexEntryReqd2.UseVisualStyleBackColor = true;
			// 
			// chIndex2
			// 
			this.chIndex2.AutoSize = true;
			this.chIndex2.Location = new System.Drawing.Point(50, 53);
			this.chIndex2.Name = "chIndex2";
			this.chIndex2.Size = new System.Drawing.Size(78, 21);
			this.chIndex2.TabIndex = 11;
			this.chIndex2.Text = "Enabled";
			this.chIndex2.UseVisualStyleBackColor = true;
			this.chIndex2.CheckedChanged += new System.EventHandler(this.chIndex2_CheckedChanged);
			// 
			// txtIndexTitle2
			// 
			this.txtIndexTitle2.Enabled = false;
			this.txtIndexTitle2.Location = new System.Drawing.Point(177, 51);
			this.txtIndexTitle2.Name = "txtIndexTitle2";
			this.txtIndexTitle2.Size = new System.Drawing.Size(215, 23);
			this.txtIndexTitle2.MaxLength = 20;
			this.txtIndexTitle2.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(23, 25);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(21, 17);
			this.label11.TabIndex = 9;
			this.label11.Text = "1:";
			// 
			// lblCust1
			// 
			this.lblCust1.AutoSize = true;
			this.lblCust1.Enabled = false;
			this.lblCust1.Location = new System.Drawing.Point(134, 25);
			this.lblCust1.Name = "lblCust1";
			this.lblCust1.Size = new System.Drawing.Size(37, 17);
			this.lblCust1.TabIndex = 8;
			this.lblCust1.Text = "Title:";
			// 
			// chIndexEntryReqd1
			// 
			this.chIndexEntryReqd1.AutoSize = true;
			this.chIndexEntryReqd1.Enabled = false;
			this.chIndexEntryReqd1.Location = new System.Drawing.Point(398, 24);
			this.chIndexEntryReqd1.Name = "chIndexEntryReqd1";
			this.chIndexEntryReqd1.Size = new System.Drawing.Size(122, 21);
			this.chIndexEntryReqd1.TabIndex = 7;
			this.chIndexEntryReqd1.Text = "Entry Required";
			this.chIndexEntryReqd1.UseVisualStyleBackColor = true;
			// 
			// chIndex1
			// 
			this.chIndex1.AutoSize = true;
			this.chIndex1.Location = new System.Drawing.Point(50, 24);
			this.chIndex1.Name = "chIndex1";
			this.chIndex1.Size = new System.Drawing.Size(78, 21);
			this.chIndex1.TabIndex = 6;
			this.chIndex1.Text = "Enabled";
			this.chIndex1.UseVisualStyleBackColor = true;
			this.chIndex1.CheckedChanged += new System.EventHandler(this.chIndex1_CheckedChanged);
			// 
			// txtIndexTitle1
			// 
			this.txtIndexTitle1.Enabled = false;
			this.txtIndexTitle1.Location = new System.Drawing.Point(177, 22);
			this.txtIndexTitle1.Name = "txtIndexTitle1";
			this.txtIndexTitle1.Size = new System.Drawing.Size(215, 23);
			this.txtIndexTitle1.MaxLength = 20;
			this.txtIndexTitle1.TabIndex = 5;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox1);
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(598, 372);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Image Splitting";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.groupBox5);
			this.groupBox1.Controls.Add(this.txtBarcode);
			this.groupBox1.Controls.Add(this.lblBarcode);
			this.groupBox1.Controls.Add(this.cmdBarcodeAdd);
			this.groupBox1.Controls.Add(this.cmdBarcodeRemove);
			this.groupBox1.Controls.Add(this.lvBarcodes);
			this.groupBox1.Controls.Add(this.lblSplitOnPgCount2);
			this.groupBox1.Controls.Add(this.lblSplitOnPgCount1);
			this.groupBox1.Controls.Add(this.nudSplitPageCount);
			this.groupBox1.Controls.Add(this.rbSplitBasedonBarcode);
			this.groupBox1.Controls.Add(this.rbSplitOnPageCount);
			this.groupBox1.Controls.Add(this.rbDoNotSplit);
			this.groupBox1.Location = new System.Drawing.Point(6, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(586, 357);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Splitting";
			// 
			// label13
			// 
			this.label13.Enabled = false;
			this.label13.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(6, 210);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(258, 141);
			this.label13.TabIndex = 38;
			this.label13.Text = resources.GetString("label13.Text");
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chSplittingQC);
			this.groupBox5.Location = new System.Drawing.Point(270, 22);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(310, 61);
			this.groupBox5.TabIndex = 35;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Splitting QC";
			// 
			// chSplittingQC
			// 
			this.chSplittingQC.AutoSize = true;
			this.chSplittingQC.Location = new System.Drawing.Point(17, 27);
			this.chSplittingQC.Name = "chSplittingQC";
			this.chSplittingQC.Size = new System.Drawing.Size(143, 21);
			this.chSplittingQC.TabIndex = 35;
			this.chSplittingQC.Text = "Enable splitting QC";
			this.chSplittingQC.UseVisualStyleBackColor = true;
			// 
			// txtBarcode
			// 
			this.txtBarcode.Enabled = false;
			this.txtBarcode.Location = new System.Drawing.Point(9, 144);
			this.txtBarcode.Name = "txtBarcode";
			this.txtBarcode.Size = new System.Drawing.Size(247, 23);
			this.txtBarcode.TabIndex = 11;
			// 
			// lblBarcode
			// 
			this.lblBarcode.AutoSize = true;
			this.lblBarcode.Enabled = false;
			this.lblBarcode.Location = new System.Drawing.Point(6, 124);
			this.lblBarcode.Name = "lblBarcode";
			this.lblBarcode.Size = new System.Drawing.Size(63, 17);
			this.lblBarcode.TabIndex = 10;
			this.lblBarcode.Text = "Barcode:";
			// 
			// cmdBarcodeAdd
			// 
			this.cmdBarcodeAdd.Enabled = false;
			this.cmdBarcodeAdd.Location = new System.Drawing.Point(181, 173);
			this.cmdBarcodeAdd.Name = "cmdBarcodeAdd";
			this.cmdBarcodeAdd.Size = new System.Drawing.Size(75, 34);
			this.cmdBarcodeAdd.TabIndex = 9;
			this.cmdBarcodeAdd.Text = "&Add";
			this.cmdBarcodeAdd.UseVisualStyleBackColor = true;
			this.cmdBarcodeAdd.Click += new System.EventHandler(this.cmdBarcodeAdd_Click);
			// 
			// cmdBarcodeRemove
			// 
			this.cmdBarcodeRemove.Enabled = false;
			this.cmdBarcodeRemove.Location = new System.Drawing.Point(505, 317);
			this.cmdBarcodeRemove.Name = "cmdBarcodeRemove";
			this.cmdBarcodeRemove.Size = new System.Drawing.Size(75, 34);
			this.cmdBarcodeRemove.TabIndex = 8;
			this.cmdBarcodeRemove.Text = "&Remove";
			this.cmdBarcodeRemove.UseVisualStyleBackColor = true;
			this.cmdBarcodeRemove.Click += new System.EventHandler(this.cmdBarcodeRemove_Click);
			// 
			// lvBarcodes
			// 
			this.lvBarcodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvBarcodes.Enabled = false;
			this.lvBarcodes.FullRowSelect = true;
			this.lvBarcodes.GridLines = true;
			this.lvBarcodes.Location = new System.Drawing.Point(270, 144);
			this.lvBarcodes.MultiSelect = false;
			this.lvBarcodes.Name = "lvBarcodes";
			this.lvBarcodes.Size = new System.Drawing.Size(310, 167);
			this.lvBarcodes.TabIndex = 6;
			this.lvBarcodes.UseCompatibleStateImageBehavior = false;
			this.lvBarcodes.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Barcodes";
			this.columnHeader1.Width = 276;
			// 
			// lblSplitOnPgCount2
			// 
			this.lblSplitOnPgCount2.AutoSize = true;
			this.lblSplitOnPgCount2.Enabled = false;
			this.lblSplitOnPgCount2.Location = new System.Drawing.Point(147, 73);
			this.lblSplitOnPgCount2.Name = "lblSplitOnPgCount2";
			this.lblSplitOnPgCount2.Size = new System.Drawing.Size(44, 17);
			this.lblSplitOnPgCount2.TabIndex = 5;
			this.lblSplitOnPgCount2.Text = "pages";
			// 
			// lblSplitOnPgCount1
			// 
			this.lblSplitOnPgCount1.AutoSize = true;
			this.lblSplitOnPgCount1.Enabled = false;
			this.lblSplitOnPgCount1.Location = new System.Drawing.Point(6, 73);
			this.lblSplitOnPgCount1.Name = "lblSplitOnPgCount1";
			this.lblSplitOnPgCount1.Size = new System.Drawing.Size(76, 17);
			this.lblSplitOnPgCount1.TabIndex = 4;
			this.lblSplitOnPgCount1.Text = "Split every ";
			// 
			// nudSplitPageCount
			// 
			this.nudSplitPageCount.Enabled = false;
			this.nudSplitPageCount.Location = new System.Drawing.Point(88, 71);
			this.nudSplitPageCount.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudSplitPageCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudSplitPageCount.Name = "nudSplitPageCount";
			this.nudSplitPageCount.Size = new System.Drawing.Size(53, 23);
			this.nudSplitPageCount.TabIndex = 3;
			this.nudSplitPageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudSplitPageCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// rbSplitBasedonBarcode
			// 
			this.rbSplitBasedonBarcode.AutoSize = true;
			this.rbSplitBasedonBarcode.Location = new System.Drawing.Point(9, 100);
			this.rbSplitBasedonBarcode.Name = "rbSplitBasedonBarcode";
			this.rbSplitBasedonBarcode.Size = new System.Drawing.Size(214, 21);
			this.rbSplitBasedonBarcode.TabIndex = 2;
			this.rbSplitBasedonBarcode.Text = "Split images based on barcode";
			this.rbSplitBasedonBarcode.UseVisualStyleBackColor = true;
			this.rbSplitBasedonBarcode.CheckedChanged += new System.EventHandler(this.rbSplitBasedonBarcode_CheckedChanged);
			// 
			// rbSplitOnPageCount
			// 
			this.rbSplitOnPageCount.AutoSize = true;
			this.rbSplitOnPageCount.Location = new System.Drawing.Point(9, 49);
			this.rbSplitOnPageCount.Name = "rbSplitOnPageCount";
			this.rbSplitOnPageCount.Size = new System.Drawing.Size(234, 21);
			this.rbSplitOnPageCount.TabIndex = 1;
			this.rbSplitOnPageCount.Text = "Split images based on page count";
			this.rbSplitOnPageCount.UseVisualStyleBackColor = true;
			this.rbSplitOnPageCount.CheckedChanged += new System.EventHandler(this.rbSplitOnPageCount_CheckedChanged);
			// 
			// rbDoNotSplit
			// 
			this.rbDoNotSplit.AutoSize = true;
			this.rbDoNotSplit.Checked = true;
			this.rbDoNotSplit.Location = new System.Drawing.Point(9, 22);
			this.rbDoNotSplit.Name = "rbDoNotSplit";
			this.rbDoNotSplit.Size = new System.Drawing.Size(145, 21);
			this.rbDoNotSplit.TabIndex = 0;
			this.rbDoNotSplit.TabStop = true;
			this.rbDoNotSplit.Text = "Do not split images";
			this.rbDoNotSplit.UseVisualStyleBackColor = true;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(598, 372);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Image Exporting";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chManulExporting);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Controls.Add(this.cmdNoBarcodesAlternateFolder);
			this.groupBox2.Controls.Add(this.txtNoBarcodesAlternateFolder);
			this.groupBox2.Controls.Add(this.lblNoBarcode);
			this.groupBox2.Controls.Add(this.chNoBarcodesAlternateFolder);
			this.groupBox2.Controls.Add(this.chSinglePages);
			this.groupBox2.Controls.Add(this.chExportImages);
			this.groupBox2.Controls.Add(this.cmdBackupExportFolder);
			this.groupBox2.Controls.Add(this.txtBackupExportFolder);
			this.groupBox2.Controls.Add(this.lblBackupFolder);
			this.groupBox2.Controls.Add(this.chBackupExport);
			this.groupBox2.Controls.Add(this.cmdExportFolder);
			this.groupBox2.Controls.Add(this.txtExportFolder);
			this.groupBox2.Controls.Add(this.lblExportFolder);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(586, 360);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Exporting";
			// 
			// chManulExporting
			// 
			this.chManulExporting.AutoSize = true;
			this.chManulExporting.Location = new System.Drawing.Point(9, 220);
			this.chManulExporting.Name = "chManulExporting";
			this.chManulExporting.Size = new System.Drawing.Size(176, 21);
			this.chManulExporting.TabIndex = 39;
			this.chManulExporting.Text = "Export images manually";
			this.chManulExporting.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.lblPrefix);
			this.groupBox4.Controls.Add(this.txtPrefix);
			this.groupBox4.Controls.Add(this.rbNameOnPrefix);
			this.groupBox4.Controls.Add(this.rbNameOnGuid);
			this.groupBox4.Location = new System.Drawing.Point(10, 242);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(570, 112);
			this.groupBox4.TabIndex = 38;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Image Naming";
			// 
			// lblPrefix
			// 
			this.lblPrefix.AutoSize = true;
			this.lblPrefix.Enabled = false;
			this.lblPrefix.Location = new System.Drawing.Point(8, 79);
			this.lblPrefix.Name = "lblPrefix";
			this.lblPrefix.Size = new System.Drawing.Size(47, 17);
			this.lblPrefix.TabIndex = 30;
			this.lblPrefix.Text = "Prefix:";
			// 
			// txtPrefix
			// 
			this.txtPrefix.Enabled = false;
			this.txtPrefix.Location = new System.Drawing.Point(61, 76);
			this.txtPrefix.Name = "txtPrefix";
			this.txtPrefix.Size = new System.Drawing.Size(227, 23);
			this.txtPrefix.MaxLength = 15;
			this.txtPrefix.TabIndex = 26;
			// 
			// rbNameOnPrefix
			// 
			this.rbNameOnPrefix.AutoSize = true;
			this.rbNameOnPrefix.Location = new System.Drawing.Point(11, 49);
			this.rbNameOnPrefix.Name = "rbNameOnPrefix";
			this.rbNameOnPrefix.Size = new System.Drawing.Size(277, 21);
			this.rbNameOnPrefix.TabIndex = 1;
			this.rbNameOnPrefix.Text = "Name images with prefix and date stamp";
			this.rbNameOnPrefix.UseVisualStyleBackColor = true;
			// 
			// rbNameOnGuid
			// 
			this.rbNameOnGuid.AutoSize = true;
			this.rbNameOnGuid.Checked = true;
			this.rbNameOnGuid.Location = new System.Drawing.Point(11, 22);
			this.rbNameOnGuid.Name = "rbNameOnGuid";
			this.rbNameOnGuid.Size = new System.Drawing.Size(175, 21);
			this.rbNameOnGuid.TabIndex = 0;
			this.rbNameOnGuid.TabStop = true;
			this.rbNameOnGuid.Text = "Name images with GUID";
			this.rbNameOnGuid.UseVisualStyleBackColor = true;
			this.rbNameOnGuid.CheckedChanged += new System.EventHandler(this.rbNameOnGuid_CheckedChanged);
			// 
			// cmdNoBarcodesAlternateFolder
			// 
			this.cmdNoBarcodesAlternateFolder.Enabled = false;
			this.cmdNoBarcodesAlternateFolder.Location = new System.Drawing.Point(554, 164);
			this.cmdNoBarcodesAlternateFolder.Name = "cmdNoBarcodesAlternateFolder";
			this.cmdNoBarcodesAlternateFolder.Size = new System.Drawing.Size(25, 23);
			this.cmdNoBarcodesAlternateFolder.TabIndex = 37;
			this.cmdNoBarcodesAlternateFolder.Text = "..";
			this.cmdNoBarcodesAlternateFolder.UseVisualStyleBackColor = true;
			this.cmdNoBarcodesAlternateFolder.Click += new System.EventHandler(this.cmdNoBarcodesAlternateFolder_Click);
			// 
			// txtNoBarcodesAlternateFolder
			// 
			this.txtNoBarcodesAlternateFolder.Enabled = false;
			this.txtNoBarcodesAlternateFolder.Location = new System.Drawing.Point(104, 164);
			this.txtNoBarcodesAlternateFolder.Name = "txtNoBarcodesAlternateFolder";
			this.txtNoBarcodesAlternateFolder.Size = new System.Drawing.Size(444, 23);
			this.txtNoBarcodesAlternateFolder.TabIndex = 36;
			// 
			// lblNoBarcode
			// 
			this.lblNoBarcode.AutoSize = true;
			this.lblNoBarcode.Enabled = false;
			this.lblNoBarcode.Location = new System.Drawing.Point(6, 167);
			this.lblNoBarcode.Name = "lblNoBarcode";
			this.lblNoBarcode.Size = new System.Drawing.Size(50, 17);
			this.lblNoBarcode.TabIndex = 35;
			this.lblNoBarcode.Text = "Folder:";
			// 
			// chNoBarcodesAlternateFolder
			// 
			this.chNoBarcodesAlternateFolder.AutoSize = true;
			this.chNoBarcodesAlternateFolder.Enabled = false;
			this.chNoBarcodesAlternateFolder.Location = new System.Drawing.Point(9, 137);
			this.chNoBarcodesAlternateFolder.Name = "chNoBarcodesAlternateFolder";
			this.chNoBarcodesAlternateFolder.Size = new System.Drawing.Size(327, 21);
			this.chNoBarcodesAlternateFolder.TabIndex = 34;
			this.chNoBarcodesAlternateFolder.Text = "Save images with no barcodes to alternate folder";
			this.chNoBarcodesAlternateFolder.UseVisualStyleBackColor = true;
			// 
			// chSinglePages
			// 
			this.chSinglePages.AutoSize = true;
			this.chSinglePages.Location = new System.Drawing.Point(9, 193);
			this.chSinglePages.Name = "chSinglePages";
			this.chSinglePages.Size = new System.Drawing.Size(155, 21);
			this.chSinglePages.TabIndex = 33;
			this.chSinglePages.Text = "Export Single pages ";
			this.chSinglePages.UseVisualStyleBackColor = true;
			// 
			// chExportImages
			// 
			this.chExportImages.AutoSize = true;
			this.chExportImages.Location = new System.Drawing.Point(9, 26);
			this.chExportImages.Name = "chExportImages";
			this.chExportImages.Size = new System.Drawing.Size(120, 21);
			this.chExportImages.TabIndex = 32;
			this.chExportImages.Text = "Export Images";
			this.chExportImages.UseVisualStyleBackColor = true;
			this.chExportImages.CheckedChanged += new System.EventHandler(this.chExportImages_CheckedChanged);
			// 
			// cmdBackupExportFolder
			// 
			this.cmdBackupExportFolder.Enabled = false;
			this.cmdBackupExportFolder.Location = new System.Drawing.Point(554, 109);
			this.cmdBackupExportFolder.Name = "cmdBackupExportFolder";
			this.cmdBackupExportFolder.Size = new System.Drawing.Size(25, 23);
			this.cmdBackupExportFolder.TabIndex = 31;
			this.cmdBackupExportFolder.Text = "..";
			this.cmdBackupExportFolder.UseVisualStyleBackColor = true;
			this.cmdBackupExportFolder.Click += new System.EventHandler(this.cmdBackupExportFolder_Click);
			// 
			// txtBackupExportFolder
			// 
			this.txtBackupExportFolder.Enabled = false;
			this.txtBackupExportFolder.Location = new System.Drawing.Point(102, 109);
			this.txtBackupExportFolder.Name = "txtBackupExportFolder";
			this.txtBackupExportFolder.Size = new System.Drawing.Size(444, 23);
			this.txtBackupExportFolder.TabIndex = 30;
			// 
			// lblBackupFolder
			// 
			this.lblBackupFolder.AutoSize = true;
			this.lblBackupFolder.Enabled = false;
			this.lblBackupFolder.Location = new System.Drawing.Point(6, 112);
			this.lblBackupFolder.Name = "lblBackupFolder";
			this.lblBackupFolder.Size = new System.Drawing.Size(96, 17);
			this.lblBackupFolder.TabIndex = 29;
			this.lblBackupFolder.Text = "Backup folder:";
			// 
			// chBackupExport
			// 
			this.chBackupExport.AutoSize = true;
			this.chBackupExport.Location = new System.Drawing.Point(9, 82);
			this.chBackupExport.Name = "chBackupExport";
			this.chBackupExport.Size = new System.Drawing.Size(176, 21);
			this.chBackupExport.TabIndex = 28;
			this.chBackupExport.Text = "Export to backup folder";
			this.chBackupExport.UseVisualStyleBackColor = true;
			this.chBackupExport.CheckedChanged += new System.EventHandler(this.chBackupExport_CheckedChanged);
			// 
			// cmdExportFolder
			// 
			this.cmdExportFolder.Enabled = false;
			this.cmdExportFolder.Location = new System.Drawing.Point(554, 53);
			this.cmdExportFolder.Name = "cmdExportFolder";
			this.cmdExportFolder.Size = new System.Drawing.Size(25, 23);
			this.cmdExportFolder.TabIndex = 26;
			this.cmdExportFolder.Text = "..";
			this.cmdExportFolder.UseVisualStyleBackColor = true;
			this.cmdExportFolder.Click += new System.EventHandler(this.cmdExportFolder_Click);
			// 
			// txtExportFolder
			// 
			this.txtExportFolder.Enabled = false;
			this.txtExportFolder.Location = new System.Drawing.Point(104, 53);
			this.txtExportFolder.Name = "txtExportFolder";
			this.txtExportFolder.Size = new System.Drawing.Size(444, 23);
			this.txtExportFolder.TabIndex = 25;
			// 
			// lblExportFolder
			// 
			this.lblExportFolder.AutoSize = true;
			this.lblExportFolder.Enabled = false;
			this.lblExportFolder.Location = new System.Drawing.Point(6, 56);
			this.lblExportFolder.Name = "lblExportFolder";
			this.lblExportFolder.Size = new System.Drawing.Size(93, 17);
			this.lblExportFolder.TabIndex = 24;
			this.lblExportFolder.Text = "Export folder:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.cmdUpdateExportAgent);
			this.tabPage2.Controls.Add(this.cmdAddExportAgent);
			this.tabPage2.Controls.Add(this.cmdDeleteExportAgent);
			this.tabPage2.Controls.Add(this.lvExports);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(598, 372);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Data Export";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// cmdUpdateExportAgent
			// 
			this.cmdUpdateExportAgent.Location = new System.Drawing.Point(517, 44);
			this.cmdUpdateExportAgent.Name = "cmdUpdateExportAgent";
			this.cmdUpdateExportAgent.Size = new System.Drawing.Size(75, 32);
			this.cmdUpdateExportAgent.TabIndex = 9;
			this.cmdUpdateExportAgent.Text = "&Update";
			this.cmdUpdateExportAgent.UseVisualStyleBackColor = true;
			this.cmdUpdateExportAgent.Click += new System.EventHandler(this.cmdUpdateExportAgent_Click);
			// 
			// cmdAddExportAgent
			// 
			this.cmdAddExportAgent.Location = new System.Drawing.Point(517, 6);
			this.cmdAddExportAgent.Name = "cmdAddExportAgent";
			this.cmdAddExportAgent.Size = new System.Drawing.Size(75, 32);
			this.cmdAddExportAgent.TabIndex = 8;
			this.cmdAddExportAgent.Text = "&Add";
			this.cmdAddExportAgent.UseVisualStyleBackColor = true;
			this.cmdAddExportAgent.Click += new System.EventHandler(this.cmdAddExportAgent_Click);
			// 
			// cmdDeleteExportAgent
			// 
			this.cmdDeleteExportAgent.Location = new System.Drawing.Point(517, 82);
			this.cmdDeleteExportAgent.Name = "cmdDeleteExportAgent";
			this.cmdDeleteExportAgent.Size = new System.Drawing.Size(75, 34);
			this.cmdDeleteExportAgent.TabIndex = 6;
			this.cmdDeleteExportAgent.Text = "&Delete";
			this.cmdDeleteExportAgent.UseVisualStyleBackColor = true;
			this.cmdDeleteExportAgent.Click += new System.EventHandler(this.cmdDeleteExportAgent_Click);
			// 
			// lvExports
			// 
			this.lvExports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader8});
			this.lvExports.FullRowSelect = true;
			this.lvExports.GridLines = true;
			this.lvExports.Location = new System.Drawing.Point(6, 6);
			this.lvExports.Name = "lvExports";
			this.lvExports.Size = new System.Drawing.Size(505, 360);
			this.lvExports.TabIndex = 1;
			this.lvExports.UseCompatibleStateImageBehavior = false;
			this.lvExports.View = System.Windows.Forms.View.Details;
			this.lvExports.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvExports_MouseDoubleClick);
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Export Agent";
			this.columnHeader6.Width = 190;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Agent Type";
			this.columnHeader7.Width = 96;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Date";
			this.columnHeader2.Width = 123;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Enabled";
			this.columnHeader3.Width = 65;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Location";
			this.columnHeader4.Width = 0;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Extension";
			this.columnHeader5.Width = 0;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "TXT";
			this.columnHeader8.Width = 0;
			// 
			// cmdUpdate
			// 
			this.cmdUpdate.Location = new System.Drawing.Point(466, 448);
			this.cmdUpdate.Name = "cmdUpdate";
			this.cmdUpdate.Size = new System.Drawing.Size(75, 32);
			this.cmdUpdate.TabIndex = 3;
			this.cmdUpdate.Text = "&Update";
			this.cmdUpdate.UseVisualStyleBackColor = true;
			this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
			// 
			// cmdJobAdd
			// 
			this.cmdJobAdd.Location = new System.Drawing.Point(466, 448);
			this.cmdJobAdd.Name = "cmdJobAdd";
			this.cmdJobAdd.Size = new System.Drawing.Size(75, 34);
			this.cmdJobAdd.TabIndex = 4;
			this.cmdJobAdd.Text = "&Add";
			this.cmdJobAdd.UseVisualStyleBackColor = true;
			this.cmdJobAdd.Click += new System.EventHandler(this.cmdJobAdd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(547, 448);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 34);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmJob
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(634, 489);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.txtJobName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdJobAdd);
			this.Controls.Add(this.cmdUpdate);
			this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJob";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Job Configuration";
			this.Load += new System.EventHandler(this.frmJob_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSplitPageCount)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Starts empty. LoadJob uses it to construct the Job, cmdUpdate_Click copies it into
		/// j.JobID, and cmdJobAdd_Click ignores it.
		/// </summary>
		private string _JobID = "";

		/// <summary>
		/// Must be set before the form is shown in edit mode, because Load reads it immediately
		/// through LoadJob.
		/// </summary>
		public string JobID
		{
			get{ return _JobID; }
			set{ _JobID = value; }
		}


		/// <summary>
		/// Only builds the controls. Loading is deferred to the Load event, so the caller can set
		/// JobID and button visibility between construction and showing.
		/// </summary>
		public frmJob()
		{
			InitializeComponent();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without saving. Nothing in the lists or fields has been written anywhere yet,
			// so all edits are discarded.
			this.Close();
		}

		private void rbSplitOnPageCount_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires both when this button is checked and when it is unchecked by another radio
			// button in the same group box.
			EnableSplitOnPageObjects();
		}

		/// <summary>
		/// The labels and the count are usable only while page-count splitting is selected. The
		/// handler runs for both check and uncheck.
		/// </summary>
		private void EnableSplitOnPageObjects()
		{
			// Checked is a bool, so exactly one of the two blocks below runs on each call.
			if (rbSplitOnPageCount.Checked == true)
			{
				lblSplitOnPgCount1.Enabled = true;
				lblSplitOnPgCount2.Enabled = true;
				
				nudSplitPageCount.Enabled = true;
			}
			if (rbSplitOnPageCount.Checked == false)
			{
				lblSplitOnPgCount1.Enabled = false;
				lblSplitOnPgCount2.Enabled = false;
				
				nudSplitPageCount.Enabled = false;
			}
		}

		private void rbSplitBasedonBarcode_CheckedChanged(object sender, System.EventArgs e)
		{
			// Selecting rbDoNotSplit, which has no handler, still reaches here, because it
			// unchecks this button and raises the event.
			EnableSplitOnBarcodeObjects();
		}
		/// <summary>
		/// The no-barcode folder controls on the export tab follow barcode splitting as well.
		/// </summary>
		private void EnableSplitOnBarcodeObjects()
		{
			// Disabling these controls does not clear lvBarcodes or txtBarcode. Entries made
			// earlier therefore survive a switch to another split mode and back.
			if (rbSplitBasedonBarcode.Checked == true)
			{

				lblBarcode.Enabled = true;
				cmdBarcodeAdd.Enabled = true;
				label13.Enabled = true;
				cmdBarcodeRemove.Enabled = true;
				lvBarcodes.Enabled = true;
				txtBarcode.Enabled = true;
				chNoBarcodesAlternateFolder.Enabled = true;
				txtNoBarcodesAlternateFolder.Enabled = true;
				cmdNoBarcodesAlternateFolder.Enabled = true;
				lblNoBarcode.Enabled = true;
			}
			if (rbSplitBasedonBarcode.Checked == false)
			{
				lblBarcode.Enabled = false;
				cmdBarcodeAdd.Enabled = false;
				label13.Enabled = false;
				cmdBarcodeRemove.Enabled = false;
				lvBarcodes.Enabled = false;
				txtBarcode.Enabled = false;
				chNoBarcodesAlternateFolder.Enabled = false;
				txtNoBarcodesAlternateFolder.Enabled = false;
				cmdNoBarcodesAlternateFolder.Enabled = false;
				lblNoBarcode.Enabled = false;

			}
		}

		private void cmdJobAdd_Click(object sender, System.EventArgs e)
		{
			// check all mandatory values have been entered
			if (AddJobChecks() == false)
			{
				return;
			}

			// all values entered, go ahead and add the job
			Job j = new Job();
			// The name is saved untrimmed, even though the validation above tested its trimmed
			// form. For example, "  Invoices " is stored with its spaces.
			j.JobName = txtJobName.Text;
			// Titles and required flags are copied for all five slots, even for slots whose
			// Enabled box is unchecked.
			j.CustomIndex1Enabled = chIndex1.Checked;
			j.CustomIndex2Enabled = chIndex2.Checked; 
			j.CustomIndex3Enabled = chIndex3.Checked; 
			j.CustomIndex4Enabled = chIndex4.Checked; 
			j.CustomIndex5Enabled = chIndex5.Checked; 
			j.CustomIndex1Reqd    = chIndexEntryReqd1.Checked;
			j.CustomIndex2Reqd    = chIndexEntryReqd2.Checked; 
			j.CustomIndex3Reqd    = chIndexEntryReqd3.Checked; 
			j.CustomIndex4Reqd    = chIndexEntryReqd4.Checked; 
			j.CustomIndex5Reqd    = chIndexEntryReqd5.Checked; 
			j.CustomIndex1Name    = txtIndexTitle1.Text;
			j.CustomIndex2Name    = txtIndexTitle2.Text; 
			j.CustomIndex3Name    = txtIndexTitle3.Text; 
			j.CustomIndex4Name    = txtIndexTitle4.Text; 
			j.CustomIndex5Name    = txtIndexTitle5.Text; 
			// The three split flags come from radio buttons in one group box, so at most one of
			// them is true. rbDoNotSplit starts checked.
			j.DoNotSplit		  = rbDoNotSplit.Checked;
			j.SplitOnPages        = rbSplitOnPageCount.Checked;
			// The value is already limited to 1–500, so the conversion to Int16 cannot overflow.
			// It is saved even when page splitting is off.
			j.SplitOnPagesPageCount = Convert.ToInt16(nudSplitPageCount.Value);
			j.SplitOnBarcode		= rbSplitBasedonBarcode.Checked;
			j.EnableSplittingQC		= chSplittingQC.Checked;
			// Copies by index from 0 to Count-1. An empty list runs zero times and leaves Barcodes
			// empty.
			for (int i=0; i<=lvBarcodes.Items.Count-1; i++)
			{
				j.Barcodes.Add(lvBarcodes.Items[i].Text);
			}

			j.ExportImages = chExportImages.Checked;
			// Folder texts are saved whatever the state of their checkboxes, so a disabled folder
			// path is kept in the job.
			j.ExportImagesFolder = txtExportFolder.Text;
			j.BackupExportImages = chBackupExport.Checked;
			j.BackupExportImagesFolder = txtBackupExportFolder.Text;
			j.NoBarcodeExport = chNoBarcodesAlternateFolder.Checked;
			j.NoBarcodeExportFolder = txtNoBarcodesAlternateFolder.Text;
			j.ManualExport = chManulExporting.Checked;
			j.NameOnGuid = rbNameOnGuid.Checked;
			j.NameOnPrefix = rbNameOnPrefix.Checked;
			j.NameOnPrefixValue = txtPrefix.Text;
			j.ExportSinglePages = chSinglePages.Checked;


			//export agents
			for (int i=0; i<=lvExports.Items.Count-1; i++)
			{
				// Adding to all seven lists in the same iteration keeps them parallel, so index i
				// in each list describes the same agent row.
				j.AgentNames.Add(lvExports.Items[i].Text);
				j.AgentTypes.Add(lvExports.Items[i].SubItems[1].Text);
				j.AgentCreateDates.Add(lvExports.Items[i].SubItems[2].Text);
				j.AgentsEnabled.Add(lvExports.Items[i].SubItems[3].Text);
				j.AgentData1.Add(lvExports.Items[i].SubItems[4].Text);
				j.AgentData2.Add(lvExports.Items[i].SubItems[5].Text);
				j.AgentData3.Add(lvExports.Items[i].SubItems[6].Text);
			}

			// When SaveJob returns false, the form stays open with every value still in place, so
			// the user can adjust the values and click again.
			if (j.SaveJob() == true)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Runs the checks in a fixed order and stops at the first failure. Each click shows one
		/// warning and moves focus to the control at fault.
		/// </summary>
		private bool AddJobChecks()
		{
			// Only the job name is trimmed before the empty test. A folder that contains only
			// spaces passes the checks below.
			if (txtJobName.Text.Trim() == "")
			{
				clsGeneral.ShowWarning("Please enter a name for this job.");
				txtJobName.Focus();
				return false;
			}
			// Barcodes are required only when barcode splitting is selected. Otherwise any entries
			// in the list are still saved as they are.
			if (rbSplitBasedonBarcode.Checked == true)
			{
				if (lvBarcodes.Items.Count == 0)
				{
					clsGeneral.ShowWarning("No barcodes have been specified.");
					txtBarcode.Focus();
					return false;
				}
			}
			// The export folder is required only while Export Images is checked. The test compares
			// the raw text with "" and does not trim it.
			if (chExportImages.Checked == true)
			{
				if (txtExportFolder.Text == "")
				{
					clsGeneral.ShowWarning("Export folder has not been specified.");
					txtExportFolder.Focus();
					return false;
				}
			}
			// The checkbox can stay checked after barcode splitting is turned off, because
			// disabling does not clear it. This check still applies in that case.
			if (chNoBarcodesAlternateFolder.Checked == true)
			{
				if (txtNoBarcodesAlternateFolder.Text == "")
				{
					clsGeneral.ShowWarning("A folder for images with no barcodes has not been specified.");
					txtNoBarcodesAlternateFolder.Focus();
					return false;
				}
			}

			// Same pattern as the export folder check: the folder is required only while backup
			// export is checked.
			if (chBackupExport.Checked == true)
			{
				if (txtBackupExportFolder.Text == "")
				{
					clsGeneral.ShowWarning("A backup folder has not been specified.");
					txtBackupExportFolder.Focus();
					return false;
				}
			}

			return true;
		}

		private void chExportImages_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires on every toggle. Enabling or disabling the folder controls leaves their text
			// untouched.
			EnableExportFolderObjects();
		}

		private void EnableExportFolderObjects()
		{
			if (chExportImages.Checked == true)
			{
				lblExportFolder.Enabled = true;
				txtExportFolder.Enabled = true;
				cmdExportFolder.Enabled = true;
			}
			if (chExportImages.Checked == false)
			{
				lblExportFolder.Enabled = false;
				txtExportFolder.Enabled = false;
				cmdExportFolder.Enabled = false;
			}
		}

		private void chBackupExport_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableExportBackupFolderObjects();
		}

		private void EnableExportBackupFolderObjects()
		{
			// The checkbox and its three controls start in matching states (unchecked and
			// disabled), and every change keeps them matched.
			if (chBackupExport.Checked == true)
			{
				lblBackupFolder.Enabled = true;
				txtBackupExportFolder.Enabled = true;
				cmdBackupExportFolder.Enabled = true;
			}
			if (chBackupExport.Checked == false)
			{
				lblBackupFolder.Enabled = false;
				txtBackupExportFolder.Enabled = false;
				cmdBackupExportFolder.Enabled = false;
			}
		}

		private void cmdBarcodeAdd_Click(object sender, System.EventArgs e)
		{
			// An empty or whitespace-only entry returns without changing the box or the list.
			if (txtBarcode.Text.Trim() == "")
			{
				return;
			}
			// Duplicate barcodes are not rejected. The text is added exactly as typed, untrimmed,
			// while a value made only of whitespace is ignored.
			lvBarcodes.Items.Add(txtBarcode.Text);
			// The box is cleared only after a successful add, ready for the next barcode.
			txtBarcode.Text = "";
		}

		private void cmdBarcodeRemove_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off on lvBarcodes, so a non-empty selection has exactly one item at
			// index 0.
			if (lvBarcodes.SelectedItems.Count == 0)
			{
				return;
			}
			else
				lvBarcodes.SelectedItems[0].Remove();
			
		}

		private void rbNameOnGuid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rbNameOnGuid has a handler. Checking rbNameOnPrefix unchecks this button in the
			// shared group box, and that raises the event here.
			EnableNamingObjects();
		}

		/// <summary>
		/// The prefix is editable only when GUID naming is off.
		/// </summary>
		private void EnableNamingObjects()
		{
			if (rbNameOnGuid.Checked == true)
			{
				lblPrefix.Enabled = false;
				txtPrefix.Enabled = false;
			}
			if (rbNameOnGuid.Checked == false)
			{
				lblPrefix.Enabled = true;
				txtPrefix.Enabled = true;
			}
		}

		private void cmdExportFolder_Click(object sender, System.EventArgs e)
		{
			// The dialog is new on every click, so the previously chosen folder is not
			// preselected. The ShowDialog result is not checked; only SelectedPath decides.
			folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select export folder.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			// SelectedPath stays empty when the dialog is cancelled on a fresh instance. Because
			// of this, a cancel leaves the existing folder text unchanged.
			if (folderBrowserDialog1.SelectedPath != "")
			{
				// AddSlash is applied to the chosen path before it is stored.
				txtExportFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);	
			}
		
		}

		private void cmdBackupExportFolder_Click(object sender, System.EventArgs e)
		{
			// Same flow as the export folder browse, applied to the backup folder text box.
			folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select backup export folder.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			if (folderBrowserDialog1.SelectedPath != "")
			{
				txtBackupExportFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);	
			}		
		}

		private void cmdNoBarcodesAlternateFolder_Click(object sender, System.EventArgs e)
		{
			// Same flow again, applied to the folder used for images that have no barcodes.
			folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			folderBrowserDialog1.Description = "Select export folder for images without barcodes.";
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.ShowDialog();
			if (folderBrowserDialog1.SelectedPath != "")
			{
				txtNoBarcodesAlternateFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);	
			}	
		}

		private void frmJob_Load(object sender, System.EventArgs e)
		{
			// The caller shows cmdUpdate to mean "edit an existing job" and sets JobID beforehand.
			// When cmdUpdate is hidden, the form opens empty for a new job.
			if (cmdUpdate.Visible == true)
			{
				// Runs after InitializeComponent has wired the CheckedChanged handlers, so the
				// values LoadJob sets also update which controls are enabled.
				LoadJob();
			}
		}

		private void LoadJob()
		{
			// The Job is built from _JobID, and every field below is read from that one instance.
			Job j = new Job(_JobID);
			txtJobName.Text = j.JobName;
			// Setting a checkbox raises CheckedChanged only when the value changes. A stored false
			// leaves the slot's controls in their designer-disabled state, which already matches.
			chIndex1.Checked = j.CustomIndex1Enabled;
			chIndex2.Checked = j.CustomIndex2Enabled; 
			chIndex3.Checked = j.CustomIndex3Enabled; 
			chIndex4.Checked = j.CustomIndex4Enabled; 
			chIndex5.Checked = j.CustomIndex5Enabled; 
			chIndexEntryReqd1.Checked = j.CustomIndex1Reqd;
			chIndexEntryReqd2.Checked = j.CustomIndex2Reqd; 
			chIndexEntryReqd3.Checked = j.CustomIndex3Reqd; 
			chIndexEntryReqd4.Checked = j.CustomIndex4Reqd; 
			chIndexEntryReqd5.Checked = j.CustomIndex5Reqd; 
			txtIndexTitle1.Text = j.CustomIndex1Name;
			txtIndexTitle2.Text = j.CustomIndex2Name; 
			txtIndexTitle3.Text = j.CustomIndex3Name; 
			txtIndexTitle4.Text = j.CustomIndex4Name; 
			txtIndexTitle5.Text = j.CustomIndex5Name; 
		
			// Setting each radio button raises CheckedChanged, and that handler enables or
			// disables the dependent controls. This is why loading needs no separate enabling
			// step.
			rbDoNotSplit.Checked       = j.DoNotSplit;
			rbSplitOnPageCount.Checked = j.SplitOnPages;
			// Value must be between 1 and 500, the range set on the control. A stored count
			// outside that range makes NumericUpDown throw.
			nudSplitPageCount.Value    = j.SplitOnPagesPageCount;
			rbSplitBasedonBarcode.Checked = j.SplitOnBarcode;
			chSplittingQC.Checked		= j.EnableSplittingQC;
			// Appends to a list that is empty on a new form, so the barcodes appear in stored
			// order.
			foreach (string bc in j.Barcodes)
			{
				lvBarcodes.Items.Add(bc);
			}

			// Like the index slots, these checkboxes start unchecked with their folders disabled.
			// Only a stored true changes state and fires the enabling handler.
			chExportImages.Checked = j.ExportImages;
			txtExportFolder.Text = j.ExportImagesFolder;
			chBackupExport.Checked = j.BackupExportImages;
			txtBackupExportFolder.Text = j.BackupExportImagesFolder;
			// This checkbox has no handler. Whether it is enabled depends on
			// rbSplitBasedonBarcode, which was set earlier in this method.
			chNoBarcodesAlternateFolder.Checked = j.NoBarcodeExport; 
			txtNoBarcodesAlternateFolder.Text = j.NoBarcodeExportFolder;
			chManulExporting.Checked = j.ManualExport;
			// Setting NameOnGuid fires the naming handler. If both stored flags are false, neither
			// radio button ends up checked and the prefix box stays enabled.
			rbNameOnGuid.Checked = j.NameOnGuid;
			rbNameOnPrefix.Checked = j.NameOnPrefix;
			// Loaded even when GUID naming disabled the box, so a stored prefix is kept and saved
			// back unchanged.
			txtPrefix.Text = j.NameOnPrefixValue;
			chSinglePages.Checked = j.ExportSinglePages;

			// Position shared across the parallel agent lists while walking AgentNames.
			int count = 0;

			// The agent lists run in parallel and are indexed by the same position as AgentNames.
			// Each list must have at least as many entries as AgentNames, or the indexing throws.
			foreach (string agentName in j.AgentNames)
			{
				// Items.Add sets column 0 to the name. The six SubItems that follow produce the
				// seven-column row that the save loops read by position.
				ListViewItem thisItem = lvExports.Items.Add(agentName);
				thisItem.SubItems.Add(j.AgentTypes[count]);
				thisItem.SubItems.Add(j.AgentCreateDates[count]);
				thisItem.SubItems.Add(j.AgentsEnabled[count]);
				thisItem.SubItems.Add(j.AgentData1[count]);
				thisItem.SubItems.Add(j.AgentData2[count]);
				thisItem.SubItems.Add(j.AgentData3[count]);
				count++;
			}
		}

		private void cmdUpdate_Click(object sender, System.EventArgs e)
		{
			// check all mandatory values have been entered
			if (AddJobChecks() == false)
			{
				return;
			}

			// all values entered, go ahead and update the job
			Job j = new Job();
			// Ties the update to the loaded job. _JobID is passed as it is, including the empty
			// default if the caller never set it.
			j.JobID = _JobID;
			j.JobName = txtJobName.Text;
			j.CustomIndex1Enabled = chIndex1.Checked;
			j.CustomIndex2Enabled = chIndex2.Checked; 
			j.CustomIndex3Enabled = chIndex3.Checked; 
			j.CustomIndex4Enabled = chIndex4.Checked; 
			j.CustomIndex5Enabled = chIndex5.Checked; 
			j.CustomIndex1Reqd    = chIndexEntryReqd1.Checked;
			j.CustomIndex2Reqd    = chIndexEntryReqd2.Checked; 
			j.CustomIndex3Reqd    = chIndexEntryReqd3.Checked; 
			j.CustomIndex4Reqd    = chIndexEntryReqd4.Checked; 
			j.CustomIndex5Reqd    = chIndexEntryReqd5.Checked; 
			j.CustomIndex1Name    = txtIndexTitle1.Text;
			j.CustomIndex2Name    = txtIndexTitle2.Text; 
			j.CustomIndex3Name    = txtIndexTitle3.Text; 
			j.CustomIndex4Name    = txtIndexTitle4.Text; 
			j.CustomIndex5Name    = txtIndexTitle5.Text; 
			j.DoNotSplit		  = rbDoNotSplit.Checked;
			j.SplitOnPages        = rbSplitOnPageCount.Checked;
			// Same 1–500 range as in the add path, so the conversion to Int16 holds here too.
			j.SplitOnPagesPageCount = Convert.ToInt16(nudSplitPageCount.Value);
			j.SplitOnBarcode      = rbSplitBasedonBarcode.Checked;
			j.EnableSplittingQC   = chSplittingQC.Checked;
			// The lists are rebuilt from the controls on a fresh Job. Barcodes and agents removed
			// in the form are therefore absent from what UpdateJob receives.
			for (int i=0; i<=lvBarcodes.Items.Count-1; i++)
			{
				j.Barcodes.Add(lvBarcodes.Items[i].Text);
			}

			j.ExportImages = chExportImages.Checked;
			j.ExportImagesFolder = txtExportFolder.Text;
			j.BackupExportImages = chBackupExport.Checked;
			j.BackupExportImagesFolder = txtBackupExportFolder.Text;
			j.NoBarcodeExport = chNoBarcodesAlternateFolder.Checked;
			j.NoBarcodeExportFolder = txtNoBarcodesAlternateFolder.Text;
			j.ManualExport = chManulExporting.Checked;
			j.NameOnGuid = rbNameOnGuid.Checked;
			j.NameOnPrefix = rbNameOnPrefix.Checked;
			j.NameOnPrefixValue = txtPrefix.Text;
			j.ExportSinglePages = chSinglePages.Checked;
			
			//export agents
			for (int i=0; i<=lvExports.Items.Count-1; i++)
			{
				j.AgentNames.Add(lvExports.Items[i].Text);
				j.AgentTypes.Add(lvExports.Items[i].SubItems[1].Text);
				j.AgentCreateDates.Add(lvExports.Items[i].SubItems[2].Text);
				j.AgentsEnabled.Add(lvExports.Items[i].SubItems[3].Text);
				j.AgentData1.Add(lvExports.Items[i].SubItems[4].Text);
				j.AgentData2.Add(lvExports.Items[i].SubItems[5].Text);
				j.AgentData3.Add(lvExports.Items[i].SubItems[6].Text);
			}

			// As with adding, a false result keeps the form open with the edits intact.
			if (j.UpdateJob() == true)
			{
				this.Close();
			}	
		}

		private void cmdAddExportAgent_Click(object sender, System.EventArgs e)
		{
			
            // Both statuses are reset to "ExportCancelled" before the dialog opens, so a status
            // left over from an earlier add or update cannot add a row. Each status is then read
            // on its own, and if both were changed, two rows are added from one dialog.
            clsGeneral._textexportstatus = "ExportCancelled";
            clsGeneral._dbexportstatus = "ExportCancelled";
			// frmExportAgent reports back only through the static status and value fields on
			// clsGeneral. Nothing is returned from the dialog object itself.
			frmExportAgent p = new frmExportAgent();
            // The using block disposes the dialog as soon as ShowDialog returns. The static fields
            // read below outlive it.
            using (p) p.ShowDialog();
			if (clsGeneral._textexportstatus != "ExportCancelled")
			{
				// The seven columns must always be filled in this order (name, type, date,
				// enabled, data1, data2, data3). The save loops read SubItems[1] through [6] by
				// position, and a row with fewer columns throws there.
				ListViewItem thisItem = lvExports.Items.Add(clsGeneral._textexportname);
				// The exact text "File" is what cmdUpdateExportAgent_Click matches later, so
				// changing it here breaks editing of these rows.
				thisItem.SubItems.Add("File");
				// The date is stored as display text, e.g. "07/03/2024" style day/month/year, and
				// it is saved as text without being parsed again.
				thisItem.SubItems.Add(System.DateTime.Now.Date.ToString("dd/MM/yyyy"));
				if (clsGeneral._textexportenabled)
				{
					thisItem.SubItems.Add("Yes");
				}
				else
				{
					thisItem.SubItems.Add("No");
				}
				// For a file agent, columns 4 to 6 hold location, extension and text, in that
				// order.
				thisItem.SubItems.Add(clsGeneral._textexportlocation);
				thisItem.SubItems.Add(clsGeneral._textexportextension);
				thisItem.SubItems.Add(clsGeneral._textexporttext);
				clsGeneral.ShowInformation("File export agent added successfully.");
			}
			if (clsGeneral._dbexportstatus != "ExportCancelled")
			{
				ListViewItem thisItem = lvExports.Items.Add(clsGeneral._dbexportname);
				// "Database" is likewise the exact type text that the update handler looks for.
				thisItem.SubItems.Add("Database");
				thisItem.SubItems.Add(System.DateTime.Now.Date.ToString("dd/MM/yyyy"));
				if (clsGeneral._dbexportenabled)
				{
					thisItem.SubItems.Add("Yes");
				}
				else
				{
					thisItem.SubItems.Add("No");
				}
				// The connection string and SQL text occupy the same columns 4 and 5 that a file
				// agent uses for location and extension.
				thisItem.SubItems.Add(clsGeneral._dbexportconnstring);
				thisItem.SubItems.Add(clsGeneral._dbexportSQLtext);
				// A database agent has no third data value, so an empty column is added to keep
				// every row seven columns wide.
				thisItem.SubItems.Add("");
				clsGeneral.ShowInformation("Database export agent added successfully.");
			}
		}

		private void chIndex1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking disables the title and the required box but keeps their values. Both are
			// still saved for the slot.
			if (chIndex1.Checked == true)
			{
				lblCust1.Enabled = true;
				txtIndexTitle1.Enabled = true;
				chIndexEntryReqd1.Enabled = true;
			}
			else
			{
				lblCust1.Enabled = false;
				txtIndexTitle1.Enabled = false;
				chIndexEntryReqd1.Enabled = false;
			}
		}

		private void chIndex2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same enable pattern for slot 2. The other four slots use the same pattern with their
			// own controls.
			if (chIndex2.Checked == true)
			{
				lblCust2.Enabled = true;
				txtIndexTitle2.Enabled = true;
				chIndexEntryReqd2.Enabled = true;
			}
			else
			{
				lblCust2.Enabled = false;
				txtIndexTitle2.Enabled = false;
				chIndexEntryReqd2.Enabled = false;
			}
		}

		private void chIndex3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chIndex3.Checked == true)
			{
				lblCust3.Enabled = true;
				txtIndexTitle3.Enabled = true;
				chIndexEntryReqd3.Enabled = true;
			}
			else
			{
				lblCust3.Enabled = false;
				txtIndexTitle3.Enabled = false;
				chIndexEntryReqd3.Enabled = false;
			}
		}

		private void chIndex4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chIndex4.Checked == true)
			{
				lblCust4.Enabled = true;
				txtIndexTitle4.Enabled = true;
				chIndexEntryReqd4.Enabled = true;
			}
			else
			{
				lblCust4.Enabled = false;
				txtIndexTitle4.Enabled = false;
				chIndexEntryReqd4.Enabled = false;
			}
		}

		private void chIndex5_CheckedChanged(object sender, System.EventArgs e)
		{
			// Slot 5 follows the pattern of slot 1. Its title box is also limited to 20 characters
			// by the designer.
			if (chIndex5.Checked == true)
			{
				lblCust5.Enabled = true;
				txtIndexTitle5.Enabled = true;
				chIndexEntryReqd5.Enabled = true;
			}
			else
			{
				lblCust5.Enabled = false;
				txtIndexTitle5.Enabled = false;
				chIndexEntryReqd5.Enabled = false;
			}
		}

		private void cmdDeleteExportAgent_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selection. lvExports allows multi-select, but only the
			// first selected row is named and removed.
			if (lvExports.SelectedItems.Count > 0)
			{
				if (clsGeneral.ShowWarningQuestion("Delete export agent: " + lvExports.SelectedItems[0].Text + "?"))
				{
					// The row is removed only from the list. The stored job changes only when Add
					// or Update is clicked.
					lvExports.SelectedItems[0].Remove();
				}
			}
		}

		private void cmdUpdateExportAgent_Click(object sender, System.EventArgs e)
		{
			if (lvExports.SelectedItems.Count == 0)
			{
				return;
			}

			// Column 1 holds the agent type. Only the exact strings "File" and "Database" written
			// by cmdAddExportAgent_Click are recognised; a row with any other type opens no
			// dialog.
			if (lvExports.SelectedItems[0].SubItems[1].Text == "File")
			{
				// The row values are copied into the static fields first, so the edit dialog opens
				// with the current name, state and data.
				clsGeneral._textexportname = lvExports.SelectedItems[0].Text;
				if (lvExports.SelectedItems[0].SubItems[3].Text == "Yes")
				{
					clsGeneral._textexportenabled = true;
				}
				else
				{
					clsGeneral._textexportenabled = false;
				}
			
				clsGeneral._textexportlocation = lvExports.SelectedItems[0].SubItems[4].Text;
				clsGeneral._textexportextension = lvExports.SelectedItems[0].SubItems[5].Text;
				clsGeneral._textexporttext  = lvExports.SelectedItems[0].SubItems[6].Text;
			
				// The edit dialog reads the values placed in clsGeneral just above. Its result
				// comes back through _textexportstatus and those same fields.
				frmFileExport f = new frmFileExport(clsGeneral._textexportname);
				// Switches the shared dialog into edit mode by hiding its add button and showing
				// its update button.
				f.cmdAdd.Visible = false;
				f.cmdUpdate.Visible = true;
				using (f) f.ShowDialog();
				// Only the "ExportUpdated" status changes the row. The type and date columns (1
				// and 2) are never rewritten.
				if (clsGeneral._textexportstatus == "ExportUpdated")
				{
					// The dialog is modal, so the list cannot change while it is open, and
					// SelectedItems[0] is still the edited row.
					lvExports.SelectedItems[0].Text = clsGeneral._textexportname;
					if (clsGeneral._textexportenabled)
					{
						lvExports.SelectedItems[0].SubItems[3].Text = "Yes";
					}
					else
					{
						lvExports.SelectedItems[0].SubItems[3].Text = "No";
					}
					lvExports.SelectedItems[0].SubItems[4].Text = clsGeneral._textexportlocation;
					lvExports.SelectedItems[0].SubItems[5].Text = clsGeneral._textexportextension;		
					lvExports.SelectedItems[0].SubItems[6].Text = clsGeneral._textexporttext;	
					clsGeneral.ShowInformation("File export agent updated successfully.");
				}
			}
		

			// This check runs even when the File branch above already ran, so the selection is
			// read again after the File dialog closes. When the File row stays selected, its type
			// is "File" and this branch is skipped.
			if (lvExports.SelectedItems[0].SubItems[1].Text == "Database")
			{
				clsGeneral._dbexportname = lvExports.SelectedItems[0].Text;
				if (lvExports.SelectedItems[0].SubItems[3].Text == "Yes")
				{
					clsGeneral._dbexportenabled = true;
				}
				else
				{
					clsGeneral._dbexportenabled = false;
				}
			
				// For a database agent, columns 4 and 5 hold the connection string and SQL text.
				// The file agent's location and extension use the same columns.
				clsGeneral._dbexportconnstring = lvExports.SelectedItems[0].SubItems[4].Text;
				clsGeneral._dbexportSQLtext = lvExports.SelectedItems[0].SubItems[5].Text;

				// The dialog gets the same hand-off through clsGeneral, using the database fields
				// instead.
				frmDatabaseExport d = new frmDatabaseExport(clsGeneral._dbexportname);
				d.cmdAdd.Visible = false;
				d.cmdUpdate.Visible = true;
				using (d) d.ShowDialog();
				if (clsGeneral._dbexportstatus == "ExportUpdated")
				{
					// Columns 4 and 5 are rewritten, but column 6 is left alone. It keeps the
					// empty placeholder added when the agent was created.
					lvExports.SelectedItems[0].Text = clsGeneral._dbexportname;
					if (clsGeneral._dbexportenabled)
					{
						lvExports.SelectedItems[0].SubItems[3].Text = "Yes";
					}
					else
					{
						lvExports.SelectedItems[0].SubItems[3].Text = "No";
					}
					lvExports.SelectedItems[0].SubItems[4].Text = clsGeneral._dbexportconnstring;
					lvExports.SelectedItems[0].SubItems[5].Text = clsGeneral._dbexportSQLtext;					
					clsGeneral.ShowInformation("Database export agent updated successfully.");
				}
			}
		}

		private void lvExports_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click acts like the Update button. With nothing selected, it does nothing.
			cmdUpdateExportAgent.PerformClick();
		}
	}
}
