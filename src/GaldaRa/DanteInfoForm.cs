/*
 * Shows one row per discovered Dante device: firmware and software versions, product type, and
 * primary and secondary IP address and link speed. The Load handler fills the table once and then
 * starts a 900 ms timer whose tick rebuilds the whole table from the native library; FormClosing
 * stops and disposes that timer. Each tick reads the device ID list first, then queries name,
 * version and network info for each ID.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    public class DanteInfoForm : Form
    {
        private MyListView InfoListView;
        /// <summary>
        /// Device IDs from the latest tick, rebuilt from scratch each time.
        /// </summary>
        private ArrayList m_DevArray = null;
        private System.Windows.Forms.Timer m_Timer = null;
        private System.ComponentModel.IContainer components = null;

        public DanteInfoForm()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(65, 65, 65);        // 用窗口做背景色

            InfoListView.Clear();
            InfoListView.BackColor = Color.FromArgb(65, 65, 65);
            InfoListView.Columns.Add("Device Name", 120, HorizontalAlignment.Left);
            InfoListView.Columns.Add("Firmware Version", 120, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Software Version", 120, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Product Type", 100, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Primary IP Address", 120, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Primary Speed", 110, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Secondary IP Address", 132, HorizontalAlignment.Center);
            InfoListView.Columns.Add("Secondary Speed", 110, HorizontalAlignment.Center);
            InfoListView.FullRowSelect = true;
            InfoListView.Scrollable = true;

            // An empty 1x20 image list, set only so that rows are 20 pixels high.
            ImageList imgList = new ImageList();
            imgList.ImageSize = new Size(1, 20);
            InfoListView.SmallImageList = imgList;

            m_DevArray = new ArrayList();
            m_DevArray.Clear();
        }

        /// <summary>
        /// The tick passes 1300 as the length, the byte size of its 325-element array, and uses the
        /// result as the number of IDs read.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceID(ref UInt32 pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteVerInfo(UInt32 nID, int nBufLen,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder softVerBuf, [MarshalAs(UnmanagedType.LPStr)]StringBuilder firmVerBuf,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder manufBuf, [MarshalAs(UnmanagedType.LPStr)]StringBuilder modelBuf,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder midBuf  );

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteNetInfo(UInt32 nID, IntPtr pBuf, int nBufLen);

        private void DanteInfoForm_Load(object sender, EventArgs e)
        {
            // The first fill runs at once, so the table is not empty during the first 900 ms.
            FlushDataTimer_Tick(sender, e);
            m_Timer = new System.Windows.Forms.Timer();
            m_Timer.Interval = 900;
            m_Timer.Tick += new EventHandler(FlushDataTimer_Tick);
            m_Timer.Enabled = true;
        }

        private void DanteInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }

        private void FlushDataTimer_Tick(object sender, EventArgs e)
        {
            int i, nNum;
            // 325 UInt32 values take 1300 bytes, matching the length passed below.
            UInt32[] nBuf = new UInt32[325];        // 最多支持320个设备发现， 100个在线
            int nNetLen = Marshal.SizeOf(typeof(TDante_Network));
            // One unmanaged buffer per tick, reused for every device and freed after the loop.
            IntPtr ptrNetBuf = Marshal.AllocHGlobal(nNetLen);

            m_DevArray.Clear();
            nNum = GetDanteDeviceID(ref nBuf[0], 1300);
            for (i = 0; i < nNum; i++)
            {
                UInt32 nID = nBuf[i];
                // IDs of 0 are skipped.
                if (nID != 0) m_DevArray.Add(nID);
            }

            InfoListView.Items.Clear();
            for (i = 0; i < m_DevArray.Count; i++)
            {
                ListViewItem item = new ListViewItem();                       
                StringBuilder sb = new StringBuilder(256);
                StringBuilder firm = new StringBuilder(256);
                StringBuilder manu = new StringBuilder(256);
                StringBuilder model = new StringBuilder(256);
                StringBuilder mid = new StringBuilder(256);

                nNum = GetDanteDeviceName((UInt32)m_DevArray[i], sb, 255);
                // Devices whose name cannot be read get no row.
                if (nNum > 0)
                {
                    item.Text = sb.ToString();
                    sb.Clear();
                    // sb is reused for the software version. The call's buffer order differs from
                    // the column order: firmware goes first, then software, then model as product
                    // type.
                    GetDanteVerInfo((UInt32)m_DevArray[i], 255, sb, firm, manu, model, mid);
                    item.SubItems.Add(firm.ToString());
                    item.SubItems.Add(sb.ToString());
                    item.SubItems.Add(model.ToString());
                    // If the network call fails the struct stays zeroed, so speed 0 leaves the IP
                    // cell blank.
                    TDante_Network p = new TDante_Network();
                    if (GetDanteNetInfo((UInt32)m_DevArray[i], ptrNetBuf, nNetLen) > 0) p = (TDante_Network)Marshal.PtrToStructure(ptrNetBuf, typeof(TDante_Network));
                    if (p.masterSpeed != 0) item.SubItems.Add(MyConvert.IPToString(p.masterIP));
                    else item.SubItems.Add("");
                    ListViewItem.ListViewSubItem ss = item.SubItems.Add(MyConvert.UInt32ToSpeed(p.masterSpeed));
                    // Links faster than 0 but under 1000 are shown in red; UseItemStyleForSubItems
                    // must be false for a per-cell colour to show.
                    if (p.masterSpeed > 0 && p.masterSpeed < 1000)
                    {
                        item.UseItemStyleForSubItems = false;
                        ss.ForeColor = Color.Red;
                    }
                    if (p.redundant != 0)
                    {
                        if (p.slaveSpeed != 0) item.SubItems.Add(MyConvert.IPToString(p.slaveIP));
                        else item.SubItems.Add("");
                        ss = item.SubItems.Add(MyConvert.UInt32ToSpeed(p.slaveSpeed));
                        if (p.slaveSpeed > 0 && p.slaveSpeed < 1000)
                        {
                            item.UseItemStyleForSubItems = false;
                            ss.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        // Devices without redundancy get two empty cells so every row fills all
                        // eight columns.
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                    }
                    InfoListView.Items.Add(item);
                }
            }
            Marshal.FreeHGlobal(ptrNetBuf);
        }

        private void DanteInfoForm_Resize(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.InfoListView = new MyListView();
            this.SuspendLayout();
            // 
            // InfoListView
            // 
            this.InfoListView.BackColor = SystemColors.ActiveCaptionText;
            this.InfoListView.ForeColor = SystemColors.MenuBar;
            this.InfoListView.Location = new Point(0, 0);
            this.InfoListView.Name = "InfoListView";
            this.InfoListView.Size = new Size(885, 561);
            this.InfoListView.TabIndex = 0;
            this.InfoListView.UseCompatibleStateImageBehavior = false;
            this.InfoListView.View = View.Details;
            // 
            // DanteInfoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(884, 562);
            this.Controls.Add(this.InfoListView);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DanteInfoForm";
            this.Text = "DanteInfoForm";
            this.FormClosing += new FormClosingEventHandler(this.DanteInfoForm_FormClosing);
            this.Load += new EventHandler(this.DanteInfoForm_Load);
            this.Resize += new EventHandler(this.DanteInfoForm_Resize);
            this.ResumeLayout(false);
        }
    }
}
