/*
 * Draws one channel label for a DanteDevGroup and keeps that channel's route source. The layout
 * depends on the control's shape. When it is wider than tall, a square device icon sits on the
 * left, the name is beside it and a status icon is at the right. Otherwise the icon sits on top
 * and the name runs rotated up the column. Hovering highlights the label and reports its Location
 * to the group, and the route string drives the tooltip and is split at '@' into channel and
 * device parts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    public partial class DanteDevChannel : UserControl
    {
        private int nCh = -1;
        private Font font = null;
        /// <summary>
        /// Smaller copy of the default font, created here and released in Dispose together with
        /// pToolTip.
        /// </summary>
        private Font font2 = null;
        private string sRouteSrc = "";
        /// <summary>
        /// Selects the status icon in OnPaint; values 1 to 4 each map to an image and any other
        /// value draws none.
        /// </summary>
        private int nSrcStatus = 0;
        private bool bMouseIn = false;
        private ToolTip pToolTip = null;
        private DanteDevGroup pDevGroup = null;

        public DanteDevChannel(DanteDevGroup ptr, int ch)
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            SetFocused(false);

            font = SystemFonts.DefaultFont;
            font2 = new Font(font.Name, font.Size - 1);
            pDevGroup = ptr;
            nCh = ch;

            pToolTip = new ToolTip();
            pToolTip.AutoPopDelay = 5 * 1000;
            pToolTip.InitialDelay = 1 * 1000;
            pToolTip.ReshowDelay = 500;
            pToolTip.ShowAlways = true;
            // Starts with no tooltip text; SetChSource supplies one once a route source is known.
            pToolTip.SetToolTip(this, null);
        }

        public int Channel
        {
            get { return nCh; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int wi = this.Size.Width;
            int hi = this.Size.Height;

            Size sizeText = e.Graphics.MeasureString(this.Name, font).ToSize();
            Brush brushBack = bMouseIn ? Brushes.LightBlue : Brushes.DimGray;
            Font fontText = font;

            // Text that does not fit beside the square icon switches to the smaller font. For a
            // 201 by 27 control the room is 201 - 27 = 174 pixels, so a name measured wider than
            // 174 uses font2; the vertical case compares against height minus width.
            if (wi > hi && sizeText.Width > wi - hi)
                fontText = font2;
            if (wi < hi && sizeText.Width > hi - wi)
                fontText = font2;

            e.Graphics.FillRectangle(brushBack, 0, 0, wi, hi);

            if (wi > hi)
            {
                e.Graphics.DrawImage(Properties.Resources.devnode03, 0, 0, hi, hi);
                e.Graphics.DrawString(this.Name, fontText, Brushes.WhiteSmoke, hi, 1);

                // The status icon is right-aligned using check_on's width plus a 3 pixel margin,
                // whichever status image is then drawn.
                int x = wi - Properties.Resources.check_on.Size.Width - 3;
                Image img = null;

                switch (nSrcStatus)
                {
                    case 1:
                        img = Properties.Resources.check_on;
                        break;
                    case 2:
                        img = Properties.Resources.check_peak;
                        break;
                    case 3:
                        img = Properties.Resources.check_bad;
                        break;
                    case 4:
                        img = Properties.Resources.check_bas;
                        break;
                    default:
                        img = null;
                        break;
                }

                if (img != null)
                    e.Graphics.DrawImage(img,
                        x, 0,
                        img.Size.Width, img.Size.Height);
            }
            else
            {
                e.Graphics.DrawImage(Properties.Resources.devnode04, 0, 0, wi, wi);
                SizeF sizeTxt = e.Graphics.MeasureString(this.Name, fontText);

                e.Graphics.TranslateTransform(0, 0);
                // After a -90 degree rotation a point (x, y) lands at device (y, -x), so x =
                // -(text width + wi) puts the text's start at device y = text width + wi, reading
                // upward to y = wi just under the icon; for wi 27 and text 60 wide it spans y 87
                // to 27 at device x 2.
                e.Graphics.RotateTransform(-90);
                e.Graphics.DrawString(this.Name, fontText, Brushes.WhiteSmoke, 
                    -sizeTxt.Width - wi, 2);
                // Resets the rotation so later drawing on this Graphics is not turned.
                e.Graphics.ResetTransform();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            int wi = this.Size.Width;

            if (wi > this.Size.Height)
                wi = this.Size.Height;

            if (e.X < 0 || e.X > wi)
                return;
            if (e.Y < 0 || e.Y > wi)
                return;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // The group is given this control's Location so it can mark the matching position
            // elsewhere.
            SetFocused(true);
            if(pDevGroup != null)
                pDevGroup.ChannelFocusChanged(this.Location, true);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            SetFocused(false); 
            if (pDevGroup != null)
                pDevGroup.ChannelFocusChanged(this.Location, false);
        }

        public void SetFocused(bool b)
        {
            bMouseIn = b;
            this.Invalidate();
        }

        public int GetChSrcStatus()
        {
            return nSrcStatus;
        }

        public void SetChSrcStatus(int i)
        {
            nSrcStatus = i;
            this.Invalidate();
        }

        public int GetChRxStatus()
        {
            return 0;
        }

        public void SetChRxStauts(int i)
        { }

        /// <summary>
        /// A repeated value is ignored; an empty string removes the tooltip instead of showing
        /// blank text.
        /// </summary>
        public void SetChSource(string str)
        {
            if (sRouteSrc == str)
                return;

            sRouteSrc = str;
            if(sRouteSrc.Length > 0)
                pToolTip.SetToolTip(this, sRouteSrc);
            else
                pToolTip.SetToolTip(this, null);
        }

        public string GetChSrcName()
        {
            return sRouteSrc;
        }

        /// <summary>
        /// Returns the text after the first '@'; no '@', or one at the start, gives "". A device
        /// part of "." stands for this group, so "Out1@." yields the group's Name while
        /// "Out1@Mixer" yields "Mixer".
        /// </summary>
        public string GetChSrcDevName()
        {
            int no = sRouteSrc.IndexOf("@");

            if (no <= 0)
                return "";

            string str = sRouteSrc.Substring(no + 1);
            if (str == ".")
            {
                if (pDevGroup != null)
                    return pDevGroup.Name;
                else
                    return "";
            }
            else
                return str;
        }

        /// <summary>
        /// Returns the text before the first '@', so "Out1@Mixer" gives "Out1"; a string without
        /// '@' or starting with it gives "".
        /// </summary>
        public string GetChSrcChName()
        {
            int no = sRouteSrc.IndexOf("@");

            if (no <= 0)
                return "";
            else
                return sRouteSrc.Substring(0, no);
        }
    }
}
