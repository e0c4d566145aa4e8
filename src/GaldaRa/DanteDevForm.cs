/*
 * Draws and edits a routing grid whose rows are input indices and columns output indices, one byte
 * per cell in a flat row-major array. Both axes share one layout: index 0 is a device summary,
 * then each group of mod channels has a header index followed by its channels. Extend bit masks
 * decide which indices are visible, and OnPaint draws only those and resizes the control to fit.
 * The mouse handlers rebuild pixel positions with the same visibility rules. Clicks toggle cells
 * and report channel numbers to DanteDevGroup, and CheckGroupStatus rolls channel marks up into
 * header and device cells.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    public partial class DanteDevForm : UserControl
    {
        private const int nSpace = 1;
        private int nInNum = 1;
        private int nOutNum = 1;
        /// <summary>
        /// Channels per group on each axis; a value below 1 counts no group headers in GroupNum.
        /// </summary>
        private int nInMod = 1;
        private int nOutMod = 1;
        private byte[] status;                           //0.NULL 1.Route 2.PEAK 3.BAD 4.BAS
        private Image imgOn;
        private Image imgOff;
        private Image imgDev;
        private Image imgMid;
        private int wi;
        private int hi;
        private int wiGap;
        private int hiGap;
        private int nInStatus;
        private int nOutStatus;
        /// <summary>
        /// Focused row and column counted in drawn cells, not status indices; -1 means none.
        /// </summary>
        private int nFocusIn = -1;
        private int nFocusOut = -1;
        /// <summary>
        /// Bit 0 shows anything beyond the device row or column; bit k+1 expands group k's
        /// channels.
        /// </summary>
        private uint nInExtend = 0;
        private uint nOutExtend = 0;
        /// <summary>
        /// Whether header rows and columns are shown; when false, every channel appears once bit 0
        /// is set, whatever the group bits.
        /// </summary>
        private bool bChGroup = true;

        public string rxName = "";
        public uint nDevID = 0;
        private DanteDevGroup pDevGroup = null;

        public DanteDevForm(DanteDevGroup ptr, int nIn, int nOut, int inMod, int outMod)
        {
            InitializeComponent();

            pDevGroup = ptr;

            this.DoubleBuffered = true;
            this.BackColor = Color.DimGray;

            nInNum = nIn;
            nOutNum = nOut;
            nInMod = inMod;
            nOutMod = outMod;

            nInStatus = StatusNum(nInNum, nInMod);
            nOutStatus = StatusNum(nOutNum, nOutMod);

            int i;
            int n = nInStatus * nOutStatus;
            status = new byte[n];

            for (i = 0; i < n; i++)
                status[i] = 0;

            imgOn = Properties.Resources.check_on;
            imgOff = Properties.Resources.check_off;
            imgDev = Properties.Resources.check_dev;
            imgMid = Properties.Resources.check_mid;

            wi = imgOn.Width;
            hi = imgOn.Height;
            wiGap = wi + nSpace;
            hiGap = hi + nSpace;

            // Starts at one cell; OnPaint resizes the control to the visible grid.
            this.Size = new Size(wiGap, hiGap);
        }

        private int GroupNum(int num, int mod)
        {
            if (mod < 1)
                return 0;
            else
                return (num + mod - 1) / mod;
        }

        /// <summary>
        /// Count of indices on one axis: the device entry, one header per group and one per
        /// channel. For 6 channels in groups of 4 that is 1 + 2 + 6 = 9, laid out as 0 device, 1
        /// header, 2-5 channels 0-3, 6 header, 7-8 channels 4-5.
        /// </summary>
        private int StatusNum(int num, int mod)
        {
            return 1 + GroupNum(num, mod) + num;
        }


        private bool IsDevStatus(int i)
        {
            return (i == 0);
        }

        /// <summary>
        /// Headers fall at 1, mod+2, 2·mod+3 and so on; index 0 gives -1 % (mod+1), which is
        /// negative in C#, so it is not a header.
        /// </summary>
        private bool IsGroupStatus(int i, int mod)
        {
            return ((i - 1) % (mod + 1) == 0);
        }

        private int GetChGroupNo(int i, int mod)
        {
            return (i - 1) / (mod + 1);
        }

        /// <summary>
        /// Inverse of GetStatusNo: with mod 4, index 8 gives j = 7, group 1, offset 2, so channel
        /// 1·4 + 2 - 1 = 5; device and header indices return -1.
        /// </summary>
        private int GetChannelNo(int i, int mod)
        {
            if (i == 0)
                return -1;

            int j = i - 1;
            int n = (mod + 1);
            int m = j % n;

            if (m <= 0)
                return -1;

            return j / n * mod + m - 1;
        }

        /// <summary>
        /// Channel 5 with mod 4 lies in group 1, so its index is 1 + (1 + 1) + 5 = 8.
        /// </summary>
        private int GetStatusNo(int chno, int mod)
        {
            return 1 + (chno / mod + 1) + chno;
        }

        /// <summary>
        /// Device entries are always visible, and with bit 0 clear nothing else is. Headers follow
        /// bChGroup, and with grouping on a channel also needs its group's bit, so nExtend 0b101
        /// hides group 0's channels and shows group 1's.
        /// </summary>
        private bool IsStatusShow(int i, uint nExtend, int mod)
        {
            if (IsDevStatus(i))
                return true;

            if ((nExtend & 1) == 0)
                return false;

            if (IsGroupStatus(i, mod))
                return bChGroup;

            if (bChGroup)
            {
                int k = GetChGroupNo(i, mod) + 1;

                if (((int)nExtend & (1 << k)) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// For the device entry this reports bit 0; for headers and channels it reports the bit of
        /// the owning group.
        /// </summary>
        private bool IsExtended(int i, uint nExtend, int mod)
        {
            if (IsDevStatus(i))
                return (nExtend & 1) == 1;
            else
            {
                int k = GetChGroupNo(i, mod) + 1;
                return ((int)nExtend & (1 << k)) != 0;
            }
        }

        /// <summary>
        /// Converts grid indices to channel numbers before notifying the group; device and header
        /// cells are dropped, and a cleared cell is reported with an empty name.
        /// </summary>
        private void FormStatusChanged(int i, int j, byte st)
        {
            int inCh = GetChannelNo(i, nInMod);
            int outCh = GetChannelNo(j, nOutMod);

            if (inCh < 0 || inCh >= nInNum)
                return;
            if (outCh < 0 || outCh >= nOutNum)
                return;

            if (pDevGroup != null)
            {
                if (st > 0)
                    pDevGroup.FormStatusChanged(inCh, outCh, this.Name);
                else
                    pDevGroup.FormStatusChanged(inCh, outCh, "");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int i, j;
            int xs = 0;
            int ys = 0;
            Graphics graphics = e.Graphics;

            SolidBrush brushBg = new SolidBrush(Color.FromArgb(67, 78, 84));
            graphics.FillRectangle(brushBg, 0, 0, this.Size.Width, this.Size.Height);
            brushBg.Dispose();

            // Focus bands are placed by drawn-cell position, matching the indices OnMouseMove
            // computes.
            if (nFocusIn >= 0)
                graphics.FillRectangle(Brushes.LightBlue, 0, nFocusIn * hiGap, this.Size.Width, hiGap);
            if (nFocusOut >= 0)
                graphics.FillRectangle(Brushes.LightBlue, nFocusOut * wiGap, 0, wiGap, this.Size.Height);

            for (i = 0; i < nInStatus; i++)
            {
                if (!IsStatusShow(i, nInExtend, nInMod))
                    continue;

                xs = 0;

                for (j = 0; j < nOutStatus; j++)
                {
                    if (!IsStatusShow(j, nOutExtend, nOutMod))
                        continue;

                    Image img;
                    int nn = i * nOutStatus + j;

                    // Nonzero cells pick an icon by value, with values above 4 drawing check_mid;
                    // empty device or header cells use check_dev and empty channel cells use
                    // check_off.
                    if (status[nn] > 0)
                    {
                        switch (status[nn])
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
                                img = Properties.Resources.check_mid;
                                break;
                        }
                    }
                    else if (IsDevStatus(i) || IsGroupStatus(i, nInMod))
                        img = imgDev;
                    else if (IsDevStatus(j) || IsGroupStatus(j, nOutMod))
                        img = imgDev;
                    else
                        img = imgOff;

                    graphics.DrawImage(img, xs, ys, wi, hi);
                    xs += wiGap;
                }

                ys += hiGap;
            }

            // xs holds the width of the last drawn row and ys the total height; every row shows
            // the same columns, so this is the grid size, and the control is resized only when it
            // differs.
            Size size = this.Size;

            if (xs != size.Width || ys != size.Height)
            {
                this.Size = new Size(xs, ys);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            int i, j, x, y;

            if (pDevGroup != null)
                pDevGroup.RestoreScrollPos();

            x = 0;
            y = 0;

            // Walks the visible cells in drawing order to rebuild each cell's pixel position;
            // device and header rows and columns advance the position but cannot be clicked.
            for (i = 0; i < nInStatus; i++)
            {
                if (!IsStatusShow(i, nInExtend, nInMod))
                    continue;

                if (IsDevStatus(i) || IsGroupStatus(i, nInMod))
                {
                    y += hiGap;
                    continue;
                }

                x = 0;

                for (j = 0; j < nOutStatus; j++)
                {
                    if (!IsStatusShow(j, nOutExtend, nOutMod))
                        continue;

                    if (IsDevStatus(j) || IsGroupStatus(j, nOutMod))
                    {
                        x += wiGap;
                        continue;
                    }

                    // Edges are inclusive, so a point on a shared border hits the earlier cell.
                    if(e.X >= x && e.X <= x + wiGap && e.Y >= y && e.Y <= y + hiGap)
                    { 
                        int n = i * nOutStatus + j;

                        if (status[n] > 0)
                            status[n] = 0;
                        else
                        {
                            // Clicking an empty cell first clears its whole input row without
                            // rebuilding summaries, so the row keeps only the new mark; 211 is
                            // outside 1 to 4 and draws check_mid.
                            ClearAllStatus(GetChannelNo(i, nInMod), false);
                            status[n] = 211;
                        }

                        this.Invalidate();
                        FormStatusChanged(i, j, status[n]);
                        return;
                    }

                    x += wiGap;
                }

                y += hiGap;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Integer division gives the drawn column and row under the pointer; the group is
            // notified only when either one changes.
            int nChOut = e.X / wiGap;
            int nChIn = e.Y / hiGap;

            if (nFocusIn != nChIn || nFocusOut != nChOut)
            {
                nFocusIn = nChIn;
                nFocusOut = nChOut;
                this.Invalidate();

                if(pDevGroup != null)
                    pDevGroup.FormFocusChanged(nFocusIn, nFocusOut, this.Name);
                if (pDevGroup != null)
                    pDevGroup.FormWheelScroll();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // -1 removes both highlight bands here and in the group.
            nFocusIn = -1;
            nFocusOut = -1;
            this.Invalidate();
            
            if(pDevGroup != null)
                pDevGroup.FormFocusChanged(nFocusIn, nFocusOut, this.Name);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (pDevGroup != null)
                pDevGroup.FormWheelScroll();
        }

        /// <summary>
        /// Rebuilds summary cells from channel cells. On each axis a marked cell maps to the device
        /// index 0 if bit 0 is clear, to itself if its group is expanded, or else to its group
        /// header; with mod 4, index 3 in collapsed group 0 maps to 0·5 + 1 = 1. The target keeps
        /// the largest value seen. Each target lies at or before its source in row-major order, so
        /// it is zeroed before any channel raises it.
        /// </summary>
        public void CheckGroupStatus()
        {
            int i, j;
            
            for (i = 0; i < nInStatus; i++)
            {
                for (j = 0; j < nOutStatus; j++)
                {
                    int n = i * nOutStatus + j;

                    if (i == 0 || j == 0)
                        status[n] = 0;
                    else if (IsGroupStatus(i, nInMod) || IsGroupStatus(j, nOutMod))
                        status[n] = 0;
                    else if (status[n] > 0)
                    {
                        int inChg = 0;
                        int outChg = 0;

                        if (IsExtended(0, nInExtend, nInMod))
                        { 
                            if(IsExtended(i, nInExtend, nInMod))
                                inChg = i;
                            else
                                inChg = GetChGroupNo(i, nInMod) * (nInMod+1) + 1;
                        }
                        if (IsExtended(0, nOutExtend, nOutMod))
                        { 
                            if(IsExtended(j, nOutExtend, nOutMod))
                                outChg = j;
                            else
                                outChg = GetChGroupNo(j, nOutMod) * (nOutMod+1) + 1;
                        }

                        if (inChg != i || outChg != j)
                        {
                            int m = inChg * nOutStatus + outChg;

                            if (status[m] < status[n])
                                status[m] = status[n];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the output mask is returned.
        /// </summary>
        public uint GetGroupExtend()
        {
            return nOutExtend;
        }

        /// <summary>
        /// A call with unchanged values is ignored; otherwise summaries are rebuilt before
        /// repainting.
        /// </summary>
        public void SetGroupExtend(bool b, uint inExtend, uint outExtend)
        {
            if (bChGroup == b && nInExtend == inExtend && nOutExtend == outExtend)
                return;

            bChGroup = b;
            nInExtend = inExtend;
            nOutExtend = outExtend;

            CheckGroupStatus();
            this.Invalidate();
        }

        /// <summary>
        /// Returns -1 or -2 for out-of-range channels and -3 or -4 if the computed index falls
        /// outside the axis; otherwise returns the cell byte.
        /// </summary>
        public int GetStatus(int inCh, int outCh)
        {
            if (inCh < 0 || inCh >= nInNum)
                return -1;
            if (outCh < 0 || outCh >= nOutNum)
                return -2;

            int i = GetStatusNo(inCh, nInMod);
            int j = GetStatusNo(outCh, nOutMod);

            if (i >= nInStatus)
                return -3;
            if (j >= nOutStatus)
                return -4;

            int n = i * nOutStatus + j;

            return status[n];
        }

        /// <summary>
        /// Uses the same error codes as GetStatus and returns 0 on success. It repaints only when b
        /// is true and the value changed, and leaves summary cells to CheckGroupStatus or
        /// SetGroupExtend.
        /// </summary>
        public int SetStatus(int inCh, int outCh, byte st, bool b)
        {
            if (inCh < 0 || inCh >= nInNum)
                return -1;
            if (outCh < 0 || outCh >= nOutNum)
                return -2;

            int i = GetStatusNo(inCh, nInMod);
            int j = GetStatusNo(outCh, nOutMod);

            if (i >= nInStatus)
                return -3;
            if (j >= nOutStatus)
                return -4;

            int n = i * nOutStatus + j;

            if (status[n] != st)
            { 
                status[n] = st;
                if(b)
                    this.Invalidate();
            }

            return 0;
        }

        /// <summary>
        /// Zeroes the input channel's whole row, device and header columns included; with b true
        /// and any change it also rebuilds summaries and repaints.
        /// </summary>
        public void ClearAllStatus(int inCh, bool b)
        {
            if (inCh < 0 || inCh >= nInNum)
                return;

            bool bChange = false;
            int n;
            int i = GetStatusNo(inCh, nInMod) * nOutStatus;

            for (n = 0; n < nOutStatus; n++)
            {
                if (status[i] != 0)
                {
                    status[i] = 0;
                    bChange = true;
                }

                i++;
            }

            if (b && bChange)
            {
                CheckGroupStatus();
                this.Invalidate();
            }

        }

        /// <summary>
        /// Takes a drawn-row position, as OnMouseMove computes it, not a status index.
        /// </summary>
        public void SetFormFocusIn(int i)
        {
            nFocusIn = i;
            this.Invalidate();
        }

        public void SetFormFocusOut(int i)
        {
            nFocusOut = i;
            this.Invalidate();
        }
    }
}
