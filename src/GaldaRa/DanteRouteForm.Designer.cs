namespace GaldaRa
{
    partial class DanteRouteForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DanteRouteForm));
            this.ChannelGroup = new System.Windows.Forms.CheckBox();
            this.StatusButton = new System.Windows.Forms.Button();
            this.ConfigButton = new System.Windows.Forms.Button();
            this.InfoButton = new System.Windows.Forms.Button();
            this.RefrushButton = new System.Windows.Forms.Button();
            this.RoutePanel = new MyPanel();
            this.RoutePanel2 = new System.Windows.Forms.Panel();
            this.RcvTreePanel = new System.Windows.Forms.Panel();
            this.SndTreePanel = new System.Windows.Forms.Panel();
            this.DanteUpgrade = new System.Windows.Forms.Button();
            this.RoutePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelGroup
            // 
            this.ChannelGroup.AutoSize = true;
            this.ChannelGroup.Location = new System.Drawing.Point(31, 195);
            this.ChannelGroup.Name = "ChannelGroup";
            this.ChannelGroup.Size = new System.Drawing.Size(102, 16);
            this.ChannelGroup.TabIndex = 2;
            this.ChannelGroup.Text = "Channel Group";
            this.ChannelGroup.UseVisualStyleBackColor = true;
            this.ChannelGroup.Click += new System.EventHandler(this.ChannelGroup_Click);
            // 
            // StatusButton
            // 
            this.StatusButton.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.StatusButton.Location = new System.Drawing.Point(30, 47);
            this.StatusButton.Name = "StatusButton";
            this.StatusButton.Size = new System.Drawing.Size(169, 28);
            this.StatusButton.TabIndex = 3;
            this.StatusButton.Text = "Dante Status";
            this.StatusButton.UseVisualStyleBackColor = false;
            this.StatusButton.Click += new System.EventHandler(this.StatusButton_Click);
            // 
            // ConfigButton
            // 
            this.ConfigButton.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.ConfigButton.Location = new System.Drawing.Point(30, 82);
            this.ConfigButton.Name = "ConfigButton";
            this.ConfigButton.Size = new System.Drawing.Size(169, 28);
            this.ConfigButton.TabIndex = 4;
            this.ConfigButton.Text = "Dante Config";
            this.ConfigButton.UseVisualStyleBackColor = false;
            this.ConfigButton.Click += new System.EventHandler(this.ConfigButton_Click);
            // 
            // InfoButton
            // 
            this.InfoButton.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.InfoButton.Location = new System.Drawing.Point(30, 12);
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(169, 28);
            this.InfoButton.TabIndex = 5;
            this.InfoButton.Text = "Dante Information";
            this.InfoButton.UseVisualStyleBackColor = false;
            this.InfoButton.Click += new System.EventHandler(this.InfoButton_Click);
            // 
            // RefrushButton
            // 
            this.RefrushButton.BackColor = System.Drawing.SystemColors.GrayText;
            this.RefrushButton.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.RefrushButton.Location = new System.Drawing.Point(30, 152);
            this.RefrushButton.Name = "RefrushButton";
            this.RefrushButton.Size = new System.Drawing.Size(169, 28);
            this.RefrushButton.TabIndex = 6;
            this.RefrushButton.Text = "Dante Refresh";
            this.RefrushButton.UseVisualStyleBackColor = false;
            this.RefrushButton.Click += new System.EventHandler(this.RefrushButton_Click);
            // 
            // RoutePanel
            // 
            this.RoutePanel.Controls.Add(this.RoutePanel2);
            this.RoutePanel.Location = new System.Drawing.Point(281, 256);
            this.RoutePanel.Name = "RoutePanel";
            this.RoutePanel.Size = new System.Drawing.Size(591, 406);
            this.RoutePanel.TabIndex = 7;
            this.RoutePanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.RoutePanel_Scroll);
            // 
            // RoutePanel2
            // 
            this.RoutePanel2.Location = new System.Drawing.Point(15, 15);
            this.RoutePanel2.Name = "RoutePanel2";
            this.RoutePanel2.Size = new System.Drawing.Size(669, 480);
            this.RoutePanel2.TabIndex = 0;
            // 
            // RcvTreePanel
            // 
            this.RcvTreePanel.Location = new System.Drawing.Point(3, 256);
            this.RcvTreePanel.Name = "RcvTreePanel";
            this.RcvTreePanel.Size = new System.Drawing.Size(256, 403);
            this.RcvTreePanel.TabIndex = 8;
            // 
            // SndTreePanel
            // 
            this.SndTreePanel.Location = new System.Drawing.Point(281, 8);
            this.SndTreePanel.Name = "SndTreePanel";
            this.SndTreePanel.Size = new System.Drawing.Size(591, 227);
            this.SndTreePanel.TabIndex = 9;
            // 
            // DanteUpgrade
            // 
            this.DanteUpgrade.BackColor = System.Drawing.SystemColors.GrayText;
            this.DanteUpgrade.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DanteUpgrade.Location = new System.Drawing.Point(30, 117);
            this.DanteUpgrade.Name = "DanteUpgrade";
            this.DanteUpgrade.Size = new System.Drawing.Size(169, 28);
            this.DanteUpgrade.TabIndex = 10;
            this.DanteUpgrade.Text = "Dante Firmware Upgrade";
            this.DanteUpgrade.UseVisualStyleBackColor = false;
            this.DanteUpgrade.Click += new System.EventHandler(this.DanteUpgrade_Click);
            // 
            // DanteRouteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ClientSize = new System.Drawing.Size(884, 674);
            this.Controls.Add(this.DanteUpgrade);
            this.Controls.Add(this.SndTreePanel);
            this.Controls.Add(this.RcvTreePanel);
            this.Controls.Add(this.RoutePanel);
            this.Controls.Add(this.RefrushButton);
            this.Controls.Add(this.InfoButton);
            this.Controls.Add(this.ConfigButton);
            this.Controls.Add(this.StatusButton);
            this.Controls.Add(this.ChannelGroup);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DanteRouteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DanteRouteForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DanteRouteForm_FormClosing);
            this.Load += new System.EventHandler(this.DanteRouteForm_Load);
            this.Click += new System.EventHandler(this.ChannelGroup_Click);
            this.Resize += new System.EventHandler(this.DanteRouteForm_Resize);
            this.RoutePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ChannelGroup;
        private System.Windows.Forms.Button StatusButton;
        private System.Windows.Forms.Button ConfigButton;
        private System.Windows.Forms.Button InfoButton;
        private System.Windows.Forms.Button RefrushButton;
        private MyPanel RoutePanel;
        private System.Windows.Forms.Panel RcvTreePanel;
        private System.Windows.Forms.Panel SndTreePanel;
        private System.Windows.Forms.Panel RoutePanel2;
        private System.Windows.Forms.Button DanteUpgrade;
    }
}
