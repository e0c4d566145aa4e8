/*
 * Settings window for networked audio devices; every setting is read from and written to the
 * device through the native GaldaRa32 library calls declared below. On load the device IDs are
 * collected into m_DevArray, and each device also gets an entry in the DanteDevLst combo and a
 * root node in SndChTree, all in the same order. Choosing a device runs SwitchDanteDevice, which
 * fills the receive and transmit channel lists, the network, redundancy, encoding and sample-rate
 * controls, and the multicast flow list. User actions are sent to the device, most after a
 * confirmation box, and several are followed by a reset call. The public Dev… methods let the
 * owning route window report added, removed, renamed or reset devices, and bWaitReboot holds back
 * refreshes between a network change and the reboot report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;

namespace GaldaRa
{
    /// <summary>
    /// 设备配置界面
    /// </summary>
    public partial class DanteConfigForm : Form
    {
        /// <summary>
        /// Fills the caller's UInt32 buffer with device IDs and returns how many it wrote; the
        /// length is passed in bytes, as the load handler shows with 325 IDs and 1300 bytes.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetDanteDeviceID(ref UInt32 pBuf, int nBufLen);
        /// <summary>
        /// Name getters copy ANSI text into the StringBuilder, and callers treat a result above
        /// zero as success.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]String newname);
        /// <summary>
        /// The tx argument selects the direction: callers pass 0 for receive channels and 1 for
        /// transmit channels.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetDanteDevRtxNum(UInt32 nID, int tx);
        /// <summary>
        /// Copies one channel name into pBuf; callers skip the channel when the result is zero or
        /// less.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetDanteDevRtxName(UInt32 nID, int tx, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetDanteDevRtxName(UInt32 nID, int tx, int ch, [MarshalAs(UnmanagedType.LPStr)]String chname);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetRxCh_Status(UInt32 nID, int ch);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetRxCh_Signal(UInt32 nID, int ch);
        /// <summary>
        /// Copies the text of a receive channel's current subscription into pBuf and returns its
        /// length, which SwitchDanteDevice compares with pBuf.Length.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetRxCh_Subscribe(UInt32 nID, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetRxCh_Subscribe(UInt32 nID, int ch, [MarshalAs(UnmanagedType.LPStr)]String txname, int txch);
        /// <summary>
        /// Returns the number of existing flows, and fills two UInt32 values: the first is the flow
        /// limit and the second is handed to the flow dialog.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetTxMulticastNum(UInt32 nID, ref UInt32 pBuf, int nBufLen);
        /// <summary>
        /// Fills a 32-byte channel bitmask for flow idx; callers ignore results of 1 or less.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetTxMulticast(UInt32 nID, int idx, ref byte pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetTxMulticastName(UInt32 nID, int idx, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int AddTxMulticast(UInt32 nID, ref byte pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int DelTxMulticast(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]String name);
        /// <summary>
        /// Copies the device's network block into unmanaged memory laid out as TDante_Network;
        /// callers allocate and free that memory around the call.
        /// </summary>
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int GetDanteNetInfo(UInt32 nID, IntPtr pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetDanteNetInfo(UInt32 nID, IntPtr pBuf, int nBufLen);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetDanteRedundant(UInt32 nID, int val);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SetDanteEncoding(UInt32 nID, int val);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int ClearDanteConfig(UInt32 nID, int val);
        [DllImport("GaldaRa32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        extern static public int SysResetDante(UInt32 nID, int val);

        /// <summary>
        /// Owning route window; it supplies the channel grouping switch and is told about device
        /// renames.
        /// </summary>
        DanteRouteForm pRouteForm = null;//new routing window
        /// <summary>
        /// Device IDs as UInt32, kept index-for-index with DanteDevLst.Items and SndChTree.Nodes,
        /// so add and remove must touch all three together.
        /// </summary>
        ArrayList m_DevArray = null;//Dante equipment
        /// <summary>
        /// Transmit channel names of the selected device that are not in any multicast flow,
        /// rebuilt by FlushMultiFlow and offered to the create-flow dialog.
        /// </summary>
        ArrayList m_FlowArray = null;//Dante stream
        /// <summary>
        /// Set just before network settings are written and cleared by DevRebootProc; while set,
        /// DevFlushShow does not redraw the selected device.
        /// </summary>
        private Boolean bWaitReboot = false;
        /// <summary>
        /// One text box shared by both channel lists for in-place name editing; its Tag holds the
        /// subitem being edited.
        /// </summary>
        private TextBox m_EditBox = null;
        private MyItemIcon m_ItemIcon = null;
        private ImageList m_ImgLst = null;
        /// <summary>
        /// nEditRx is 0 for a receive channel and 1 for a transmit channel, and nEditCh is the row
        /// index; both are sent with the new name, and -1 means no edit has started.
        /// </summary>
        private int nEditRx;
        private int nEditCh;
        /// <summary>
        /// initialization of dialog
        /// </summary>
        public DanteConfigForm(DanteRouteForm ptr)
        {
            // Must run first, because every control set up below is created here.
            InitializeComponent();
            pRouteForm = ptr;

            // Double buffering and the fixed dark colours replace the designer colours for the
            // form, the pages and the lists.
            this.DoubleBuffered = true; 
            this.BackColor = Color.FromArgb(65, 65, 65);
            DevPage.BackColor = Color.FromArgb(75, 75, 75);
            NetPage.BackColor = Color.FromArgb(75, 75, 75);
            RcvPage.BackColor = Color.FromArgb(75, 75, 75);
            SndPage.BackColor = Color.FromArgb(75, 75, 75);
            RcvChList.BackColor = Color.FromArgb(80, 80, 80);
            SndChTree.BackColor = Color.FromArgb(80, 80, 80);
            SndChList.BackColor = Color.FromArgb(80, 80, 80);
            SndFlowLst.BackColor = Color.FromArgb(80, 80, 80);

            //resize window
            CtrlTabControl.Size = this.ClientSize;

            //complete drop
            SndChTree.AllowDrop = true;
            // Channels are dragged out of the tree and dropped on the receive list, so both
            // controls accept drag and drop.
            RcvChList.AllowDrop = true;

            //Data environment initialization
            m_DevArray = new ArrayList();
            m_DevArray.Clear();
            m_FlowArray = new ArrayList();
            m_FlowArray.Clear();

            //input box
            m_EditBox = new TextBox();
            // The edit box starts hidden and is placed over a cell only when a name cell is
            // clicked; Leave commits and KeyUp handles Escape and Return.
            m_EditBox.Visible = false;
            m_EditBox.Leave += new EventHandler(CHNameEdit_Leave);
            m_EditBox.KeyUp += new KeyEventHandler(CHNameEdit_Keyup);
            nEditRx = nEditCh = -1;

            //IP address input boxes
            IPAddr01.Leave += new EventHandler(IPAddrText_Leave);
            IPAddr01.MaxLength = 15;
            NetMask01.Leave += new EventHandler(IPAddrText_Leave);
            NetMask01.MaxLength = 15;
            GateWay01.Leave += new EventHandler(IPAddrText_Leave);
            GateWay01.MaxLength = 15;
            DNS01.Leave += new EventHandler(IPAddrText_Leave);
            DNS01.MaxLength = 15;
            IPAddr02.Leave += new EventHandler(IPAddrText_Leave);
            IPAddr02.MaxLength = 15;
            NetMask02.Leave += new EventHandler(IPAddrText_Leave);
            NetMask02.MaxLength = 15;
            GateWay02.Leave += new EventHandler(IPAddrText_Leave);
            GateWay02.MaxLength = 15;
            DNS02.Leave += new EventHandler(IPAddrText_Leave);
            DNS02.MaxLength = 15;
            RcvChList.KeyDown += new KeyEventHandler(RcvChList_KeyDown);

            //Set name length limits
            DevName.MaxLength = 31;

            // Image order sets the icon indices used for the Status column: 0 check_off, 1
            // check_on, 2 check_peak, 3 check_bad, 4 check_bas.
            m_ImgLst = new ImageList();
            m_ImgLst.ImageSize = new Size(15, 15);
            m_ImgLst.ColorDepth = ColorDepth.Depth24Bit;
            m_ImgLst.Images.Add(GaldaRa.Properties.Resources.check_off);
            m_ImgLst.Images.Add(GaldaRa.Properties.Resources.check_on);
            m_ImgLst.Images.Add(GaldaRa.Properties.Resources.check_peak);
            m_ImgLst.Images.Add(GaldaRa.Properties.Resources.check_bad);
            m_ImgLst.Images.Add(GaldaRa.Properties.Resources.check_bas);
            m_ItemIcon = new MyItemIcon();
        }

        /// <summary>
        /// Builds the device list and the transmit channel tree once, when the form first loads;
        /// later changes come in through DevHaveAdded and DevHaveDeleted.
        /// </summary>
        private void DanteConfigForm_Load(object sender, EventArgs e)
        {
            int i,nLen;
            StringBuilder chName=new StringBuilder(256);
            UInt32[] nIDBuf = new UInt32[325];

            // The buffer holds 325 IDs, and 325 × 4 bytes = 1300, so the length passed is in
            // bytes.
            nLen = GetDanteDeviceID(ref nIDBuf[0], 1300);
            for (i = 0; i < nLen; i++)
            {
                UInt32 nid = nIDBuf[i];
                // Zero entries are skipped, so m_DevArray holds only nonzero IDs.
                if (nid != 0)
                    m_DevArray.Add(nid);
            }
            DanteDevLst.BeginUpdate();
            for(i=0;i<m_DevArray.Count;i++)
            {
                // The name is added even if the call fails, so the combo stays index-aligned with
                // m_DevArray.
                GetDanteDeviceName((UInt32)m_DevArray[i], chName, 255);
                DanteDevLst.Items.Add(chName.ToString());
            }
            DevName.Text = "";
            DanteDevLst.EndUpdate();
            // Adds one root node per device, in the same order as m_DevArray, and then fills its
            // channel children.
            for (i = 0; i < m_DevArray.Count; i++)
            {
                UInt32 nid = (UInt32)m_DevArray[i];
                GetDanteDeviceName(nid, chName, 255);
                String name=chName.ToString();
                TreeNode node = SndChTree.Nodes.Add(name);
                //This process is mainly used to display
                UpdateSndTreeDev(nid, node); 
            }

            //Get the operation is not complete data
            ChangeDevName.Enabled = false;
            // Apply and Unsubscribe stay off until a name edit or a subscribed row selection turns
            // them on.
            UnsubscribeBtn.Enabled = false;
            CurRedundancy.Text = "";
        }

        /// <summary>
        /// Keeps the tab control filling the whole client area.
        /// </summary>
        private void DanteConfigForm_Resize(object sender, EventArgs e)
        {
            CtrlTabControl.Size = this.ClientSize;
        }
        
        private void DanteDevLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            SwitchDanteDevice(false);
        }

        /// <summary>
        /// Reloads every page for the selected device; with no valid selection it empties the lists
        /// and blanks and disables the network fields. bFromNet is true when the refresh comes from
        /// a device report, and then the Redundant combo keeps whatever the user has chosen.
        /// </summary>
        private void SwitchDanteDevice(Boolean bFromNet)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID = 0;
            String devName="";
            int j,nLen;

            // An index outside m_DevArray leaves nID at 0, and the nID checks below then choose
            // the empty path.
            if (i >= 0 && i < m_DevArray.Count)
            {
                nID = (UInt32)m_DevArray[i];
                devName = DanteDevLst.SelectedItem.ToString();
            }
            DevName.Text = devName;
            //clear the current display
            RcvChList.Items.Clear();
            // Old rows and flows are cleared, and buttons that depend on a selection are turned
            // off, before the new device is read.
            SndChList.Items.Clear();
            ChangeDevName.Enabled = false;
            UnsubscribeBtn.Enabled = false;
            DelMulticastBtn.Enabled = false;
            SndFlowLst.Items.Clear();

            //The first refresh the display parameters
            if (devName.Length > 0 && nID != 0)
            {
                //Receiving Channel
                nLen = GetDanteDevRtxNum(nID, 0);
                // The same 256-character buffer is reused for every call; 250 is passed as its
                // usable length.
                StringBuilder pBuf = new StringBuilder(256);
                for (i = 0; i < nLen; i++)
                {
                    //Receiving Channel Name
                    if (GetDanteDevRtxName(nID, 0, i, pBuf, 250) > 0)
                    {
                        ListViewItem lv = new ListViewItem();
                        lv.Text = pBuf.ToString();
                        lv.SubItems.Add("");
                        lv.SubItems.Add("");
                        lv.SubItems.Add("");
                        RcvChList.Items.Add(lv);
                        //Receiving Channel Connect
                        j = GetRxCh_Subscribe(nID, i, pBuf, 250);
                        // The connection text is shown only when the returned length is more than
                        // 1 and equals the buffer's text length; otherwise the "Connected to" cell
                        // stays empty.
                        if (j > 1 && j == pBuf.Length)
                        {
                            lv.SubItems[2].Text = pBuf.ToString();
                        }
                        //Receiving channel status
                        j = GetRxCh_Status(nID, i);
                        // Status 0 or a negative result sets no icon; other codes pick an index
                        // into m_ImgLst.
                        if (j > 0)
                        {
                            int nIcon = 0;
                            // Mapping into the image list: 0x01 gives 2 (check_peak); 0x04, 0x09
                            // and 0x0A give 1 (check_on); 0x20 gives 3 (check_bad); any other code
                            // gives 4 (check_bas).
                            switch (j)
                            {
                                case 0x01:
                                    nIcon = 2;
                                    break;
                                case 0x04:
                                case 0x09:
                                case 0x0A:
                                    nIcon = 1;
                                    break;
                                case 0x20:
                                    nIcon = 3;
                                    break;
                                default:
                                    nIcon = 4;
                                    break;
                            }
                            // Column 3 is the Status column, and i is the channel index. Rows are
                            // added only when a name is read, so this index matches the row only
                            // while no earlier channel was skipped.
                            m_ItemIcon.ShowImage(RcvChList, i, 3, m_ImgLst, nIcon);
                        }
                    }
                }

                //Transmit Channel
                nLen = GetDanteDevRtxNum(nID, 1);
                // Every transmit channel gets a row, even without a name, so row index equals
                // channel index for SndChList_Click.
                for (i = 0; i < nLen; i++)
                {
                    String name = "";
                    // One-based, zero-padded number, for example channel index 2 gives "03".
                    String ch = (i+1).ToString().PadLeft(2, '0');
                    ListViewItem lv = new ListViewItem();
                    lv.Text = ch;
                    lv.SubItems.Add("");
                    if (GetDanteDevRtxName(nID, 1, i, pBuf, 250) > 0)
                    {
                        name = pBuf.ToString();
                        // A label equal to the number is shown blank; for example, a name "03" on
                        // channel 3 is treated as having no custom label.
                        if (name == ch) name = "";
                    }
                    lv.SubItems.Add(name);
                    SndChList.Items.Add(lv);
                }
            }
            //Network Parameters
            if (nID != 0)
            {
                // Unmanaged memory is sized to the marshalled struct, filled by the device call,
                // copied into a managed TDante_Network and freed at once.
                int nNetSize = Marshal.SizeOf(typeof(TDante_Network));
                IntPtr pNet = Marshal.AllocHGlobal(nNetSize);
                GetDanteNetInfo(nID, pNet, nNetSize);
                TDante_Network DanteNet = (TDante_Network)Marshal.PtrToStructure(pNet, typeof(TDante_Network));
                Marshal.FreeHGlobal(pNet);
                // Nonzero redundant means redundant mode; this also decides whether the secondary
                // interface controls are visible.
                Boolean bRedund = (DanteNet.redundant != 0);
                //Redundancy display settings
                SetRedundantShow(bRedund);
                // Shows the mode the device actually has, which may differ from the New combo when
                // bFromNet skips the combo update.
                CurRedundancy.Text = bRedund ? "Redundant" : "Switched";
                //interface selection
                if (!bFromNet) Redundant.SelectedIndex = bRedund ? 1 : 0;
                //Primary static IP settings
                SetNetStaticIP(0, DanteNet.masterStatic != 0);//Set dynamic state
                // Addresses arrive with the first octet in the low byte; UInt32ToString writes
                // them in dotted form.
                IPAddr01.Text = UInt32ToString(DanteNet.masterIP);
                NetMask01.Text = UInt32ToString(DanteNet.masterMask);
                GateWay01.Text = UInt32ToString(DanteNet.masterGate);
                DNS01.Text = UInt32ToString(DanteNet.masterDNS);
                //Secondary interface settings
                SetNetStaticIP(1, DanteNet.slaveStatic != 0);//Set dynamic state
                IPAddr02.Text = UInt32ToString(DanteNet.slaveIP);
                NetMask02.Text = UInt32ToString(DanteNet.slaveMask);
                GateWay02.Text = UInt32ToString(DanteNet.slaveGate);
                DNS02.Text = UInt32ToString(DanteNet.slaveDNS);
                //Encode
                encoding.Items.Clear();
                // Up to five supported encodings are listed as "PCM " plus the value, and zero
                // entries are left out. Setting SelectedIndex below raises
                // encoding_SelectedIndexChanged, which reads the device again, finds the same
                // value and sends nothing.
                if (DanteNet.enclst0 != 0) encoding.Items.Add("PCM " + DanteNet.enclst0.ToString());
                if (DanteNet.enclst1 != 0) encoding.Items.Add("PCM " + DanteNet.enclst1.ToString());
                if (DanteNet.enclst2 != 0) encoding.Items.Add("PCM " + DanteNet.enclst2.ToString());
                if (DanteNet.enclst3 != 0) encoding.Items.Add("PCM " + DanteNet.enclst3.ToString());
                if (DanteNet.enclst4 != 0) encoding.Items.Add("PCM " + DanteNet.enclst4.ToString());
                for (i = 0; i < encoding.Items.Count; i++)
                {
                    if (encoding.GetItemText(encoding.Items[i]) == ("PCM " + DanteNet.encoding.ToString()))
                    {
                        encoding.SelectedIndex = i;
                        break;
                    }
                }
                //Sample Rate
                SampleRate.Items.Clear();
                // The rate is shown in kHz with integer division, for example 48000 gives "48k".
                // It is a single item and the combo is disabled, so it is display only.
                SampleRate.Items.Add((DanteNet.samplerate / 1000).ToString() + "k");
                SampleRate.SelectedIndex = 0;
                SampleRate.Enabled = false;
            }
            else
            {
                // No device selected: every address box is disabled and cleared, and the combos
                // are emptied.
                IPAddr01.Enabled = false;
                NetMask01.Enabled = false;
                GateWay01.Enabled = false;
                DNS01.Enabled = false;
                IPAddr02.Enabled = false;
                NetMask02.Enabled = false;
                GateWay02.Enabled = false;
                DNS02.Enabled = false;
                IPAddr01.Text = "";
                NetMask01.Text = "";
                GateWay01.Text = "";
                DNS01.Text = "";
                IPAddr02.Text = "";
                NetMask02.Text = "";
                GateWay02.Text = "";
                DNS02.Text = "";
                Redundant.SelectedIndex = -1;
                encoding.SelectedIndex = -1;
                SampleRate.SelectedIndex = -1;
                encoding.Items.Clear();
                SampleRate.Items.Clear();
                CurRedundancy.Text = "";
            }
            //Multicast
            FlushMultiFlow(nID);
        }
        //Refresh Multicast data
        public void FlushMultiFlow(UInt32 nID)
        {
            // Rebuilds the flow list and the flow counters, but only for the device that is
            // currently selected.
            int i = DanteDevLst.SelectedIndex, j, k, ch, nLen;
            UInt32 curID;
            
            // Returns without change if nID is not the selected device, so reports about other
            // devices leave the list as it is.
            if (i < 0 || i >= m_DevArray.Count) return;
            curID = (UInt32)m_DevArray[i];
            if (curID != nID) return;
            if (nID == 0) return;
            DelMulticastBtn.Enabled = false;
            SndFlowLst.Items.Clear();
            // m_FlowArray is first filled with every named transmit channel, and names found in
            // multicast flows are then removed from it.
            m_FlowArray.Clear();
            k = 0;
            nLen = GetDanteDevRtxNum(nID, 1);
            StringBuilder pBuf = new StringBuilder(256);
            for (i = 0; i < nLen; i++)
            {
                if (GetDanteDevRtxName(nID, 1, i, pBuf, 250) <= 0) continue;
                m_FlowArray.Add(pBuf.ToString());
            }
            // bufNum receives the flow limit and a second value. bufVal is a 32-byte channel
            // bitmask, which covers 256 channels.
            UInt32[] bufNum = new UInt32[] { 0, 0 };
            byte[] bufVal = new byte[32];
            int nFlow = GetTxMulticastNum(nID, ref bufNum[0], 2);
            // Reads as "count of limit", for example 3 flows on a device that allows 32 gives "3
            // of 32".
            m_total.Text = nFlow.ToString() + " of " + bufNum[0].ToString();
            for (i = 0; i < nFlow; i++)
            {
                if (nLen > 256) nLen = 256;
                // The channel count is capped at 256 to match the 256 bits of bufVal. Flows whose
                // bitmask read returns 1 or less are skipped and do not count as multicast.
                if (GetTxMulticast(nID, i, ref bufVal[0], 32) <= 1) continue;
                String name = "Multicast Flow ";
                //Multicast Flow Name
                if (GetTxMulticastName(nID, i, pBuf, 255) > 0)
                {
                    name += pBuf.ToString();
                }
                // The list text has the form "Multicast Flow <name>:   <ch>,<ch>".
                // DelMulticastBtn_Click depends on this exact form: the prefix, then the colon,
                // then three spaces.
                name += ":   ";
                //List Channel
                j = name.Length;
                for (ch = 0; ch < nLen; ch++)
                {
                    // Bit ch%8 of byte ch/8 marks channel ch; for example channel 10 is bit 2 of
                    // bufVal[1].
                    if ((bufVal[ch / 8] & (1 << (ch % 8))) == 0) continue;
                    if (GetDanteDevRtxName(nID, 1, ch, pBuf, 250) <= 0) continue;
                    if (name.Length > j) name += ",";
                    name += pBuf.ToString();
                    // Channels already carried by a multicast flow are removed from the list that
                    // is offered for new flows.
                    m_FlowArray.Remove(pBuf.ToString());
                }
                SndFlowLst.Items.Add(name);
                ++k;
            }
            // Flows that were not listed, including those with a short bitmask read, are counted
            // as unicast; for example 5 flows with 2 listed gives 3 unicast and 2 multicast.
            m_unicast.Text = (nFlow - k).ToString();
            m_multicast.Text = k.ToString();
        }

        /// <summary>
        /// Rebuilds the transmit channels under one device node, either flat or in groups, and
        /// keeps the node's expanded state.
        /// </summary>
        private void UpdateSndTreeDev(UInt32 nID, TreeNode node)
        {
            int i, j;
            int nLen = GetDanteDevRtxNum(nID, 1);
            StringBuilder chName = new StringBuilder(256);

            //Group Display
            if (pRouteForm.bChGroup && nLen > 0)
            {
                // Group size comes from GetChGroupMod, and the group count is rounded up. For
                // example 20 channels give a size of 16 and two groups, "1..16" and "17..20".
                int chMod = GetChGroupMod(nLen);
                int chNum = (nLen + chMod - 1) / chMod;
                Boolean bRootExpand = node.IsExpanded;
                UInt64 nValue = 0, bitval=0;
                // Before clearing, each group's expanded state is saved as bit j of nValue, so the
                // rebuilt groups can be reopened in the same positions.
                for (j = 0; j < node.Nodes.Count; j++)
                {
                    bitval = (UInt64)(1 << j);
                    if (node.Nodes[j].IsExpanded) 
                        nValue |= bitval;
                }
                node.Nodes.Clear();
                for (j = 0; j < chNum; j++)
                {
                    int chS = j * chMod;
                    int chE = chS + chMod - 1;
                    // The last group is cut at the final channel, so its label and loop end at
                    // nLen.
                    if (chE >= nLen - 1) chE = nLen - 1;
                    String chK = (chS + 1).ToString();
                    chK += "..";
                    chK += (chE + 1).ToString();
                    TreeNode chNode = node.Nodes.Add(chK);
                    for (i = chS; i <= chE; i++)
                    {
                        if (GetDanteDevRtxName(nID, 1, i, chName, 250) <= 0) continue;
                        chNode.Nodes.Add(chName.ToString());
                    }
                    bitval = (UInt64)(1 << j);
                    // Group j is reopened if it was open before the rebuild.
                    if ((nValue & bitval) != 0) chNode.Expand();
                }
                if (bRootExpand) node.Expand();
            }
            else
            {
                //To protect the current UI state
                Boolean bRootExpand = node.IsExpanded;
                // The flat layout also keeps the root node's expanded state across the clear.
                node.Nodes.Clear();
                for (i = 0; i < nLen; i++)
                {
                    if (GetDanteDevRtxName(nID, 1, i, chName, 250) <= 0) continue;
                    node.Nodes.Add(chName.ToString());
                }
                if (bRootExpand) node.Expand();
            }
        }

        /// <summary>
        /// Renames the selected device after a warning that existing routes from it will break; the
        /// owner window is told only when the device call returns a value above zero.
        /// </summary>
        private void ChangeDevName_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID;
            String oldName, newName, strQuest;


            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            oldName = DanteDevLst.SelectedItem.ToString();
            newName = DevName.Text;
            
            // The name equals the combo entry when nothing was typed, so a notice box is shown
            // instead of a call.
            if (oldName == newName)
            {
                MessageBox.Show("You have not changed the Dante Device Name!");
            }
            else
            {
                strQuest = "Renaming a device breaks existing audio routers from this device to other devices. Are you sure you want to rename " + oldName + " to " + newName + "?";
                if (DialogResult.OK == MessageBox.Show(strQuest, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    // The combo and tree text are not changed here; only the owner window is told
                    // about the old and new names.
                    if (SetDanteDeviceName(nID, newName) > 0) pRouteForm.DanteDevNameChanged(oldName, newName);
                }
            }
        }

        /// <summary>
        /// Turns Apply on only while the typed name differs from the selected combo entry.
        /// </summary>
        private void DevName_TextChanged(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            String oldName, newName;

            if (i < 0 || i >= m_DevArray.Count) return;
            oldName = DanteDevLst.SelectedItem.ToString();
            newName = DevName.Text;
            if (oldName == newName)
                ChangeDevName.Enabled = false;
            else ChangeDevName.Enabled = true;
        }

        /// <summary>
        /// Unsubscribe is enabled when at least one selected row has "Connected to" text; an empty
        /// selection turns it off.
        /// </summary>
        private void RcvChList_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem lv in RcvChList.SelectedItems)
            {
                if (lv.SubItems[2].Text.Length > 0)
                {
                    UnsubscribeBtn.Enabled = true;
                    return;
                }
            }
            UnsubscribeBtn.Enabled = false;
        }

        /// <summary>
        /// Clears the subscription of every selected receive row by sending an empty source name
        /// and channel 0; the row index is the receive channel number.
        /// </summary>
        private void UnsubscribeBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID;
            int nRxCh;
            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            foreach (ListViewItem lv in RcvChList.SelectedItems)
            {
                nRxCh = lv.Index;
                if (nRxCh >= 0)
                {
                    SetRxCh_Subscribe(nID, nRxCh, "", 0);
                    // A 50 ms pause between calls when several rows are unsubscribed.
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// The Delete key runs the same unsubscribe as the button.
        /// </summary>
        private void RcvChList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                UnsubscribeBtn_Click(sender, e);
            }
        }

        //channel group
        private int GetChGroupMod(int chNum)
        {
            // Group size is the channel count clamped to 2..16 and rounded down to even: 1 gives
            // 2, 9 gives 8, 20 gives 16.
            int nMod = chNum;
            if (nMod < 2) nMod = 2;
            if (nMod > 16) nMod = 16;			
            nMod = nMod/2*2;
            return nMod;
        }
        //Function ip value to string
        private String UInt32ToString(UInt32 i)
        {
            StringBuilder str = new StringBuilder();
            str.Append(i&0xff).Append(".");
            str.Append((i>>8)&0xff).Append(".");
            str.Append((i>>16)&0xff).Append(".");
            str.Append((i>>24)&0xff);
            return str.ToString();
        }

        private UInt32 IPStringToUInt32(String str)
        {
            // Inverse of UInt32ToString: the first dotted part goes to the low byte. Text that
            // does not have four numeric parts makes Parse or the index throw, so callers depend
            // on IPAddrText_Leave having normalised the box.
            UInt32 i=0;
            char[] sp = new char[]{'.'};
            String[] lst = str.Split(sp);
            i|=UInt32.Parse(lst[0]);
            i|=(UInt32.Parse(lst[1])<<8);
            i|=(UInt32.Parse(lst[2])<<16);
            i|=(UInt32.Parse(lst[3])<<24);
            return i;
        }

        /// <summary>
        /// Reverses the byte order, so the first octet ends up in the high byte; for 169.254.x.x
        /// the top 16 bits become 0xA9FE.
        /// </summary>
        private UInt32 UInt32ToRevert(UInt32 i)
        {
            UInt32 v = 0;
            v|=(byte)i;
            v<<=8;
            v|=(byte)(i>>8);
            v<<=8;
            v|=(byte)(i>>16);
            v<<=8;
            v|=(byte)(i>>24);
            return v;
        }

        //The dynamic state of network interface settings
        private void radioPrimary01_Click(object sender, EventArgs e)
        {
            // The radio buttons have AutoCheck off, so the click handlers set the check state
            // themselves through SetNetStaticIP.
            SetNetStaticIP(0, false);
        }

        private void radioPrimary02_Click(object sender, EventArgs e)
        {
            SetNetStaticIP(0, true);
        }

        private void radioSecondary01_Click(object sender, EventArgs e)
        {
            SetNetStaticIP(1, false);
        }

        private void radioSecondary02_Click(object sender, EventArgs e)
        {
            SetNetStaticIP(1, true);
        }
        //Set the network interface is static
        private void SetNetStaticIP(int i, Boolean b)
        {
            // i = 0 is the primary interface and anything else the secondary. b true means static:
            // the manual radio is checked and the four address boxes become editable.
            if (i == 0)
            {
                radioPrimary01.Checked = !b;
                radioPrimary02.Checked = b;
                IPAddr01.Enabled = b;
                NetMask01.Enabled = b;
                GateWay01.Enabled = b;
                DNS01.Enabled = b;
            }
            else
            {
                radioSecondary01.Checked = !b;
                radioSecondary02.Checked = b;
                IPAddr02.Enabled = b;
                NetMask02.Enabled = b;
                GateWay02.Enabled = b;
                DNS02.Enabled = b;
            }
        }
        //Set the redund display
        private void SetRedundantShow(Boolean b)
        {
            // In switched mode the secondary column is hidden along with label7 and the shared
            // field labels; redundant mode shows them again.
            if (b)
            {
                label7.Show();
                label16.Show();
                label15.Show();
                label14.Show();
                label13.Show();
                label12.Show();
                radioSecondary01.Show();
                radioSecondary02.Show();
                IPAddr02.Show();
                NetMask02.Show();
                GateWay02.Show();
                DNS02.Show();
            }
            else
            {
                label7.Hide();
                label16.Hide();
                label15.Hide();
                label14.Hide();
                label13.Hide();
                label12.Hide();
                radioSecondary01.Hide();
                radioSecondary02.Hide();
                IPAddr02.Hide();
                NetMask02.Hide();
                GateWay02.Hide();
                DNS02.Hide();
            }
        }

        /// <summary>
        /// Checks only the interfaces set to static: a primary in 172.31.x.x or a secondary in
        /// 169.254.x.x makes it show an error and return false.
        /// </summary>
        private Boolean CheckCurNetSetting()
        {
            String msgTitle = "Configuration Error";
            String justInfo = "For Link Local networks, Dante expects primary interfaces to use the 169.254 range, and secondary interfaces to use the 172.31 range. ";
            TDante_Network DanteNet = new TDante_Network();
            UInt32 ip1,ip2;

            // Primary is static unless the automatic radio is checked.
            DanteNet.masterStatic = (UInt32)(radioPrimary01.Checked ? 0 : 1);
            if (DanteNet.masterStatic != 0)//static
            {
                DanteNet.masterIP = IPStringToUInt32(IPAddr01.Text);
                // After the byte swap, the first two octets sit in the top 16 bits and can be
                // masked and compared.
                ip1 = UInt32ToRevert(DanteNet.masterIP);
                if ((ip1 & 0xffff0000) == 0xAC1F0000)//172.31
                {
                    MessageBox.Show(justInfo + "Assigning a primary interface to the 172.31 range can cause major functionality issues.", msgTitle);
                    return false;
                }
            }
            DanteNet.slaveStatic = (UInt32)(radioSecondary01.Checked ? 0 : 1);
            if (DanteNet.slaveStatic != 0)//static
            {
                DanteNet.slaveIP = IPStringToUInt32(IPAddr02.Text);
                ip2 = UInt32ToRevert(DanteNet.slaveIP);
                if ((ip2 & 0xffff0000) == 0xA9FE0000)//169.254
                {
                    MessageBox.Show(justInfo + "Assigning a secondary interface to the 169.254 range can cause major functionality issues.", msgTitle);
                    return false;
                }
            }
            return true;
        }
        //Network Settings
        private void SetupNetBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            String strQue;
            UInt32 nID;
            TDante_Network DanteNet=new TDante_Network();
            int nNetSize;
            IntPtr pNet;

            // Requires a valid selection, a passing range check and an OK from the user, in that
            // order.
            if (i < 0 || i >= m_DevArray.Count || i >= DanteDevLst.Items.Count) return;
            if (!CheckCurNetSetting()) return;
            strQue = "Are you sure you want to change the IP address for " + DanteDevLst.GetItemText(DanteDevLst.Items[i]) + " ? And reboot.";
            if (DialogResult.OK != MessageBox.Show(strQue, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            
            nID = (UInt32)m_DevArray[i];
            nNetSize = Marshal.SizeOf(typeof(TDante_Network));
            // Only the static flags and the four addresses of each interface are filled from the
            // boxes before the struct is written.
            DanteNet.masterStatic = (UInt32)(radioPrimary01.Checked ? 0 : 1);
            DanteNet.masterIP = IPStringToUInt32(IPAddr01.Text);
            DanteNet.masterMask = IPStringToUInt32(NetMask01.Text);
            DanteNet.masterGate = IPStringToUInt32(GateWay01.Text);
            DanteNet.masterDNS = IPStringToUInt32(DNS01.Text);
            DanteNet.slaveStatic = (UInt32)(radioSecondary01.Checked ? 0 : 1);
            DanteNet.slaveIP = IPStringToUInt32(IPAddr02.Text);
            DanteNet.slaveMask = IPStringToUInt32(NetMask02.Text);
            DanteNet.slaveGate = IPStringToUInt32(GateWay02.Text);
            DanteNet.slaveDNS = IPStringToUInt32(DNS02.Text);
            // The struct is copied to unmanaged memory for the call and freed right after.
            pNet = Marshal.AllocHGlobal(nNetSize);
            Marshal.StructureToPtr(DanteNet,pNet,true);
            System.Diagnostics.Debug.WriteLine("->Begin to Change Network Setting for ID={0}\n", nID);
            // Set before the write so that device reports arriving before the reboot finishes do
            // not redraw the boxes through DevFlushShow.
            bWaitReboot = true;
            SetDanteNetInfo(nID, pNet,nNetSize);
            Marshal.FreeHGlobal(pNet);
            //wait a while
            System.Threading.Thread.Sleep(300);
            // The device is reset 300 ms after the write, so new settings need a reboot;
            // DevRebootProc clears bWaitReboot.
            SysResetDante(nID, 0);
        }

        /// <summary>
        /// Discards edits by reading the network block again and refilling both interfaces' modes
        /// and addresses; redundancy and encoding are not touched.
        /// </summary>
        private void RevertNetBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID=0;

            if (i >= 0 && i < m_DevArray.Count)
            {
                nID = (UInt32)m_DevArray[i];
            }
            if (nID != 0)
            {
                int nNetSize = Marshal.SizeOf(typeof(TDante_Network));
                IntPtr pNet = Marshal.AllocHGlobal(nNetSize);
                GetDanteNetInfo(nID, pNet, nNetSize);
                TDante_Network DanteNet = (TDante_Network)Marshal.PtrToStructure(pNet, typeof(TDante_Network));
                Marshal.FreeHGlobal(pNet);
                //Primary static IP settings
                SetNetStaticIP(0, DanteNet.masterStatic != 0);//Set dynamic state
                IPAddr01.Text = UInt32ToString(DanteNet.masterIP);
                NetMask01.Text = UInt32ToString(DanteNet.masterMask);
                GateWay01.Text = UInt32ToString(DanteNet.masterGate);
                DNS01.Text = UInt32ToString(DanteNet.masterDNS);
                //Secondary interface settings
                SetNetStaticIP(1, DanteNet.slaveStatic != 0);//Set dynamic state
                IPAddr02.Text = UInt32ToString(DanteNet.slaveIP);
                NetMask02.Text = UInt32ToString(DanteNet.slaveMask);
                GateWay02.Text = UInt32ToString(DanteNet.slaveGate);
                DNS02.Text = UInt32ToString(DanteNet.slaveDNS);
            }
        }

        /// <summary>
        /// Resets the selected device after confirmation; the Reboot button on the device page runs
        /// the same code.
        /// </summary>
        private void RebootBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            String strQue;
            UInt32 nID;
            if (i < 0 || i >= m_DevArray.Count || i >= DanteDevLst.Items.Count) return;
            strQue = "Are you sure you want to reboot " + DanteDevLst.GetItemText(DanteDevLst.Items[i]) + " ?";
            if (DialogResult.OK != MessageBox.Show(strQue, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            nID = (UInt32)m_DevArray[i];
            SysResetDante(nID, 0);
        }

        /// <summary>
        /// Clears the device configuration and, after 300 ms, resets it; DevClrCfgProc later
        /// refreshes the page when it gets a nonzero result.
        /// </summary>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            String strQue;
            UInt32 nID;
            if (i < 0 || i >= m_DevArray.Count || i >= DanteDevLst.Items.Count) return;
            strQue = "Are you sure you want to clear config and reboot " + DanteDevLst.GetItemText(DanteDevLst.Items[i]) + " ?";
            if (DialogResult.OK != MessageBox.Show(strQue, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            nID = (UInt32)m_DevArray[i];
            ClearDanteConfig(nID, 0);
            //wait a while
            System.Threading.Thread.Sleep(300);
            SysResetDante(nID, 0);
        }

        /// <summary>
        /// Device page button, sharing the network page's reboot logic.
        /// </summary>
        private void RebootButton_MouseClick(object sender, MouseEventArgs e)
        {
            RebootBtn_Click(sender, e);
        }

        private void ClearButton_MouseClick(object sender, MouseEventArgs e)
        {
            ClearBtn_Click(sender, e);
        }

        /// <summary>
        /// Sends a redundancy change only when the chosen index differs from the device's current
        /// value; index 0 is Switched and 1 is Redundant.
        /// </summary>
        private void Redundant_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID;
            int nNetSize;
            IntPtr pNet;
            TDante_Network DanteNet;

            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            // -1 happens when no device is selected and the combo is cleared; nothing is sent
            // then.
            int key = Redundant.SelectedIndex;
            if (key >= 0)
            {
                nNetSize = Marshal.SizeOf(typeof(TDante_Network));
                pNet = Marshal.AllocHGlobal(nNetSize);
                GetDanteNetInfo(nID, pNet, nNetSize);
                DanteNet = (TDante_Network)Marshal.PtrToStructure(pNet, typeof(TDante_Network));
                Marshal.FreeHGlobal(pNet);
                // Programmatic selections that match the device, as in SwitchDanteDevice, fall
                // through here without asking.
                if (key != (int)DanteNet.redundant) //Changges occur
                {
                    String curName = DanteDevLst.GetItemText(DanteDevLst.Items[i]);
                    String newName = Redundant.GetItemText(Redundant.Items[key]);
                    String strQue = "Are you sure you want to change the " + curName + " to " + newName + " ? And reboot?";
                    if (DialogResult.OK != MessageBox.Show(strQue, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        // On Cancel the other of the two items is selected. This raises the
                        // handler again, which now matches the device value and returns without
                        // prompting.
                        Redundant.SelectedIndex = (key > 0) ? 0 : 1;
                        return;
                    }
                    // Mode changes take effect only after a reset, which follows 300 ms later.
                    SetDanteRedundant(nID, key);
                    //wait a while
                    System.Threading.Thread.Sleep(300);
                    SysResetDante(nID, 0);
                }
            }
        }

        /// <summary>
        /// Sends the chosen encoding when it differs from the device's current one; on Cancel the
        /// combo goes back to the current value.
        /// </summary>
        private void encoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID;
            int nNetSize,key;
            IntPtr pNet;
            TDante_Network DanteNet;
            String strQue, curName, curEN;

            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            key = encoding.SelectedIndex;
            if (key >= 0 && key < encoding.Items.Count)
            {
                curName = DanteDevLst.GetItemText(DanteDevLst.Items[i]);
                curEN = encoding.GetItemText(encoding.Items[key]);
                // Skips the "PCM " prefix, for example "PCM 24" gives 24; text that is not a
                // number after the prefix makes ToInt16 throw.
                key = System.Convert.ToInt16(curEN.Substring(4));
                if (key > 0)
                {
                    nNetSize = Marshal.SizeOf(typeof(TDante_Network));
                    pNet = Marshal.AllocHGlobal(nNetSize);
                    GetDanteNetInfo(nID, pNet, nNetSize);
                    DanteNet = (TDante_Network)Marshal.PtrToStructure(pNet, typeof(TDante_Network));
                    Marshal.FreeHGlobal(pNet);
                    // The device is read again so the comparison uses its live value, not the
                    // value at the time of the last refresh.
                    if (key != (int)DanteNet.encoding) //Changges occur
                    {
                        strQue = "Are you sure you want to change the encoding for " + curName + " to " + curEN + " ?";
                        if (DialogResult.OK != MessageBox.Show(strQue, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                        {
                            // Reselects the entry matching the device. The event this raises
                            // compares equal and does nothing.
                            for (i = 0; i < encoding.Items.Count; i++)
                            {
                                if (encoding.GetItemText(encoding.Items[i]) == ("PCM " + DanteNet.encoding.ToString()))
                                {
                                    encoding.SelectedIndex = i;
                                    break;
                                }
                            }
                            return;
                        }
                        // No reset follows an encoding change, unlike redundancy and network
                        // changes.
                        SetDanteEncoding(nID, key);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a reported device to all three parallel lists; any existing entry with the same ID
        /// is removed first, so a repeated report does not duplicate it.
        /// </summary>
        public void DevHaveAdded(UInt32 nID)
        {
            StringBuilder chName;
            if (nID == 0) return;
            DevHaveDeleted(nID);
            chName = new StringBuilder(256);
            // If the name cannot be read, the device stays out of the lists, even though any
            // earlier entry has already been removed.
            if (GetDanteDeviceName(nID, chName, 255) <= 0) return;
            m_DevArray.Add(nID);
            DanteDevLst.Items.Add(chName.ToString());
            TreeNode node = SndChTree.Nodes.Add(chName.ToString());
            UpdateSndTreeDev(nID, node);
        }

        /// <summary>
        /// Removes a device from the parallel lists; if it is the selected device, the selection is
        /// cleared first and the pages are emptied.
        /// </summary>
        public void DevHaveDeleted(UInt32 nID)
        {
            int i = DanteDevLst.SelectedIndex;
            if (i >= 0 && i < m_DevArray.Count)
            {
                // Setting SelectedIndex to -1 raises DanteDevLst_SelectedIndexChanged as well; the
                // direct call with true then clears the pages.
                if (nID == (UInt32)m_DevArray[i])
                {
                    DanteDevLst.SelectedIndex = -1;
                    SwitchDanteDevice(true);
                }
            }
            for (i = 0; i < m_DevArray.Count; i++)
            {
                if (nID == (UInt32)m_DevArray[i])
                {
                    // The same index is removed from all three lists to keep them aligned.
                    m_DevArray.RemoveAt(i);
                    DanteDevLst.Items.RemoveAt(i);
                    SndChTree.Nodes.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles a channel name change: tree nodes whose text matches the device's current name
        /// are rebuilt, then the pages are refreshed if that device is selected.
        /// </summary>
        public void DevChNameChanged(UInt32 nID)
        {
            StringBuilder chName = new StringBuilder(256);
            GetDanteDeviceName(nID, chName, 255);
            String devName = chName.ToString();
            foreach (TreeNode node in SndChTree.Nodes)
            {
                if (node.Text == devName)
                {
                    UpdateSndTreeDev(nID, node);
                }
            }
            // DevFlushShow skips the refresh while a reboot after a network change is pending.
            DevFlushShow(nID);
        }

        /// <summary>
        /// Redraws the pages only for the selected device and only when no network reboot is
        /// pending.
        /// </summary>
        public void DevFlushShow(UInt32 nID)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 curID;
            if (i < 0 || i >= m_DevArray.Count) return;
            curID = (UInt32)m_DevArray[i];
            if (curID == nID && !bWaitReboot)
            {
                SwitchDanteDevice(true);
                System.Diagnostics.Debug.WriteLine("Device Flush Parameter Show!!! ID={0}",nID);
            }
        }
        /// <summary>
        /// Called when a reboot is reported, for any device ID; it ends the wait set by
        /// SetupNetBtn_Click.
        /// </summary>
        public void DevRebootProc(UInt32 nID,UInt32 param)
        {
            bWaitReboot = false;
            System.Diagnostics.Debug.WriteLine("\nDevRebootProc ID={0} result={1}!\n",nID,param);
        }
        /// <summary>
        /// After a clear-config report, the pages are refreshed only when param is nonzero.
        /// </summary>
        public void DevClrCfgProc(UInt32 nID, UInt32 param)
        {
            System.Diagnostics.Debug.WriteLine("\nDevClrCfgProc ID={0} result={1}!\n",nID,param);
            if (param != 0)
            {
                SwitchDanteDevice(true);
            }
        }
        //Enhanced input validation
        private void CheckIPAddrText(TextBox ptr)
        {
            // Handles the first character that is neither a digit nor a dot: the rest of the text
            // is shifted left over it, the last slot is set to '\0', and the caret is moved to the
            // end.
            int n,m,nLen;
            char[] lstptr = ptr.Text.ToCharArray();
            nLen = lstptr.Length;
            for (n = 0; n < nLen; n++)
            {
                // Dots and digits are allowed, so a partial address such as "192.16" is left
                // unchanged.
                if (lstptr[n] != '.' && (lstptr[n] < '0' || lstptr[n] > '9'))
                {
                    for (m = n; m < nLen - 1; m++)
                    {
                        lstptr[m] = lstptr[m + 1];
                    }
                    lstptr[nLen - 1] = '\0';
                    ptr.Text = new String(lstptr);
                    ptr.Focus();
                    ptr.Select(ptr.TextLength,0);
                    ptr.ScrollToCaret();
                    break;
                }
            }
        }
        //Check IP address settings
        private void IPAddrText_Leave(object sender, EventArgs e)
        {
            // Normalises an address box to four dotted values between 0 and 255 when it loses
            // focus.
            TextBox tb = (TextBox)sender;
            int i, j;
            String newName;
            int[] val;
            String[] subVal;
            // Hidden boxes, such as the secondary column in switched mode, are left as they are.
            if (tb != null && tb.Visible)
            {
                newName = tb.Text;
                if (String.IsNullOrEmpty(newName))
                {
                    // An empty box becomes all zeros, which IPStringToUInt32 can always parse.
                    tb.Text = "0.0.0.0";
                }
                else
                {
                    val = new int[4];
                    subVal = newName.Split(new Char[]{'.'});
                    j = subVal.Length;
                    if (j > 4) j = 4;
                    for (i = 0; i < 4; i++)
                    {
                        if (i >= j) break;
                        val[i] = 0;
                        if (subVal[i].Length > 0)
                        {
                            if (!Int32.TryParse(subVal[i], out val[i])) val[i] = 0;
                        }
                        if (val[i] < 0) val[i] = 0;
                        // Values are clamped to 255, for example 300 gives 255.
                        if (val[i] > 255) val[i] = 255;
                    }
                    newName = "";
                    for (i = 0; i < 4; i++)
                    {
                        newName += val[i].ToString();
                        if (i < 3) newName += ".";
                    }
                    tb.Text = newName;
                }
            }
        }

        /// <summary>
        /// Every address box filters its characters on each change through CheckIPAddrText.
        /// </summary>
        private void IPAddr01_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(IPAddr01);
        }

        private void NetMask01_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(NetMask01);
        }

        private void DNS01_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(DNS01);
        }

        private void GateWay01_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(GateWay01);
        }

        private void IPAddr02_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(IPAddr02);
        }

        private void NetMask02_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(NetMask02);
        }

        private void DNS02_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(DNS02);
        }

        private void GateWay02_TextChanged(object sender, EventArgs e)
        {
            CheckIPAddrText(GateWay02);
        }
        //Input arrays to arrange
        private void AddItemToSndChArray(ArrayList pArray, int chno, String devName)
        {
            // Inserts "channel@device" into pArray so the list stays ordered by the device's
            // position in SndChTree, then by channel number.
            int i,j,nIdx,nLen,nDevNo,nDevLen;
            String strItem,tmpStr,strAdd;
            if (pArray == null) return;
            nLen = pArray.Count;
            // For example channel 3 of device "Mixer" gives "3@Mixer"; the drop handler splits at
            // the '@'.
            strAdd = chno.ToString() + "@" + devName;
            if (nLen <= 0)
            {
                pArray.Add(strAdd);
                return;
            }
            //Get sourse device index number
            for (i = 0; i < SndChTree.Nodes.Count; i++)
            {
                if (devName.Equals(SndChTree.Nodes[i].Text))
                    break;
            }
            // Position of the source device's root node; if no node matches, it equals the node
            // count and sorts after all known devices.
            nDevLen = i;
            for (i = 0; i < nLen; i++)
            {
                strItem = (String)pArray[i];
                nIdx = strItem.IndexOf("@");
                if (nIdx <= 0) continue;
                tmpStr = strItem.Substring(nIdx+1);
                j = System.Convert.ToInt32(strItem.Substring(0, nIdx));
                for (nDevNo = 0; nDevNo < SndChTree.Nodes.Count; nDevNo++)
                {
                    if (tmpStr.Equals(SndChTree.Nodes[nDevNo].Text))
                        break;
                }
                // Inserts before the first entry from a later device, or from the same device with
                // a higher channel. If there is none, the loop runs to the end and the entry is
                // appended.
                if ((nDevLen < nDevNo) || ((nDevLen == nDevNo) && (chno < j)))
                {
                    pArray.Insert(i, strAdd);
                    break;
                }
            }
            if (i >= nLen)
            {
                pArray.Add(strAdd);
            }
        }
        //The Drag data
        private void SndChTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts a drag when a channel leaf is dragged; all selected leaves are collected as
            // "channel@device" strings in device and channel order.
            TreeNode snd = (TreeNode)e.Item;
            int i, idx;
            ArrayList pArray;

            // Root nodes and group nodes cannot be dragged themselves; the drag must start on a
            // leaf.
            if (snd == null) return;
            if (snd.Parent == null) return;
            if (snd.Nodes.Count > 0) return;
            pArray = new ArrayList();
            pArray.Clear();
            // Uses the tree's multi-selection, so one drag can carry several channels, including
            // ones from other devices.
            foreach (TreeNode node in SndChTree.SelectedNodes)
            {
                if (node == null) continue;
                if (node.Parent == null) continue;
                if (node.Nodes.Count > 0) continue;
                TreeNode parent = node.Parent;
                idx = -1;
                for (i = 0; i < parent.Nodes.Count; i++)
                {
                    if (node.Equals(parent.Nodes[i]))
                    {
                        idx = i;
                        break;
                    }
                }
                if (idx < 0) continue;
                // A leaf under a group node is two levels down. Its index is turned into a device
                // channel index, and parent is moved up to the device node.
                if (parent.Parent != null)
                {
                    //get device number
                    for (i = 0; i < parent.Parent.Nodes.Count; i++)
                    {
                        if (parent.Equals(parent.Parent.Nodes[i]))
                            break;
                    }
                    if (i >= parent.Parent.Nodes.Count) continue;
                    // Adds the group number times the size of the first group; for example the
                    // third leaf in the second group of 8 gives 2 + 1×8 = 10.
                    idx += (i * parent.Parent.Nodes[0].Nodes.Count);
                    parent = parent.Parent;
                }
                if (idx < 0 || parent.Text.Length <= 0) continue;
                // The root node text, which is the device name, becomes the part after '@'.
                AddItemToSndChArray(pArray, idx, parent.Text);
            }
            if (pArray.Count <= 0) return;
            // Blocks until the drop is done; the list is cleared afterwards because
            // RcvChList_DragDrop receives the same object.
            SndChTree.DoDragDrop(pArray, DragDropEffects.Move);
            pArray.Clear();
            System.Diagnostics.Debug.WriteLine("Drag End!");
        }
        /*****************************************************
         * Handling function Drop
         * Drag and Drop 
         ***************************************************/
        private void RcvChList_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the receive list is accepted as a move; the drop handler checks what
            // the data is.
            e.Effect = DragDropEffects.Move;
        }

        private void RcvChList_DragDrop(object sender, DragEventArgs e)
        {
            // Subscribes receive channels to the dropped transmit channels: the first goes to the
            // row under the mouse, and the rest go to the following rows.
            int i, j;
            int nEditHeight, nRow;
            ArrayList pArray;
            Point mpos;
            Rectangle rc;
            UInt32 nID;
            int tIdx;
            String tmpStr;

            try
            {
                // Data that is not an ArrayList gives null and is ignored. Any exception, such as
                // an entry without a number before '@', is swallowed by the catch below.
                pArray = (ArrayList)e.Data.GetData(typeof(ArrayList));
                //The selected data
                if (pArray != null)
                {
                    //Determine the current Dante device has been set
                    i = DanteDevLst.SelectedIndex;
                    if (i < 0 || i >= m_DevArray.Count) return;
                    nID = (UInt32)m_DevArray[i];
                    if (RcvChList.Items.Count <= 0) return;
                    if (pArray.Count <= 0) return;
                    // The row is found from the mouse position and the first row's rectangle,
                    // because the drop event does not give a row.
                    mpos = RcvChList.PointToClient(Control.MousePosition);
                    rc = RcvChList.GetItemRect(0);
                    //Inspection within the row list
                    if (mpos.X < rc.Left || mpos.X > rc.Right) return;
                    if (mpos.Y < rc.Top) return;
                    nEditHeight = rc.Height;
                    if (nEditHeight <= 0) return;
                    // Uniform row height is assumed; for example with a top of 20, 15-pixel rows
                    // and Y = 52, the row is (52 - 20) / 15 = 2.
                    nRow = (mpos.Y - rc.Top) / nEditHeight;
                    if (nRow < 0 || nRow >= RcvChList.Items.Count) return;
                    //Connection operation receiving channel
                    for (i = 0; i < pArray.Count; i++)
                    {
                        // Entries without '@', or starting with it, are skipped without using up a
                        // receive row.
                        tIdx = ((String)pArray[i]).IndexOf("@");
                        if (tIdx <= 0) continue;
                        tmpStr = ((String)pArray[i]).Substring(tIdx + 1);
                        j = System.Convert.ToInt32(((String)pArray[i]).Substring(0, tIdx));
                        // Receive channel nRow is subscribed to channel j on the device named
                        // after '@'.
                        SetRxCh_Subscribe(nID, nRow, tmpStr, j);
                        System.Threading.Thread.Sleep(50);
                        // Each entry moves to the next row, and the loop stops at the last receive
                        // row, so extra channels are dropped.
                        if ((++nRow) >= RcvChList.Items.Count) break;
                    }
                    // The tree selection is cleared after a drop so the next drag starts fresh.
                    SndChTree.ClearAllSel();
                    pArray.Clear();
                }
            }
            catch
            {
                //ignore error
            }
            finally
            {
                // Runs on every exit path, including the early returns and the swallowed errors.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Creates a multicast flow from channels chosen in DanteMultiFlow, as long as the device
        /// is below its flow limit.
        /// </summary>
        private void AddMulticastBtn_Click(object sender, EventArgs e)
        {
            int i = DanteDevLst.SelectedIndex;
            UInt32 nID;
            UInt32[] bufNum = new UInt32[] { 0, 0 };
            String strInfo;
            DanteMultiFlow pDlg;
            int nLen;
            StringBuilder pBuf;
            ArrayList pChArray;
            byte[] bufVal;
            
            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            // i becomes the current flow count, and bufNum[0] becomes the limit.
            i = GetTxMulticastNum(nID, ref bufNum[0], 2);
            if (i >= bufNum[0])
            {
                strInfo = "This Dante Device can only support " + i.ToString() + " Flows!";
                MessageBox.Show(strInfo);
                return;
            }

            // The dialog gets the channels not yet in a flow, from FlushMultiFlow, and the second
            // value from GetTxMulticastNum.
            pDlg = new DanteMultiFlow(m_FlowArray, (int)bufNum[1]);
            pDlg.StartPosition = FormStartPosition.CenterParent;
            if (pDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            if (pDlg.pRetLst.Count <= 0) return;
            nLen = GetDanteDevRtxNum(nID, 1);
            pBuf = new StringBuilder(256);
            pChArray = new ArrayList();
            pChArray.Clear();
            // Capped at 256 channels, the number of bits in bufVal.
            if (nLen > 256) nLen = 256;
            for (i = 0; i < nLen; i++)
            {
                if (GetDanteDevRtxName(nID, 1, i, pBuf, 250) <= 0) continue;
                pChArray.Add(pBuf.ToString());
            }
            bufVal = new byte[32];
            bufVal.Initialize();
            foreach (String itmName in pDlg.pRetLst)
            {
                for (i = 0; i < nLen; i++)
                {
                    if (itmName.Equals(pChArray[i]))
                    {
                        // Sets the bit for each chosen name by matching it against the device's
                        // channel names; for example index 10 sets bit 2 of bufVal[1].
                        bufVal[i / 8] |= (byte)(1 << (i % 8));
                        break;
                    }
                }
            }
            // The list is not updated here; it changes only when FlushMultiFlow runs again.
            AddTxMulticast(nID, ref bufVal[0], 32);
        }

        /// <summary>
        /// Deletes the selected flow by reading its name and channel list back from the text
        /// FlushMultiFlow built.
        /// </summary>
        private void DelMulticastBtn_Click(object sender, EventArgs e)
        {
            int i = SndFlowLst.SelectedIndex;
            String strName;
            UInt32 nID;
            String multiName = "Multicast Flow ";
            if (i < 0 || i >= SndFlowLst.Items.Count) return;
            strName = SndFlowLst.GetItemText(SndFlowLst.Items[i]);
            //rebuid pName
            i = DanteDevLst.SelectedIndex;
            if (i < 0 || i >= m_DevArray.Count) return;
            nID = (UInt32)m_DevArray[i];
            // For example "Multicast Flow Flow1:   01,02" loses its prefix and becomes "Flow1:
            // 01,02".
            if (strName.IndexOf(multiName) < 0) return;
            strName = strName.Substring(multiName.Length);
            i = strName.IndexOf(":");
            if (i < 1) return;
            // The channel list starts 4 characters after the colon (the colon plus three spaces),
            // giving "01,02". CanDelTxMulticast may ask the user before deletion goes ahead.
            if (CanDelTxMulticast(nID, strName.Substring(i + 4)))
            {
                // The name before the colon, for example "Flow1", is what DelTxMulticast receives.
                strName = strName.Substring(0, i);
                if (DelTxMulticast(nID, strName) > 0)
                {
                    System.Diagnostics.Debug.WriteLine("DelMulticast Name = {0}, i={1}", strName, i);
                }
            }
        }
        //Deletion of the associated Multicast dialog box
        private Boolean CanDelTxMulticast(UInt32 nID, String name)
        {
            // Returns true when no other device receives any of the flow's channels, or when the
            // user answers Yes to a list of the affected receivers.
            int i, j, nLen;
            Boolean bAffected;
            Boolean OK = true;
            UInt32 nRxID;
            ArrayList srcNames = new ArrayList();
            StringBuilder chName = new StringBuilder(256);
            srcNames.Clear();
            if (GetDanteDeviceName(nID, chName, 255) < 1) return false;
            String strQue, strDev;
            strDev = chName.ToString();
            // Splits the comma list into "channel@device" strings, at most 256 of them, in the
            // same form as the receive subscription text.
            for (i = 0; i < 256; i++)
            {
                j = name.IndexOf(",");
                if (j > 0)
                {
                    srcNames.Add(name.Substring(0, j) + "@" + strDev);
                    name = name.Substring(j + 1);
                }
                else
                {
                    if (name.Length > 0)
                        srcNames.Add(name + "@" + strDev);
                    break;
                }
            }
            strQue = "Multiple devices are receiving audio via this multicast flow. ";
            strQue += "Deleting this flow will cause audio glitches and may lead to network overload. ";
            strQue += "The following receivers will be affected:\r\n";
            for (i = 0; i < m_DevArray.Count; i++)
            {
                nRxID = (UInt32)m_DevArray[i];
                if (nRxID == nID) continue;
                // The flow's own device is skipped; every receive channel of every other device is
                // compared with the flow's channels.
                nLen = GetDanteDevRtxNum(nRxID, 0);
                bAffected = false;
                for (j = 0; j < nLen; j++)
                {
                    if (bAffected) break;
                    if (GetRxCh_Subscribe(nRxID, j, chName, 250) < 1) continue;
                    if (chName.Length < 1) continue;
                    strDev = chName.ToString();
                    foreach (String srcName in srcNames)
                    {
                        // Any match marks that receiver as affected, and the rest of its channels
                        // are skipped.
                        if (srcName.Equals(strDev))
                        {
                            //else output information
                            bAffected = true;
                            OK = false;
                            break;
                        }
                    }
                }
                // The receiver's name is read into the shared buffer and added to the warning
                // text.
                if (bAffected)
                {
                    GetDanteDeviceName(nRxID, chName, 255);
                    strQue += "      ";
                    strQue += chName.ToString();
                    strQue += "\r\n";
                }
            }
            // With no affected receivers, the delete goes ahead without a prompt.
            if (OK) return true;
            strQue += "Are you sure you want continue?";
            if (DialogResult.Yes == MessageBox.Show(strQue, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Delete is enabled only while a flow is selected.
        /// </summary>
        private void SndFlowLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            DelMulticastBtn.Enabled = (SndFlowLst.SelectedIndex >= 0);
        }
        //function name change
        //Receiving Channel List viewed a mouse click on the particular column
        private void RcvChList_Click(object sender, EventArgs e)
        {
            // Opens the name editor over the Channel column of the clicked receive row; clicks
            // outside that column are ignored.
            Point mpos;
            Rectangle rc0, rc;
            int i, j,nWidth, nHeight, nRow;
            

            if (RcvChList.Items.Count <= 0)
                return;
            mpos = RcvChList.PointToClient(Control.MousePosition);
            rc0 = RcvChList.GetItemRect(0);
            rc = RcvChList.Items[0].SubItems[0].Bounds;
            nWidth = rc0.Width;
            // When subitem 0's bounds equal the whole row, the width of column 0 is found by
            // subtracting the other subitems' widths. With the designer widths that is 540 - (52 +
            // 280 + 80) = 128.
            if (rc0.Equals(rc))
            {
                j = RcvChList.Items[0].SubItems.Count;
                for (i = 1; i < j; i++)
                {
                    // Removes each later column's width so only the first column's width is left.
                    nWidth -= RcvChList.Items[0].SubItems[i].Bounds.Width;
                }
                if (nWidth > 0) rc0 = new Rectangle(rc.Left, rc.Top, nWidth, rc.Height);
            }
            else
            {
                rc0 = rc;
                nWidth = rc.Width;
            }
            //Inspection within the row list
            if (mpos.X < rc0.Left || mpos.X > rc0.Right) return;
            if (mpos.Y < rc0.Top) return;
            nHeight = rc0.Height;
            if (nHeight <= 0) return;
            nRow = (mpos.Y - rc0.Top) / nHeight;
            if (nRow < 0 || nRow >= RcvChList.Items.Count) return;
            rc = RcvChList.Items[nRow].SubItems[0].Bounds;
            // The editor rectangle uses the clicked row's position and the first column's width.
            rc0 = new Rectangle(rc.Left, rc.Top, nWidth, rc.Height);
            // Receive direction (0) and row number are saved for CHNameEdit_Leave, which sends the
            // new name.
            nEditRx = 0;
            nEditCh = nRow;
            CHNameEdit_Show(RcvChList, RcvChList.Items[nRow].SubItems[0], rc0);
        }

        /// <summary>
        /// Only clicks in the Channel Label column (subitem 2) open the editor for transmit
        /// channels.
        /// </summary>
        private void SndChList_Click(object sender, EventArgs e)
        {
            Point mpos;
            Rectangle rc;
            int nHeight, nRow;

            if (SndChList.Items.Count <= 0)
                return;
            mpos = SndChList.PointToClient(Control.MousePosition);
            // The first row's label cell gives the column's horizontal range and the row height
            // used to find the clicked row.
            rc = SndChList.Items[0].SubItems[2].Bounds;
            //Inspection within the row list
            if (mpos.X < rc.Left || mpos.X > rc.Right) return;
            if (mpos.Y < rc.Top) return;
            nHeight = rc.Height;
            if (nHeight <= 0) return;
            nRow = (mpos.Y - rc.Top) / nHeight;
            if (nRow < 0 || nRow >= SndChList.Items.Count) return;
            rc = SndChList.Items[nRow].SubItems[2].Bounds;
            nEditRx = 1;
            nEditCh = nRow;
            CHNameEdit_Show(SndChList, SndChList.Items[nRow].SubItems[2], rc);
        }
        //Channel Name Editor Show
        private void CHNameEdit_Show(MyListView lv, ListViewItem.ListViewSubItem lt, Rectangle rc)
        {
            // Places the shared text box over the given cell and focuses it; the edit is committed
            // on Leave or Return.
            if (m_EditBox == null) return;
            //Temporarily hide, modify the status of parents to get refreshed, then display the display
            m_EditBox.Visible = false;
            // The box belongs to the list's parent, so the cell rectangle, which is relative to
            // the list, is shifted by the list's location.
            m_EditBox.Parent = lv.Parent;
            rc.Offset(lv.Location);
            m_EditBox.Bounds = rc;
            m_EditBox.BringToFront();
            m_EditBox.Text = lt.Text;
            m_EditBox.MaxLength = 31;
            m_EditBox.Visible = true;
            m_EditBox.Focus();
            // The subitem is stored so Leave and Escape can compare with or restore the original
            // text.
            m_EditBox.Tag = lt;
        }
        //Channel Name Editor Hide
        private void CHNameEdit_Leave(object sender, EventArgs e)
        {
            // Sends the edited name to the device when the text changed; only visible boxes are
            // handled.
            TextBox t = (TextBox)sender;
            ListViewItem.ListViewSubItem pItem=null;
            int idx;
            UInt32 nID;
            // The Visible check stops a second write when Return has already committed and hidden
            // the box and focus then leaves it.
            if (t != null && t.Visible)
            {
                t.Visible = false;
                pItem = (ListViewItem.ListViewSubItem)t.Tag;
                // Unchanged text sends nothing; the subitem itself is not updated here.
                if (!pItem.Text.Equals(t.Text))
                {
                    idx = DanteDevLst.SelectedIndex;
                    if (idx < 0 || idx >= m_DevArray.Count) return;
                    nID = (UInt32)m_DevArray[idx];
                    if (nID == 0) return;
                    System.Diagnostics.Debug.WriteLine("Change Dev ID={0} rx={1}, ch={2}, title={3}!",nID,nEditRx,nEditCh,t.Text);
                    // Direction and channel come from the click that opened the editor.
                    SetDanteDevRtxName(nID, nEditRx, nEditCh, t.Text);
                }
            }
        }
        //Channel Name Editor cancel or carriage return from the keyboard
        private void CHNameEdit_Keyup(object sender, KeyEventArgs e)
        {
            // Escape cancels the edit and Return commits it.
            TextBox t = (TextBox)sender;
            ListViewItem.ListViewSubItem pItem;
            if (e.KeyCode == Keys.Escape)
            {
                //Cancel the current operation, restore the original title
                pItem = (ListViewItem.ListViewSubItem)t.Tag;
                t.Text = pItem.Text;
                t.Visible = false;
            }
            // Return commits by calling the Leave handler directly.
            if (e.KeyCode == Keys.Return)//Pop changes
                CHNameEdit_Leave(t, e);
        }
    }
}
