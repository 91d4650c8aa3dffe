using System;

namespace ScanBurstPlus
{
    /// <summary>
    /// The page numbers a document band runs from and to.
    /// </summary>
    public class DraggingArgs : EventArgs
    {
        private int _start = 0;
        private int _end = 0;

        /// <summary>
        /// Constructor to create an instance of this class.
        /// </summary>
        /// <param name="start">Page number of the first page of the band.</param>
        /// <param name="end">Page number of the last page of the band.</param>
        public DraggingArgs(int start, int end)
        {
            _start = start;
            _end = end;
        }

        /// <summary>
        /// Gets the page number the band starts on.
        /// </summary>
        public int StartImage()
        {
            return _start;
        }

        /// <summary>
        /// Gets the page number the band ends on.
        /// </summary>
        public int EndImage()
        {
            return _end;
        }
    }

    /// <summary>
    /// Shared by all thumbnails of one batch: turns their clicks into document bands and passes
    /// them on to every thumbnail.
    /// </summary>
    public class DraggingBand
    {
        #region Delegates and events
        public delegate void ChangingHandler(object sender, DraggingArgs DA);
        public delegate void ChangingHandlerR(object sender, DraggingArgs DA);

        /// <summary>
        /// Raised when a band is complete (second left click), with its start and end page.
        /// </summary>
        public event ChangingHandler Change;

        /// <summary>
        /// Raised on a right click; thumbnails are subscribed in page order, so each adds its mark
        /// to the batch layout in that order.
        /// </summary>
        public event ChangingHandlerR ChangeR;
        #endregion

        // Page of the first left click of a band; pages are numbered from 1, so 0 means no band
        // has been started.
        private int _start = 0;

        #region Methods
        /// <summary>
        /// A first left click marks the start page of a band, the next one its end page. The band
        /// is then passed on as it was clicked: the thumbnails make a page clicked twice a
        /// single-page document and ignore a band that runs backwards.
        /// </summary>
        /// <param name="number">Page number of the clicked thumbnail.</param>
        public void LeftClickTN(int number)
        {
            if (_start == 0)
            {
                _start = number;
                return;
            }

            DraggingArgs da = new DraggingArgs(_start, number);
            _start = 0;

            if (Change != null)
            {
                Change(this, da);
            }
        }

        /// <summary>
        /// Asks every thumbnail for its mark at once; a band being clicked is left as it is.
        /// </summary>
        /// <param name="number">Page number of the clicked thumbnail.</param>
        public void RightClickTN(int number)
        {
            if (ChangeR != null)
            {
                ChangeR(this, new DraggingArgs(number, number));
            }
        }
        #endregion
    }
}
