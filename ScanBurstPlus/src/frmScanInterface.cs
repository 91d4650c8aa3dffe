/*
 * Collects a batch of page images from a scanner or a folder, or reopens an existing batch for
 * splitting QC, and shows each page as a Thumbnail in a scrolling grid. The constructor picks the
 * mode, Load creates the shared DraggingBand, and Shown starts the work by creating a
 * ScanFromFolder or ScanFromDevice that owns the batch. Pages are read from the Batch List section
 * of the batch's .ini file, at working folder + guid + \ + guid + .ini. With the interface shown,
 * Continue, Accept and Discard act on the grid; without it, a frmNoInterface dialog offers the
 * same choices after each pass.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ScanBurstPlus
{
	/// <summary>
	/// Summary description for frmScanInterface.
	/// </summary>
	public class frmScanInterface : System.Windows.Forms.Form
	{
		/// <summary>
		/// Gap in pixels between thumbnails and around the edge of the grid; DisplayThumbnails uses
		/// it for both Left and Top.
		/// </summary>
		private int                 _margin                 = 5;
        /// <summary>
        /// Selects which acquirer the rest of the form talks to: true means SFF and is set only by
        /// the constructor that takes a scan folder; false means SFD.
        /// </summary>
        private bool                _FromFolder             = false;
        private string              _ScanFolder             = "";
        private string              _JobID                  = "";
        private string              _WorkingFolder          = "";
        private bool                _QCMode                 = false;
        /// <summary>
        /// A single DraggingBand, created in Load and handed to every Thumbnail, so all thumbnails
        /// on the form share it.
        /// </summary>
        private DraggingBand        DB;
        /// <summary>
        /// SFF and SFD are created in Shown by ScanFromFolder or ScanFromScanner. AddFiles,
        /// AcceptBatch and DiscardTheBatch dereference whichever one matches _FromFolder, so they
        /// rely on Shown having run first. In QC mode neither is created, which is why that
        /// constructor hides Continue, Accept and Discard.
        /// </summary>
        private ScanFromFolder      SFF;
        private ScanFromDevice      SFD;
        /// <summary>
        /// Section name in BatchFile.ini whose STATUS Apply updates; it is also passed to each
        /// banded Thumbnail.
        /// </summary>
        private string _batchnumber = "";
        /// <summary>
        /// In QC mode this names both the batch folder under the working folder and that folder's
        /// .ini file.
        /// </summary>
        private string _BatchID = "";
        /// <summary>
        /// When false, the grid is not used: the form shrinks to a small window and each pass ends
        /// in the frmNoInterface dialog instead.
        /// </summary>
        private bool _showinterface = true;
        private System.Windows.Forms.Button frmDiscard;
        private System.Windows.Forms.Button frmAccept;
        private System.Windows.Forms.Button frmContinue;

        /// <summary>
        /// The form adds only Thumbnail controls to this panel. Its control count is the number of
        /// pages on screen, which drives grid placement and is passed to AcceptBatch as the page
        /// count.
        /// </summary>
        private System.Windows.Forms.Panel panelThumbnails;
        private System.Collections.Generic.List<System.Drawing.Image> _Images         = new System.Collections.Generic.List<System.Drawing.Image>();
        
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdApply;
        public System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanInterface));
			this.panel1 = new System.Windows.Forms.Panel();
			this.frmDiscard = new System.Windows.Forms.Button();
			this.frmAccept = new System.Windows.Forms.Button();
			this.frmContinue = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdApply = new System.Windows.Forms.Button();
			this.panelThumbnails = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.frmDiscard);
			this.panel1.Controls.Add(this.frmAccept);
			this.panel1.Controls.Add(this.frmContinue);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.cmdApply);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 530);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(833, 58);
			this.panel1.TabIndex = 0;
			// 
			// frmDiscard
			// 
			this.frmDiscard.Location = new System.Drawing.Point(746, 12);
			this.frmDiscard.Name = "frmDiscard";
			this.frmDiscard.Size = new System.Drawing.Size(75, 34);
			this.frmDiscard.TabIndex = 2;
			this.frmDiscard.Text = "&Discard";
			this.frmDiscard.UseVisualStyleBackColor = true;
			this.frmDiscard.Click += new System.EventHandler(this.frmDiscard_Click);
			// 
			// frmAccept
			// 
			this.frmAccept.Location = new System.Drawing.Point(665, 12);
			this.frmAccept.Name = "frmAccept";
			this.frmAccept.Size = new System.Drawing.Size(75, 34);
			this.frmAccept.TabIndex = 1;
			this.frmAccept.Text = "&Accept";
			this.frmAccept.UseVisualStyleBackColor = true;
			this.frmAccept.Click += new System.EventHandler(this.frmAccept_Click);
			// 
			// frmContinue
			// 
			this.frmContinue.Location = new System.Drawing.Point(12, 12);
			this.frmContinue.Name = "frmContinue";
			this.frmContinue.Size = new System.Drawing.Size(75, 34);
			this.frmContinue.TabIndex = 0;
			this.frmContinue.Text = "&Continue";
			this.frmContinue.UseVisualStyleBackColor = true;
			this.frmContinue.Click += new System.EventHandler(this.frmContinue_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(746, 12);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 34);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdApply
			// 
			this.cmdApply.Location = new System.Drawing.Point(665, 12);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.Size = new System.Drawing.Size(75, 34);
			this.cmdApply.TabIndex = 3;
			this.cmdApply.Text = "&Apply";
			this.cmdApply.UseVisualStyleBackColor = true;
			this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
			// 
			// panelThumbnails
			// 
			this.panelThumbnails.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelThumbnails.Location = new System.Drawing.Point(0, 0);
			this.panelThumbnails.Name = "panelThumbnails";
			this.panelThumbnails.Size = new System.Drawing.Size(833, 530);
			this.panelThumbnails.TabIndex = 1;
			this.panelThumbnails.Click += new System.EventHandler(this.panelThumbnails_Click);
			this.panelThumbnails.MouseEnter += new System.EventHandler(this.panelThumbnails_MouseEnter);
			// 
			// frmScanInterface
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(833, 588);
			this.ControlBox = false;
			this.Controls.Add(this.panelThumbnails);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScanInterface";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Acquiring Images";
			this.Load += new System.EventHandler(this.frmScanInterface_Load);
			this.Shown += new System.EventHandler(this.frmScanInterface_Shown);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for scanning from a device; leaving _FromFolder false makes Shown call
		/// ScanFromScanner.
		/// </summary>
		public frmScanInterface(string JobID         ,
                                string WorkingFolder ,
                                bool ShowInterface )
		{

            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            #region Constructor Code
            _FromFolder                 = false;
            _JobID                      = JobID;
            _WorkingFolder              = WorkingFolder;
            //
            cmdApply.Visible             = false;
            cmdCancel.Visible            = false;
            _showinterface              = ShowInterface;
            if (_showinterface)
            {
                // Height is assigned twice, and the later value, 626, is the one the form keeps.
                this.Height                 = 839;
                this.Height                 = 626;
                panel1.Visible              = true;
            }
            else
            {
                // Without the interface the form is cut to 285 by 141 and the button bar is
                // hidden, since choices are then made in frmNoInterface.
                this.Width                  = 285;
                this.Height                 = 141;
                panel1.Visible             = false;
            }  

            this.StartPosition          = FormStartPosition.CenterScreen;
            #endregion

		}

        /// <summary>
        /// Constructor for importing from ScanFolder. It matches the scanner constructor apart from
        /// setting _FromFolder and _ScanFolder.
        /// </summary>
        public frmScanInterface(string ScanFolder        , 
                                string JobID             , 
                                string WorkingFolder     ,
                                bool ShowInterface )
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            #region Constructor Code
            _FromFolder                 = true;
            _ScanFolder                 = ScanFolder;
            _JobID                      = JobID;
            _WorkingFolder              = WorkingFolder;
            //
            cmdApply.Visible             = false;
            cmdCancel.Visible            = false;
            _showinterface              = ShowInterface;
            if (_showinterface)
            {
                this.Height                 = 839;
                this.Height                 = 626;
                panel1.Visible              = true;
            }
            else
            {
                this.Width                  = 285;
                this.Height                 = 141;
                panel1.Visible             = false;
            }
            
            this.StartPosition           = FormStartPosition.CenterScreen;
            #endregion
        }

        /// <summary>
        /// Constructor for Splitting QC, which shows an existing batch with its split marks. Only
        /// Apply and Cancel stay visible.
        /// </summary>
        public frmScanInterface(bool  QCMode            ,
                                string JobID            ,
                                string WorkingFolder    ,
                                string BatchID          ,
                                string batchnumber      )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            #region Constructor Code
            _QCMode                      = QCMode;
            this.Text                   = "Splitting QC";
            _FromFolder                 = false;
            _JobID                      = JobID;
            _WorkingFolder              = WorkingFolder;
            _BatchID                    = BatchID;
            //
            cmdApply.Visible             = true;
            cmdCancel.Visible            = true;
            frmAccept.Visible           = false;
            frmContinue.Visible         = false;
            frmDiscard.Visible          = false;
            _batchnumber                = batchnumber;
            //
            if (_showinterface)
            {
                // _showinterface is not set in this constructor and keeps its field value of true,
                // so QC mode always takes this full-size branch.
                this.Height                 = 839;
                this.Height                 = 626;
                panel1.Visible              = true;
            }
            else
            {
                this.Width                  = 285;
                this.Height                 = 141;
                panel1.Visible              = false;
            }
            
            this.StartPosition          = FormStartPosition.CenterScreen;
            #endregion
        }


        /// <summary>
        /// Add files to the scan directory, addinng a thumbnail for each file
        /// </summary>
        private void AddFiles()
        {
            // Each call adds pages to the same batch. With the interface, the grid is appended to
            // without clearing, and DisplayThumbnails skips pages that are already shown.
            if (_FromFolder)
            {
                // If the folder dialog is not confirmed, nothing is copied, but the display or the
                // dialog below still runs on the current batch.
                if (SFF.OpenDialog())
                {
                    SFF.CopyFiles();
                }

                if (_showinterface)
                {
                    DisplayThumbnails(false , SFF.BatchGuid , false);
                }
                else
                {
                    // The page count offered in the dialog is the number of entries in the batch's
                    // Batch List section.
                    StringCollection batchlist = INIWrapper.GetINISection(_WorkingFolder                     + 
                                                                          SFF.BatchGuid                      + 
                                                                          @"\"                               + 
                                                                          SFF.BatchGuid                      + 
                                                                          ".ini" , "Batch List");          
                    frmNoInterface FNI = new frmNoInterface();
                    FNI.label1.Text = batchlist.Count.ToString() + " page(s) in the batch. Please select batch option.";
                    // An empty batch cannot be accepted, so the dialog's Accept button is
                    // disabled.
                    if (batchlist.Count == 0)
                    {
                        FNI.cmdAccept.Enabled = false;
                    }
                   
                    using (FNI) FNI.ShowDialog();

                    // The dialog leaves its choice in clsGeneral.NoInterfaceResponse: 1 accepts, 2
                    // adds more pages and 3 discards. Any other value leaves the form open with
                    // nothing done.
                    switch (clsGeneral.NoInterfaceResponse)
                    {
                        case 1:
                            // The form closes only when the acquirer reports that the accept
                            // succeeded; otherwise it stays open.
                            if (SFF.AcceptBatch(batchlist.Count))
                            {
                                 Close();
                            }
                            break;
                        case 2:
                            // Choosing to add more recurses, so each further pass nests one more
                            // AddFiles call until the user accepts or discards.
                            AddFiles();
                            break;
                        case 3:
                            DiscardTheBatch();
                            break;
                    }
                }
            }
            else
            {
                // The device branch calls ScanAndSaveOnePage on each pass, then follows the same
                // display-or-dialog steps as the folder branch.
                SFD.ScanAndSaveOnePage();

                if (_showinterface)
                {
                    DisplayThumbnails(false , SFD.BatchGuid , false);
                }
                else
                {
                    StringCollection batchlist = INIWrapper.GetINISection(_WorkingFolder                     + 
                                                                          SFD.BatchGuid                      + 
                                                                          @"\"                               + 
                                                                          SFD.BatchGuid                      + 
                                                                          ".ini" , "Batch List");          
                    frmNoInterface FNI = new frmNoInterface();
                    FNI.label1.Text = batchlist.Count.ToString() + " page(s) in the batch. Please select batch option.";
                    if (batchlist.Count == 0)
                    {
                        FNI.cmdAccept.Enabled = false;
                    }
                   
                    using (FNI) FNI.ShowDialog();

                    switch (clsGeneral.NoInterfaceResponse)
                    {
                        case 1:
                            if (SFD.AcceptBatch(batchlist.Count))
                            {
                                 Close();
                            }
                            break;
                        case 2:
                            AddFiles();
                            break;
                        case 3:
                            DiscardTheBatch();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Display the thumbnails
        /// </summary>
        private void DisplayThumbnails(bool CleanPanel , string batchGuid , bool ShowBanding)
        {
            string barcode      = "";
            string imagefile    = "";
            int    banding      = 0;

            #region Clean the panel
            // Only the first display clears the panel. AddFiles passes false so that existing
            // thumbnails, and the numbering counted from them, are kept.
            if (CleanPanel)
            {
                //
                // Clean out the control items
                // otherwise items get added to the end of the control list
                //
                while (panelThumbnails.Controls.Count > 0)
                {
                    //try to remove the found control and use try to stop any troubles
                    try
                    {
                        Thumbnail TN = panelThumbnails.Controls[0] as Thumbnail;
                        TN.Dispose();
                        panelThumbnails.Controls.Remove(TN);
                    } catch{}
                }

            }
            #endregion

            // A value of -1 marks that the column count has not been computed yet; it is set from
            // the first thumbnail that loads.
            int numberAcross = -1;

            // Each Batch List entry has the form number=filename. The number is the page key that
            // is also looked up in Barcode List and Split List.
            StringCollection batchlist = INIWrapper.GetINISection(_WorkingFolder  + 
                                                                  batchGuid                  + 
                                                                  @"\"                               + 
                                                                  batchGuid                  + 
                                                                  ".ini" , "Batch List");

            
            // Display position passed to each thumbnail, counted on from the thumbnails already in
            // the panel (1 with a clean panel). It is not advanced for pages that fail to load, so
            // the shown numbers stay consecutive.
            int imageNumber = panelThumbnails.Controls.Count + 1;
            foreach (string bl in batchlist)
            {

                // Only pages whose key is greater than the current thumbnail count are added. For
                // example, with 3 thumbnails shown and keys 1 to 5 in the list, keys 1 to 3 are
                // skipped, and 4 and 5 are added, raising the count to 5. An entry without =, a
                // non-numeric key or a key above 32767 throws here.
                if (Convert.ToInt16(bl.Substring(0,bl.IndexOf("="))) > panelThumbnails.Controls.Count)
                {
                   // The barcode is read for every page, but it reaches the thumbnail only in the
                   // banding branch.
                   barcode = INIWrapper.GetINIValue(_WorkingFolder      + 
                                                    batchGuid                  + 
                                                    @"\"                               + 
                                                    batchGuid                  + 
                                                    ".ini" , 
                                                    "Barcode List"             , 
                                                    bl.Substring(0,bl.IndexOf("=")));
                   // The image path is the batch folder plus the file name after the =.
                   imagefile = _WorkingFolder + batchGuid + @"\" + bl.Substring(bl.IndexOf("=")+1);

                   Thumbnail TN = null;
                   try
                   {
                       
                       // Without banding, the thumbnail gets band 0 and empty barcode, .ini path
                       // and batch number.
                       if (!ShowBanding)
                       {
                                        
                           TN = new Thumbnail(imagefile     ,
                                    0             , 
                                    "",
                                    imageNumber   , 
                                    DB            ,
                                    "",
                                    "");
                       }
                       else
                       {
                           // In QC mode batchGuid and _BatchID are the same batch, so the split mark
                           // is read for the same page key as the image.
                           banding = Convert.ToInt16(INIWrapper.GetINIValue(_WorkingFolder      + 
                                                                            _BatchID                    + 
                                                                            @"\"                               + 
                                                                            _BatchID                    + 
                                                                            ".ini" , 
                                                                            "Split List"             , 
                                                                            bl.Substring(0,bl.IndexOf("="))));

                           // Banded thumbnails also receive the batch .ini path and the batch
                           // number, along with the split mark read above.
                           TN = new Thumbnail(imagefile     ,
                                    banding             , 
                                    barcode             ,
                                    imageNumber         , 
                                    DB                  ,
                                    _WorkingFolder      + 
                                        _BatchID          + 
                                        @"\"              + 
                                        _BatchID          + 
                                        ".ini",
                                    _batchnumber);
                       }


                   } catch (System.OutOfMemoryException)
                   {
                       // A page whose Thumbnail construction throws OutOfMemoryException is
                       // skipped: nothing is added, and imageNumber is not advanced.
                       TN = null;
                       continue;
                   }



                   //
                   // set the command number across proporationally from the
                   // width of the containing panel based on the width of the
                   // thumbnails (just set it once)
                   //
                   
                   if (numberAcross < 0)
                   {
                       // The column count is the panel width divided by the first thumbnail's
                       // width, in whole numbers. For example, 833 / 150 gives 5 columns, and
                       // every later placement uses that figure.
                       numberAcross = panelThumbnails.Width / TN.Width;
                   }

                   // Position follows from how many thumbnails are already in the panel: column =
                   // count % numberAcross and row = count / numberAcross. With 5 across and 6
                   // already placed, the next one goes in column 1, row 1, so Left = 5 + (150 + 5)
                   // × 1 = 160 for a 150-wide thumbnail.
                   TN.Left = _margin + ((TN.Width  + _margin) * (panelThumbnails.Controls.Count % numberAcross));
                   TN.Top  = _margin + ((TN.Height + _margin) * (panelThumbnails.Controls.Count / numberAcross));

                   // Adding the thumbnail after positioning it raises the count, which moves the
                   // next thumbnail one cell on.
                   panelThumbnails.Controls.Add(TN);

                   imageNumber = imageNumber + 1;
                }
            }

            // Turns on scrolling so that rows placed below the panel's visible height can be
            // reached.
            panelThumbnails.AutoScroll = true;
        }

        #endregion

        #region Events
		/// <summary>
		/// Focus the cursor on the panel when it is clicked
		/// to allow the keyboard shortcuts to work
		/// </summary>
		private void panelThumbnails_Click(object sender, System.EventArgs e)
		{
		    panelThumbnails.Focus();
		}

        /// <summary>
        /// Focus the cursor on the panel when the mouse enters
        /// to allow the keyboard shortcuts to work
        /// </summary>
        private void panelThumbnails_MouseEnter(object sender, System.EventArgs e)
        {
             panelThumbnails.Focus();
        }

        /// <summary>
        /// Once the window is shown: the batch for Splitting QC, or the first scanned or imported pages.
        /// </summary>
        private void frmScanInterface_Shown(object sender, System.EventArgs e)
        {

            #region Startup Process
            // Paints the form before acquisition starts, because the work below runs synchronously
            // in this handler and blocks further painting.
            this.Refresh();
            
            

            //
            // If we are in QC Mode
            //
            if (_QCMode)
            {
                //
                // Start QC Mode
                //
                DisplayThumbnails(true,_BatchID,true);
            }
            else if (_FromFolder)
            {
                ScanFromFolder();
            }
			else
            {

               ScanFromScanner();
            }
            #endregion
        }


        /// <summary>
        /// Scan using files in the specified folder
        /// </summary>
        private void ScanFromFolder()
        {
            // The acquirer is created here rather than in the constructor, so it exists only once
            // the form has been shown.
            SFF = new ScanFromFolder(_ScanFolder, _JobID,  _WorkingFolder);
            SFF.Initialise();
            // Files are copied only if the folder dialog is confirmed; the batch is displayed
            // either way.
            if (SFF.OpenDialog())
            {
                clsGeneral.HourGlassOn(this);
                SFF.CopyFiles();
                clsGeneral.HourGlassOff(this);
            }


            if (_showinterface)
            {
                #region Scan with interface
                clsGeneral.HourGlassOn(this);
                // The first display clears the panel; later passes from AddFiles append to it.
                DisplayThumbnails(true , SFF.BatchGuid , false);
                clsGeneral.HourGlassOff(this);
                #endregion
            }
            else
            {
                #region Scan without interface
                // This is the same no-interface choice as in AddFiles. Choosing to add more hands
                // off to AddFiles, which repeats the dialog after each pass.
                StringCollection batchlist = INIWrapper.GetINISection(_WorkingFolder                     + 
                                                                      SFF.BatchGuid                      + 
                                                                      @"\"                               + 
                                                                      SFF.BatchGuid                      + 
                                                                      ".ini" , "Batch List");          
                frmNoInterface FNI = new frmNoInterface();
                FNI.label1.Text = batchlist.Count.ToString() + " page(s) in the batch. Please select batch option.";
                if (batchlist.Count == 0)
                {
                    FNI.cmdAccept.Enabled = false;
                }
                   
                using (FNI) FNI.ShowDialog();

                switch (clsGeneral.NoInterfaceResponse)
                {
                    case 1:
                        if (SFF.AcceptBatch(batchlist.Count))
                        {
                            Close();
                        }
                        break;
                    case 2:
                        AddFiles();
                        break;
                    case 3:
                        DiscardTheBatch();
                        break;
                }

                #endregion
            }

        }

        /// <summary>
        /// Scan direct from the scanner
        /// </summary>
        private void ScanFromScanner()
        {

            clsGeneral.HourGlassOn(this);
            // The startup folder is passed with a trailing separator through AddSlash.
            SFD = new ScanFromDevice(_JobID          , 
                                     _WorkingFolder  ,
                                     clsGeneral.AddSlash(Application.StartupPath));

            // The hourglass stays on for the whole first scan, including creating the device
            // acquirer.
            SFD.ScanAndSaveOnePage();
            clsGeneral.HourGlassOff(this);


            if (_showinterface)
            {
                #region Scan with interface
                clsGeneral.HourGlassOn(this);
                DisplayThumbnails(true , SFD.BatchGuid , false);
                clsGeneral.HourGlassOff(this);
                #endregion
            }
            else
            {
                #region Scan without interface
                StringCollection batchlist = INIWrapper.GetINISection(_WorkingFolder      + 
                                                                      SFD.BatchGuid       + 
                                                                      @"\"                + 
                                                                      SFD.BatchGuid       + 
                                                                      ".ini", 
                                                                      "Batch List");
                frmNoInterface FNI = new frmNoInterface();
                FNI.label1.Text = batchlist.Count.ToString() + " page(s) in the batch. Please select batch option.";
                if (batchlist.Count == 0)
                {
                    FNI.cmdAccept.Enabled = false;
                }
                   
                using (FNI) FNI.ShowDialog();

                switch (clsGeneral.NoInterfaceResponse)
                {
                    case 1:
                        if (SFD.AcceptBatch(batchlist.Count))
                        {
                             Close();
                        }
                        break;
                    case 2:
                        AddFiles();
                        break;
                    case 3:
                        DiscardTheBatch();
                        break;
                }
                #endregion
            }
        }

        #endregion

        #region Batch Buttons

        private void frmDiscard_Click(object sender, System.EventArgs e)
        {

            DiscardTheBatch();
        }

        
        /// <summary>
        /// Without the interface, the discard is not confirmed, because the user has already picked
        /// it in frmNoInterface. With the interface, the user must confirm; thumbnails are then
        /// disposed and removed before the acquirer discards the batch and the form closes.
        /// Declining the confirmation leaves both the batch and the form as they were.
        /// </summary>
        private void DiscardTheBatch()
        {

            if (_FromFolder)
            {
                if (!_showinterface)
                {
                    SFF.DiscardBatch();
                    Close();
                }
                else
                {
                    if (clsGeneral.ShowWarningQuestion("Discard this batch?"))
                    {

                        while (panelThumbnails.Controls.Count > 0)
                        {
                            Thumbnail TN = panelThumbnails.Controls[0] as Thumbnail;
                            TN.Dispose();
                            panelThumbnails.Controls.Remove(TN);
                        }

                        SFF.DiscardBatch();
                        Close();
                    }
                }
            }
            else
            {
                if (!_showinterface)
                {
                    SFD.DiscardBatch();
                    Close();
                }
                else
                {
                    if (clsGeneral.ShowWarningQuestion("Discard this batch?"))
                    {
                        while (panelThumbnails.Controls.Count > 0)
                        {
                            Thumbnail TN = panelThumbnails.Controls[0] as Thumbnail;
                            TN.Dispose();
                            panelThumbnails.Controls.Remove(TN);
                        }
                        SFD.DiscardBatch();
                        Close();
                    }
                }
            }


        }

        private void frmContinue_Click(object sender, System.EventArgs e)
        {
            // Continue acquires more pages into the current batch rather than starting a new one.
            AddFiles();
        }

        private void frmAccept_Click(object sender, System.EventArgs e)
        {
            AcceptBatch();
        }

        /// <summary>
        /// The page count passed here is the number of thumbnails shown, which leaves out pages
        /// that failed to load; the no-interface path passes the Batch List count instead. The form
        /// closes only if the acquirer accepts.
        /// </summary>
        private void AcceptBatch()
        {
            if (_FromFolder)
            {
                if (SFF.AcceptBatch(panelThumbnails.Controls.Count))
                {
                    Close();
                }
            }
            else
            {
                if (SFD.AcceptBatch(panelThumbnails.Controls.Count))
                {
                    Close();
                }
            }
        }


        #endregion

        /// <summary>
        /// Cancel closes without writing anything, so the Split List and the batch status stay as
        /// they were.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Apply is reachable only in QC mode, because only the QC constructor makes the button
        /// visible. It rewrites the Split List from the panel, marks the batch in BatchFile.ini,
        /// records when QC was completed and closes the form.
        /// </summary>
        private void cmdApply_Click(object sender, System.EventArgs e)
        {

                  
            string batchFilePath = "";

                #region Clear the existing entries in the Split List section
                // A null key and a null value are passed to empty the section first, so that a key
                // from an earlier apply is not left alongside the new entries.
                INIWrapper.WriteINIValue(_WorkingFolder      + 
                                            _BatchID                    + 
                                            @"\"                        + 
                                            _BatchID                    + 
                                            ".ini" , 
                                            "Split List"                , 
                                            null                        ,
                                            null);
                #endregion
                #region Write the Split List in the batch's .ini file
                // Each entry is written as ImageNumber=BandType; DisplayThumbnails reads this
                // section back as the split mark when banding is shown.
                foreach (Thumbnail tn in panelThumbnails.Controls)
                {    
                    
                    INIWrapper.WriteINIValue(_WorkingFolder      + 
                                                _BatchID                    + 
                                                @"\"                        + 
                                                _BatchID                    + 
                                                ".ini" , 
                                                "Split List"                , 
                                                tn.ImageNumber.ToString()   ,
                                                tn.BandType.ToString());
                } 
                #endregion

                #region Set the status in BatchFile.ini to Ready for Export
                // BatchFile.ini sits in the application's startup folder, with one section per
                // batch number.
                batchFilePath = Application.StartupPath;
                batchFilePath = clsGeneral.AddSlash(batchFilePath) + "BatchFile.ini";


                INIWrapper.WriteINIValue(batchFilePath, _batchnumber, "STATUS", "Ready for Image Export");

                #endregion

            // The completion time is written in local time in the format yyyy-MM-dd HH:mm:ss.
            INIWrapper.WriteINIValue(_WorkingFolder      + 
                                        _BatchID                    + 
                                        @"\"                        + 
                                        _BatchID                    + 
                                        ".ini" , 
                                        "SPLITTING QC", 
                                        "Completed", 
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            this.Close();
        }

        private void frmScanInterface_Load(object sender, System.EventArgs e)
        {
            // Load runs before Shown, so DB exists before any thumbnail is created.
            DB = new DraggingBand();
        }
	}
}
