/*
 * Draws one Dante device as a collapsible node in a routing view and keeps its child controls in
 * step. A receiver draws a horizontal 16-pixel header with rows stacked downward, and a
 * transmitter draws a vertical 16-pixel strip with rows laid out to the right. FlushDevPos places
 * the channel and channel-group controls, OnGroupChanged resizes the node from that layout, and
 * the tree is then asked to relayout. For receivers it also owns one DanteDevForm per transmitter
 * device and reads names, subscriptions and raw channel status from GaldaRa32.dll, folding the
 * status into levels 0 to 4. The constructor does not set bDanteRcv, so it must be set before
 * AddChannel and AddDevForm, because both do receiver work only when it is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    public class DanteDevGroup : UserControl
    {
        /// <summary>
        /// Backs bDanteRcv. It selects between receiver and transmitter layout and painting, and
        /// methods that deal with subscriptions, status or forms return early when it is false.
        /// </summary>
        private bool m_bRcv;
        public bool bDanteRcv
        {
            get { return m_bRcv; }
            set { m_bRcv = value; }
        }

        /// <summary>
        /// Backs bExtended, which is toggled by clicking the node icon. When false, FlushDevPos
        /// hides every group and channel, and it also becomes bit 0 of GetDevGroupExtend.
        /// </summary>
        private bool m_bExtended;
        public bool bExtended
        {
            get { return m_bExtended; }
            set { m_bExtended = value; }
        }

        /// <summary>
        /// Backs bChGroup. When true, group rows are shown and channel rows are indented by one
        /// more 16-pixel column.
        /// </summary>
        private bool m_bChGroup;
        public bool bChGroup
        {
            get { return m_bChGroup; }
            set { m_bChGroup = value; }
        }

        /// <summary>
        /// Native device ID passed to every GaldaRa32 call for this device. DelDevForm compares
        /// against it to tell a delete of this device from a delete of one of its forms.
        /// </summary>
        private uint nDevID = 0;

        /// <summary>
        /// Switches the header strip from DimGray to LightBlue. It is set by mouse entry over the
        /// strip and by the form focus calls when their index is 0.
        /// </summary>
        private bool bMouseIn = false;

        /// <summary>
        /// DanteDevChannel controls in the order they were added. ChangeChName, IsChNameEmpty and
        /// SetChSrcStatus take an index into this list, which can differ from the native number in
        /// pChan.Channel.
        /// </summary>
        private ArrayList m_ChannelArray = null;
        /// <summary>
        /// DanteChGroup controls. Their order fixes both the layout order and the bit positions
        /// used by GetDevGroupExtend.
        /// </summary>
        private ArrayList m_ChGroupArray = null;
        /// <summary>
        /// One DanteDevForm per transmitter device ID. It is filled only for receivers.
        /// </summary>
        private ArrayList m_RcvFormArray = null;


        private System.Drawing.Font font = null;

        /// <summary>
        /// Pixel offset of the focused row, set as index * 16. FlushDevPos compares it with each
        /// row's y. The start value -1 matches no row, because rows begin at 16 and step by 16.
        /// </summary>
        private int nFormFocusedPos = -1;

        /// <summary>
        /// Highest channel status level, from 0 to 4, recomputed by SetChSrcStatus. OnPaint uses it
        /// to pick the collapsed receiver's icon.
        /// </summary>
        private int nSrcStatus = 0;

        private DanteDevTree pDevTree = null;

        private IContainer components = null;

        /// <summary>
        /// Every caller passes a 256-capacity builder with length 255 and treats a return value
        /// above 0 as a usable name.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetDanteDeviceName(uint nID, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pBuf, int nBufLen);

        /// <summary>
        /// Raw per-channel status, mapped to levels 0 to 4 by GetChannelStatus.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetRxCh_Status(uint nID, int ch);

        /// <summary>
        /// Reads a receive channel's subscription into pBuf. Callers treat a negative return value
        /// as failure.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetRxCh_Subscribe(uint nID, int ch, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pBuf, int nBufLen);

        /// <summary>
        /// Subscribes receive channel ch of device nID to channel txch of the transmitter named
        /// txname.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SetRxCh_Subscribe(uint nID, int ch, [MarshalAs(UnmanagedType.LPStr)] String txname, int txch);

        /// <summary>
        /// Keeps the tree reference used for relayout, focus and scroll relays, since every tree
        /// call is skipped when it is null. If the native name lookup fails, the name set by
        /// InitializeComponent stays in place.
        /// </summary>
        public DanteDevGroup( uint nID, DanteDevTree ptr )
        {
            InitializeComponent();

            nDevID = nID;

            pDevTree = ptr;

            // Double buffering avoids flicker from the frequent Invalidate calls on hover and
            // focus changes. This back colour replaces the designer's DimGray.
            this.DoubleBuffered = true;
            this.BackColor = Color.FromArgb(0x44, 0x44, 0x44);

            font = SystemFonts.DefaultFont;

            m_ChannelArray = new ArrayList();
            m_ChannelArray.Clear();
            m_ChGroupArray = new ArrayList();
            m_ChGroupArray.Clear();
            m_RcvFormArray = new ArrayList();
            m_RcvFormArray.Clear();

            StringBuilder strbuilder = new StringBuilder(256);
            int nLen = DanteDevGroup.GetDanteDeviceName(nDevID, strbuilder, 255);
            // The name set here is what forms, ChangeDevName and FormStatusChanged use for
            // matching.
            if (nLen > 0) this.Name = strbuilder.ToString();
        }

        private void DanteDevGroup_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Paints only the node strip and label. Channel and group rows are child controls that
        /// paint themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int cx = this.Size.Width;
            int cy = this.Size.Height;

            // devnode02 is shown while expanded and devnode01 while collapsed. OnMouseDown
            // hit-tests against devnode01's size.
            Image img = (bExtended) ? Properties.Resources.devnode02 : Properties.Resources.devnode01;
            Brush br = (bMouseIn) ? Brushes.LightBlue : Brushes.DimGray;
            
            // The receiver header is a full-width band 16 pixels tall, with the name drawn to the
            // right of the icon.
            if (bDanteRcv)                      /* Receiver */
            {
                Image imgIc = null;

                e.Graphics.FillRectangle(br, 0, 0, cx, 16);
                e.Graphics.DrawImage(img, 0, 0, img.Size.Width, img.Size.Height);
                e.Graphics.DrawString(this.Name, font, Brushes.White, img.Size.Width, 3);

                // Status levels 1 to 4 each pick an icon, and 0 or any other value draws none.
                switch (nSrcStatus)
                {
                    default: imgIc = null; break;
                    case 1: imgIc = Properties.Resources.check_on; break;
                    case 2: imgIc = Properties.Resources.check_peak; break;
                    case 3: imgIc = Properties.Resources.check_bad; break;
                    case 4: imgIc = Properties.Resources.check_bas; break;

                }
                // The device-level status icon is drawn only while the node is collapsed.
                if (bExtended == true)imgIc = null;

                if( imgIc != null )
                {
                    // The icon is right-aligned with a 3-pixel gap from the edge.
                    e.Graphics.DrawImage(imgIc, cx - imgIc.Size.Width - 3, 0, imgIc.Size.Width, imgIc.Size.Height);
                }
            }
            else                                /* Transmitter */
            {
                // The transmitter strip is a 16-pixel column running the full height.
                e.Graphics.FillRectangle(br, 0, 0, 16, cy);
                e.Graphics.DrawImage(img, 0, 0, img.Size.Width, img.Size.Height);

                SizeF size = e.Graphics.MeasureString(this.Name, font);
                e.Graphics.TranslateTransform(0, 0);
                // At -90 degrees, the world point (x, y) lands at device point (y, -x). The name
                // drawn at x = -(width + icon height) therefore starts at device y = width + icon
                // height and runs upward, ending just under the icon. For example, a 60-pixel name
                // with a 16-pixel icon spans y 76 up to 16, and the world y of 3 becomes a 3-pixel
                // left inset.
                e.Graphics.RotateTransform(-90);

                e.Graphics.DrawString(this.Name, font, Brushes.White, -size.Width - img.Size.Height, 3);
                // Resetting the transform keeps the rotation from leaking into later drawing on
                // this Graphics.
                e.Graphics.ResetTransform();
            }
        }

        /// <summary>
        /// Only a click inside the icon's bounds toggles expansion. OnGroupChanged then relayouts,
        /// resizes this node and asks the tree to move its neighbours.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Image img = Properties.Resources.devnode01;

            if (e.X < 0 || e.X > img.Size.Width) return;
            if (e.Y < 0 || e.Y > img.Size.Height) return;

            bExtended = !bExtended;
            Invalidate();

            OnGroupChanged();
        }

        /// <summary>
        /// Highlighting starts only when the pointer enters through the 16-pixel strip, using its
        /// position at the moment of entry. Passing point (0,0) yields index 0, which focus
        /// handling treats as the device header itself.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            Point pt = this.PointToClient(MousePosition);

            if (bDanteRcv)
            {
                if (pt.Y > 16) return;
            }
            else
            {
                if (pt.X > 16) return;
            }
            
            bMouseIn = true;
            this.Invalidate();
            ChannelFocusChanged(new Point(0,0), true);
        }

        /// <summary>
        /// Leaving clears the highlight wherever the pointer was, and false makes
        /// ChannelFocusChanged send index -1.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            bMouseIn = false;
            this.Invalidate();
            ChannelFocusChanged(new Point(0,0), false);
        }

        /// <summary>
        /// Lays out rows along one axis with a cursor y that starts at 16, just past the header,
        /// and advances 16 per visible row. Receivers use (x, y), and transmitters swap to (y, x),
        /// so the same code serves both. For example, with grouping on and one expanded group
        /// holding two channels, the group sits at 16, the channels at 32 and 48, and 64 is
        /// returned. Channels are positioned only inside the group loop, so with no groups the
        /// result is 16 and channels keep their old placement.
        /// </summary>
        private int FlushDevPos()
        {
            int i = 0;
            int ch;

            int nNodeWidth = 16;
            int nChWidth = 16;

            int y = nNodeWidth;

            for (i = 0; i < m_ChGroupArray.Count; i++)
            {
                DanteChGroup pGroup = (DanteChGroup)m_ChGroupArray[i];

                // Rows start 18 pixels in, leaving the 16-pixel strip plus a 2-pixel gap.
                int margin = 16 + 2;

                if (bDanteRcv)
                {
                    pGroup.Location = new Point(margin, y);
                    pGroup.Size = new Size(this.Size.Width - margin, nChWidth);
                }
                else
                {
                    pGroup.Location = new Point(y, margin);
                    pGroup.Size = new Size(nChWidth, this.Size.Height - margin);
                }

                // Hidden group rows do not advance y, so without grouping the channels pack
                // directly under the header.
                if (bChGroup && bExtended)
                {
                    pGroup.SetFocused((y == nFormFocusedPos) ? true : false);
                    y += nChWidth;

                    pGroup.Show();
                }
                else
                {
                    pGroup.Hide();
                }

                for (ch = 0; ch < m_ChannelArray.Count; ch++)
                {
                    DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[ch];

                    int x = 16 + 2;

                    // A channel is placed once for each group that contains it. Channels outside
                    // the current group are skipped.
                    if (pGroup.IsInChGroup(pChan.Channel) == false)
                    {
                        continue;
                    }

                    // With grouping on, channels sit one 16-pixel column deeper than their group
                    // row, at 34 instead of 18.
                    if (bChGroup)
                    {
                        x += nChWidth;
                    }

                    if (bDanteRcv)
                    {
                        pChan.Location = new Point(x, y);
                        pChan.Size = new Size(this.Size.Width - x, nChWidth);
                    }
                    else
                    {
                        pChan.Location = new Point(y, x);
                        pChan.Size = new Size(nChWidth, this.Size.Height - x);
                    }

                    if (bExtended == false)
                    {
                        pChan.Hide();
                        continue;
                    }

                    // A collapsed group hides its channels only while grouping is on. With
                    // grouping off, every channel in an expanded device is shown.
                    if (bChGroup == true && pGroup.IsExtended() == false)
                    {
                        pChan.Hide();
                        continue;
                    }

                    // A row is marked focused when its offset equals nFormFocusedPos, so index 2
                    // marks the row at y = 32.
                    pChan.SetFocused((y == nFormFocusedPos) ? true : false);
                    y += nChWidth;

                    pChan.Show();
                }
            }

            return y;
        }

        /// <summary>
        /// Both arguments are ignored, so any group click triggers a full relayout and resize.
        /// </summary>
        public void OnClickChGroup(DanteChGroup ptr, bool b)
        {
            OnGroupChanged();
        }

        /// <summary>
        /// Subscribes input inCh natively to outName's channel outCh. For a non-empty source, it
        /// then clears inCh on every other form, so the input shows a link on one source form only.
        /// An empty outName is still passed to the native call but skips the clearing.
        /// </summary>
        public void FormStatusChanged(int inCh, int outCh, string outName)
        {
            // subscribe in this device;
            SetRxCh_Subscribe(nDevID, inCh, outName, outCh);

            // clear the connected ch's status....

            if (outName.Length > 0)
            {
                foreach (DanteDevForm pForm in m_RcvFormArray)
                {
                    if (pForm.Name != outName)
                    {
                        pForm.ClearAllStatus(inCh, true);
                    }
                }
            }

            Debug.WriteLine("\n---Link {0}@{1} -> {2}@{3}", inCh, this.Name, outCh, outName);
        }

        /// <summary>
        /// A receiver highlights its header when nIn is 0 and marks row nIn * 16 as focused, so nIn
        /// 3 marks y 48. It then mirrors nIn onto every other form and relays nOut to the tree.
        /// </summary>
        public void FormFocusChanged(int nIn, int nOut, string outName)
        {
            if (bDanteRcv)
            {
                if (nIn == 0)
                {
                    bMouseIn = true;
                    this.Invalidate();
                }
                else
                {
                    bMouseIn = false;
                    this.Invalidate();
                }

                nFormFocusedPos = nIn * 16;
                FlushDevPos();
            }

            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                if (pForm.Name != outName)
                {
                    pForm.SetFormFocusIn(nIn);
                }
            }

            if( pDevTree != null ) 
                pDevTree.FormFocusOutChanged(nOut, outName);
        }

        public void FormWheelScroll()
        {
            if (pDevTree != null)
                pDevTree.FormWheelScroll();
        }

        public void RestoreScrollPos()
        {
            if (pDevTree != null)
                pDevTree.RestoreScrollPos();
        }

        
        /// <summary>
        /// Converts a point to a 16-pixel row or column index, using Y for receivers and X for
        /// transmitters, so Y = 40 gives 2. When b is false, -1 is sent to clear the focus.
        /// </summary>
        public void ChannelFocusChanged(Point pt, bool b)
        {
            if (bDanteRcv)
            {
                int i = (b == true) ? pt.Y / 16 : -1;
                foreach (DanteDevForm pForm in m_RcvFormArray)
                {
                    pForm.SetFormFocusIn(i);
                }
            }
            else
            {
                int o = (b == true) ? pt.X / 16 : -1;

                if ( pDevTree != null )
                    pDevTree.ChFocusOutChanged(o, this.Name);
            }
        }        

        /// <summary>
        /// The cursor returned by FlushDevPos becomes the receiver's height or the transmitter's
        /// width. The tree then relayouts so sibling nodes follow the new size.
        /// </summary>
        public void OnGroupChanged()
        {
            int nNewLength = FlushDevPos();
            
            Size oldSize = this.Size;
            
            if (bDanteRcv)
            {
                this.Size = new Size(oldSize.Width, nNewLength);
            }
            else
            {
                this.Size = new Size(nNewLength, oldSize.Height);
            }

            if( pDevTree != null ) 
                pDevTree.FlushDevPos();
        }

        /// <summary>
        /// The tiny placeholder location and size stand until the next FlushDevPos. This method
        /// does not relayout, so callers need OnGroupChanged after adding channels.
        /// </summary>
        public Boolean AddChannel(int ch, String name)
        {
            DanteDevChannel pChan = new DanteDevChannel(this, ch);
            pChan.Location = new Point(2, 2);
            pChan.Size = new Size(2, 2);

            pChan.Name = name;

            Controls.Add(pChan);
            m_ChannelArray.Add(pChan);
            
            if (bDanteRcv)
            {
                // check connection

                StringBuilder strbuilder = new StringBuilder(256);
                int nLen = GetRxCh_Subscribe(nDevID, ch, strbuilder, 255);

                // A subscription counts only when more than one character came back and the count
                // equals what the builder holds. It returns true in every case.
                if (nLen > 1 && nLen == strbuilder.Length)       /* subscribed */
                {
                    pChan.SetChSource(strbuilder.ToString());
                }				
            }		

            return true;
        }

        /// <summary>
        /// Only the first channel with that name is removed. Returning right after Remove matters,
        /// because continuing a foreach over a modified ArrayList throws InvalidOperationException.
        /// </summary>
        public Boolean DelChannel(String name)
        {
            foreach (DanteDevChannel pChan in m_ChannelArray)
            {
                if (pChan.Name == name)
                {
                    Controls.Remove(pChan);
                    m_ChannelArray.Remove(pChan);
                    OnGroupChanged();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ch is a list index, not a native channel number. False covers an out-of-range index, an
        /// empty name, a null entry and an unchanged name. Only the channel repaints, with no
        /// relayout.
        /// </summary>
        public Boolean ChangeChName(int ch, String name)
        {
            if (ch < 0 || ch >= m_ChannelArray.Count || name.Length <= 0) return false;
            
            DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[ch];

            if (pChan == null) return false;

            if (pChan.Name == name) return false;
            
            pChan.Name = name;
            pChan.Invalidate();			

            Debug.WriteLine(" ChangeChName dev={0}, ch={1}, name={2}", Name, ch, name);
            
            return true;
        }

        /// <summary>
        /// False is also returned for an out-of-range index or a null entry, so false does not
        /// prove the channel has a name.
        /// </summary>
        public Boolean IsChNameEmpty(int ch)
        {
            if (ch < 0 || ch >= m_ChannelArray.Count) return false;

            DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[ch];

            if (pChan == null) return false;

            if( pChan.Name.Length > 0 ) return false;

            return true;
        }

        public int GetChannelNum()
        {
            return m_ChannelArray.Count;
        }

        public uint GetDeviceID()
        {
            return nDevID;
        }

        /// <summary>
        /// The new group gets a placeholder location and size and stays that way until a later
        /// OnGroupChanged runs FlushDevPos.
        /// </summary>
        public Boolean AddChGroup(int minCh, int maxCh)
        {
            DanteChGroup pGroup = new DanteChGroup(this, minCh, maxCh);
            pGroup.Location = new Point(2, 2);
            pGroup.Size = new Size(2, 2);
            this.Controls.Add(pGroup);

            m_ChGroupArray.Add(pGroup);

            return true;
        }

        /// <summary>
        /// Like DelChannel, it returns immediately after removing from the list being enumerated,
        /// and only the first matching group is removed.
        /// </summary>
        public Boolean DelChGroup(String name)
        {
            foreach (DanteChGroup pGroup in m_ChGroupArray)
            {
                if (pGroup.Name == name)
                {
                    m_ChGroupArray.Remove(pGroup);
                    Controls.Remove(pGroup);
                    OnGroupChanged();
                    return true;
                }
            }
            return false;
        }

        public int GetChGroupNum()
        {
            return m_ChGroupArray.Count;
        }

        /// <summary>
        /// Clamps the channel count to the range 2 to 16, then rounds down to an even number. For
        /// example, 7 gives 6, 1 gives 2 and 20 gives 16.
        /// </summary>
        public int GetChGroupMod()
        {
            int num = m_ChannelArray.Count;
            if (num < 2) num = 2;
            if (num > 16) num = 16;

            num = (num / 2) * 2;    // even number
			
            return num;
        }

        /// <summary>
        /// Bit 0 holds the device expansion and bit i+1 holds group i. For example, an expanded
        /// device with groups 0 and 2 expanded gives 1 | 2 | 8 = 11. A null entry is skipped but
        /// still uses up its bit position.
        /// </summary>
        public uint GetDevGroupExtend()
        {
            uint extended = (uint)((bExtended ? 1 : 0) << 0);                /* Device */

            for (int i = 0; i < m_ChGroupArray.Count; i++)
            {
                DanteChGroup pGroup = (DanteChGroup)m_ChGroupArray[i];

                if (pGroup == null) continue;

                int nGroupIndex = i + 1;

                if (pGroup.IsExtended() == true)		            /* Group */
                    extended |= (uint)(1 << nGroupIndex);
            }

            return extended;
        }

        /// <summary>
        /// Relayouts at once, because grouping changes both indentation and which rows are shown.
        /// </summary>
        public void SetChGroup(bool b)
        {
            bChGroup = b;
            OnGroupChanged();
        }

        /// <summary>
        /// inCh is a list index. After storing the channel's status, the device level becomes the
        /// maximum over all channels, and the group level becomes the maximum over channels of the
        /// first group containing this channel. A higher number wins, so statuses 1 and 3 give 3.
        /// </summary>
        public void SetChSrcStatus(int inCh, int status)
        {
            if (!bDanteRcv) return;
            if (inCh < 0 || inCh >= m_ChannelArray.Count) return;

            DanteChGroup pDestGroup = null;

            DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[inCh];

            pChan.SetChSrcStatus(status);

            int devStatus = 0;
            int groupStatus = 0;
            {
                foreach (DanteChGroup pGroup in m_ChGroupArray)
                {
                    if (pGroup.IsInChGroup(pChan.Channel))
                    {
                        pDestGroup = pGroup;
                        break;
                    }
                }

                foreach (DanteDevChannel pCh in m_ChannelArray)
                {
                    int sts = pCh.GetChSrcStatus();

                    if (sts > devStatus) devStatus = sts;

                    if ((pDestGroup != null) && pDestGroup.IsInChGroup(pCh.Channel) && sts > groupStatus)
                    {
                        groupStatus = sts;
                    }

                }

            }

            nSrcStatus = devStatus;
            this.Invalidate();

            if (pDestGroup != null) pDestGroup.SetChSrcStatus(groupStatus);
        }

        private int GetChannelStatus(uint nID, int ch)
        {
            int sts = 0;

            // Only exact raw values map to levels 1 to 3. Zero gives 0, and any other value,
            // including combinations such as 0x05 or 0x21, falls to 4.
            switch (GetRxCh_Status(nID, ch))
            {
                case 0: sts = 0; break;

                case 0x04: case 0x09: case 0x0a: sts = 1; break; //((m_pChBoard->nRxChStatus[i] & ChStatus::CONNECTED) || (m_pChBoard->nRxChStatus[i] & ChStatus::LOCKED))
                case 0x01: sts = 2; break; //((m_pChBoard->nRxChStatus[i] & ChStatus::MULTICAST_NOT_ALLOWED))
                case 0x20: sts = 3; break; //((m_pChBoard->nRxChStatus[i] & ChStatus::BAD_LATENCY))
                default:
                    sts = 4; break;
            }

            return sts;
        }

        /// <summary>
        /// Status is polled by native channel number but stored by list index. Each SetChSrcStatus
        /// call re-aggregates, so the device and group icons settle after the last channel.
        /// </summary>
        public void UpdateChSrcStatus()
        {
            for (int i = 0; i < m_ChannelArray.Count; i++)
            {
                
                DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[i];

                int sts = GetChannelStatus(nDevID, pChan.Channel);

                SetChSrcStatus(i, sts);
            }
        }

        /// <summary>
        /// Receivers only, and a second form for the same transmitter ID is ignored. The form is
        /// sized from this device's channel count and group mod plus the transmitter's output count
        /// and mod, and is registered with the tree before being listed here.
        /// </summary>
        public void AddDevForm(uint nID, int nOutNum, int nOutMod)
        {
            if (bDanteRcv == false) return;

            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                if (pForm.nDevID == nID)
                {
                    return;
                }
            }

            StringBuilder strbuilder = new StringBuilder(256);
            
            DanteDevForm pForm2 = new DanteDevForm(this, this.m_ChannelArray.Count, nOutNum, GetChGroupMod(), nOutMod);
            pForm2.Location = new Point(2, 2);
            
            pForm2.nDevID = nID;

            // If the name lookup fails, Name is not assigned here, and the name comparison below
            // decides whether any channel matches.
            int nLen = GetDanteDeviceName(nID, strbuilder, 255);
            if (nLen > 0) pForm2.Name = strbuilder.ToString();

            pForm2.rxName = this.Name;

            if (pDevTree != null ) pDevTree.AddCtrlDevForm(pForm2);
            m_RcvFormArray.Add(pForm2);

            // The form starts with a transmitter-side extend value of 0, which MoveDevFormY later
            // replaces with the form's own value.
            pForm2.SetGroupExtend(bChGroup, GetDevGroupExtend(), 0);

            {
                String devName = "";

                // Each channel whose subscription source names this transmitter gets its link
                // drawn at row j. The output channel is resolved by name through the tree and is
                // -1 when there is no tree.
                for (int j = 0; j < m_ChannelArray.Count; j++)
                {
                    DanteDevChannel pChan = (DanteDevChannel)m_ChannelArray[j];
                    devName = pChan.GetChSrcDevName();

                    if (devName.Length == 0) continue;

                    if (pForm2.Name == devName)
                    {
                        // add local device
                        {
                            int nOutCh = -1;

                            if (pDevTree != null)
                                nOutCh = pDevTree.GetChNoFromName(nID, pChan.GetChSrcChName());

                            int status = GetChannelStatus(nDevID, pChan.Channel);
                            pForm2.SetStatus(j, nOutCh, (byte)status, false);
                        }

                    }

                }

                // Group status is rechecked once after all rows are set, then the form repaints.
                pForm2.CheckGroupStatus();
                pForm2.Invalidate();
            }
        }

        /// <summary>
        /// An ID equal to this device removes all of its forms from the tree and the list. Any
        /// other ID removes only that transmitter's form, again returning right after Remove so the
        /// foreach does not continue.
        /// </summary>
        public Boolean DelDevForm(uint nID)
        {
            if (nDevID == nID)
            {
                foreach (DanteDevForm pForm in m_RcvFormArray)
                {
                    if (pDevTree != null) pDevTree.DelCtrlDevForm(pForm);
                }

                m_RcvFormArray.Clear();
                return true;
            }

            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                if (pForm.nDevID == nID)
                {
                    if (pDevTree != null) pDevTree.DelCtrlDevForm(pForm);

                    m_RcvFormArray.Remove(pForm);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Forms share this node's vertical position. Each keeps its own transmitter-side extend
        /// value while taking this device's current group bits.
        /// </summary>
        public void MoveDevFormY(int y)
        {
            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                Point oldPt = pForm.Location;
                pForm.Location = new Point( oldPt.X, y);

                pForm.SetGroupExtend(bChGroup, GetDevGroupExtend(), pForm.GetGroupExtend());
            }
        }

        /// <summary>
        /// Moves only forms named name, and applies the caller's nExtend for the transmitter side.
        /// </summary>
        public void MoveDevFormX(String name, int x, uint nExtend)
        {
            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                if (pForm.Name == name)
                {
                    Point oldPt = pForm.Location;
                    pForm.Location = new Point(x, oldPt.Y);
                    pForm.SetGroupExtend(bChGroup, GetDevGroupExtend(), nExtend);
                }
            }
        }

        /// <summary>
        /// A receiver forwards the output index to forms named name. A transmitter with that name
        /// highlights its strip when i is 0 and marks column i * 16, matching FormFocusChanged on
        /// the receive side.
        /// </summary>
        public void SetFormFocusOut(int i, String name)
        {
            if (bDanteRcv)
            {
                foreach (DanteDevForm pForm in m_RcvFormArray)
                {
                    if (pForm.Name == name)
                    {
                        pForm.SetFormFocusOut(i);
                    }
                }
            }
            else
            {
                if (this.Name == name)
                {
                    if (i == 0)
                    {
                        bMouseIn = true;
                        this.Invalidate();
                    }
                    else
                    {
                        bMouseIn = false;
                        this.Invalidate();
                    }

                    nFormFocusedPos = i * 16;
                    FlushDevPos();
                }
            }
            
        }

        /// <summary>
        /// Acts only when this node is the renamed device. Forms carrying the old name are renamed
        /// too, and the node repaints to show the new label.
        /// </summary>
        public void ChangeDevName(String name, String newname)        
        {
            if (this.Name != name) return;

            foreach (DanteDevForm pForm in m_RcvFormArray)
            {
                if (pForm.Name == name) pForm.Name = newname;
            }

            this.Name = newname;
            
            this.Invalidate();
        }

        /// <summary>
        /// For each channel, the subscription is re-read and skipped on a negative return. The
        /// channel's old link is cleared on every form, and the status is redrawn only on the form
        /// named after the new source device. Clearing comes before the empty-source check, so an
        /// unsubscribed channel ends up cleared everywhere.
        /// </summary>
        public void DevRouteSrcChanged()
        {
            if (!bDanteRcv) return;

            foreach (DanteDevChannel pChan in m_ChannelArray)
            {
                StringBuilder strbuilder = new StringBuilder(256);
                int nLen = GetRxCh_Subscribe(nDevID, pChan.Channel, strbuilder, 255);

                if (nLen < 0) continue;

                String srcDev = strbuilder.ToString();

                pChan.SetChSource(srcDev);

                String destDev = pChan.GetChSrcDevName();

                foreach (DanteDevForm pForm in m_RcvFormArray)
                {
                    pForm.ClearAllStatus(pChan.Channel, true);

                    if (destDev.Length <= 0)
                        continue;

                    if (pForm.Name != destDev)                      /* not the source device */
                    {
                        continue;
                    }
                    else                                            /* remote device */
                    {
                        int n = -1;

                        if( pDevTree != null ) 
                            n = pDevTree.GetChNoFromName(pForm.nDevID, pChan.GetChSrcChName());
                        
                        int nStatus = GetChannelStatus(nDevID, pChan.Channel);
                        // This uses the native channel number as the row, whereas AddDevForm
                        // passes the list index j.
                        pForm.SetStatus(pChan.Channel, n, (byte)nStatus, true);

                        pForm.CheckGroupStatus();
                    }
                }
            }			

            // Refreshes the level on every channel, which also re-aggregates the group and device
            // icons.
            UpdateChSrcStatus();
        }

        /// <summary>
        /// True when any channel's subscription source is the device named by nID. It is false for
        /// transmitters and for IDs whose name cannot be read.
        /// </summary>
        public Boolean IsChSourceHaveDev( uint nID )
        {
            if (bDanteRcv == false) return false;

            StringBuilder strbuilder = new StringBuilder(256);
            int nLen = GetDanteDeviceName(nID, strbuilder, 255);
            if (nLen <= 0) return false;

            String devName = strbuilder.ToString();

            foreach (DanteDevChannel pChan in m_ChannelArray)
            {
                String channelDevName = pChan.GetChSrcDevName();

                if (channelDevName == devName) return true;
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 251x27 size and the "DanteDevGroup" name are starting values. The constructor and
        /// OnGroupChanged replace them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DanteDevGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Name = "DanteDevGroup";
            this.Size = new System.Drawing.Size(251, 27);
            this.Load += new System.EventHandler(this.DanteDevGroup_Load);
            this.ResumeLayout(false);
        }
    }
}
