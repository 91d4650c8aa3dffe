/*
 * Returns one of three batch choices to the caller through clsGeneral.NoInterfaceResponse. The
 * constructor presets the Discard value, and each button overwrites it and closes. The caller
 * should therefore read the value only after the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanBurstPlus
{
    /// <summary>
    /// Batch decision when scanning without the interface. The caller fills in label1, disables
    /// cmdAccept for an empty batch and reads the choice from clsGeneral.NoInterfaceResponse:
    /// 1 Accept, 2 Continue, 3 Discard.
    /// </summary>
    public class frmNoInterface : System.Windows.Forms.Form
    {
        /// <summary>
        /// label1 and cmdAccept are public so the caller can set the message and the button's state
        /// before showing the dialog.
        /// </summary>
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button cmdAccept;
        private System.Windows.Forms.Button cmdContinue;
        private System.Windows.Forms.Button cmdDiscard;

        private System.ComponentModel.IContainer components = null;

        public frmNoInterface()
        {
            InitializeComponent();
            // Closing the dialog without a choice (Escape or the title bar) counts as Discard,
            // so a choice left over from an earlier dialog is never acted on again.
            clsGeneral.NoInterfaceResponse = 3;
        }

        private void cmdAccept_Click(object sender, System.EventArgs e)
        {
            // The caller acts on these numbers, so the values 1, 2 and 3 must stay in step with
            // the caller's reading of NoInterfaceResponse.
            clsGeneral.NoInterfaceResponse = 1;
            Close();
        }

        private void cmdContinue_Click(object sender, System.EventArgs e)
        {
            clsGeneral.NoInterfaceResponse = 2;
            Close();
        }

        private void cmdDiscard_Click(object sender, System.EventArgs e)
        {
            // Also reached by Escape, since CancelButton is cmdDiscard; it stores the same value
            // the constructor preset.
            clsGeneral.NoInterfaceResponse = 3;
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
            this.cmdAccept = new System.Windows.Forms.Button();
            this.cmdContinue = new System.Windows.Forms.Button();
            this.cmdDiscard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select batch option.";
            // 
            // cmdAccept
            // 
            this.cmdAccept.Location = new System.Drawing.Point(75, 60);
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.Size = new System.Drawing.Size(75, 34);
            this.cmdAccept.TabIndex = 1;
            this.cmdAccept.Text = "&Accept";
            this.cmdAccept.UseVisualStyleBackColor = true;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // cmdContinue
            // 
            this.cmdContinue.Location = new System.Drawing.Point(156, 60);
            this.cmdContinue.Name = "cmdContinue";
            this.cmdContinue.Size = new System.Drawing.Size(75, 34);
            this.cmdContinue.TabIndex = 2;
            this.cmdContinue.Text = "C&ontinue";
            this.cmdContinue.UseVisualStyleBackColor = true;
            this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
            // 
            // cmdDiscard
            // 
            this.cmdDiscard.Location = new System.Drawing.Point(237, 60);
            this.cmdDiscard.Name = "cmdDiscard";
            this.cmdDiscard.Size = new System.Drawing.Size(75, 34);
            this.cmdDiscard.TabIndex = 3;
            this.cmdDiscard.Text = "&Discard";
            this.cmdDiscard.UseVisualStyleBackColor = true;
            this.cmdDiscard.Click += new System.EventHandler(this.cmdDiscard_Click);
            // 
            // frmNoInterface
            // 
            this.AcceptButton = this.cmdAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdDiscard;
            this.ClientSize = new System.Drawing.Size(324, 106);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.cmdContinue);
            this.Controls.Add(this.cmdDiscard);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNoInterface";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Option";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
