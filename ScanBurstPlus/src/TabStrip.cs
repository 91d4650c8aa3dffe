using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScanBurstPlus
{
    /// <summary>
    /// A ToolStrip used as a row of tabs. Clicking an enabled TabStripButton makes it SelectedTab
    /// before ItemClicked is raised, so ItemClicked handlers can switch on SelectedTab. Other
    /// items on the strip (plain ToolStripButtons) leave the selection alone.
    /// </summary>
    public class TabStrip : ToolStrip
    {
        #region Fields
        private TabStripButton _selectedTab = null;
        private ToolStripRenderMode _renderStyle = ToolStripRenderMode.ManagerRenderMode;
        private bool _useVisualStyles = true;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the selected tab; setting it marks that button selected and every other
        /// TabStripButton on the strip not selected.
        /// </summary>
        public TabStripButton SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                foreach (ToolStripItem item in Items)
                {
                    TabStripButton tab = item as TabStripButton;
                    if (tab != null)
                    {
                        tab.IsSelected = (tab == value);
                    }
                }
                // The selected font may size the buttons differently.
                PerformLayout();
            }
        }

        /// <summary>
        /// Gets or sets whether the buttons are drawn flipped; kept for the designer, the buttons
        /// are drawn as laid out.
        /// </summary>
        public bool FlipButtons { get; set; }

        /// <summary>
        /// Gets or sets whether the Professional style uses the colors of the visual style (true)
        /// or the system colors (false).
        /// </summary>
        public bool UseVisualStyles
        {
            get { return _useVisualStyles; }
            set
            {
                _useVisualStyles = value;
                ApplyRenderStyle();
            }
        }

        /// <summary>
        /// Gets or sets how the strip is painted.
        /// </summary>
        public ToolStripRenderMode RenderStyle
        {
            get { return _renderStyle; }
            set
            {
                _renderStyle = value;
                ApplyRenderStyle();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A Professional renderer of its own, so the color choice does not reach the other strips
        /// through the shared color table.
        /// </summary>
        private void ApplyRenderStyle()
        {
            if (_renderStyle == ToolStripRenderMode.Professional)
            {
                ProfessionalColorTable colors = new ProfessionalColorTable();
                colors.UseSystemColors = !_useVisualStyles;
                Renderer = new ToolStripProfessionalRenderer(colors);
            }
            else
            {
                RenderMode = _renderStyle;
            }
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            TabStripButton tab = e.ClickedItem as TabStripButton;
            if (tab != null && tab.Enabled)
            {
                SelectedTab = tab;
            }
            base.OnItemClicked(e);
        }

        /// <summary>
        /// Selects a tab clicked without the strip (PerformClick under Mono raises only the
        /// button's Click) and raises ItemClicked for it as a mouse click does.
        /// </summary>
        internal void ClickTab(TabStripButton tab)
        {
            OnItemClicked(new ToolStripItemClickedEventArgs(tab));
        }
        #endregion
    }

    /// <summary>
    /// A tab of a TabStrip. The selected tab is drawn checked, with SelectedTextColor and
    /// SelectedFont; the others show HotTextColor while the mouse is over them.
    /// </summary>
    public class TabStripButton : ToolStripButton
    {
        #region Fields
        private Font _font = null;
        private Font _selectedFont = null;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether this is the selected tab (drawn as the checked state).
        /// </summary>
        public bool IsSelected
        {
            get { return Checked; }
            set
            {
                Checked = value;
                ApplyFont();
            }
        }

        public Color HotTextColor { get; set; }

        public Color SelectedTextColor { get; set; }

        public Font SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                ApplyFont();
            }
        }

        /// <summary>
        /// Sets the font of the tab while it is not selected.
        /// </summary>
        public override Font Font
        {
            set
            {
                _font = value;
                ApplyFont();
            }
        }

        public override Color ForeColor
        {
            get
            {
                if (IsSelected && !SelectedTextColor.IsEmpty)
                {
                    return SelectedTextColor;
                }
                if (!IsSelected && Selected && !HotTextColor.IsEmpty)
                {
                    return HotTextColor;
                }
                return base.ForeColor;
            }
            set { base.ForeColor = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The font is really set, not only returned, so the button is sized for it.
        /// </summary>
        private void ApplyFont()
        {
            base.Font = (IsSelected && _selectedFont != null) ? _selectedFont : _font;
        }

        protected override void OnClick(EventArgs e)
        {
            // A mouse click has already selected the tab through the strip's ItemClicked.
            TabStrip strip = Owner as TabStrip;
            if (strip != null && Enabled && strip.SelectedTab != this)
            {
                strip.ClickTab(this);
            }
            base.OnClick(e);
        }
        #endregion
    }
}
