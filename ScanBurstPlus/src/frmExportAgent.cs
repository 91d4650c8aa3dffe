/*
 * Collects an export agent's name and type, then hands the trimmed name to the matching detail
 * dialog. OK rejects a blank name, shows the file or database dialog modally and closes once that
 * dialog returns. Cancel instead marks both export status fields as cancelled before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanBurstPlus
{
    /// <summary>
    /// First step of adding an export agent: its name and type. OK hands over to frmFileExport or
    /// frmDatabaseExport, whose status fields frmJob reads afterwards.
    /// </summary>
    public class frmExportAgent : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtAgentName;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboAgentType;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        public frmExportAgent()
        {
            InitializeComponent();
            // Index 0 is "File", so a type is always selected, and DropDownList stops any other
            // value from being typed.
            cboAgentType.SelectedIndex = 0;
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Trim makes a name of only spaces, such as "   ", fail like an empty one; the same
            // trimmed text is passed on below.
            if (txtAgentName.Text.Trim() == "")
            {
                clsGeneral.ShowWarning("Please enter a name for this export agent.");
                txtAgentName.Focus();
                return;
            }

            // Any text other than "File" goes to the database dialog; with the list fixed at two
            // items, that text is "Database".
            if (cboAgentType.Text == "File")
            {
                frmFileExport f = new frmFileExport(txtAgentName.Text.Trim());
                // The using block disposes the detail dialog after ShowDialog returns. This dialog
                // then closes whatever the user did in the detail dialog.
                using (f) f.ShowDialog();
            }
            else
            {
                frmDatabaseExport d = new frmDatabaseExport(txtAgentName.Text.Trim());
                using (d) d.ShowDialog();
            }
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Only Cancel writes these fields here; on OK, they are left for the detail dialog to
            // set.
            clsGeneral._textexportstatus = "ExportCancelled";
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtAgentName = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboAgentType = new System.Windows.Forms.ComboBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(134, 17);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Export Agent Name:";
            // 
            // txtAgentName
            // 
            this.txtAgentName.Location = new System.Drawing.Point(152, 12);
            this.txtAgentName.MaxLength = 100;
            this.txtAgentName.Name = "txtAgentName";
            this.txtAgentName.Size = new System.Drawing.Size(240, 23);
            this.txtAgentName.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 44);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(128, 17);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Export Agent Type:";
            // 
            // cboAgentType
            // 
            this.cboAgentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgentType.Items.AddRange(new object[] {
            "File",
            "Database"});
            this.cboAgentType.Location = new System.Drawing.Point(152, 41);
            this.cboAgentType.Name = "cboAgentType";
            this.cboAgentType.Size = new System.Drawing.Size(240, 24);
            this.cboAgentType.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(236, 75);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 34);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(317, 75);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmExportAgent
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(404, 121);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtAgentName);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cboAgentType);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportAgent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Export Agent";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
