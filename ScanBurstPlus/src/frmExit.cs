/*
 * Confirms an exit request and then waits, by polling flags shared through clsAppSettings, until
 * the program may close. The constructor only picks the prompt. Exit raises the request flag and
 * starts a 500 ms timer, and each tick checks the OK-to-exit flag and closes the dialog once it is
 * set. Every other way of closing resets both flags, so an abandoned exit leaves no request
 * pending.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanBurstPlus
{
    /// <summary>
    /// Exit dialog. Exit raises m_ExitAppCalled; RefreshList in the main window then stops
    /// restarting the engine and, once it is idle, raises m_OKtoExit, which tmWait waits for
    /// before it closes and the main window ends the application.
    /// </summary>
    public class frmExit : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Timer tmWait;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ProcessBusy changes only the wording; Exit and Cancel behave the same either way.
        /// </summary>
        public frmExit(bool ProcessBusy)
        {
            InitializeComponent();
            if (ProcessBusy)
            {
                lblMessage.Text = "The processing engine is busy. The application will close when it has finished. Exit?";
            }
            else
            {
                lblMessage.Text = "Are you sure you want to exit?";
            }
        }

        private void cmdExit_Click(object sender, System.EventArgs e)
        {
            // Disabling Exit keeps a second click, or Enter through AcceptButton, from running
            // this handler again during the wait. Cancel stays enabled, so the wait can still be
            // abandoned.
            cmdExit.Enabled = false;
            lblMessage.Text = "Waiting for the processing engine to finish...";
            clsAppSettings.m_ExitAppCalled = true;
            // With a 500 ms interval, the dialog closes up to half a second after m_OKtoExit is
            // set.
            tmWait.Start();
        }

        private void tmWait_Tick(object sender, System.EventArgs e)
        {
            if (clsAppSettings.m_OKtoExit)
            {
                tmWait.Stop();
                // The main window ends the program once this dialog has closed with this flag set;
                // its FormClosing then lets the close through.
                clsAppSettings._CalledFromExitForm = true;
                Close();
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every close, including the one from tmWait_Tick, which is why it tests
        /// _CalledFromExitForm before undoing anything.
        /// </summary>
        private void frmExit_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Closed without exiting (Cancel, Escape or the title bar): the engine may run again.
            if (!clsAppSettings._CalledFromExitForm)
            {
                // Cancel pressed during the wait leaves the timer running, so it is stopped here.
                tmWait.Stop();
                clsAppSettings.m_ExitAppCalled = false;
                // Clearing m_OKtoExit as well means a later exit request starts from not-ready
                // instead of closing on its first tick.
                clsAppSettings.m_OKtoExit = false;
            }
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
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new System.Windows.Forms.Label();
            this.cmdExit = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tmWait = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 40);
            this.lblMessage.TabIndex = 0;
            // 
            // cmdExit
            // 
            this.cmdExit.Location = new System.Drawing.Point(156, 60);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(75, 34);
            this.cmdExit.TabIndex = 1;
            this.cmdExit.Text = "&Exit";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(237, 60);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 34);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tmWait
            // 
            this.tmWait.Interval = 500;
            this.tmWait.Tick += new System.EventHandler(this.tmWait_Tick);
            // 
            // frmExit
            // 
            this.AcceptButton = this.cmdExit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(324, 106);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmExit_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
