/*
 * Shows one row for each receive channel of each named device that GaldaRa32.dll reports, with the
 * channel name, its source and a status icon. Load fills the list at once and then starts a 900 ms
 * timer whose ticks rebuild the whole list from the native calls. Closing the form stops and
 * disposes that timer. The icons come from an ImageList owned by components and are drawn into the
 * Status column through the shared MyItemIcon.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    public class DanteStatusForm : Form
    {
        private MyListView StatusListView;
        private MyItemIcon m_ItemIcon = null;
        private ImageList m_ImgLst = null;
        private System.Windows.Forms.Timer m_Timer = null;
        private System.ComponentModel.IContainer components = null;

        public DanteStatusForm()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(65, 65, 65);

            // Clear drops the designer's columns and items, so the four columns below are the only
            // ones; their widths, 200 + 150 + 250 + 80 = 680, fit the 700-pixel list.
            StatusListView.Clear();
            StatusListView.BackColor = Color.FromArgb(65, 65, 65);
            StatusListView.Columns.Add("Device Name", 200, HorizontalAlignment.Left);
            StatusListView.Columns.Add("Channel", 150, HorizontalAlignment.Left);
            StatusListView.Columns.Add("Connected to", 250, HorizontalAlignment.Left);
            StatusListView.Columns.Add("Status", 80, HorizontalAlignment.Left);
            StatusListView.FullRowSelect = true;
            StatusListView.Scrollable = true;

            components = new System.ComponentModel.Container();
            // The order of Images.Add sets the indexes the tick uses: 0 check_off, 1 check_on, 2
            // check_peak, 3 check_bad, 4 check_bas.
            m_ImgLst = new ImageList(components);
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
        /// Cdecl entry points of GaldaRa32.dll; each StringBuilder is marshalled as an ANSI buffer
        /// and is passed with a length below its capacity of 256.
        /// </summary>
        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceID(ref UInt32 pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDevRtxNum(UInt32 nID, int tx);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDevRtxName(UInt32 nID, int tx, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRxCh_Subscribe(UInt32 nID, int ch, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRxCh_Status(UInt32 nID, int ch);

        private void DanteStatusForm_Load(object sender, EventArgs e)
        {
            // The first fill runs here so that the list is not empty for the first 900 ms.
            FlushDataTimer_Tick(sender, e);
            m_Timer = new System.Windows.Forms.Timer();
            m_Timer.Interval = 900;
            m_Timer.Tick += new EventHandler(FlushDataTimer_Tick);
            m_Timer.Enabled = true;
        }

        private void DanteStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }

        // every receive channel of every device: its source and status
        private void FlushDataTimer_Tick(object sender, EventArgs e)
        {
            int i, ch, nNum, nIcon;
            // 325 IDs of 4 bytes each make up the 1300 bytes passed as the buffer length; nNum
            // bounds the loop over nBuf.
            UInt32[] nBuf = new UInt32[325];
            StringBuilder sb = new StringBuilder(256);

            StatusListView.BeginUpdate();
            StatusListView.Items.Clear();
            nNum = GetDanteDeviceID(ref nBuf[0], 1300);
            for (i = 0; i < nNum; i++)
            {
                UInt32 nID = nBuf[i];
                // A device whose name call returns 0 or less gets no rows.
                if (GetDanteDeviceName(nID, sb, 255) <= 0) continue;
                String devName = sb.ToString();
                // Selector 0 picks receive channels, the same selector the tests use for names in
                // RcvChList.
                int nRx = GetDanteDevRtxNum(nID, 0);

                for (ch = 0; ch < nRx; ch++)
                {
                    ListViewItem item = new ListViewItem(devName);
                    item.SubItems.Add(GetDanteDevRtxName(nID, 0, ch, sb, 250) > 0 ? sb.ToString() : "");
                    // Only a result above 1 shows the text, e.g. "03@TxA"; otherwise the cell
                    // stays empty.
                    item.SubItems.Add(GetRxCh_Subscribe(nID, ch, sb, 250) > 1 ? sb.ToString() : "");
                    // The empty Status cell must exist, and the item must already be in the list,
                    // before ShowImage reads lv.Items[item.Index].SubItems[3].
                    item.SubItems.Add("");
                    StatusListView.Items.Add(item);

                    // Status 0 gives no icon, because index 0 is never drawn; the listed codes
                    // pick check_peak, check_on or check_bad, and any other code picks check_bas.
                    switch (GetRxCh_Status(nID, ch))
                    {
                        case 0: nIcon = 0; break;
                        case 0x01: nIcon = 2; break;
                        case 0x04: case 0x09: case 0x0A: nIcon = 1; break;
                        case 0x20: nIcon = 3; break;
                        default: nIcon = 4; break;
                    }
                    if (nIcon > 0) m_ItemIcon.ShowImage(StatusListView, item.Index, 3, m_ImgLst, nIcon);
                }
            }
            StatusListView.EndUpdate();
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
            this.StatusListView = new MyListView();
            this.SuspendLayout();
            // 
            // StatusListView
            // 
            this.StatusListView.BackColor = SystemColors.ActiveCaptionText;
            this.StatusListView.ForeColor = SystemColors.MenuBar;
            this.StatusListView.Location = new Point(0, 0);
            this.StatusListView.Name = "StatusListView";
            this.StatusListView.Size = new Size(700, 561);
            this.StatusListView.TabIndex = 0;
            this.StatusListView.UseCompatibleStateImageBehavior = false;
            this.StatusListView.View = View.Details;
            // 
            // DanteStatusForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(700, 562);
            this.Controls.Add(this.StatusListView);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DanteStatusForm";
            this.Text = "DanteStatusForm";
            this.FormClosing += new FormClosingEventHandler(this.DanteStatusForm_FormClosing);
            this.Load += new EventHandler(this.DanteStatusForm_Load);
            this.ResumeLayout(false);
        }
    }
}
