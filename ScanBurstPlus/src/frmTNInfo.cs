/*
 * Shows read-only details of one page as a tree with Batch, Document and Page Information
 * sections, and lists the barcodes found and matched under the page. The constructor only stores
 * the values it is given, and the tree is built when the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScanBurstPlus
{
	/// <summary>
	/// Summary description for frmTNInfo.
	/// </summary>
	public class frmTNInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView1;
		private string _BatchNumber;
		private string _BatchPages;
		private string _Documents;
		private string _DocumentNumber;
		private string _DocumentPages;
		private string[] _BarcodesFound;
		private string[] _BarcodesMatched;
		private string _PageNumber;
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(248, 276);
			this.treeView1.TabIndex = 0;
			// 
			// frmTNInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(248, 276);
			this.Controls.Add(this.treeView1);
			this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTNInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Information";
			this.Load += new System.EventHandler(this.frmTNInfo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public frmTNInfo(string BatchNumber      ,
					string BatchPages       ,
					string Documents        ,
					string DocumentNumber   ,
					string DocumentPages    ,
					string[] BarcodesFound    ,
					string[] BarcodesMatched  ,
					string PageNumber )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            #region Constructor Code
			_BatchNumber    = BatchNumber   ;
			_PageNumber     = PageNumber    ;
			_BatchPages     = BatchPages    ;
			_Documents      = Documents     ;
			_DocumentNumber = DocumentNumber;
			_DocumentPages  = DocumentPages ;
			_BarcodesFound  = BarcodesFound  ;
			_BarcodesMatched= BarcodesMatched;
            #endregion
		}

		private void frmTNInfo_Load(object sender, System.EventArgs e)
		{
			LoadTreeView();
		}

		private void LoadTreeView()
		{
			// batchnode keeps the first root so that it can be selected after the later sections
			// have been added.
			TreeNode n = treeView1.Nodes.Add("Batch");
			TreeNode batchnode = n;
			
			n.Nodes.Add("Number: " + _BatchNumber);
			n.Nodes.Add("Batch Pages: " + _BatchPages);
			n.Nodes.Add("Page Number: " + _PageNumber);
			n.Nodes.Add("Documents: " + _Documents);

			n           = treeView1.Nodes.Add("Document");
			n.Nodes.Add("Document Number: " + _DocumentNumber);
			n.Nodes.Add("Document Pages: " + _DocumentPages);

			n = treeView1.Nodes.Add("Page Information");


			// The last element of each barcode array is neither counted nor listed. For example,
			// an array of 3 shows a count of 2 and entries 1 and 2.
			TreeNode n2 = n.Nodes.Add("Barcodes Found: " + (_BarcodesFound.Length - 1).ToString());

			for (int i = 0; i <= _BarcodesFound.Length - 2; i++)
			{
				n2.Nodes.Add((i+1).ToString() + ": " + _BarcodesFound[i]);
			}

			n2 = n.Nodes.Add("Barcodes Matched: " + (_BarcodesMatched.Length - 1).ToString());
			for (int i = 0; i <= _BarcodesMatched.Length - 2; i++)
			{
				n2.Nodes.Add((i+1).ToString() + ": "+ _BarcodesMatched[i]);
			}
			// After expanding everything, the Batch node is selected so that the view starts at
			// the top of the tree.
			treeView1.ExpandAll();
			treeView1.SelectedNode = batchnode;

		}
	}
}
