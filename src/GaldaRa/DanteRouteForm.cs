/*
 * Shows Dante receivers and transmitters as two device trees around a scrollable routing grid, and
 * keeps them in step with a native GaldaRa32 library. Once the form is loaded, a one-shot timer
 * hands the window handle to the library and builds both trees from its device list. The library
 * then posts custom window messages, which WndProc routes to handlers that update the trees and
 * any open config or upgrade dialog. The receiver tree scrolls vertically and the transmitter tree
 * horizontally, both tied to the grid panel's scroll values, and those values are saved so they
 * can be restored later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

namespace GaldaRa
{
    public partial class DanteRouteForm : Form
    {
        /// <summary>
        /// Left margin of the receiver tree panel and top margin of the transmitter tree panel.
        /// </summary>
        private const int nTreeXPos = 2;
        /// <summary>
        /// Used as the receiver panel's top and as the transmitter and grid panels' left edge, so
        /// the grid starts at (260, 260).
        /// </summary>
        private const int nTreeYPos = 260;
        /// <summary>
        /// Width of the receiver tree and height of the transmitter tree; also subtracted from the
        /// client size when the tree panels are sized.
        /// </summary>
        private const int nTreeWi = 256;

        /// <summary>
        /// Custom message ids handled in WndProc; all lie above WM_USER (0x0400), and each carries
        /// the device id in WParam.
        /// </summary>
        public const int msg_DANTE_DEVADD = 2025;
        public const int msg_DANTE_DEVDEL = 2026;
        public const int msg_DANTE_DEVACT = 2027;
        public const int msg_DANTE_DEVRXROUT = 2028;
        public const int msg_DANTE_DEVTXNAME = 2029;
        public const int msg_DANTE_DEVREBOOT = 2030;
        public const int msg_DANTE_DEVCLRCFG = 2031;
        public const int msg_DANTE_DEVNET = 2032;
        public const int msg_DANTE_DEVTXFLOW = 2033;
        public const int msg_DANTE_UPGRADE = 2034;
        // DLL imports-------------------------------

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetDanteDeviceID(ref UInt32 pBuf, Int32 nBufLen);

        /// <summary>
        /// Passing a window handle gives the library the window to report to; IntPtr.Zero is passed
        /// on close and during a refresh.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDanteMainWnd(IntPtr hWnd);

        /// <summary>
        /// The name is marshalled as an ANSI string into the caller's StringBuilder, whose capacity
        /// must cover nBufLen.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, Int32 nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 UpdateDanteDevice();

        /// <summary>
        /// With tx 0 the result is read as the device's receive channel count, with 1 as its
        /// transmit count; a positive count puts the device in that tree.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 GetDanteDevRtxNum(UInt32 nID, Int32 tx);


        //--------------------------------------


        public bool bChGroup = true;

        /// <summary>
        /// Non-null only while the config dialog is open, so library events reach it only then.
        /// </summary>
        private DanteConfigForm m_ConfigForm = null;
        private DanteUpgradeForm m_UpgradeForm = null;
        
        /// <summary>
        /// The receiver tree sits in RcvTreePanel and also owns the device forms placed on the
        /// routing grid.
        /// </summary>
        private DanteDevTree m_TreeRcv = null;
        private DanteDevTree m_TreeSnd = null;


        /// <summary>
        /// Grid content size: width from the transmitter tree, height from the receiver tree;
        /// RoutePanel2 is set to it.
        /// </summary>
        private Size szRouteForm = new Size(0,0);
        /// <summary>
        /// Last known scroll offsets of RoutePanel, restored by RestoreScrollPos.
        /// </summary>
        private Point nScrollPos = new Point(0, 0);
        /// <summary>
        /// Set only after the first tree build, so Resize events raised earlier are ignored.
        /// </summary>
        private bool bInited = false;

        private System.Windows.Forms.Timer m_InitTimer = null;
        /// <summary>
        /// Polls channel names every 900 ms until neither tree reports more to check.
        /// </summary>
        private System.Windows.Forms.Timer m_CheckTimer = null;

        // Constructure--------------------------
        public DanteRouteForm()
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            ChannelGroup.Checked = bChGroup;
            // With the designer's 884×674 client area this gives (2, 260, 256, 418).
            RcvTreePanel.Bounds = new Rectangle(nTreeXPos, nTreeYPos, nTreeWi, this.ClientSize.Height - nTreeWi);
            // The transmitter panel is placed at x 260, y 2, giving 628×256 for an 884-wide
            // client.
            SndTreePanel.Bounds = new Rectangle(nTreeYPos, nTreeXPos,  this.ClientSize.Width - nTreeWi,  nTreeWi);
            // The grid fills the lower right corner, e.g. 624×414 for an 884×674 client.
            RoutePanel.Bounds = new Rectangle(nTreeYPos, nTreeYPos, this.ClientSize.Width - nTreeYPos, this.ClientSize.Height - nTreeYPos);
            RoutePanel2.Bounds = new Rectangle(0, 0, this.ClientSize.Width - nTreeYPos, this.ClientSize.Height - nTreeYPos);
            // RoutePanel2 can grow past RoutePanel, and AutoScroll turns that overflow into scroll
            // bars.
            RoutePanel.AutoScroll = true;

            // The true flag makes this the receiver tree; each tree gets this form so it can call
            // back into it.
            m_TreeRcv = new DanteDevTree(this, true);
            m_TreeRcv.Bounds = new Rectangle(0, 0, RcvTreePanel.Size.Width, RcvTreePanel.Size.Height);
            m_TreeRcv.bChGroup = bChGroup;
            RcvTreePanel.Controls.Add(m_TreeRcv);
            
            m_TreeSnd = new DanteDevTree(this, false);
            m_TreeSnd.Bounds = new Rectangle(0, 0, SndTreePanel.Size.Width, SndTreePanel.Size.Height);
            m_TreeSnd.bChGroup = bChGroup;
            SndTreePanel.Controls.Add(m_TreeSnd);
        }
        //--------------------------------------

        private void DanteRouteForm_Load(object sender, EventArgs e)
        {
            // The 100 ms delay lets the form finish loading before the handle is given to the
            // library and the trees are built.
            m_InitTimer = new System.Windows.Forms.Timer();
            m_InitTimer.Interval = 100;
            m_InitTimer.Tick += new EventHandler(InitTreeTimer_Tick);
            m_InitTimer.Enabled = true;

            m_CheckTimer = new System.Windows.Forms.Timer();
            m_CheckTimer.Interval = 900;
            m_CheckTimer.Tick += new EventHandler(CheckChNameTimer_Tick);
            // Runs beside the init timer, so the first checks may come before the trees are
            // filled.
            m_CheckTimer.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;
            // Font and brush are made on each paint and disposed at the end.
            Font drawFont = new Font("Arial", 12);
            SolidBrush poBrush = new SolidBrush(Color.FromArgb(45, 45, 45));

            // Paints the whole client dark grey; the panels and buttons sit on top.
            e.Graphics.FillRectangle(poBrush, 0, 0, width, height);

            // Receiver label is drawn at (38, 234), just above the receiver panel at y 260.
            e.Graphics.DrawString("Dante Receivers", drawFont, Brushes.White, nTreeXPos+36, nTreeYPos-26);

            // The origin moves to (234, 180) and turns -90 degrees, so the transmitter label reads
            // bottom to top, ending near y 180 left of the transmitter panel.
            e.Graphics.TranslateTransform(234, 180);
            e.Graphics.RotateTransform(-90);
            e.Graphics.DrawString("Dante Transmitters", drawFont, Brushes.White, 0, 0);
            // The transform is reset so it does not affect later drawing on this Graphics.
            e.Graphics.ResetTransform();
            drawFont.Dispose();
            poBrush.Dispose();
        }


        private void DanteRouteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The library gets IntPtr.Zero before the form goes away; the timers are then stopped
            // and freed.
            SetDanteMainWnd(IntPtr.Zero);
            m_InitTimer.Stop();
            m_CheckTimer.Stop();
            m_InitTimer.Dispose();
            m_CheckTimer.Dispose();
        }

        // message process--------------------
        protected override void WndProc(ref Message msg)
        {
            UInt32 id = 0;

            // Each listed id is consumed here and not passed to base.WndProc; any other message
            // goes to default handling.
            switch (msg.Msg)
            {
                // DEVADD only reads the id; devices are added to the trees on DEVACT.
                case msg_DANTE_DEVADD:   // DanteDev Add
                    // Casting through Int32 keeps the low 32 bits, so an id sent as -1 comes back
                    // as 0xFFFFFFFF.
                    id = (UInt32)(Int32)msg.WParam;
                    break;
                case msg_DANTE_DEVDEL:   // DanteDev Del
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevDelProc(id);
                    break;
                case msg_DANTE_DEVACT:   // DanteDev Add
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevAddProc(id);
                    break;
                case msg_DANTE_DEVRXROUT:   // DanteDev rx Changed
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevRxRouteProc(id);
                    break;
                case msg_DANTE_DEVTXNAME:   // DanteDev name changed
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevTxNameProc(id);
                    break;
                case msg_DANTE_DEVREBOOT:   // DanteDev reboot
                    id = (UInt32)(Int32)msg.WParam;
                    // LParam carries a second value that is passed to the config dialog as is.
                    DanteDevRebootProc(id, (UInt32)(Int32)msg.LParam);
                    break;
                case msg_DANTE_DEVCLRCFG:   // DanteDev config cleared
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevClrCfgProc(id, (UInt32)(Int32)msg.LParam);
                    break;
                case msg_DANTE_DEVNET:   // DanteDev network changed
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevNetworkProc(id);
                    break;
                case msg_DANTE_DEVTXFLOW:   // DanteDev tx flow changed
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevTxFlowProc(id);
                    break;
                case msg_DANTE_UPGRADE:   // DanteDev upgrade status
                    id = (UInt32)(Int32)msg.WParam;
                    DanteDevUpgradeProc(id, (UInt32)(Int32)msg.LParam);                    
                    break;
                default:
                    base.WndProc(ref msg);
                    break;
            }
        }
        // ---------------------------
        

        private void InitTreeTimer_Tick(object sender, EventArgs e)
        {
            // Disabled at once so the build runs only one time.
            m_InitTimer.Enabled = false;
            // The handle is handed over before the build, so device events can arrive as soon as
            // the trees exist.
            SetDanteMainWnd(this.Handle);
            CreateDanteTree();
            bInited = true;

            System.Diagnostics.Debug.WriteLine("InitTreeTimer_Tick---------------");
        }

        private void CheckChNameTimer_Tick(object sender, EventArgs e)
        {
            // Both trees are checked on every tick; the timer stops only when neither reports more
            // work.
            bool bMore1 = m_TreeRcv.CheckDevChName();
            bool bMore2 = m_TreeSnd.CheckDevChName();
            if(!bMore1 && !bMore2)
            {
                m_CheckTimer.Enabled = false;
                System.Diagnostics.Debug.WriteLine("Stop to CheckChNameTimer_Tick ------");
            }
        }
        
        // Create form---------------------------
        private void CreateDanteTree()
        {
            int i;
            int nCount = 0;

            // Room for 325 device ids.
            UInt32[] pIDArray = new UInt32[325];
            

            // 25*13*4 is 1300, the byte size of the 325-entry array; the first element is passed
            // by ref as the buffer start, and the return value is taken as the number of ids
            // written.
            nCount = GetDanteDeviceID(ref pIDArray[0], 25*13*4);
           
            for (i = 0; i < nCount; i++)
            {
                UInt32 id = pIDArray[i];

                // A device with both receive and transmit channels is added to both trees.
                if(GetDanteDevRtxNum(id, 0)>0) m_TreeRcv.AddDev(id);

                if (GetDanteDevRtxNum(id, 1)>0)  m_TreeSnd.AddDev(id);

                // 256 characters of capacity, with 255 passed as the limit.
                StringBuilder strName = new StringBuilder(256);

                GetDanteDeviceName(id, strName, 255);

                System.Diagnostics.Debug.WriteLine("CreateDanteTree ID={0} name={1}\n", id, strName.ToString());
            }
            //CreateDevRoutForm

            nCount = m_TreeSnd.GetDevNum();
            for (i = 0; i < nCount; i++)
            {
                DanteDevGroup pDev;

                // For each transmitter, the receiver tree gets a grid form sized by its channel
                // count and channel-group mode.
                pDev = m_TreeSnd.GetDevPtr(i);
                m_TreeRcv.AddDevForm(pDev.GetDeviceID(), pDev.GetChannelNum(), pDev.GetChGroupMod());
            }

            // The grid size follows the trees after they are filled, e.g. transmitter width 900
            // and receiver height 700 give 900×700.
            szRouteForm = new System.Drawing.Size(m_TreeSnd.Size.Width, m_TreeRcv.Size.Height);

            // Positions are flushed after all devices and forms exist; source status is then
            // updated.
            m_TreeRcv.FlushDevPos();
            m_TreeSnd.FlushDevPos();
            m_TreeRcv.UpdateChSrcStatus();
        }
        // ------------------------------

        // callback process----------------------
        protected void DanteDevAddProc(UInt32 nID)
        {
            // Id 0 is rejected as invalid.
            if(nID == 0)
            {
                System.Diagnostics.Debug.WriteLine("DanteDevAddProc Error! ID={0}\n", nID);
                return;
            }

            // A device seen again is first removed from both trees so it is not listed twice.
            if (m_TreeRcv.HaveDev(nID)) // add again
            {
                // The receiver's grid form is removed before the device itself.
                m_TreeRcv.DelDevForm(nID);
                m_TreeRcv.DelDev(nID);
            }
            if (m_TreeSnd.HaveDev(nID)) // add again
            {
                m_TreeSnd.DelDev(nID);
            }

            if(GetDanteDevRtxNum(nID, 0)>0) m_TreeRcv.AddDev(nID);
            if (GetDanteDevRtxNum(nID, 1)>0) m_TreeSnd.AddDev(nID);
           

            int i, nCount;
            DanteDevGroup pDev;

            // AddDevForm is called for every transmitter in the tree, not only nID, so each
            // receiver gets a form for a newly added transmitter.
            nCount = m_TreeSnd.GetDevNum();
            for (i = 0; i < nCount; i++)
            {
                pDev = m_TreeSnd.GetDevPtr(i);
                m_TreeRcv.AddDevForm(pDev.GetDeviceID(), pDev.GetChannelNum(), pDev.GetChGroupMod());
            }

            m_TreeRcv.FlushDevPos();
            m_TreeSnd.FlushDevPos();

            // An open config dialog is told about the device as well.
            if(m_ConfigForm!=null) m_ConfigForm.DevHaveAdded(nID);

            // Name polling restarts, since a new device may not have its channel names yet.
            m_CheckTimer.Enabled = true;

            System.Diagnostics.Debug.WriteLine("\n\nDanteDevAddProc ID={0} OK!\n", nID);
        }
        // ---------------------------
        protected void DanteDevDelProc(UInt32 nID)
        {
            // Removal follows the same order as in the add path: grid form, then receiver entry,
            // then transmitter entry.
            if (nID == 0)
            {
                System.Diagnostics.Debug.WriteLine("DanteDevDelProc Error! ID={0}\n", nID);
                return;
            }

            if (m_TreeRcv.HaveDev(nID))
            {
                m_TreeRcv.DelDevForm(nID);
                m_TreeRcv.DelDev(nID);
            }
            if (m_TreeSnd.HaveDev(nID))
            {
                m_TreeSnd.DelDev(nID);
            }

            // The remaining devices are repositioned to close the gap.
            m_TreeRcv.FlushDevPos();
            m_TreeSnd.FlushDevPos();

            if (m_ConfigForm != null) m_ConfigForm.DevHaveDeleted(nID);

            System.Diagnostics.Debug.WriteLine("\n\nDanteDevDelProc ID={0} OK!\n", nID);
        }
        // ---------------------------
        protected void DanteDevRxRouteProc(UInt32 nID)
        {
            System.Diagnostics.Debug.WriteLine("  --DanteDevRxRouteProc nID={0}", nID);
            // Route changes apply only to a known receiver.
            if (nID == 0 || !m_TreeRcv.HaveDev(nID))
            {
                System.Diagnostics.Debug.WriteLine("DanteDevRxRouteProc Error! ID={0}\n", nID);
                return;
            }

            m_TreeRcv.DevChRouteSrcChanged(nID);

            if (m_ConfigForm != null) m_ConfigForm.DevFlushShow(nID);
        }
        protected void DanteDevTxNameProc(UInt32 nID)
        {
            System.Diagnostics.Debug.WriteLine("  --DanteDevTxNameProc nID={0}", nID);
            // Only the transmitter tree is checked, since name changes come from transmitters.
            if (nID == 0 || !m_TreeSnd.HaveDev(nID)) // just check the same interface
            {
                System.Diagnostics.Debug.WriteLine("DanteDevTxNameProc Error! ID={0}\n", nID);
                return;
            }

            // Receivers then re-check any sources that name this transmitter's channels.
            m_TreeSnd.DevChNameChanged(nID);
            m_TreeRcv.DevChNameSrcCheck(nID);

            if (m_ConfigForm != null) m_ConfigForm.DevChNameChanged(nID);
        }
        protected void DanteDevRebootProc(UInt32 nID, UInt32 param)
        {
            // Known in either tree is enough, as the device may be a receiver, a transmitter, or
            // both.
            if (nID == 0 || (!m_TreeRcv.HaveDev(nID) && !m_TreeSnd.HaveDev(nID)))    // just check the same interface
            {
                System.Diagnostics.Debug.WriteLine("DanteDevRebootProc Error! ID={0}\n", nID);
                return;
            }

            if (m_ConfigForm != null) m_ConfigForm.DevRebootProc(nID, param);
        }

        protected void DanteDevClrCfgProc(UInt32 nID, UInt32 param)
        {
            if (nID == 0 || (!m_TreeRcv.HaveDev(nID) && !m_TreeSnd.HaveDev(nID)))    // just check the same interface
            {
                System.Diagnostics.Debug.WriteLine("DanteDevClrCfgProc Error! ID={0}\n", nID);
                return;
            }

            if (m_ConfigForm != null) m_ConfigForm.DevClrCfgProc(nID, param);
        }

        private void DanteDevNetworkProc(UInt32 nID)
        {
            if (nID == 0 || (!m_TreeRcv.HaveDev(nID) && !m_TreeSnd.HaveDev(nID)))    // just check the same interface
            {
                System.Diagnostics.Debug.WriteLine("DanteDevNetworkProc Error! ID={0}\n", nID);
                return;
            }

            if (m_ConfigForm != null) m_ConfigForm.DevFlushShow(nID);
        }

        /// <summary>
        /// Flow changes are handled only for a known transmitter and are passed to an open config
        /// dialog.
        /// </summary>
        private void DanteDevTxFlowProc(UInt32 nID)
        {
            if (nID == 0 || !m_TreeSnd.HaveDev(nID))    // just check the same interface
            {
                System.Diagnostics.Debug.WriteLine("DanteDevTxFlowProc Error! ID={0}\n", nID);
                return;
            }

            System.Diagnostics.Debug.WriteLine("\n\n---FlushMultiFlow  nID={0}\n\n", nID);
            if (m_ConfigForm != null) m_ConfigForm.FlushMultiFlow(nID);
        }

        /// <summary>
        /// No id check here; the upgrade dialog receives the id and status only while it is open.
        /// </summary>
        private void DanteDevUpgradeProc(UInt32 nID, UInt32 param)
        {
            if (m_UpgradeForm != null) m_UpgradeForm.FlushUpgradeStatus(nID, param);
        }
        
        //-------------------------
        protected void SaveCurScrollPos(int i)
        {
            // Both current scroll values are recorded; the argument is not read.
            nScrollPos.X = RoutePanel.HorizontalScroll.Value;
            nScrollPos.Y = RoutePanel.VerticalScroll.Value;
        }

        public void RestoreScrollPos()
        {
            // Saved offsets are clamped to the current Maximum, since assigning a value beyond
            // Maximum throws; a saved Y of 500 with Maximum 300 becomes 300.
            if (nScrollPos.X > RoutePanel.HorizontalScroll.Maximum) nScrollPos.X = RoutePanel.HorizontalScroll.Maximum;
            if (nScrollPos.Y > RoutePanel.VerticalScroll.Maximum) nScrollPos.Y = RoutePanel.VerticalScroll.Maximum;

            RoutePanel.HorizontalScroll.Value = nScrollPos.X;
            RoutePanel.VerticalScroll.Value = nScrollPos.Y;
        }
        //------------------------------

        public void OnTreeSizeChanged(bool bRcv, int newXY)
        {
            // A tree reports its new length: height for the receiver tree, width for the
            // transmitter tree.
            if (bRcv)
            {
                m_TreeRcv.Size = new System.Drawing.Size(RcvTreePanel.Size.Width, newXY);
                szRouteForm.Height = newXY;
            }
            else
            {
                m_TreeSnd.Size = new System.Drawing.Size(newXY, SndTreePanel.Size.Height);
                szRouteForm.Width = newXY;
            }

            // Resizing RoutePanel2 changes the grid's scroll range to match the trees.
            RoutePanel2.Size = szRouteForm;

            // Each tree is offset by the negative scroll value, e.g. vertical scroll 120 puts the
            // receiver tree at y -120, so its rows line up with the grid.
            m_TreeRcv.Location = new Point(0, -RoutePanel.VerticalScroll.Value);
            m_TreeSnd.Location = new Point(-RoutePanel.HorizontalScroll.Value, 0);

            SaveCurScrollPos(1);
        }

        /// <summary>
        /// Called after wheel scrolling so the trees follow the grid's new scroll values.
        /// </summary>
        public void FormWheelScroll()
        {
            m_TreeRcv.Location = new Point(0, -RoutePanel.VerticalScroll.Value);
            m_TreeSnd.Location = new Point(-RoutePanel.HorizontalScroll.Value, 0);

            SaveCurScrollPos(2);
        }

        /// <summary>
        /// Forwarded to the receiver tree, which holds the grid forms.
        /// </summary>
        public void MoveDevFormX(string name, int x, uint nExtend)
        {
            m_TreeRcv.MoveDevFormX(name, x, nExtend);
        }
        

        /// <summary>
        /// This one forwards to the transmitter tree, while ChFocusOutChanged forwards to the
        /// receiver tree.
        /// </summary>
        public void FormFocusOutChanged(int nOut, string outName)
        {
            m_TreeSnd.FormFocusOutChanged(nOut, outName);
        }

        public void ChFocusOutChanged(int nOut, string outName)
        {
            m_TreeRcv.FormFocusOutChanged(nOut, outName);
        }

        /// <summary>
        /// A renamed device is looked up by its old name in both trees.
        /// </summary>
        public void DanteDevNameChanged(string name, string newname)
        {
            m_TreeRcv.ChangeDevName(name, newname);
            m_TreeSnd.ChangeDevName(name, newname);
        }

        /// <summary>
        /// Also wired to the form's own Click, so clicking the background re-applies the checkbox
        /// state.
        /// </summary>
        private void ChannelGroup_Click(object sender, EventArgs e)
        {
            bChGroup = ChannelGroup.Checked;
            m_TreeRcv.SetChGroup(bChGroup);
            m_TreeSnd.SetChGroup(bChGroup);

            SaveCurScrollPos(3);
        }

        /// <summary>
        /// Grid forms are placed on RoutePanel2 so they scroll with the grid.
        /// </summary>
        public void AddCtrlDevForm(DanteDevForm ptr)
        {
            RoutePanel2.Controls.Add(ptr);
        }

        public void DelCtrlDevForm(DanteDevForm ptr)
        {
            RoutePanel2.Controls.Remove(ptr);
        }

        private void DanteRouteForm_Resize(object sender, EventArgs e)
        {
            // Skipped until the first build, including Resize events raised while
            // InitializeComponent sets the client size.
            if (!bInited) return;

            // Same layout as in the constructor, but RoutePanel2 is not resized here; its size
            // follows the trees.
            RcvTreePanel.Bounds = new Rectangle(nTreeXPos, nTreeYPos, nTreeWi, this.ClientSize.Height - nTreeWi);
            SndTreePanel.Bounds = new Rectangle(nTreeYPos, nTreeXPos, ClientSize.Width - nTreeWi, nTreeWi);
            RoutePanel.Bounds = new Rectangle(nTreeYPos, nTreeYPos, this.ClientSize.Width - nTreeYPos, this.ClientSize.Height - nTreeYPos);

            // Trees are realigned because the panel resize may have changed the scroll values.
            m_TreeRcv.Location = new Point(0, -RoutePanel.VerticalScroll.Value);
            m_TreeSnd.Location = new Point(-RoutePanel.HorizontalScroll.Value, 0);

            SaveCurScrollPos(4);
        }

        private void InfoButton_Click(object sender, EventArgs e)
        {
            DanteInfoForm InfoForm = new DanteInfoForm();

            InfoForm.StartPosition = FormStartPosition.CenterParent;
            // Shown modally and disposed once closed.
            InfoForm.ShowDialog();
            InfoForm.Dispose();
        }

        private void StatusButton_Click(object sender, EventArgs e)
        {
            DanteStatusForm StatusForm = new DanteStatusForm();

            StatusForm.StartPosition = FormStartPosition.CenterParent;
            StatusForm.ShowDialog();
            StatusForm.Dispose();
        }
        
        private void ConfigButton_Click(object sender, EventArgs e)
        {
            // The field is set only for the dialog's lifetime; ShowDialog still pumps messages, so
            // WndProc can forward events to it while it is open.
            m_ConfigForm = new DanteConfigForm(this);
            m_ConfigForm.StartPosition = FormStartPosition.CenterParent;
            m_ConfigForm.ShowDialog();
            m_ConfigForm.Dispose();

            // Cleared after Dispose so later handlers skip the dialog.
            m_ConfigForm = null;
        }

        private void RefrushButton_Click(object sender, EventArgs e)
        {
				// The button stays disabled for the whole refresh sequence.
				RefrushButton.Enabled = false;

				// The handle is withdrawn while the trees are cleared and rebuilt and is restored
				// only after CreateDanteTree finishes.
				SetDanteMainWnd(IntPtr.Zero);
				m_TreeRcv.ClearAllDev();
				m_TreeSnd.ClearAllDev();

				System.Diagnostics.Debug.WriteLine("\n\nUpdateDanteDevice--------------------\n\n");
				UpdateDanteDevice();

				// Blocks the UI thread for one second between the library update and the rebuild.
				System.Threading.Thread.Sleep(1000);

				CreateDanteTree();
				SetDanteMainWnd(this.Handle);

				RefrushButton.Enabled = true;
				// Name polling restarts for the rebuilt trees.
				m_CheckTimer.Enabled = true;
				
        }

        private void RoutePanel_Scroll(object sender, ScrollEventArgs e)
        {
            // Each direction moves only its tree: horizontal scrolling moves the transmitter tree,
            // vertical scrolling the receiver tree.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                nScrollPos.X = e.NewValue;
                // The new value is also written to the scroll bar so the panel and the saved
                // offset match.
                RoutePanel.HorizontalScroll.Value = e.NewValue;
                m_TreeSnd.Location = new Point(-e.NewValue,0);
            }
            else if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                nScrollPos.Y = e.NewValue;
                RoutePanel.VerticalScroll.Value = e.NewValue;
                m_TreeRcv.Location = new Point(0, -e.NewValue);
            }
            SaveCurScrollPos(5);
        }

        private void DanteUpgrade_Click(object sender, EventArgs e)
        {
            // As with the config dialog, the field is non-null only while the upgrade dialog is
            // open, so upgrade messages reach it only then.
            m_UpgradeForm = new DanteUpgradeForm();

            m_UpgradeForm.StartPosition = FormStartPosition.CenterParent;
            m_UpgradeForm.ShowDialog();
            m_UpgradeForm.Dispose();

            m_UpgradeForm = null;
        }
    }
}
