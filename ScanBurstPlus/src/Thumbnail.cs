using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace ScanBurstPlus
{
    /// <summary>
    /// Class to manage the Thumbnails
    /// </summary>
    public partial class Thumbnail : UserControl
    {
        private int _number = 0;
        private string _batchnumber = "";
        private string _filePath = "";
        private Image _image = null;

        private int _bctype = 0; //0 = none, 1=bc start, 2=bc middle, 3=bc end, 4=bc single

        private DraggingBand _db;
        private string _iniPath = "";


        /// <summary>
        /// Gets the path where the image is saved.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// Gets the value of de BCType
        /// </summary>
        public int BandType
        {
            get { return _bctype; }
        }

        /// <summary>
        /// Gets the number of the image.
        /// </summary>
        public int ImageNumber
        {
            get { return _number; }
        }

        /// <summary>
        /// Method to to get the image.
        /// </summary>
        public Image Image
        {
            get { return _image; }
        }

        /// <summary>
        /// Gets or sets if the batch is Handled.
        /// </summary>
        public bool Handled
        {
            get
            {
                // The handled state lives only in the back color, so any color other than
                // SystemColors.Window reads as handled.
                if (pictureBox.BackColor.Equals(SystemColors.Window) == true)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    pictureBox.BackColor = Color.FromArgb(255, 192, 128);
                    
                }
                else
                {
                    pictureBox.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Constructor to create an instance of this class.
        /// </summary>
        /// <param name="filePath">File of the image of this thumbnail.</param>
        /// <param name="_BCtype">Value of the Band Type for this Thumbnail.</param>
        /// <param name="_barcodeValue">Value of the present Barcode.</param>
        /// <param name="_Number">Page number of this Thumbnail.</param>
        /// <param name="_DB">The instance of the DraggingBand class to manage the drag&drop Bands.</param>
        /// <param name="INIPath">The path of the .INI file.</param>
        /// <param name="BatchNumber">The number of the batch.</param>
        public Thumbnail(string filePath, int _BCtype, string _barcodeValue, int _Number,DraggingBand _DB,string INIPath,string BatchNumber)
        {
            InitializeComponent();
            _iniPath = INIPath;

            _db = _DB;
            // Every thumbnail on the same DraggingBand receives every Change and ChangeR, which is
            // why both handlers compare the band limits with _number.
            _db.Change += new DraggingBand.ChangingHandler(_db_Change);
            _db.ChangeR += new DraggingBand.ChangingHandlerR(_db_ChangeR);

            _number = _Number;

            _batchnumber = BatchNumber;
            
            _bctype = _BCtype;

            _filePath = filePath;
            try
            {
                // Image.FromFile keeps the file open until Dispose and throws OutOfMemoryException
                // for a file GDI+ cannot decode.
                _image = Image.FromFile(_filePath);
            }
            catch (OutOfMemoryException e)
            {
                throw e;
            }


            // The longer side is fitted to the smaller box side (126 with the designer sizes), and
            // multiplying before dividing keeps integer precision. A 2480 x 3508 page becomes 89 x
            // 126, and smaller images keep their size.
            int maxSize = Math.Min(pictureBox.Width, pictureBox.Height);
            int width, height;
            width = _image.Width;
            height = _image.Height;

            if (_image.Width > maxSize || _image.Height > maxSize)
            {
                if (_image.Width > _image.Height)
                {
                    width = maxSize;
                    height = _image.Height * maxSize / _image.Width;
                }
                else
                {
                    width = _image.Width * maxSize / _image.Height;
                    height = maxSize;
                }
            }

            // The picture box gets a scaled copy, never _image itself; StretchImage still
            // stretches that copy to the box.
            pictureBox.Image = new Bitmap(_image, width, height);
        }

        //this event is fired when the process of "PrintTN" is completed. Transmitting data about the batch
        void _db_ChangeR(object sender, DraggingArgs DA)
        {
            // These counters only grow here. A document is counted once, at its start (1) or
            // single (4) page. Each page appends its code and "|", so start, middle, end give
            // "1|2|3|".
            clsGeneral._batchpages++;

            if (_bctype == 1 || _bctype == 4)
            {
                clsGeneral._batchdocuments++;
            }

            clsGeneral._batchlayout = clsGeneral._batchlayout + _bctype.ToString() + "|";
        }

        //this event is fired every time an event "change" occurs in the drag&drop class. In this way the colors of the Thumbnails will be managed (if there is a new band, or if a band was deleted).
        void _db_Change(object sender, DraggingArgs DA)
        {
            // Pages of type 0 never join a band. Later checks overwrite earlier ones, so their
            // order matters: when start equals end, the page becomes 1, then 3, and finally 4.
            if (_bctype == 0)
            {
                return;
            }

            if (DA.StartImage() > DA.EndImage())
            {
                return;
            }
            
            if (_number == DA.StartImage())
            {
                //single or start
                _bctype = 1;
                this.Refresh();
            }
            // The page just before the band closes the previous document: a middle becomes an end
            // and a start becomes a single. Page 1 becomes a single.
            if (_number == DA.StartImage() - 1)
            {
                //delete or end
                if (_number == 1)
                {
                    _bctype = 4;
                    this.Refresh();
                }
                if (_bctype == 2)
                {
                    _bctype = 3;
                    this.Refresh();
                }
                if (_bctype == 1)
                {
                    _bctype = 4;
                    this.Refresh();
                }
            }
            // The page just after the band opens the next document: a middle becomes a start and
            // an end becomes a single.
            if (_number == DA.EndImage() + 1)
            {
                //delete or start
                if (_bctype == 2)
                {
                    _bctype = 1;
                    this.Refresh();
                }
                if (_bctype == 3)
                {
                    _bctype = 4;
                    this.Refresh();
                }

            }
            if (_number == DA.EndImage())
            {
                //single or end
                _bctype = 3;
                this.Refresh();
            }
            if (_number > DA.StartImage() && _number < DA.EndImage())
            {
                _bctype = 2;
                this.Refresh();
            }
            if (DA.StartImage() == DA.EndImage())
            {
                if (_number == DA.StartImage())
                {
                    _bctype = 4;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the System.Windows.Forms.UserControl .
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (_image != null)
                {
                    _image.Dispose();
                }

                if (pictureBox.Image != null)
                {
                    pictureBox.Image.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repaints the picture box too, where the band is drawn: Mono's Refresh of this control
        /// leaves its children as they were.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            pictureBox.Refresh();
        }

        private void pictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Half-transparent rectangles run past the box edges where the band continues, so
            // neighbouring thumbnails join into one band. A start opens right, a middle both ways,
            // an end left, and a single stays inside.
            System.Drawing.Color myColor = Color.FromArgb(127, Color.OrangeRed.R, Color.OrangeRed.G, Color.OrangeRed.B);
            Pen myPen = new Pen(myColor);

            myPen.Width = 8;
            myPen.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;

            if (this._bctype == 2)
            {
                System.Drawing.Graphics formGraphics = e.Graphics;
                formGraphics.DrawRectangle(myPen, new Rectangle(-5, 40, 140, 86));
            }
            if (this._bctype == 1)
            {
                System.Drawing.Graphics formGraphics = e.Graphics;
                formGraphics.DrawRectangle(myPen, new Rectangle(40, 40, 90, 86));
            }
            if (this._bctype == 3)
            {
                System.Drawing.Graphics formGraphics = e.Graphics;
                formGraphics.DrawRectangle(myPen, new Rectangle(-5, 40, 91, 86));
            }
            if (this._bctype == 4)
            {
                System.Drawing.Graphics formGraphics = e.Graphics;
                formGraphics.DrawRectangle(myPen, new Rectangle(20, 40, 86, 86));    
            }

            myPen.Dispose();
        }

        private void pictureBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            char[] separatorDouble = new char[] { '|', '\\' };

            if (e.Button == MouseButtons.Left)
            {
                //handled
                this._db.LeftClickTN(this._number);
            }
            if (e.Button == MouseButtons.Right)
            {
                // _db_ChangeR only adds to these values, so they are cleared before RightClickTN.
                // sa_Docs below is sized from _batchdocuments as it stands after that call.
                clsGeneral._batchpages = 0;
                clsGeneral._batchdocuments = 0;
                clsGeneral._batchlayout = "";

                this._db.RightClickTN(this._number);

                
                //process to get the current imagenumber
                string[] sa_Docs = new string[clsGeneral._batchdocuments];
                int currentimage = 0;
                int i_Docs = 0;

                try
                {
                    string[] sa_layout = clsGeneral._batchlayout.Split(separatorDouble);

                    // Stopping at Length - 2 skips the empty item after the trailing "|". Codes 1
                    // and 2 add a page to the current document, 3 and 4 close it, and 0 adds
                    // nothing, so "1|2|3|4|" gives sa_Docs {"3", "1"}. A code that will not parse
                    // throws into the catch below.
                    for (int w = 0; w <= sa_layout.Length - 2; w++)
                    {
                        if (Convert.ToInt16(sa_layout[w]) == 1)
                        {
                            currentimage++;
                            sa_Docs[i_Docs] = currentimage.ToString();
                        }
                        if (Convert.ToInt16(sa_layout[w]) == 4)
                        {
                            currentimage++;
                            sa_Docs[i_Docs] = currentimage.ToString();
                            currentimage = 0;
                            i_Docs++;
                        }
                        if (Convert.ToInt16(sa_layout[w]) == 2)
                        {
                            currentimage++;
                            sa_Docs[i_Docs] = currentimage.ToString();
                        }
                        if (Convert.ToInt16(sa_layout[w]) == 3)
                        {
                            currentimage++;
                            sa_Docs[i_Docs] = currentimage.ToString();
                            currentimage = 0;
                            i_Docs++;
                        }
                    }

                    string TEMPbarcodematchlist = INIWrapper.GetINIValue(this._iniPath, "Barcode Match List", this._number.ToString());
                    string TEMPbarcodelist = INIWrapper.GetINIValue(this._iniPath, "Barcode List", this._number.ToString());

                    if(TEMPbarcodematchlist == null)
                    {
                        TEMPbarcodematchlist = "";
                    }
                    if(TEMPbarcodelist==null)
                    {
                        TEMPbarcodelist = "";
                    }
                    
                    
                    string[] match = TEMPbarcodematchlist.Split(separatorDouble);
                    string[] barcode = TEMPbarcodelist.Split(separatorDouble);



                    //search for document
                    int i_cur = 0;
                    int i_old = 0;
                    int i_curdoc = 0;
                    int i_docpages = 0;

                    // Running totals of document page counts locate this page. With {"3", "1"},
                    // page 4 falls in document 2, which has 1 page. Setting w past the end leaves
                    // the loop, and with no match both values stay 0.
                    for (int w = 0; w <= sa_Docs.Length - 1; w++)
                    {
                        i_cur = i_cur + Convert.ToInt16(sa_Docs[w]);
                        if (this._number >= i_old && this._number <= i_cur)
                        {
                            i_curdoc = w + 1;
                            i_docpages = Convert.ToInt16(sa_Docs[w]);
                            w = sa_Docs.Length;
                        }
                        else
                        {
                            i_old = i_old + Convert.ToInt16(sa_Docs[w]);
                        }
                    }

                    frmTNInfo newTNI = new frmTNInfo(this._batchnumber, clsGeneral._batchpages.ToString(), clsGeneral._batchdocuments.ToString(), i_curdoc.ToString(), i_docpages.ToString(), barcode, match, this._number.ToString());
                    newTNI.StartPosition = FormStartPosition.Manual;
                    newTNI.Location = new Point(Cursor.Position.X, Cursor.Position.Y);
                    using (newTNI) newTNI.ShowDialog();
                }
                catch (Exception exep)
                {
                    clsGeneral.ShowError(exep.Message + " " + exep.ToString());
                }
            }
        }
        
    }
}
