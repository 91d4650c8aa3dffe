/*
 * Lets the user choose a scanner source and a resolution in dpi, and keeps them in an INI file
 * under the section "Scanner" with the keys "Source" and "Resolution". On Load the source list
 * comes from ScannerDevice.GetSources, and each box selects its saved value when that value is
 * still listed, or a default when it isn't. OK writes both box texts back, so the next Load finds
 * them again by the same text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Scanner;

namespace ScanBurstPlus
{
    /// <summary>
    /// Chooses the scanner source and resolution that scanning uses. OK saves them to
    /// ScannerSettings.ini beside the program; Cancel leaves the saved ones.
    /// </summary>
    public class frmScannerSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cboSource;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.ComboBox cboResolution;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        public frmScannerSettings()
        {
            InitializeComponent();
        }

        private string SettingsFile()
        {
            // The path is built on each call from the startup folder, so every run of this install
            // reads and writes the same file.
            return clsGeneral.AddSlash(Application.StartupPath) + "ScannerSettings.ini";
        }

        private void frmScannerSettings_Load(object sender, System.EventArgs e)
        {
            cboSource.Items.AddRange(ScannerDevice.GetSources());

            // Saved values are selected when they are still offered; otherwise the first source
            // and 200 dpi, the defaults scanning uses.
            int index = cboSource.Items.IndexOf(INIWrapper.GetINIValue(SettingsFile(), "Scanner", "Source") ?? "");
            cboSource.SelectedIndex = index >= 0 ? index : 0;

            index = cboResolution.Items.IndexOf(INIWrapper.GetINIValue(SettingsFile(), "Scanner", "Resolution") ?? "");
            // For example, a saved "300" selects index 3, while a saved "250", or no value, gives
            // -1 and falls back to "200", which is index 2 of the designer's list.
            cboResolution.SelectedIndex = index >= 0 ? index : cboResolution.Items.IndexOf("200");
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // With DropDownList style, Text is the selected item's text exactly as listed, which
            // is what Load matches by IndexOf.
            INIWrapper.WriteINIValue(SettingsFile(), "Scanner", "Source", cboSource.Text);
            INIWrapper.WriteINIValue(SettingsFile(), "Scanner", "Resolution", cboResolution.Text);
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // This button is the form's CancelButton, so Escape also ends here, with nothing
            // written.
            Close();
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSource = new System.Windows.Forms.Label();
            this.cboSource = new System.Windows.Forms.ComboBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.cboResolution = new System.Windows.Forms.ComboBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(11, 15);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(53, 17);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Source:";
            // 
            // cboSource
            // 
            this.cboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSource.FormattingEnabled = true;
            this.cboSource.Location = new System.Drawing.Point(120, 12);
            this.cboSource.Name = "cboSource";
            this.cboSource.Size = new System.Drawing.Size(220, 24);
            this.cboSource.TabIndex = 1;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(11, 45);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(103, 17);
            this.lblResolution.TabIndex = 2;
            this.lblResolution.Text = "Resolution (dpi):";
            // 
            // cboResolution
            // 
            this.cboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResolution.FormattingEnabled = true;
            this.cboResolution.Items.AddRange(new object[] {
            "100",
            "150",
            "200",
            "300",
            "600"});
            this.cboResolution.Location = new System.Drawing.Point(120, 42);
            this.cboResolution.Name = "cboResolution";
            this.cboResolution.Size = new System.Drawing.Size(100, 24);
            this.cboResolution.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(184, 78);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 34);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(265, 78);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmScannerSettings
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(352, 122);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cboSource);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.cboResolution);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScannerSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scanner Settings";
            this.Load += new System.EventHandler(this.frmScannerSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
