/*
 * A dialog that lists the given names as check boxes and, on OK, copies the checked ones in list
 * order into pRetLst, unless more than maxCh are checked. Cancel leaves pRetLst as it was.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    /// <summary>
    /// the transmit channels of a new multicast flow
    /// </summary>
    public class DanteMultiFlow : Form
    {
        public ArrayList pRetLst = null;
        private int nMaxCh;
        private CheckedListBox ChList;
        private Button OKBtn;
        private Button CancelBtn;

        public DanteMultiFlow(ArrayList names, int maxCh)
        {
            InitializeComponent();

            nMaxCh = maxCh;
            pRetLst = new ArrayList();
            foreach (String name in names) ChList.Items.Add(name);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Over the limit the dialog stays open and pRetLst is untouched; with maxCh 2,
            // checking 01 and 03 passes.
            if (ChList.CheckedItems.Count > nMaxCh)
            {
                MessageBox.Show("A multicast flow can hold at most " + nMaxCh.ToString() + " channels!");
                return;
            }

            pRetLst.Clear();
            foreach (String name in ChList.CheckedItems) pRetLst.Add(name);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ChList = new CheckedListBox();
            this.OKBtn = new Button();
            this.CancelBtn = new Button();
            this.SuspendLayout();
            // 
            // ChList
            // 
            this.ChList.CheckOnClick = true;
            this.ChList.Location = new Point(8, 8);
            this.ChList.Name = "ChList";
            this.ChList.Size = new Size(244, 260);
            this.ChList.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new Point(96, 276);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new Size(75, 23);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(177, 276);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            // 
            // DanteMultiFlow
            // 
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 308);
            this.Controls.Add(this.ChList);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DanteMultiFlow";
            this.Text = "Create Multicast Flow";
            this.ResumeLayout(false);
        }
    }
}
