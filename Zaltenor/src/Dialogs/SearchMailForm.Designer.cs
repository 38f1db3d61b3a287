using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace Dialogs
{
    partial class SearchMailForm
    {
        private IContainer components;
        private LabelControl lookInLabel;
        private ButtonEdit pathEdit;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private CheckEdit emlCheckEdit;
        private CheckEdit msgCheckEdit;
        private CheckEdit pstCheckEdit;
        private CheckEdit subfoldersCheckEdit;
        private TextEdit fromTextEdit;
        private TextEdit ccTextEdit;
        private TextEdit headerTextEdit;
        private TextEdit subjectTextEdit;
        private TextEdit toTextEdit;
        private TextEdit bodyTextEdit;
        private DateEdit startDateEdit;
        private DateEdit endDateEdit;
        private XtraTabControl searchTabControl;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private GroupControl dateGroup;
        private LabelControl labelControl1;
        private CheckEdit simpleRegexCheckEdit;
        private ComboBoxEdit searchComboBox;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private GroupControl optionsGroup;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl11;
        private CheckEdit matchCaseCheckEdit;
        private CheckEdit regexCheckEdit;
        private CheckEdit wholeWordCheckEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchMailForm));
            labelControl14 = new LabelControl();
            labelControl12 = new LabelControl();
            labelControl5 = new LabelControl();
            labelControl13 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl9 = new LabelControl();
            labelControl10 = new LabelControl();
            labelControl11 = new LabelControl();
            optionsGroup = new GroupControl();
            matchCaseCheckEdit = new CheckEdit();
            regexCheckEdit = new CheckEdit();
            wholeWordCheckEdit = new CheckEdit();
            subfoldersCheckEdit = new CheckEdit();
            msgCheckEdit = new CheckEdit();
            pstCheckEdit = new CheckEdit();
            emlCheckEdit = new CheckEdit();
            lookInLabel = new LabelControl();
            pathEdit = new ButtonEdit();
            endDateEdit = new DateEdit();
            bodyTextEdit = new TextEdit();
            fromTextEdit = new TextEdit();
            ccTextEdit = new TextEdit();
            subjectTextEdit = new TextEdit();
            toTextEdit = new TextEdit();
            headerTextEdit = new TextEdit();
            startDateEdit = new DateEdit();
            simpleButton2 = new SimpleButton();
            simpleButton1 = new SimpleButton();
            searchTabControl = new XtraTabControl();
            xtraTabPage1 = new XtraTabPage();
            searchComboBox = new ComboBoxEdit();
            simpleRegexCheckEdit = new CheckEdit();
            labelControl1 = new LabelControl();
            xtraTabPage2 = new XtraTabPage();
            dateGroup = new GroupControl();
            ((ISupportInitialize)(optionsGroup)).BeginInit();
            optionsGroup.SuspendLayout();
            ((ISupportInitialize)(matchCaseCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(regexCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(wholeWordCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(subfoldersCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(msgCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(pstCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(emlCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(pathEdit.Properties)).BeginInit();
            ((ISupportInitialize)(endDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(endDateEdit.Properties)).BeginInit();
            ((ISupportInitialize)(bodyTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(fromTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(ccTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(subjectTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(toTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(headerTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(startDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(startDateEdit.Properties)).BeginInit();
            ((ISupportInitialize)(searchTabControl)).BeginInit();
            searchTabControl.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((ISupportInitialize)(searchComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(simpleRegexCheckEdit.Properties)).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)(dateGroup)).BeginInit();
            dateGroup.SuspendLayout();
            SuspendLayout();
            // 
            // labelControl14
            // 
            labelControl14.Location = new System.Drawing.Point(334, 70);
            labelControl14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size(91, 16);
            labelControl14.TabIndex = 23;
            labelControl14.Text = "Body text:";
            // 
            // labelControl12
            // 
            labelControl12.Location = new System.Drawing.Point(174, 70);
            labelControl12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size(28, 16);
            labelControl12.TabIndex = 21;
            labelControl12.Text = "CC:";
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(252, 39);
            labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(62, 16);
            labelControl5.TabIndex = 26;
            labelControl5.Text = "End Date:";
            // 
            // labelControl13
            // 
            labelControl13.Location = new System.Drawing.Point(14, 70);
            labelControl13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new System.Drawing.Size(27, 16);
            labelControl13.TabIndex = 19;
            labelControl13.Text = "To:";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(19, 39);
            labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(69, 16);
            labelControl4.TabIndex = 25;
            labelControl4.Text = "Start Date:";
            // 
            // labelControl9
            // 
            labelControl9.Location = new System.Drawing.Point(14, 15);
            labelControl9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(42, 16);
            labelControl9.TabIndex = 13;
            labelControl9.Text = "From:";
            // 
            // labelControl10
            // 
            labelControl10.Location = new System.Drawing.Point(174, 15);
            labelControl10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(55, 16);
            labelControl10.TabIndex = 14;
            labelControl10.Text = "Subject:";
            // 
            // labelControl11
            // 
            labelControl11.Location = new System.Drawing.Point(334, 15);
            labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(82, 16);
            labelControl11.TabIndex = 15;
            labelControl11.Text = "Header text:";
            // 
            // optionsGroup
            // 
            optionsGroup.Controls.Add(matchCaseCheckEdit);
            optionsGroup.Controls.Add(regexCheckEdit);
            optionsGroup.Controls.Add(wholeWordCheckEdit);
            optionsGroup.Controls.Add(subfoldersCheckEdit);
            optionsGroup.Controls.Add(msgCheckEdit);
            optionsGroup.Controls.Add(pstCheckEdit);
            optionsGroup.Controls.Add(emlCheckEdit);
            optionsGroup.Controls.Add(lookInLabel);
            optionsGroup.Controls.Add(pathEdit);
            optionsGroup.Location = new System.Drawing.Point(14, 316);
            optionsGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            optionsGroup.Name = "uu";
            optionsGroup.Size = new System.Drawing.Size(502, 171);
            optionsGroup.TabIndex = 6;
            optionsGroup.Text = "Options";
            // 
            // matchCaseCheckEdit
            // 
            matchCaseCheckEdit.Location = new System.Drawing.Point(251, 36);
            matchCaseCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            matchCaseCheckEdit.Name = "qw_b";
            matchCaseCheckEdit.Properties.Caption = "Match case";
            matchCaseCheckEdit.Size = new System.Drawing.Size(229, 20);
            matchCaseCheckEdit.TabIndex = 10;
            matchCaseCheckEdit.CheckedChanged += new System.EventHandler(OnMatchCaseChanged);
            // 
            // regexCheckEdit
            // 
            regexCheckEdit.Location = new System.Drawing.Point(251, 97);
            regexCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            regexCheckEdit.Name = "qw_t";
            regexCheckEdit.Properties.Caption = "Use regular Expressions (rgx)";
            regexCheckEdit.Size = new System.Drawing.Size(229, 20);
            regexCheckEdit.TabIndex = 9;
            // 
            // wholeWordCheckEdit
            // 
            wholeWordCheckEdit.Location = new System.Drawing.Point(251, 66);
            wholeWordCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            wholeWordCheckEdit.Name = "qw_l";
            wholeWordCheckEdit.Properties.Caption = "Match whole word only";
            wholeWordCheckEdit.Size = new System.Drawing.Size(229, 20);
            wholeWordCheckEdit.TabIndex = 8;
            // 
            // subfoldersCheckEdit
            // 
            subfoldersCheckEdit.EditValue = true;
            subfoldersCheckEdit.Location = new System.Drawing.Point(15, 36);
            subfoldersCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            subfoldersCheckEdit.Name = "qw_s";
            subfoldersCheckEdit.Properties.Caption = "Include subfolders";
            subfoldersCheckEdit.Size = new System.Drawing.Size(229, 20);
            subfoldersCheckEdit.TabIndex = 7;
            // 
            // msgCheckEdit
            // 
            msgCheckEdit.Location = new System.Drawing.Point(15, 97);
            msgCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            msgCheckEdit.Name = "qw_m";
            msgCheckEdit.Properties.Caption = ".msg Messages";
            msgCheckEdit.Size = new System.Drawing.Size(229, 20);
            msgCheckEdit.TabIndex = 1;
            // 
            // pstCheckEdit
            // 
            pstCheckEdit.Location = new System.Drawing.Point(15, 128);
            pstCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            pstCheckEdit.Name = "qw_p";
            pstCheckEdit.Properties.Caption = ".pst Containers";
            pstCheckEdit.Size = new System.Drawing.Size(460, 20);
            pstCheckEdit.TabIndex = 2;
            // 
            // emlCheckEdit
            // 
            emlCheckEdit.Location = new System.Drawing.Point(15, 66);
            emlCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            emlCheckEdit.Name = "qw_e";
            emlCheckEdit.Properties.Caption = ".eml Messages";
            emlCheckEdit.Size = new System.Drawing.Size(229, 20);
            emlCheckEdit.TabIndex = 0;
            // 
            // lookInLabel
            // 
            lookInLabel.Location = new System.Drawing.Point(17, 42);
            lookInLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lookInLabel.Name = "vm";
            lookInLabel.Size = new System.Drawing.Size(106, 16);
            lookInLabel.TabIndex = 1;
            lookInLabel.Text = "Look in container:";
            lookInLabel.Visible = false;
            // 
            // pathEdit
            // 
            pathEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            pathEdit.Location = new System.Drawing.Point(19, 65);
            pathEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            pathEdit.Name = "q6";
            pathEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            pathEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            pathEdit.Size = new System.Drawing.Size(226, 22);
            pathEdit.TabIndex = 2;
            pathEdit.Visible = false;
            pathEdit.ButtonPressed += new ButtonPressedEventHandler(OnPathButtonPressed);
            // 
            // endDateEdit
            // 
            endDateEdit.EditValue = null;
            endDateEdit.Location = new System.Drawing.Point(252, 63);
            endDateEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            endDateEdit.Name = "u6";
            endDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            endDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            endDateEdit.Size = new System.Drawing.Size(232, 22);
            endDateEdit.TabIndex = 27;
            endDateEdit.EditValueChanging += new ChangingEventHandler(OnEndDateChanging);
            // 
            // bodyTextEdit
            // 
            bodyTextEdit.Location = new System.Drawing.Point(334, 94);
            bodyTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            bodyTextEdit.Name = "u9";
            bodyTextEdit.Size = new System.Drawing.Size(150, 22);
            bodyTextEdit.TabIndex = 22;
            // 
            // fromTextEdit
            // 
            fromTextEdit.Location = new System.Drawing.Point(14, 38);
            fromTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            fromTextEdit.Name = "u0";
            fromTextEdit.Size = new System.Drawing.Size(150, 22);
            fromTextEdit.TabIndex = 10;
            // 
            // ccTextEdit
            // 
            ccTextEdit.Location = new System.Drawing.Point(174, 94);
            ccTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ccTextEdit.Name = "u1";
            ccTextEdit.Size = new System.Drawing.Size(150, 22);
            ccTextEdit.TabIndex = 20;
            // 
            // subjectTextEdit
            // 
            subjectTextEdit.Location = new System.Drawing.Point(174, 38);
            subjectTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            subjectTextEdit.Name = "u3";
            subjectTextEdit.Size = new System.Drawing.Size(150, 22);
            subjectTextEdit.TabIndex = 11;
            // 
            // toTextEdit
            // 
            toTextEdit.Location = new System.Drawing.Point(14, 94);
            toTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            toTextEdit.Name = "u7";
            toTextEdit.Size = new System.Drawing.Size(150, 22);
            toTextEdit.TabIndex = 18;
            // 
            // headerTextEdit
            // 
            headerTextEdit.Location = new System.Drawing.Point(334, 38);
            headerTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            headerTextEdit.Name = "u2";
            headerTextEdit.Size = new System.Drawing.Size(150, 22);
            headerTextEdit.TabIndex = 12;
            // 
            // startDateEdit
            // 
            startDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            startDateEdit.EditValue = null;
            startDateEdit.Location = new System.Drawing.Point(19, 63);
            startDateEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            startDateEdit.Name = "u5";
            startDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            startDateEdit.Size = new System.Drawing.Size(226, 22);
            startDateEdit.TabIndex = 24;
            startDateEdit.EditValueChanging += new ChangingEventHandler(OnStartDateChanging);
            // 
            // simpleButton2
            // 
            simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            simpleButton2.Location = new System.Drawing.Point(390, 493);
            simpleButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(112, 28);
            simpleButton2.TabIndex = 4;
            simpleButton2.Text = "Cancel";
            simpleButton2.Click += new System.EventHandler(OnCancelClick);
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            simpleButton1.Location = new System.Drawing.Point(271, 493);
            simpleButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(112, 28);
            simpleButton1.TabIndex = 5;
            simpleButton1.Text = "Search";
            simpleButton1.Click += new System.EventHandler(OnSearchClick);
            // 
            // searchTabControl
            // 
            searchTabControl.Location = new System.Drawing.Point(14, 14);
            searchTabControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            searchTabControl.Name = "atv";
            searchTabControl.SelectedTabPage = xtraTabPage1;
            searchTabControl.Size = new System.Drawing.Size(506, 171);
            searchTabControl.TabIndex = 7;
            searchTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(searchComboBox);
            xtraTabPage1.Controls.Add(simpleRegexCheckEdit);
            xtraTabPage1.Controls.Add(labelControl1);
            xtraTabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(503, 141);
            xtraTabPage1.Text = "Search";
            // 
            // searchComboBox
            // 
            searchComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            searchComboBox.Location = new System.Drawing.Point(16, 48);
            searchComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            searchComboBox.Name = "q1_m";
            searchComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            searchComboBox.Size = new System.Drawing.Size(467, 22);
            searchComboBox.TabIndex = 3;
            // 
            // simpleRegexCheckEdit
            // 
            simpleRegexCheckEdit.Location = new System.Drawing.Point(14, 80);
            simpleRegexCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            simpleRegexCheckEdit.Name = "qw_c";
            simpleRegexCheckEdit.Properties.Caption = "Use regular Expressions (rgx)";
            simpleRegexCheckEdit.Size = new System.Drawing.Size(462, 20);
            simpleRegexCheckEdit.TabIndex = 2;
            simpleRegexCheckEdit.Visible = false;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(16, 25);
            labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(99, 16);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Text or File for Search:";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(labelControl14);
            xtraTabPage2.Controls.Add(labelControl9);
            xtraTabPage2.Controls.Add(bodyTextEdit);
            xtraTabPage2.Controls.Add(fromTextEdit);
            xtraTabPage2.Controls.Add(labelControl12);
            xtraTabPage2.Controls.Add(labelControl11);
            xtraTabPage2.Controls.Add(ccTextEdit);
            xtraTabPage2.Controls.Add(labelControl10);
            xtraTabPage2.Controls.Add(subjectTextEdit);
            xtraTabPage2.Controls.Add(headerTextEdit);
            xtraTabPage2.Controls.Add(labelControl13);
            xtraTabPage2.Controls.Add(toTextEdit);
            xtraTabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(503, 141);
            xtraTabPage2.Text = "Advanced";
            // 
            // dateGroup
            // 
            dateGroup.Controls.Add(startDateEdit);
            dateGroup.Controls.Add(labelControl4);
            dateGroup.Controls.Add(endDateEdit);
            dateGroup.Controls.Add(labelControl5);
            dateGroup.Location = new System.Drawing.Point(14, 193);
            dateGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            dateGroup.Name = "uq";
            dateGroup.Size = new System.Drawing.Size(502, 114);
            dateGroup.TabIndex = 28;
            dateGroup.Text = "Date";
            // 
            // SearchMailForm
            // 
            AcceptButton = simpleButton1;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = simpleButton2;
            ClientSize = new System.Drawing.Size(518, 536);
            CloseByEscape = true;
            Controls.Add(dateGroup);
            Controls.Add(searchTabControl);
            Controls.Add(optionsGroup);
            Controls.Add(simpleButton1);
            Controls.Add(simpleButton2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            IconOptions.Icon = (System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon"));
            Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Q";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Search Retention+";
            Activated += new System.EventHandler(OnActivated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            ((ISupportInitialize)(optionsGroup)).EndInit();
            optionsGroup.ResumeLayout(false);
            optionsGroup.PerformLayout();
            ((ISupportInitialize)(matchCaseCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(regexCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(wholeWordCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(subfoldersCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(msgCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(pstCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(emlCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(pathEdit.Properties)).EndInit();
            ((ISupportInitialize)(endDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(endDateEdit.Properties)).EndInit();
            ((ISupportInitialize)(bodyTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(fromTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(ccTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(subjectTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(toTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(headerTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(startDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(startDateEdit.Properties)).EndInit();
            ((ISupportInitialize)(searchTabControl)).EndInit();
            searchTabControl.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage1.PerformLayout();
            ((ISupportInitialize)(searchComboBox.Properties)).EndInit();
            ((ISupportInitialize)(simpleRegexCheckEdit.Properties)).EndInit();
            xtraTabPage2.ResumeLayout(false);
            xtraTabPage2.PerformLayout();
            ((ISupportInitialize)(dateGroup)).EndInit();
            dateGroup.ResumeLayout(false);
            dateGroup.PerformLayout();
            ResumeLayout(false);
        }
    }
}
