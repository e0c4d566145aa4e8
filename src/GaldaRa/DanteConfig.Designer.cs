namespace GaldaRa {
    partial class DanteConfigForm {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DanteConfigForm));
            this.CtrlTabControl = new System.Windows.Forms.TabControl();
            this.RcvPage = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.UnsubscribeBtn = new System.Windows.Forms.Button();
            this.RcvChList = new GaldaRa.MyListView();
            this.Channel = new System.Windows.Forms.ColumnHeader();
            this.Signal = new System.Windows.Forms.ColumnHeader();
            this.ConnectTo = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.SndChTree = new GaldaRa.MyTreeView();
            this.SndPage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.SndChList = new GaldaRa.MyListView();
            this.SndChannel = new System.Windows.Forms.ColumnHeader();
            this.SndSignal = new System.Windows.Forms.ColumnHeader();
            this.SndLabel = new System.Windows.Forms.ColumnHeader();
            this.AddMulticastBtn = new System.Windows.Forms.Button();
            this.DelMulticastBtn = new System.Windows.Forms.Button();
            this.m_total = new System.Windows.Forms.Label();
            this.m_multicast = new System.Windows.Forms.Label();
            this.m_unicast = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.SndFlowLst = new System.Windows.Forms.ListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.DevPage = new System.Windows.Forms.TabPage();
            this.ClearButton = new System.Windows.Forms.Button();
            this.RebootButton = new System.Windows.Forms.Button();
            this.encoding = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SampleRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ChangeDevName = new System.Windows.Forms.Button();
            this.DevName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.NetPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.CurRedundancy = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Redundant = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.RebootBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RevertNetBtn = new System.Windows.Forms.Button();
            this.SetupNetBtn = new System.Windows.Forms.Button();
            this.GateWay02 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DNS02 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.NetMask02 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.IPAddr02 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.radioSecondary02 = new System.Windows.Forms.RadioButton();
            this.radioSecondary01 = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.GateWay01 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.DNS01 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.NetMask01 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.IPAddr01 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radioPrimary02 = new System.Windows.Forms.RadioButton();
            this.radioPrimary01 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.DanteDevLst = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.CtrlTabControl.SuspendLayout();
            this.RcvPage.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SndPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.DevPage.SuspendLayout();
            this.NetPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CtrlTabControl
            // 
            this.CtrlTabControl.Controls.Add(this.RcvPage);
            this.CtrlTabControl.Controls.Add(this.SndPage);
            this.CtrlTabControl.Controls.Add(this.DevPage);
            this.CtrlTabControl.Controls.Add(this.NetPage);
            this.CtrlTabControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CtrlTabControl.ItemSize = new System.Drawing.Size(80, 18);
            this.CtrlTabControl.Location = new System.Drawing.Point(0, 29);
            this.CtrlTabControl.Name = "CtrlTabControl";
            this.CtrlTabControl.SelectedIndex = 0;
            this.CtrlTabControl.Size = new System.Drawing.Size(885, 533);
            this.CtrlTabControl.TabIndex = 0;
            // 
            // RcvPage
            // 
            this.RcvPage.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.RcvPage.Controls.Add(this.label18);
            this.RcvPage.Controls.Add(this.label17);
            this.RcvPage.Controls.Add(this.panel1);
            this.RcvPage.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.RcvPage.Location = new System.Drawing.Point(4, 22);
            this.RcvPage.Name = "RcvPage";
            this.RcvPage.Size = new System.Drawing.Size(877, 507);
            this.RcvPage.TabIndex = 2;
            this.RcvPage.Text = "Receive";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(645, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(113, 12);
            this.label18.TabIndex = 2;
            this.label18.Text = "Available Channels";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(187, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(101, 12);
            this.label17.TabIndex = 1;
            this.label17.Text = "Receive Channels";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(875, 505);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.UnsubscribeBtn);
            this.splitContainer1.Panel1.Controls.Add(this.RcvChList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SndChTree);
            this.splitContainer1.Size = new System.Drawing.Size(875, 505);
            this.splitContainer1.SplitterDistance = 540;
            this.splitContainer1.TabIndex = 0;
            // 
            // UnsubscribeBtn
            // 
            this.UnsubscribeBtn.BackColor = System.Drawing.Color.DarkGray;
            this.UnsubscribeBtn.ForeColor = System.Drawing.Color.White;
            this.UnsubscribeBtn.Location = new System.Drawing.Point(225, 452);
            this.UnsubscribeBtn.Name = "UnsubscribeBtn";
            this.UnsubscribeBtn.Size = new System.Drawing.Size(123, 23);
            this.UnsubscribeBtn.TabIndex = 1;
            this.UnsubscribeBtn.Text = "Unsubscribe";
            this.UnsubscribeBtn.UseVisualStyleBackColor = false;
            this.UnsubscribeBtn.Click += new System.EventHandler(this.UnsubscribeBtn_Click);
            // 
            // RcvChList
            // 
            this.RcvChList.BackColor = System.Drawing.SystemColors.InfoText;
            this.RcvChList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Channel,
            this.Signal,
            this.ConnectTo,
            this.Status});
            this.RcvChList.ForeColor = System.Drawing.SystemColors.Window;
            this.RcvChList.FullRowSelect = true;
            this.RcvChList.GridLines = true;
            this.RcvChList.Location = new System.Drawing.Point(0, 0);
            this.RcvChList.Name = "RcvChList";
            this.RcvChList.Size = new System.Drawing.Size(540, 450);
            this.RcvChList.TabIndex = 0;
            this.RcvChList.UseCompatibleStateImageBehavior = false;
            this.RcvChList.View = System.Windows.Forms.View.Details;
            this.RcvChList.SelectedIndexChanged += new System.EventHandler(this.RcvChList_SelectedIndexChanged);
            this.RcvChList.Click += new System.EventHandler(this.RcvChList_Click);
            this.RcvChList.DragDrop += new System.Windows.Forms.DragEventHandler(this.RcvChList_DragDrop);
            this.RcvChList.DragEnter += new System.Windows.Forms.DragEventHandler(this.RcvChList_DragEnter);
            // 
            // Channel
            // 
            this.Channel.Text = "Channel";
            this.Channel.Width = 128;
            // 
            // Signal
            // 
            this.Signal.Text = "Signal";
            this.Signal.Width = 52;
            // 
            // ConnectTo
            // 
            this.ConnectTo.Text = "Connected to";
            this.ConnectTo.Width = 280;
            // 
            // Status
            // 
            this.Status.Text = "Status";
            this.Status.Width = 80;
            // 
            // SndChTree
            // 
            this.SndChTree.BackColor = System.Drawing.SystemColors.InfoText;
            this.SndChTree.ForeColor = System.Drawing.SystemColors.Window;
            this.SndChTree.FullRowSelect = true;
            this.SndChTree.LineColor = System.Drawing.Color.White;
            this.SndChTree.Location = new System.Drawing.Point(0, 0);
            this.SndChTree.Name = "SndChTree";
            this.SndChTree.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("SndChTree.SelectedNodes")));
            this.SndChTree.Size = new System.Drawing.Size(330, 475);
            this.SndChTree.TabIndex = 0;
            this.SndChTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SndChTree_ItemDrag);
            // 
            // SndPage
            // 
            this.SndPage.BackColor = System.Drawing.Color.DimGray;
            this.SndPage.Controls.Add(this.splitContainer2);
            this.SndPage.Controls.Add(this.label21);
            this.SndPage.Controls.Add(this.label20);
            this.SndPage.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.SndPage.Location = new System.Drawing.Point(4, 22);
            this.SndPage.Name = "SndPage";
            this.SndPage.Size = new System.Drawing.Size(877, 507);
            this.SndPage.TabIndex = 3;
            this.SndPage.Text = "Transmit";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Location = new System.Drawing.Point(0, 32);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.SndChList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.AddMulticastBtn);
            this.splitContainer2.Panel2.Controls.Add(this.DelMulticastBtn);
            this.splitContainer2.Panel2.Controls.Add(this.m_total);
            this.splitContainer2.Panel2.Controls.Add(this.m_multicast);
            this.splitContainer2.Panel2.Controls.Add(this.m_unicast);
            this.splitContainer2.Panel2.Controls.Add(this.label24);
            this.splitContainer2.Panel2.Controls.Add(this.label23);
            this.splitContainer2.Panel2.Controls.Add(this.label22);
            this.splitContainer2.Panel2.Controls.Add(this.SndFlowLst);
            this.splitContainer2.Size = new System.Drawing.Size(875, 505);
            this.splitContainer2.SplitterDistance = 540;
            this.splitContainer2.TabIndex = 2;
            // 
            // SndChList
            // 
            this.SndChList.BackColor = System.Drawing.SystemColors.GrayText;
            this.SndChList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SndChannel,
            this.SndSignal,
            this.SndLabel});
            this.SndChList.ForeColor = System.Drawing.SystemColors.Window;
            this.SndChList.FullRowSelect = true;
            this.SndChList.GridLines = true;
            this.SndChList.Location = new System.Drawing.Point(0, 0);
            this.SndChList.Name = "SndChList";
            this.SndChList.Size = new System.Drawing.Size(540, 475);
            this.SndChList.TabIndex = 0;
            this.SndChList.UseCompatibleStateImageBehavior = false;
            this.SndChList.View = System.Windows.Forms.View.Details;
            this.SndChList.Click += new System.EventHandler(this.SndChList_Click);
            // 
            // SndChannel
            // 
            this.SndChannel.Text = "Channel";
            this.SndChannel.Width = 110;
            // 
            // SndSignal
            // 
            this.SndSignal.Text = "Signal";
            this.SndSignal.Width = 100;
            // 
            // SndLabel
            // 
            this.SndLabel.Text = "Channel Label";
            this.SndLabel.Width = 328;
            // 
            // AddMulticastBtn
            // 
            this.AddMulticastBtn.BackColor = System.Drawing.Color.DarkGray;
            this.AddMulticastBtn.ForeColor = System.Drawing.Color.White;
            this.AddMulticastBtn.Location = new System.Drawing.Point(9, 448);
            this.AddMulticastBtn.Name = "AddMulticastBtn";
            this.AddMulticastBtn.Size = new System.Drawing.Size(150, 23);
            this.AddMulticastBtn.TabIndex = 8;
            this.AddMulticastBtn.Text = "Create Multicast Flow";
            this.AddMulticastBtn.UseVisualStyleBackColor = false;
            this.AddMulticastBtn.Click += new System.EventHandler(this.AddMulticastBtn_Click);
            // 
            // DelMulticastBtn
            // 
            this.DelMulticastBtn.BackColor = System.Drawing.Color.DarkGray;
            this.DelMulticastBtn.ForeColor = System.Drawing.Color.White;
            this.DelMulticastBtn.Location = new System.Drawing.Point(170, 448);
            this.DelMulticastBtn.Name = "DelMulticastBtn";
            this.DelMulticastBtn.Size = new System.Drawing.Size(150, 23);
            this.DelMulticastBtn.TabIndex = 7;
            this.DelMulticastBtn.Text = "Delete";
            this.DelMulticastBtn.UseVisualStyleBackColor = false;
            this.DelMulticastBtn.Click += new System.EventHandler(this.DelMulticastBtn_Click);
            // 
            // m_total
            // 
            this.m_total.AutoSize = true;
            this.m_total.Location = new System.Drawing.Point(86, 50);
            this.m_total.Name = "m_total";
            this.m_total.Size = new System.Drawing.Size(11, 12);
            this.m_total.TabIndex = 6;
            this.m_total.Text = "0";
            // 
            // m_multicast
            // 
            this.m_multicast.AutoSize = true;
            this.m_multicast.Location = new System.Drawing.Point(86, 29);
            this.m_multicast.Name = "m_multicast";
            this.m_multicast.Size = new System.Drawing.Size(11, 12);
            this.m_multicast.TabIndex = 5;
            this.m_multicast.Text = "0";
            // 
            // m_unicast
            // 
            this.m_unicast.AutoSize = true;
            this.m_unicast.Location = new System.Drawing.Point(86, 8);
            this.m_unicast.Name = "m_unicast";
            this.m_unicast.Size = new System.Drawing.Size(11, 12);
            this.m_unicast.TabIndex = 4;
            this.m_unicast.Text = "0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 50);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(47, 12);
            this.label24.TabIndex = 3;
            this.label24.Text = "Total :";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 29);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(71, 12);
            this.label23.TabIndex = 2;
            this.label23.Text = "Multicast :";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(2, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 12);
            this.label22.TabIndex = 1;
            this.label22.Text = "Unicast :";
            // 
            // SndFlowLst
            // 
            this.SndFlowLst.BackColor = System.Drawing.SystemColors.GrayText;
            this.SndFlowLst.ForeColor = System.Drawing.SystemColors.Window;
            this.SndFlowLst.FormattingEnabled = true;
            this.SndFlowLst.HorizontalScrollbar = true;
            this.SndFlowLst.ItemHeight = 12;
            this.SndFlowLst.Location = new System.Drawing.Point(0, 70);
            this.SndFlowLst.Name = "SndFlowLst";
            this.SndFlowLst.Size = new System.Drawing.Size(330, 376);
            this.SndFlowLst.TabIndex = 0;
            this.SndFlowLst.SelectedIndexChanged += new System.EventHandler(this.SndFlowLst_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(645, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(89, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "Transmit Flows";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(187, 10);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(107, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "Transmit Channels";
            // 
            // DevPage
            // 
            this.DevPage.BackColor = System.Drawing.Color.DimGray;
            this.DevPage.Controls.Add(this.ClearButton);
            this.DevPage.Controls.Add(this.RebootButton);
            this.DevPage.Controls.Add(this.encoding);
            this.DevPage.Controls.Add(this.label4);
            this.DevPage.Controls.Add(this.SampleRate);
            this.DevPage.Controls.Add(this.label2);
            this.DevPage.Controls.Add(this.ChangeDevName);
            this.DevPage.Controls.Add(this.DevName);
            this.DevPage.Controls.Add(this.label1);
            this.DevPage.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DevPage.Location = new System.Drawing.Point(4, 22);
            this.DevPage.Name = "DevPage";
            this.DevPage.Padding = new System.Windows.Forms.Padding(3);
            this.DevPage.Size = new System.Drawing.Size(877, 507);
            this.DevPage.TabIndex = 0;
            this.DevPage.Text = "Device Config";
            // 
            // ClearButton
            // 
            this.ClearButton.BackColor = System.Drawing.Color.DarkGray;
            this.ClearButton.ForeColor = System.Drawing.Color.White;
            this.ClearButton.Location = new System.Drawing.Point(482, 376);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(132, 23);
            this.ClearButton.TabIndex = 1;
            this.ClearButton.Text = "Clear Config";
            this.ClearButton.UseVisualStyleBackColor = false;
            this.ClearButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ClearButton_MouseClick);
            // 
            // RebootButton
            // 
            this.RebootButton.BackColor = System.Drawing.Color.DarkGray;
            this.RebootButton.ForeColor = System.Drawing.Color.White;
            this.RebootButton.Location = new System.Drawing.Point(210, 376);
            this.RebootButton.Name = "RebootButton";
            this.RebootButton.Size = new System.Drawing.Size(132, 23);
            this.RebootButton.TabIndex = 0;
            this.RebootButton.Text = "Reboot";
            this.RebootButton.UseVisualStyleBackColor = false;
            this.RebootButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RebootButton_MouseClick);
            // 
            // encoding
            // 
            this.encoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encoding.FormattingEnabled = true;
            this.encoding.Location = new System.Drawing.Point(279, 206);
            this.encoding.Name = "encoding";
            this.encoding.Size = new System.Drawing.Size(294, 20);
            this.encoding.TabIndex = 8;
            this.encoding.SelectedIndexChanged += new System.EventHandler(this.encoding_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(163, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "Encoding";
            // 
            // SampleRate
            // 
            this.SampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SampleRate.FormattingEnabled = true;
            this.SampleRate.Location = new System.Drawing.Point(279, 136);
            this.SampleRate.Name = "SampleRate";
            this.SampleRate.Size = new System.Drawing.Size(294, 20);
            this.SampleRate.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sample Rate";
            // 
            // ChangeDevName
            // 
            this.ChangeDevName.BackColor = System.Drawing.Color.DarkGray;
            this.ChangeDevName.ForeColor = System.Drawing.Color.White;
            this.ChangeDevName.Location = new System.Drawing.Point(642, 66);
            this.ChangeDevName.Name = "ChangeDevName";
            this.ChangeDevName.Size = new System.Drawing.Size(132, 23);
            this.ChangeDevName.TabIndex = 2;
            this.ChangeDevName.Text = "Apply";
            this.ChangeDevName.UseVisualStyleBackColor = false;
            this.ChangeDevName.Click += new System.EventHandler(this.ChangeDevName_Click);
            // 
            // DevName
            // 
            this.DevName.Location = new System.Drawing.Point(279, 66);
            this.DevName.Name = "DevName";
            this.DevName.Size = new System.Drawing.Size(294, 21);
            this.DevName.TabIndex = 1;
            this.DevName.TextChanged += new System.EventHandler(this.DevName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Device Name";
            // 
            // NetPage
            // 
            this.NetPage.BackColor = System.Drawing.Color.DimGray;
            this.NetPage.Controls.Add(this.groupBox3);
            this.NetPage.Controls.Add(this.groupBox2);
            this.NetPage.Controls.Add(this.groupBox1);
            this.NetPage.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.NetPage.Location = new System.Drawing.Point(4, 22);
            this.NetPage.Name = "NetPage";
            this.NetPage.Padding = new System.Windows.Forms.Padding(3);
            this.NetPage.Size = new System.Drawing.Size(877, 507);
            this.NetPage.TabIndex = 1;
            this.NetPage.Text = "Network Config";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.CurRedundancy);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.Redundant);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.Window;
            this.groupBox3.Location = new System.Drawing.Point(35, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(811, 55);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dante Redundancy";
            // 
            // CurRedundancy
            // 
            this.CurRedundancy.AutoSize = true;
            this.CurRedundancy.Location = new System.Drawing.Point(151, 25);
            this.CurRedundancy.Name = "CurRedundancy";
            this.CurRedundancy.Size = new System.Drawing.Size(53, 12);
            this.CurRedundancy.TabIndex = 26;
            this.CurRedundancy.Text = "Switched";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(61, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "Current : ";
            // 
            // Redundant
            // 
            this.Redundant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Redundant.FormattingEnabled = true;
            this.Redundant.Items.AddRange(new object[] {
            "Switched",
            "Redundant"});
            this.Redundant.Location = new System.Drawing.Point(439, 22);
            this.Redundant.Name = "Redundant";
            this.Redundant.Size = new System.Drawing.Size(152, 20);
            this.Redundant.TabIndex = 23;
            this.Redundant.SelectedIndexChanged += new System.EventHandler(this.Redundant_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(390, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "New :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ClearBtn);
            this.groupBox2.Controls.Add(this.RebootBtn);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Window;
            this.groupBox2.Location = new System.Drawing.Point(35, 429);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(811, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reset Device";
            // 
            // ClearBtn
            // 
            this.ClearBtn.BackColor = System.Drawing.Color.DarkGray;
            this.ClearBtn.ForeColor = System.Drawing.Color.White;
            this.ClearBtn.Location = new System.Drawing.Point(466, 20);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(132, 23);
            this.ClearBtn.TabIndex = 1;
            this.ClearBtn.Text = "Clear Config";
            this.ClearBtn.UseVisualStyleBackColor = false;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // RebootBtn
            // 
            this.RebootBtn.BackColor = System.Drawing.Color.DarkGray;
            this.RebootBtn.ForeColor = System.Drawing.Color.White;
            this.RebootBtn.Location = new System.Drawing.Point(153, 20);
            this.RebootBtn.Name = "RebootBtn";
            this.RebootBtn.Size = new System.Drawing.Size(132, 23);
            this.RebootBtn.TabIndex = 0;
            this.RebootBtn.Text = "Reboot";
            this.RebootBtn.UseVisualStyleBackColor = false;
            this.RebootBtn.Click += new System.EventHandler(this.RebootBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RevertNetBtn);
            this.groupBox1.Controls.Add(this.SetupNetBtn);
            this.groupBox1.Controls.Add(this.GateWay02);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.DNS02);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.NetMask02);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.IPAddr02);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.radioSecondary02);
            this.groupBox1.Controls.Add(this.radioSecondary01);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.GateWay01);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.DNS01);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.NetMask01);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.IPAddr01);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.radioPrimary02);
            this.groupBox1.Controls.Add(this.radioPrimary01);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Window;
            this.groupBox1.Location = new System.Drawing.Point(35, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(811, 319);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Network Address";
            // 
            // RevertNetBtn
            // 
            this.RevertNetBtn.BackColor = System.Drawing.Color.DarkGray;
            this.RevertNetBtn.ForeColor = System.Drawing.Color.White;
            this.RevertNetBtn.Location = new System.Drawing.Point(382, 284);
            this.RevertNetBtn.Name = "RevertNetBtn";
            this.RevertNetBtn.Size = new System.Drawing.Size(132, 23);
            this.RevertNetBtn.TabIndex = 23;
            this.RevertNetBtn.Text = "Revert";
            this.RevertNetBtn.UseVisualStyleBackColor = false;
            this.RevertNetBtn.Click += new System.EventHandler(this.RevertNetBtn_Click);
            // 
            // SetupNetBtn
            // 
            this.SetupNetBtn.BackColor = System.Drawing.Color.DarkGray;
            this.SetupNetBtn.ForeColor = System.Drawing.Color.White;
            this.SetupNetBtn.Location = new System.Drawing.Point(235, 284);
            this.SetupNetBtn.Name = "SetupNetBtn";
            this.SetupNetBtn.Size = new System.Drawing.Size(132, 23);
            this.SetupNetBtn.TabIndex = 22;
            this.SetupNetBtn.Text = "Apply";
            this.SetupNetBtn.UseVisualStyleBackColor = false;
            this.SetupNetBtn.Click += new System.EventHandler(this.SetupNetBtn_Click);
            // 
            // GateWay02
            // 
            this.GateWay02.Location = new System.Drawing.Point(531, 249);
            this.GateWay02.Name = "GateWay02";
            this.GateWay02.Size = new System.Drawing.Size(152, 21);
            this.GateWay02.TabIndex = 21;
            this.GateWay02.TextChanged += new System.EventHandler(this.GateWay02_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(437, 252);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 12);
            this.label12.TabIndex = 20;
            this.label12.Text = "Gateway";
            // 
            // DNS02
            // 
            this.DNS02.Location = new System.Drawing.Point(531, 209);
            this.DNS02.Name = "DNS02";
            this.DNS02.Size = new System.Drawing.Size(152, 21);
            this.DNS02.TabIndex = 19;
            this.DNS02.TextChanged += new System.EventHandler(this.DNS02_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(437, 212);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 18;
            this.label13.Text = "DNS Server";
            // 
            // NetMask02
            // 
            this.NetMask02.Location = new System.Drawing.Point(531, 169);
            this.NetMask02.Name = "NetMask02";
            this.NetMask02.Size = new System.Drawing.Size(152, 21);
            this.NetMask02.TabIndex = 17;
            this.NetMask02.TextChanged += new System.EventHandler(this.NetMask02_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(437, 172);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 12);
            this.label14.TabIndex = 16;
            this.label14.Text = "Netmask";
            // 
            // IPAddr02
            // 
            this.IPAddr02.Location = new System.Drawing.Point(531, 129);
            this.IPAddr02.Name = "IPAddr02";
            this.IPAddr02.Size = new System.Drawing.Size(152, 21);
            this.IPAddr02.TabIndex = 15;
            this.IPAddr02.TextChanged += new System.EventHandler(this.IPAddr02_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(437, 132);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 14;
            this.label15.Text = "IP Address";
            // 
            // radioSecondary02
            // 
            this.radioSecondary02.AutoCheck = false;
            this.radioSecondary02.AutoSize = true;
            this.radioSecondary02.Location = new System.Drawing.Point(438, 81);
            this.radioSecondary02.Name = "radioSecondary02";
            this.radioSecondary02.Size = new System.Drawing.Size(215, 16);
            this.radioSecondary02.TabIndex = 13;
            this.radioSecondary02.TabStop = true;
            this.radioSecondary02.Text = "Manually configure an IP Address";
            this.radioSecondary02.UseVisualStyleBackColor = true;
            this.radioSecondary02.Click += new System.EventHandler(this.radioSecondary02_Click);
            // 
            // radioSecondary01
            // 
            this.radioSecondary01.AutoCheck = false;
            this.radioSecondary01.AutoSize = true;
            this.radioSecondary01.Location = new System.Drawing.Point(438, 47);
            this.radioSecondary01.Name = "radioSecondary01";
            this.radioSecondary01.Size = new System.Drawing.Size(227, 16);
            this.radioSecondary01.TabIndex = 12;
            this.radioSecondary01.TabStop = true;
            this.radioSecondary01.Text = "Obtain an IP Address Automatically";
            this.radioSecondary01.UseVisualStyleBackColor = true;
            this.radioSecondary01.Click += new System.EventHandler(this.radioSecondary01_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(531, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 12);
            this.label16.TabIndex = 11;
            this.label16.Text = "Secondary";
            // 
            // GateWay01
            // 
            this.GateWay01.Location = new System.Drawing.Point(151, 249);
            this.GateWay01.Name = "GateWay01";
            this.GateWay01.Size = new System.Drawing.Size(152, 21);
            this.GateWay01.TabIndex = 10;
            this.GateWay01.TextChanged += new System.EventHandler(this.GateWay01_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(57, 252);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "Gateway";
            // 
            // DNS01
            // 
            this.DNS01.Location = new System.Drawing.Point(151, 209);
            this.DNS01.Name = "DNS01";
            this.DNS01.Size = new System.Drawing.Size(152, 21);
            this.DNS01.TabIndex = 8;
            this.DNS01.TextChanged += new System.EventHandler(this.DNS01_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(57, 212);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "DNS Server";
            // 
            // NetMask01
            // 
            this.NetMask01.Location = new System.Drawing.Point(151, 169);
            this.NetMask01.Name = "NetMask01";
            this.NetMask01.Size = new System.Drawing.Size(152, 21);
            this.NetMask01.TabIndex = 6;
            this.NetMask01.TextChanged += new System.EventHandler(this.NetMask01_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(57, 172);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 5;
            this.label9.Text = "Netmask";
            // 
            // IPAddr01
            // 
            this.IPAddr01.Location = new System.Drawing.Point(151, 129);
            this.IPAddr01.Name = "IPAddr01";
            this.IPAddr01.Size = new System.Drawing.Size(152, 21);
            this.IPAddr01.TabIndex = 4;
            this.IPAddr01.TextChanged += new System.EventHandler(this.IPAddr01_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(57, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "IP Address";
            // 
            // radioPrimary02
            // 
            this.radioPrimary02.AutoCheck = false;
            this.radioPrimary02.AutoSize = true;
            this.radioPrimary02.Location = new System.Drawing.Point(58, 81);
            this.radioPrimary02.Name = "radioPrimary02";
            this.radioPrimary02.Size = new System.Drawing.Size(215, 16);
            this.radioPrimary02.TabIndex = 2;
            this.radioPrimary02.TabStop = true;
            this.radioPrimary02.Text = "Manually configure an IP Address";
            this.radioPrimary02.UseVisualStyleBackColor = true;
            this.radioPrimary02.Click += new System.EventHandler(this.radioPrimary02_Click);
            // 
            // radioPrimary01
            // 
            this.radioPrimary01.AutoCheck = false;
            this.radioPrimary01.Location = new System.Drawing.Point(58, 47);
            this.radioPrimary01.Name = "radioPrimary01";
            this.radioPrimary01.Size = new System.Drawing.Size(227, 16);
            this.radioPrimary01.TabIndex = 1;
            this.radioPrimary01.TabStop = true;
            this.radioPrimary01.Text = "Obtain an IP Address Automatically";
            this.radioPrimary01.UseVisualStyleBackColor = true;
            this.radioPrimary01.Click += new System.EventHandler(this.radioPrimary01_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(151, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "Primary";
            // 
            // DanteDevLst
            // 
            this.DanteDevLst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DanteDevLst.FormattingEnabled = true;
            this.DanteDevLst.Location = new System.Drawing.Point(360, 5);
            this.DanteDevLst.Name = "DanteDevLst";
            this.DanteDevLst.Size = new System.Drawing.Size(256, 20);
            this.DanteDevLst.TabIndex = 1;
            this.DanteDevLst.SelectedIndexChanged += new System.EventHandler(this.DanteDevLst_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label19.Location = new System.Drawing.Point(175, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(161, 12);
            this.label19.TabIndex = 2;
            this.label19.Text = "Please Select Dante Device";
            // 
            // DanteConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(884, 562);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.DanteDevLst);
            this.Controls.Add(this.CtrlTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DanteConfigForm";
            this.Text = "DanteConfigForm";
            this.Load += new System.EventHandler(this.DanteConfigForm_Load);
            this.Resize += new System.EventHandler(this.DanteConfigForm_Resize);
            this.CtrlTabControl.ResumeLayout(false);
            this.RcvPage.ResumeLayout(false);
            this.RcvPage.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.SndPage.ResumeLayout(false);
            this.SndPage.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.DevPage.ResumeLayout(false);
            this.DevPage.PerformLayout();
            this.NetPage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl CtrlTabControl;//分标签界面
        private System.Windows.Forms.TabPage DevPage;//设备界面
        private System.Windows.Forms.TabPage NetPage;
        private System.Windows.Forms.TabPage RcvPage;
        private System.Windows.Forms.TabPage SndPage;
        private System.Windows.Forms.ComboBox encoding;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox SampleRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button ChangeDevName;
        private System.Windows.Forms.TextBox DevName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private MyListView RcvChList;
        private System.Windows.Forms.ColumnHeader Channel;
        private System.Windows.Forms.ColumnHeader Signal;
        private System.Windows.Forms.ColumnHeader ConnectTo;
        private System.Windows.Forms.ColumnHeader Status;
        private MyTreeView SndChTree;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button ClearBtn;
        private System.Windows.Forms.Button RebootBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button SetupNetBtn;
        private System.Windows.Forms.TextBox GateWay02;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox DNS02;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox NetMask02;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox IPAddr02;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton radioSecondary02;
        private System.Windows.Forms.RadioButton radioSecondary01;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox GateWay01;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox DNS01;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox NetMask01;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox IPAddr01;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioPrimary02;
        private System.Windows.Forms.RadioButton radioPrimary01;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox DanteDevLst;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private MyListView SndChList;
        private System.Windows.Forms.ColumnHeader SndChannel;
        private System.Windows.Forms.ColumnHeader SndSignal;
        private System.Windows.Forms.ColumnHeader SndLabel;
        private System.Windows.Forms.Button DelMulticastBtn;
        private System.Windows.Forms.Label m_total;
        private System.Windows.Forms.Label m_multicast;
        private System.Windows.Forms.Label m_unicast;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ListBox SndFlowLst;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button UnsubscribeBtn;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button RebootButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox Redundant;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label CurRedundancy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button RevertNetBtn;
        private System.Windows.Forms.Button AddMulticastBtn;
    }
}
