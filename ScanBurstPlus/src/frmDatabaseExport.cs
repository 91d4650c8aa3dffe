/*
 * Collects and checks a database export agent's settings and hands them back through clsGeneral's
 * static fields rather than a return value. The opener shows cmdUpdate for edit mode, and Load
 * then fills the boxes from clsGeneral. Add or Update validates the input, stores the name,
 * enabled flag, connection string, newline-encoded SQL and a status, then closes; Cancel stores
 * only the status.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanBurstPlus
{
    /// <summary>
    /// Settings of a database export agent: the OleDb connection string (the agent's AgentData1)
    /// and the SQL template (AgentData2) that ProcessEngine runs once per document.
    /// </summary>
    public class frmDatabaseExport : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExportAgentName;
        private System.Windows.Forms.CheckBox chEnabled;
        private System.Windows.Forms.Label lblConnectionString;
        private System.Windows.Forms.TextBox txtConnectionString;
        private System.Windows.Forms.Label lblSQL;
        private System.Windows.Forms.TextBox txtSQL;
        /// <summary>
        /// Public so code outside the form can set Visible before Load runs; cmdUpdate and cmdAdd
        /// share one position, and the designer leaves cmdUpdate hidden.
        /// </summary>
        public System.Windows.Forms.Button cmdUpdate;
        public System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdCancel;

        private string _agentname = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// AgentName fills the read-only name box; in edit mode Load overwrites it with
        /// clsGeneral._dbexportname.
        /// </summary>
        public frmDatabaseExport(string AgentName)
        {
            InitializeComponent();
            _agentname = AgentName;
        }

        private void frmDatabaseExport_Load(object sender, System.EventArgs e)
        {
            txtExportAgentName.Text = _agentname;

            // As in frmFileExport, a visible cmdUpdate marks edit mode: the stored settings are
            // loaded from clsGeneral, and the SQL's "|NL|" marks become line breaks again.
            if (cmdUpdate.Visible == true)
            {
                // Enter then triggers Update, where the designer had made cmdAdd the accept
                // button.
                AcceptButton = cmdUpdate;
                txtExportAgentName.Text = clsGeneral._dbexportname;
                chEnabled.Checked = clsGeneral._dbexportenabled;
                txtConnectionString.Text = clsGeneral._dbexportconnstring;
                txtSQL.Text = clsGeneral._dbexportSQLtext.Replace("|NL|", Environment.NewLine);
            }
        }

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            SaveAgent("ExportAdded");
        }

        private void cmdUpdate_Click(object sender, System.EventArgs e)
        {
            SaveAgent("ExportUpdated");
        }

        /// <summary>
        /// Add and Update accept the same input and differ only in the status handed back.
        /// </summary>
        private void SaveAgent(string Status)
        {
            // Trim serves only the empty check; the text is stored as typed, surrounding spaces
            // included.
            if (txtConnectionString.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the connection string for this agent.");
                txtConnectionString.Focus();
                return;
            }

            if (txtSQL.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please configure the SQL for this agent.");
                txtSQL.Focus();
                return;
            }

            // The stored SQL is a single line: every newline becomes "|NL|", which ProcessEngine
            // turns back into a newline before running it.
            clsGeneral._dbexportstatus = Status;
            // The name comes from the read-only box, so it is the name the form was opened with
            // or, when editing, the stored one.
            clsGeneral._dbexportname = txtExportAgentName.Text;
            clsGeneral._dbexportenabled = chEnabled.Checked;
            clsGeneral._dbexportconnstring = txtConnectionString.Text;
            clsGeneral._dbexportSQLtext = txtSQL.Text.Replace(Environment.NewLine, "|NL|");
            // The values stay in clsGeneral after the form is gone, for the caller to read.
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Escape also lands here, since CancelButton is cmdCancel; only the status changes,
            // and the other clsGeneral fields keep whatever they held.
            clsGeneral._dbexportstatus = "ExportCancelled";
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtExportAgentName = new System.Windows.Forms.TextBox();
            this.chEnabled = new System.Windows.Forms.CheckBox();
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.lblSQL = new System.Windows.Forms.Label();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.cmdUpdate = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Export Agent Name:";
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
            // lblConnectionString
            // 
            this.lblConnectionString.AutoSize = true;
            this.lblConnectionString.Location = new System.Drawing.Point(11, 68);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Size = new System.Drawing.Size(122, 17);
            this.lblConnectionString.TabIndex = 3;
            this.lblConnectionString.Text = "Connection string:";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(151, 65);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(432, 23);
            this.txtConnectionString.TabIndex = 4;
            // 
            // lblSQL
            // 
            this.lblSQL.AutoSize = true;
            this.lblSQL.Location = new System.Drawing.Point(11, 97);
            this.lblSQL.Name = "lblSQL";
            this.lblSQL.Size = new System.Drawing.Size(36, 17);
            this.lblSQL.TabIndex = 5;
            this.lblSQL.Text = "SQL:";
            // 
            // txtSQL
            // 
            this.txtSQL.AcceptsReturn = true;
            this.txtSQL.AcceptsTab = true;
            this.txtSQL.Location = new System.Drawing.Point(151, 94);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQL.Size = new System.Drawing.Size(432, 252);
            this.txtSQL.TabIndex = 6;
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.Location = new System.Drawing.Point(427, 352);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(75, 34);
            this.cmdUpdate.TabIndex = 7;
            this.cmdUpdate.Text = "&Update";
            this.cmdUpdate.UseVisualStyleBackColor = true;
            this.cmdUpdate.Visible = false;
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(427, 352);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 34);
            this.cmdAdd.TabIndex = 8;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(508, 352);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmDatabaseExport
            // 
            this.AcceptButton = this.cmdAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(594, 396);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtExportAgentName);
            this.Controls.Add(this.chEnabled);
            this.Controls.Add(this.lblConnectionString);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.lblSQL);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.cmdUpdate);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDatabaseExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Export";
            this.Load += new System.EventHandler(this.frmDatabaseExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
