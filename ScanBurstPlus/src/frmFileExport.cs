/*
 * A WinForms editor for one export agent's settings: export folder, file extension, an enabled
 * flag and a multi-line text template. The constructor stores the agent name. Load shows that name
 * and, when cmdUpdate has been made visible, refills every field from clsGeneral's static
 * _textexport fields. Right-clicking the template opens a list of placeholder names, and
 * double-clicking one inserts it at the caret. Add and Update check the same three fields, write
 * the values and a status string into clsGeneral, and close; Cancel writes only the status.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ScanBurstPlus
{
    /// <summary>
    /// cmdAdd and cmdUpdate are public and share one location; cmdUpdate starts hidden, so
    /// whichever button is visible decides which status gets written.
    /// </summary>
    public class frmFileExport : System.Windows.Forms.Form
    {
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chEnabled;
        private System.Windows.Forms.TextBox txtFileExtension;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdExportFolder;
        private System.Windows.Forms.TextBox txtExportFolder;
        private System.Windows.Forms.Label lblExportFolder;
        private System.Windows.Forms.TextBox txtExportAgentName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.ListBox listBoxAutoComplete;
        private System.Windows.Forms.TextBox txtTemplate;
        public System.Windows.Forms.Button cmdUpdate;
        public System.Windows.Forms.Button cmdAdd;

        private string _listboxselecteditem = string.Empty;
        /// <summary>
        /// Shown on Load; when the Update branch runs, the name is replaced by
        /// clsGeneral._textexportname.
        /// </summary>
        private string _agentname = string.Empty;

        private System.ComponentModel.IContainer components = null;

        public frmFileExport(string AgentName)
        {
            InitializeComponent();
            // An empty context menu replaces the text box's standard right-click edit menu, so a
            // right-button MouseUp only opens the placeholder list.
            txtTemplate.ContextMenu = new System.Windows.Forms.ContextMenu();
            _agentname = AgentName;
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Only the status changes; the other clsGeneral export fields keep whatever values
            // they already held.
            clsGeneral._textexportstatus = "ExportCancelled";
            Close();
        }


        private void frmFileExport_Load(object sender, System.EventArgs e)
        {
            txtExportAgentName.Text = _agentname;

            // Takes the state of cmdUpdate at Load time, so its visibility must be set before the
            // form loads.
            if (cmdUpdate.Visible == true)
            {
                txtExportAgentName.Text = clsGeneral._textexportname;
                txtExportFolder.Text = clsGeneral._textexportlocation;
                txtFileExtension.Text = clsGeneral._textexportextension;
                chEnabled.Checked = clsGeneral._textexportenabled;
                txtTemplate.Text = clsGeneral._textexporttext;
                // Reverses the save encoding, for example "Line1|NL|Line2" becomes two lines.
                txtTemplate.Text = txtTemplate.Text.Replace("|NL|", Environment.NewLine);
            }
        }

        private void cmdExportFolder_Click(object sender, System.EventArgs e)
        {
            // A fresh dialog is made on each click, so SelectedPath starts empty and a cancelled
            // dialog leaves the folder box unchanged.
            folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.Description = "Select export folder.";
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.ShowDialog();
            if (folderBrowserDialog1.SelectedPath != "")
            {
                txtExportFolder.Text = clsGeneral.AddSlash(folderBrowserDialog1.SelectedPath);
            }

        }

        /// <summary>
        /// A dot is added on leaving the box, for example "txt" becomes ".txt" and ".csv" stays as
        /// it is.
        /// </summary>
        private void txtFileExtension_Leave(object sender, System.EventArgs e)
        {
            // An empty extension stays empty, so the non-blank check on save still catches it.
            if (txtFileExtension.Text.Trim() != "" && !txtFileExtension.Text.StartsWith("."))
            {
                txtFileExtension.Text = "." + txtFileExtension.Text;
            }
        }

        private void listBoxAutoComplete_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int intPosition = 0;

            if (listBoxAutoComplete.SelectedItem == null)
            {
                return;
            }

            // The caret is read before Text is reassigned, because replacing Text moves the caret.
            intPosition = txtTemplate.SelectionStart;
            _listboxselecteditem = listBoxAutoComplete.SelectedItem.ToString();
            // Placeholders are written at the caret as |NAME| followed by a space, the same pipe
            // delimiters used by "|NL|"; the caret then stands after that space.
            txtTemplate.Text = txtTemplate.Text.Insert(intPosition, "|" + _listboxselecteditem + "| ");

            txtTemplate.Select(intPosition, _listboxselecteditem.Length + 2);
            // For "GUID" inserted at position 5, the text "|GUID| " is 7 characters (length + 3),
            // so the caret moves to 5 + 4 + 3 = 12.
            txtTemplate.SelectionStart = intPosition + _listboxselecteditem.Length + 3;
            txtTemplate.SelectionLength = 0;

            // The list is hidden after each insertion and reopened only by another right-click on
            // the template.
            listBoxAutoComplete.Visible = false;
            txtTemplate.Focus();
        }

        private void listBoxAutoComplete_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the list without inserting anything.
            if (e.KeyChar == 27)
            {
                listBoxAutoComplete.Visible = false;
                txtTemplate.Focus();
            }
        }

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            string strTemplate = string.Empty;

            // Checks run in order: folder, extension, template. Text that is only whitespace
            // counts as empty. The first empty field gets a warning and focus, and the method
            // returns with clsGeneral unchanged.
            if (txtExportFolder.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the export folder for this agent.");
                txtExportFolder.Focus();
                return;
            }

            if (txtFileExtension.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the file extension for this agent.");
                txtFileExtension.Focus();
                return;
            }

            if (txtTemplate.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the text for this agent.");
                txtTemplate.Focus();
                return;
            }

            strTemplate = txtTemplate.Text;
            // Stores the template as one line, for example "a\r\nb" becomes "a|NL|b"; Load turns
            // it back.
            strTemplate = strTemplate.Replace(Environment.NewLine, "|NL|");

            // The caller can tell a new agent from a cancel or an update by this string.
            clsGeneral._textexportstatus = "ExportAdded";
            clsGeneral._textexportname = txtExportAgentName.Text;
            clsGeneral._textexportlocation = txtExportFolder.Text;
            clsGeneral._textexportextension = txtFileExtension.Text;
            clsGeneral._textexportenabled = chEnabled.Checked;
            clsGeneral._textexporttext = strTemplate;
            Close();
        }

        private void txtTemplate_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point point;

                point = new Point();
                // Centres the list over the template box. With the designer sizes, X = 151 + 432/2
                // − 237/2 = 249 and Y = 123 + 252/2 − 196/2 = 151, using integer division.
                point.X = (txtTemplate.Location.X + (txtTemplate.Size.Width / 2)) - (listBoxAutoComplete.Size.Width / 2);
                point.Y = (txtTemplate.Location.Y + (txtTemplate.Size.Height / 2)) - (listBoxAutoComplete.Size.Height / 2);

                listBoxAutoComplete.Location = point;
                // Brought to front because the list lies over the template box and the labels.
                listBoxAutoComplete.BringToFront();
                listBoxAutoComplete.Visible = true;
                listBoxAutoComplete.Focus();
                listBoxAutoComplete.Show();
            }
        }

        /// <summary>
        /// The checks and saves match cmdAdd_Click, apart from the status string; a change to one
        /// usually needs the same change in the other.
        /// </summary>
        private void cmdUpdate_Click(object sender, System.EventArgs e)
        {
            string strTemplate = string.Empty;
            if (txtExportFolder.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the export folder for this agent.");
                txtExportFolder.Focus();
                return;
            }

            if (txtFileExtension.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the file extension for this agent.");
                txtFileExtension.Focus();
                return;
            }

            if (txtTemplate.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the text for this agent.");
                txtTemplate.Focus();
                return;
            }

            strTemplate = txtTemplate.Text;
            strTemplate = strTemplate.Replace(Environment.NewLine, "|NL|");


            clsGeneral._textexportstatus = "ExportUpdated";
            clsGeneral._textexportname = txtExportAgentName.Text;
            clsGeneral._textexportlocation = txtExportFolder.Text;
            clsGeneral._textexportextension = txtFileExtension.Text;
            clsGeneral._textexportenabled = chEnabled.Checked;
            clsGeneral._textexporttext = strTemplate;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose(); the base class
            // always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileExport));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.cmdUpdate = new System.Windows.Forms.Button();
            this.listBoxAutoComplete = new System.Windows.Forms.ListBox();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chEnabled = new System.Windows.Forms.CheckBox();
            this.txtFileExtension = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdExportFolder = new System.Windows.Forms.Button();
            this.txtExportFolder = new System.Windows.Forms.TextBox();
            this.lblExportFolder = new System.Windows.Forms.Label();
            this.txtExportAgentName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.Location = new System.Drawing.Point(427, 381);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(75, 34);
            this.cmdUpdate.TabIndex = 10;
            this.cmdUpdate.Text = "&Update";
            this.cmdUpdate.UseVisualStyleBackColor = true;
            this.cmdUpdate.Visible = false;
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // listBoxAutoComplete
            // 
            this.listBoxAutoComplete.FormattingEnabled = true;
            this.listBoxAutoComplete.ItemHeight = 16;
            this.listBoxAutoComplete.Items.AddRange(new object[] {
            "GUID",
            "RESET_BATCH_DATE",
            "MANUAL_EXPORT_DATE",
            "SPLITTING_QC_DATE",
            "BARCODE_DETECTION_DATE",
            "SPLIT_ON_PAGE_COUNT_DATE",
            "DO_NOT_SPLIT_PROCEDURE_DATE",
            "IMAGE_EXPORT_DATE",
            "DATA_EXPORT_DATE",
            "BATCH_CREATED_DATE",
            "DOCUMENT_IMAGE_LIST",
            "DOCUMENT_IMAGE_LIST_NUMBERED",
            "DOCUMENT_PAGE_COUNT",
            "SCAN_INDEX_1_NAME",
            "SCAN_INDEX_2_NAME",
            "SCAN_INDEX_3_NAME",
            "SCAN_INDEX_4_NAME",
            "SCAN_INDEX_5_NAME",
            "SCAN_INDEX_1_VALUE",
            "SCAN_INDEX_2_VALUE",
            "SCAN_INDEX_3_VALUE",
            "SCAN_INDEX_4_VALUE",
            "SCAN_INDEX_5_VALUE",
            "SCAN_JOB_NAME",
            "BARCODES_DETECTED",
            "BARCODES_MATCHED",
            "IMAGE_EXPORT_PATH",
            "IMAGE_BACKUP_EXPORT_PATH",
            "DATA_EXPORT_PATH",
            "DATE_NOW"});
            this.listBoxAutoComplete.Location = new System.Drawing.Point(14, 179);
            this.listBoxAutoComplete.Name = "listBoxAutoComplete";
            this.listBoxAutoComplete.Size = new System.Drawing.Size(237, 196);
            this.listBoxAutoComplete.TabIndex = 13;
            this.listBoxAutoComplete.Visible = false;
            this.listBoxAutoComplete.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxAutoComplete_MouseDoubleClick);
            this.listBoxAutoComplete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxAutoComplete_KeyPress);
            // 
            // txtTemplate
            // 
            this.txtTemplate.AcceptsReturn = true;
            this.txtTemplate.AcceptsTab = true;
            this.txtTemplate.Location = new System.Drawing.Point(151, 123);
            this.txtTemplate.Multiline = true;
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTemplate.Size = new System.Drawing.Size(432, 252);
            this.txtTemplate.TabIndex = 9;
            this.txtTemplate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTemplate_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(11, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "File Template:";
            // 
            // chEnabled
            // 
            this.chEnabled.AutoSize = true;
            this.chEnabled.Checked = true;
            this.chEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chEnabled.Location = new System.Drawing.Point(151, 38);
            this.chEnabled.Name = "chEnabled";
            this.chEnabled.Size = new System.Drawing.Size(162, 21);
            this.chEnabled.TabIndex = 2;
            this.chEnabled.Text = "Export agent enabled";
            this.chEnabled.UseVisualStyleBackColor = true;
            // 
            // txtFileExtension
            // 
            this.txtFileExtension.Location = new System.Drawing.Point(151, 94);
            this.txtFileExtension.Name = "txtFileExtension";
            this.txtFileExtension.Size = new System.Drawing.Size(432, 23);
            this.txtFileExtension.TabIndex = 7;
            this.txtFileExtension.Leave += new System.EventHandler(this.txtFileExtension_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "File Extension:";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(427, 381);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 34);
            this.cmdAdd.TabIndex = 11;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdExportFolder
            // 
            this.cmdExportFolder.Location = new System.Drawing.Point(558, 65);
            this.cmdExportFolder.Name = "cmdExportFolder";
            this.cmdExportFolder.Size = new System.Drawing.Size(25, 23);
            this.cmdExportFolder.TabIndex = 5;
            this.cmdExportFolder.Text = "..";
            this.cmdExportFolder.UseVisualStyleBackColor = true;
            this.cmdExportFolder.Click += new System.EventHandler(this.cmdExportFolder_Click);
            // 
            // txtExportFolder
            // 
            this.txtExportFolder.Location = new System.Drawing.Point(151, 65);
            this.txtExportFolder.Name = "txtExportFolder";
            this.txtExportFolder.Size = new System.Drawing.Size(401, 23);
            this.txtExportFolder.TabIndex = 4;
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.AutoSize = true;
            this.lblExportFolder.Location = new System.Drawing.Point(11, 68);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(93, 17);
            this.lblExportFolder.TabIndex = 3;
            this.lblExportFolder.Text = "Export folder:";
            // 
            // txtExportAgentName
            // 
            this.txtExportAgentName.Location = new System.Drawing.Point(151, 9);
            this.txtExportAgentName.MaxLength = 100;
            this.txtExportAgentName.Name = "txtExportAgentName";
            this.txtExportAgentName.ReadOnly = true;
            this.txtExportAgentName.Size = new System.Drawing.Size(432, 23);
            this.txtExportAgentName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Export Agent Name:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(508, 381);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmFileExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(594, 424);
            this.Controls.Add(this.cmdUpdate);
            this.Controls.Add(this.listBoxAutoComplete);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chEnabled);
            this.Controls.Add(this.txtFileExtension);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdExportFolder);
            this.Controls.Add(this.txtExportFolder);
            this.Controls.Add(this.lblExportFolder);
            this.Controls.Add(this.txtExportAgentName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFileExport";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Export";
            this.Load += new System.EventHandler(this.frmFileExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
