/*
 * Checks the typed password against the one kept in AdminPwd.ini beside the program, and sets
 * clsAppSettings.AdministratorMode from the result. OK reads and decodes the stored value on every
 * click, so a password stored while the program runs takes effect without a restart. A mismatch
 * keeps the dialog open for another try, and Cancel clears administrator mode before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ValleRa;

namespace ScanBurstPlus
{
    /// <summary>
    /// Asks for the administrator password. The result goes back through
    /// clsAppSettings.AdministratorMode.
    /// </summary>
    public class frmPassword : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        public frmPassword()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            string s = "";
            string pwd = "pass";
            ValleRaObject l = new ValleRaObject();

            // Same file, section and key as cmdChangeAdminPwd_Click: "pass" until a password is
            // stored, and a stored password is kept encoded.
            s = Application.StartupPath;
            s = clsGeneral.AddSlash(s) + "AdminPwd.ini";
            pwd = INIWrapper.GetINIValue(s, "Admin", "Password");
            // Only a stored value goes through DecodeString; the fallback is compared as it
            // stands.
            if (pwd == null)
            {
                pwd = "pass";
            }
            else
            {
                pwd = l.DecodeString(pwd);
            }

            // The comparison is exact and case-sensitive with no trimming, so "Pass" or "pass "
            // does not match "pass".
            if (txtPassword.Text != pwd)
            {
                clsGeneral.ShowWarning("Password is incorrect. Please enter correct password.");
                // Selecting the text lets the next attempt overwrite it without clearing the box
                // first.
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }

            // Set only on a match; a wrong password returns above and leaves AdministratorMode
            // unchanged.
            clsAppSettings.AdministratorMode = true;
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Only Cancel, or Escape through CancelButton, clears the flag; closing from the title
            // bar runs neither handler and leaves it unchanged.
            clsAppSettings.AdministratorMode = false;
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
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(68, 17);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(86, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 23);
            this.txtPassword.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(130, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 34);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(211, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmPassword
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(298, 91);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Administrator Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
