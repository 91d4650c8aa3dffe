/*
 * Fills two labels when the dialog loads. The status line comes from the
 * clsGeneral.ProductLicensed flag. The details (client, product, version, expiry and machine name)
 * come from the licence file beside the program, if it decodes. The flag is not derived from the
 * file read here, so the two can differ, for example "licensed" above "No valid licence file
 * found."
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValleRa;

namespace ScanBurstPlus
{
    /// <summary>
    /// Shows the licence state and, when SBPL.dlf beside the program can be read, its details.
    /// Read-only: the licence file is neither created nor changed here.
    /// </summary>
    public class frmLicense : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Button cmdOK;

        private System.ComponentModel.IContainer components = null;

        public frmLicense()
        {
            InitializeComponent();
        }

        private void frmLicense_Load(object sender, System.EventArgs e)
        {
            // The file is looked up only in the program's own folder, not in the working
            // directory.
            string sFile = clsGeneral.AddSlash(Application.StartupPath) + "SBPL.dlf";
            ValleRaObject license = new ValleRaObject();

            if (clsGeneral.ProductLicensed)
            {
                lblStatus.Text = "This copy is licensed.";
            }
            else
            {
                lblStatus.Text = "This copy is not licensed.";
            }

            // DecodeFile only reads; a missing or unreadable licence file gives false.
            if (!license.DecodeFile(sFile))
            {
                lblDetails.Text = "No valid licence file found.";
                // Returning here keeps the status line set above, so the dialog still shows
                // whether the copy is licensed.
                return;
            }

            lblDetails.Text = "Client: " + license.Client + Environment.NewLine +
                              "Product: " + license.Product + Environment.NewLine +
                              "Version: " + license.Version + Environment.NewLine;
            // ExpiryDate is read only when ProductExpires is true; otherwise "never" is shown and
            // the date is ignored.
            if (license.ProductExpires)
            {
                lblDetails.Text += "Expires: " + license.ExpiryDate.ToShortDateString() + Environment.NewLine;
            }
            else
            {
                lblDetails.Text += "Expires: never" + Environment.NewLine;
            }
            // The machine name is the last line and, unlike the lines before it, has no trailing
            // newline.
            lblDetails.Text += "Machine name: " + license.MachineName;
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // CancelButton is also cmdOK, so pressing Escape reaches this handler too.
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(300, 20);
            this.lblStatus.TabIndex = 0;
            // 
            // lblDetails
            // 
            this.lblDetails.Location = new System.Drawing.Point(12, 40);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(300, 90);
            this.lblDetails.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(237, 136);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 34);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmLicense
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(324, 182);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicense";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License";
            this.Load += new System.EventHandler(this.frmLicense_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
