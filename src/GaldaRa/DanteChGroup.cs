/*
 * A WinForms control that stands for one inclusive, zero-based channel range inside a
 * DanteDevGroup and draws itself as a collapsible node. Clicking the node icon toggles an extended
 * state and passes it to the owning group. Mouse enter and leave switch the highlight and send the
 * control's location to the group. The group sets a source status code, which shows as an icon
 * only while the node is collapsed. When the control is taller than wide, the label is drawn
 * rotated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    public partial class DanteChGroup : UserControl
    {
        private int nMinCh;
        private int nMaxCh;
        private bool bExtended = false;
        private Font font = null;
        private int nSrcStatus = 0;
        private bool bMouseIn = false;
        private DanteDevGroup pDevGroup = null;

        #region constructor
        public DanteChGroup(DanteDevGroup ptr, int minCh, int maxCh)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            SetFocused(false);
            this.font = SystemFonts.DefaultFont;
            
            this.pDevGroup = ptr;
            this.nMinCh = minCh;
            this.nMaxCh = maxCh;
            // The label is one-based, so minCh 0 and maxCh 7 give "1..8"; OnPaint draws this Name
            // as the label text.
            this.Name = string.Format("{0}..{1}", this.nMinCh + 1, this.nMaxCh + 1);
        }
        #endregion

        #region public methods
        public bool IsInChGroup(int ch)
        {
            // Both bounds are inclusive, so in range 0..7 channels 0 and 7 return true and 8
            // returns false.
            if (ch < this.nMinCh || ch > this.nMaxCh)
                return false;
            return true;
        }

        public bool IsExtended()
        {
            return this.bExtended;
        }
        #endregion

        #region overrides
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);          
            int width = this.Size.Width;
            int height = this.Size.Height;
            Image img1 = this.bExtended ? Properties.Resources.devnode02 : Properties.Resources.devnode01;
            Image img2;
            Brush bckBrush = this.bMouseIn ? Brushes.LightBlue : Brushes.DimGray;
            e.Graphics.FillRectangle(bckBrush, 0, 0, width, height);
            if (width > height)
            {
                e.Graphics.DrawImage(img1, 0, 0, height, height);
                e.Graphics.DrawString(this.Name, this.font, Brushes.WhiteSmoke, height, 3);
                // Every status icon is right-aligned with a 3-pixel margin, using the width of
                // check_on.
                int x = width - Properties.Resources.check_on.Size.Width - 3;
                // Codes 1 to 4 pick an icon; any other code draws none.
                switch (this.nSrcStatus)
                {
                    case 1: img2 = Properties.Resources.check_on; break;
                    case 2: img2 = Properties.Resources.check_peak; break;
                    case 3: img2 = Properties.Resources.check_bad; break;
                    case 4: img2 = Properties.Resources.check_bas; break;
                    default: img2 = null; break;
                }
                if (this.bExtended)
                    img2 = null;
                if(img2 != null)
                    e.Graphics.DrawImage(img2, x, 0, img2.Size.Width, img2.Size.Height);
            }
            else
            {
                e.Graphics.DrawImage(img1, 0, 0, width, width);
                SizeF sz = e.Graphics.MeasureString(this.Name, this.font);
                e.Graphics.TranslateTransform(0f, 0f);
                e.Graphics.RotateTransform(-90f);
                // After the -90° rotation, this position starts the text just below the square
                // icon, which is width pixels high, and the text reads upward.
                e.Graphics.DrawString(this.Name, this.font, Brushes.WhiteSmoke, -sz.Width - width, 3);
                // This stops the rotation from carrying into later drawing on the same Graphics.
                e.Graphics.ResetTransform();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Image img1 = GaldaRa.Properties.Resources.devnode01;
            // The hit test uses the natural size of devnode01 at the top-left corner, not the
            // scaled size that OnPaint draws.
            if (e.X < 0 || e.X > img1.Size.Width)
                return;
            if (e.Y < 0 || e.Y > img1.Size.Height)
                return;
            this.bExtended = !this.bExtended;
            if (this.pDevGroup != null)
                this.pDevGroup.OnClickChGroup(this, this.bExtended);
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetFocused(true);
            // Location is relative to the parent, and the group receives it unchanged.
            if (this.pDevGroup != null)
                this.pDevGroup.ChannelFocusChanged(this.Location, true);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetFocused(false);
            if (this.pDevGroup != null)
                this.pDevGroup.ChannelFocusChanged(this.Location, false);
        }
        #endregion

        #region public functions
        /// <summary>
        /// The constructor also calls this to set the first background color.
        /// </summary>
        public void SetFocused(bool b)
        {
            this.bMouseIn = b;
            this.Invalidate();

        }

        public void SetChSrcStatus(int i)
        {
            this.nSrcStatus = i;
            this.Invalidate();
        }
        #endregion
    }
}
