namespace Zaltenor.MV.Controls
{
	partial class MailViewerControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailViewerControl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbReply = new System.Windows.Forms.ToolStripButton();
            this.tsbReplyAll = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbEditAndForward = new System.Windows.Forms.ToolStripButton();
            this.messageBody = new Zaltenor.MV.Controls.MailBodyControl();
            this.messageHeaderControl = new Zaltenor.MV.Controls.MailHeaderControl();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbReply,
            this.tsbReplyAll,
            this.tsbForward,
            this.tsbEditAndForward});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(546, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbReply
            // 
            this.tsbReply.AccessibleDescription = "";
            this.tsbReply.Image = ((System.Drawing.Image)(resources.GetObject("tsbReply.Image")));
            this.tsbReply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReply.Name = "tsbReply";
            this.tsbReply.Size = new System.Drawing.Size(61, 22);
            this.tsbReply.Text = "&Reply";
            this.tsbReply.Click += new System.EventHandler(this.tsbReply_Click);
            // 
            // tsbReplyAll
            // 
            this.tsbReplyAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbReplyAll.Image")));
            this.tsbReplyAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplyAll.Name = "tsbReplyAll";
            this.tsbReplyAll.Size = new System.Drawing.Size(75, 22);
            this.tsbReplyAll.Text = "Reply &All";
            this.tsbReplyAll.Click += new System.EventHandler(this.tsbReplyAll_Click);
            // 
            // tsbForward
            // 
            this.tsbForward.Image = ((System.Drawing.Image)(resources.GetObject("tsbForward.Image")));
            this.tsbForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Size = new System.Drawing.Size(75, 22);
            this.tsbForward.Text = "F&orward";
            this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
            // 
            // tsbEditAndForward
            // 
            this.tsbEditAndForward.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditAndForward.Image")));
            this.tsbEditAndForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditAndForward.Name = "tsbEditAndForward";
            this.tsbEditAndForward.Size = new System.Drawing.Size(121, 22);
            this.tsbEditAndForward.Text = "&Edit And Forward";
            this.tsbEditAndForward.Visible = false;
            this.tsbEditAndForward.Click += new System.EventHandler(this.tsbEditAndForward_Click);
            // 
            // messageBody
            // 
            this.messageBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageBody.Location = new System.Drawing.Point(0, 190);
            this.messageBody.LookAndFeel.SkinName = "Blue";
            this.messageBody.Name = "messageBody";
            this.messageBody.Size = new System.Drawing.Size(546, 268);
            this.messageBody.TabIndex = 1;
            // 
            // messageHeaderControl
            // 
            this.messageHeaderControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageHeaderControl.Location = new System.Drawing.Point(0, 25);
            this.messageHeaderControl.Name = "messageHeaderControl";
            this.messageHeaderControl.Size = new System.Drawing.Size(546, 165);
            this.messageHeaderControl.TabIndex = 0;
            // 
            // MailViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.messageBody);
            this.Controls.Add(this.messageHeaderControl);
            this.Controls.Add(this.toolStrip);
            this.Name = "MailViewerControl";
            this.Size = new System.Drawing.Size(546, 458);
            this.Resize += new System.EventHandler(this.MailView_Resize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private MailHeaderControl messageHeaderControl;
		private MailBodyControl messageBody;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbForward;
        private System.Windows.Forms.ToolStripButton tsbReply;
        private System.Windows.Forms.ToolStripButton tsbReplyAll;
        private System.Windows.Forms.ToolStripButton tsbEditAndForward;
	}
}
