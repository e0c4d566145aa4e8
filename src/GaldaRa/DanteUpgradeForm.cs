/*
 * Lists each named Dante device with its firmware version, lets the user pick a firmware file and
 * start upgrades on the selected rows, and shows progress in the third column. Load stores each
 * device ID as a boxed UInt32 in the row's Tag. UpgradeButton_Click starts the upgrades through
 * GaldaRa32.dll. FlushUpgradeStatus, called with an ID and a percent, updates the matching rows
 * and rereads the version once the percent reaches 100.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    public class DanteUpgradeForm : Form
    {
        private MyListView DevListView;
        private Label FileLabel;
        private TextBox FileText;
        private Button BrowseButton;
        private Button UpgradeButton;
        private System.ComponentModel.IContainer components = null;

        public DanteUpgradeForm()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(65, 65, 65);

            DevListView.Clear();
            DevListView.BackColor = Color.FromArgb(65, 65, 65);
            DevListView.Columns.Add("Device Name", 200, HorizontalAlignment.Left);
            DevListView.Columns.Add("Firmware Version", 150, HorizontalAlignment.Center);
            DevListView.Columns.Add("Upgrade Status", 150, HorizontalAlignment.Center);
            DevListView.FullRowSelect = true;
            // Keeps the selected rows highlighted while focus is on the file box or the Upgrade
            // button.
            DevListView.HideSelection = false;
        }

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceID(ref UInt32 pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteDeviceName(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pBuf, int nBufLen);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDanteVerInfo(UInt32 nID, int nBufLen,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder softVerBuf, [MarshalAs(UnmanagedType.LPStr)]StringBuilder firmVerBuf,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder manufBuf, [MarshalAs(UnmanagedType.LPStr)]StringBuilder modelBuf,
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder midBuf);

        [DllImport("GaldaRa32.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int UpgradeDanteDevice(UInt32 nID, [MarshalAs(UnmanagedType.LPStr)]String file);

        private void DanteUpgradeForm_Load(object sender, EventArgs e)
        {
            int i, nNum;
            UInt32[] nBuf = new UInt32[325];
            StringBuilder sb = new StringBuilder(256);

            // 1300 is the byte size of the 325-entry ID array (325 × 4).
            nNum = GetDanteDeviceID(ref nBuf[0], 1300);
            for (i = 0; i < nNum; i++)
            {
                if (GetDanteDeviceName(nBuf[i], sb, 255) <= 0) continue;
                ListViewItem item = new ListViewItem(sb.ToString());
                item.SubItems.Add(GetFirmVersion(nBuf[i]));
                item.SubItems.Add("");
                // The Tag must stay a UInt32, because the (UInt32) unboxing casts in the click and
                // progress handlers throw on any other type.
                item.Tag = nBuf[i];
                DevListView.Items.Add(item);
            }
        }

        /// <summary>
        /// Supplies all five buffers that GetDanteVerInfo takes but returns only the firmware text;
        /// the other four are dropped.
        /// </summary>
        private String GetFirmVersion(UInt32 nID)
        {
            StringBuilder soft = new StringBuilder(256);
            StringBuilder firm = new StringBuilder(256);
            StringBuilder manu = new StringBuilder(256);
            StringBuilder model = new StringBuilder(256);
            StringBuilder mid = new StringBuilder(256);

            GetDanteVerInfo(nID, 255, soft, firm, manu, model, mid);
            return firm.ToString();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Dante Firmware File";
            if (dlg.ShowDialog() == DialogResult.OK) FileText.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void UpgradeButton_Click(object sender, EventArgs e)
        {
            if (DevListView.SelectedItems.Count <= 0)
            {
                MessageBox.Show("Please select the Dante Devices to upgrade!");
                return;
            }
            // An existing file is the only check made here; an empty file passes it and is left to
            // the device call, as the upgrade test shows.
            if (FileText.Text.Length <= 0 || !File.Exists(FileText.Text))
            {
                MessageBox.Show("Please select an existing firmware file!");
                return;
            }

            foreach (ListViewItem item in DevListView.SelectedItems)
            {
                // A negative result marks the row Failed at once; any other result leaves the
                // status to later FlushUpgradeStatus calls.
                if (UpgradeDanteDevice((UInt32)item.Tag, FileText.Text) < 0)
                    item.SubItems[2].Text = "Failed";
            }
        }

        // msg_DANTE_UPGRADE: param is the percent done
        public void FlushUpgradeStatus(UInt32 nID, UInt32 param)
        {
            foreach (ListViewItem item in DevListView.Items)
            {
                // Every row with this ID is updated, not just the first.
                if ((UInt32)item.Tag != nID) continue;

                // At 100 or more, the version column is reread from the device and the status is
                // set to Done; param 40 shows "40%".
                if (param >= 100)
                {
                    item.SubItems[1].Text = GetFirmVersion(nID);
                    item.SubItems[2].Text = "Done";
                }
                else item.SubItems[2].Text = param.ToString() + "%";
            }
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
            this.DevListView = new MyListView();
            this.FileLabel = new Label();
            this.FileText = new TextBox();
            this.BrowseButton = new Button();
            this.UpgradeButton = new Button();
            this.SuspendLayout();
            // 
            // DevListView
            // 
            this.DevListView.ForeColor = SystemColors.MenuBar;
            this.DevListView.Location = new Point(0, 0);
            this.DevListView.Name = "DevListView";
            this.DevListView.Size = new Size(520, 300);
            this.DevListView.TabIndex = 0;
            this.DevListView.UseCompatibleStateImageBehavior = false;
            this.DevListView.View = View.Details;
            // 
            // FileLabel
            // 
            this.FileLabel.AutoSize = true;
            this.FileLabel.ForeColor = SystemColors.ButtonHighlight;
            this.FileLabel.Location = new Point(8, 318);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Text = "Firmware File";
            // 
            // FileText
            // 
            this.FileText.Location = new Point(100, 314);
            this.FileText.Name = "FileText";
            this.FileText.Size = new Size(320, 21);
            this.FileText.TabIndex = 1;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new Point(430, 312);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new Size(80, 25);
            this.BrowseButton.TabIndex = 2;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // UpgradeButton
            // 
            this.UpgradeButton.Location = new Point(430, 348);
            this.UpgradeButton.Name = "UpgradeButton";
            this.UpgradeButton.Size = new Size(80, 25);
            this.UpgradeButton.TabIndex = 3;
            this.UpgradeButton.Text = "Upgrade";
            this.UpgradeButton.Click += new EventHandler(this.UpgradeButton_Click);
            // 
            // DanteUpgradeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 385);
            this.Controls.Add(this.DevListView);
            this.Controls.Add(this.FileLabel);
            this.Controls.Add(this.FileText);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.UpgradeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DanteUpgradeForm";
            this.Text = "Dante Firmware Upgrade";
            this.Load += new EventHandler(this.DanteUpgradeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
