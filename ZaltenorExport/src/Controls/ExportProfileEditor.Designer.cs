namespace Zaltenor.Export.Controls
{
	partial class ExportProfileEditor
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.advButtonMethod = new DevExpress.XtraEditors.SimpleButton();
			this.comboBoxStore = new DevExpress.XtraEditors.ComboBoxEdit();
			this.advButtonStore = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditGrouping0 = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditGrouping1 = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.advButtonFormat = new DevExpress.XtraEditors.SimpleButton();
			this.comboBoxAttachments = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.advButtonAttach = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditZip = new DevExpress.XtraEditors.CheckEdit();
			this.advButtonZip = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStore.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGrouping0.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGrouping1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAttachments.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditZip.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// advButtonMethod
			// 
			this.advButtonMethod.Location = new System.Drawing.Point(410, 131);
			this.advButtonMethod.Name = "advButtonMethod";
			this.advButtonMethod.Size = new System.Drawing.Size(70, 20);
			this.advButtonMethod.TabIndex = 3;
			this.advButtonMethod.Text = "Advanced";
			this.advButtonMethod.Click += new System.EventHandler(this.advButtonMethod_Click);
			// 
			// comboBoxStore
			// 
			this.comboBoxStore.EditValue = "Folder";
			this.comboBoxStore.Location = new System.Drawing.Point(101, 201);
			this.comboBoxStore.Name = "comboBoxStore";
			this.comboBoxStore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxStore.Properties.Items.AddRange(new object[] {
				"Folder"});
			this.comboBoxStore.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxStore.Size = new System.Drawing.Size(303, 20);
			this.comboBoxStore.TabIndex = 4;
			// 
			// advButtonStore
			// 
			this.advButtonStore.Location = new System.Drawing.Point(410, 201);
			this.advButtonStore.Name = "advButtonStore";
			this.advButtonStore.Size = new System.Drawing.Size(70, 20);
			this.advButtonStore.TabIndex = 5;
			this.advButtonStore.Text = "Advanced";
			this.advButtonStore.Click += new System.EventHandler(this.advButtonStore_Click);
			// 
			// checkEditGrouping0
			// 
			this.checkEditGrouping0.Location = new System.Drawing.Point(99, 133);
			this.checkEditGrouping0.Name = "checkEditGrouping0";
			this.checkEditGrouping0.Properties.Caption = "Export each message to separate file";
			this.checkEditGrouping0.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.checkEditGrouping0.Properties.ReadOnly = true;
			this.checkEditGrouping0.Size = new System.Drawing.Size(305, 19);
			this.checkEditGrouping0.TabIndex = 1;
			this.checkEditGrouping0.Click += new System.EventHandler(this.checkEditGrouping0_Click);
			// 
			// checkEditGrouping1
			// 
			this.checkEditGrouping1.Location = new System.Drawing.Point(99, 156);
			this.checkEditGrouping1.Name = "checkEditGrouping1";
			this.checkEditGrouping1.Properties.Caption = "Export selected messages to single file";
			this.checkEditGrouping1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.checkEditGrouping1.Properties.ReadOnly = true;
			this.checkEditGrouping1.Size = new System.Drawing.Size(305, 19);
			this.checkEditGrouping1.TabIndex = 2;
			this.checkEditGrouping1.TabStop = false;
			this.checkEditGrouping1.Click += new System.EventHandler(this.checkEditGrouping1_Click);
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.EditValue = "Source Format";
			this.comboBoxFormat.Location = new System.Drawing.Point(101, 31);
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxFormat.Size = new System.Drawing.Size(303, 20);
			this.comboBoxFormat.TabIndex = 0;
			this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(22, 34);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(73, 13);
			this.labelControl1.TabIndex = 19;
			this.labelControl1.Text = "Format";
			// 
			// advButtonFormat
			// 
			this.advButtonFormat.Location = new System.Drawing.Point(410, 31);
			this.advButtonFormat.Name = "advButtonFormat";
			this.advButtonFormat.Size = new System.Drawing.Size(70, 20);
			this.advButtonFormat.TabIndex = 1;
			this.advButtonFormat.Text = "Advanced";
			this.advButtonFormat.Click += new System.EventHandler(this.advButtonFormat_Click);
			// 
			// comboBoxAttachments
			// 
			this.comboBoxAttachments.EditValue = "Do not export";
			this.comboBoxAttachments.Location = new System.Drawing.Point(101, 60);
			this.comboBoxAttachments.Name = "comboBoxAttachments";
			this.comboBoxAttachments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxAttachments.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxAttachments.Size = new System.Drawing.Size(303, 20);
			this.comboBoxAttachments.TabIndex = 2;
			this.comboBoxAttachments.SelectedIndexChanged += new System.EventHandler(this.comboBoxAttachments_SelectedIndexChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl6.Location = new System.Drawing.Point(22, 63);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(73, 13);
			this.labelControl6.TabIndex = 29;
			this.labelControl6.Text = "Attachments";
			// 
			// advButtonAttach
			// 
			this.advButtonAttach.Location = new System.Drawing.Point(410, 60);
			this.advButtonAttach.Name = "advButtonAttach";
			this.advButtonAttach.Size = new System.Drawing.Size(70, 20);
			this.advButtonAttach.TabIndex = 3;
			this.advButtonAttach.Text = "Advanced";
			this.advButtonAttach.Click += new System.EventHandler(this.advButtonAttach_Click);
			// 
			// checkEditZip
			// 
			this.checkEditZip.Location = new System.Drawing.Point(99, 88);
			this.checkEditZip.Name = "checkEditZip";
			this.checkEditZip.Properties.Caption = "Zipped target";
			this.checkEditZip.Size = new System.Drawing.Size(305, 19);
			this.checkEditZip.TabIndex = 4;
			this.checkEditZip.CheckedChanged += new System.EventHandler(this.checkEditZip_CheckedChanged);
			// 
			// advButtonZip
			// 
			this.advButtonZip.Location = new System.Drawing.Point(410, 86);
			this.advButtonZip.Name = "advButtonZip";
			this.advButtonZip.Size = new System.Drawing.Size(70, 20);
			this.advButtonZip.TabIndex = 5;
			this.advButtonZip.Text = "Advanced";
			this.advButtonZip.Click += new System.EventHandler(this.advButtonZip_Click);
			// 
			// labelControl4
			// 
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl4.LineVisible = true;
			this.labelControl4.Location = new System.Drawing.Point(8, 10);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(480, 15);
			this.labelControl4.TabIndex = 33;
			this.labelControl4.Text = "_Target";
			// 
			// labelControl5
			// 
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl5.LineVisible = true;
			this.labelControl5.Location = new System.Drawing.Point(8, 112);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(480, 15);
			this.labelControl5.TabIndex = 34;
			this.labelControl5.Text = "_Grouping";
			// 
			// labelControl3
			// 
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.LineVisible = true;
			this.labelControl3.Location = new System.Drawing.Point(8, 180);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(480, 15);
			this.labelControl3.TabIndex = 35;
			this.labelControl3.Text = "_Repository";
			// 
			// ExportProfileEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.advButtonZip);
			this.Controls.Add(this.checkEditGrouping1);
			this.Controls.Add(this.checkEditZip);
			this.Controls.Add(this.checkEditGrouping0);
			this.Controls.Add(this.advButtonAttach);
			this.Controls.Add(this.comboBoxStore);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.comboBoxAttachments);
			this.Controls.Add(this.advButtonFormat);
			this.Controls.Add(this.advButtonStore);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.advButtonMethod);
			this.Controls.Add(this.comboBoxFormat);
			this.Name = "ExportProfileEditor";
			this.Size = new System.Drawing.Size(499, 238);
			this.Load += new System.EventHandler(this.ExportProfileEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxStore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGrouping0.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGrouping1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAttachments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditZip.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton advButtonMethod;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxStore;
		private DevExpress.XtraEditors.SimpleButton advButtonStore;
		private DevExpress.XtraEditors.CheckEdit checkEditGrouping0;
		private DevExpress.XtraEditors.CheckEdit checkEditGrouping1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxFormat;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton advButtonFormat;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxAttachments;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.SimpleButton advButtonAttach;
		private DevExpress.XtraEditors.CheckEdit checkEditZip;
		private DevExpress.XtraEditors.SimpleButton advButtonZip;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl3;
	}
}
