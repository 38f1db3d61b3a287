/*
 * Implements a one-line editor for name templates in which literal text is mixed with embedded
 * pick elements, each standing for a tag in angle brackets. The Text property converts in both
 * directions: GetTemplateText turns the box's RTF into plain text with every object placeholder
 * replaced by its tag, and SetTextFromTemplate splits a template at its tags, sets the plain text
 * and embeds the element that Source returns for each tag. An edit that brings in an invalid
 * character is rolled back to the cached rtf, while an accepted edit restarts a timer that later
 * raises PreviewEvent. Undo and redo run on two private stacks of template strings, not on the
 * box's own history.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Threading;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraRichEdit.Forms;
using DevExpress.XtraRichEdit.API.Native;

using Zaltenor.Export.Interop;

using DevExpress.XtraRichEdit;

#endregion

namespace Zaltenor.Export.PickControls
{
    public class ExportNamePickEdit : UserControl, IPickImageDestination
    {
        /// <summary>
        /// Caret position recorded after each accepted edit, internal drop or selection change.
        /// </summary>
        private int selectionStart = 0;

        /// <summary>
        /// RTF of the last accepted content; textBox_TextChanged rebuilds the box from it when an
        /// edit brings in an invalid character.
        /// </summary>
        private string rtf = string.Empty;
        private IPickImageSource imageSource = null;
        /// <summary>
        /// The constructor always replaces this list with the platform's invalid path characters
        /// plus ':', '*' and '?'.
        /// </summary>
        private char[] invalidChars = new char[] { '"', '<', '>', '|', ':', '*', '?' };
        /// <summary>
        /// Single timer reused to delay PreviewEvent until PreviewInterval milliseconds after the
        /// latest edit.
        /// </summary>
        private System.Windows.Forms.Timer previewTimer = new System.Windows.Forms.Timer();
        private int previewInterval = 1000;

        private static System.Resources.ResourceManager resourceMan;

        private System.ComponentModel.IContainer components = null;
        private PickEditBox textBox;
        private DevExpress.XtraEditors.TextEdit textEdit1;

        #region Undo-Redo variables

        private Stack<UndoData> _undoStack = new Stack<UndoData>();
        private Stack<UndoData> _redoStack = new Stack<UndoData>();
        /// <summary>
        /// Entry for the content now shown; its text stays null until the first UndoRedoSave fills
        /// it in without pushing anything.
        /// </summary>
        private UndoData _undoredoCurrent = new UndoData(null, 0);

        /// <summary>
        /// True while code rewrites the content, so UndoRedoSave ignores the saves that the rewrite
        /// triggers.
        /// </summary>
        private bool _undoredoOperation = false;

        #endregion

        #region Nested classes

        private struct UndoData
        {
            public string text;
            public int selection;

            public UndoData(string t, int sel)
            {
                text = t;
                selection = sel;
            }
        }

        public class PreviewEventArgs : EventArgs
        {
            private string preview;

            public PreviewEventArgs(string preview) {
                this.preview = preview;
            }

            public string Preview { get { return preview; } }
        }
        #endregion

        #region Public properties
        public IPickImageSource Source
        {
            get { return imageSource; }
            set { imageSource = value; }
        }

        public virtual char[] InvalidChars {
            get { return invalidChars; }
            set { invalidChars = value; }
        }

        public virtual string Preview
        {
            get {
                // The preview is worked out from the template text, tags included, not from the
                // characters shown in the box.
                string preview = TagDemoParser.Parse(Text);
                return preview;
            }
        }

        public int PreviewInterval {
            get { return previewInterval; }
            set { previewInterval = value; }  
        }

        public override string Text
        {
            // Reading rebuilds the template from the current RTF, and writing re-embeds elements,
            // so assigning Text also records an undo step.
            get { return GetTemplateText(textBox.Rtf); }
            set { SetTextFromTemplate(value); }
        }
        #endregion

        #region Events
        public event PreviewEventHandler PreviewEvent;
        public delegate void PreviewEventHandler(object sender, PreviewEventArgs e);
        #endregion

        public ExportNamePickEdit()
        {
            InitializeComponent();

            // Every char in this list is rejected in typed text; the '<' and '>' of tags are
            // checked only as shown characters, where embedded objects replace them.
            List<Char> ci = new List<char>(Path.GetInvalidPathChars());
            ci.AddRange(new char[] { ':', '*', '?' });
            invalidChars = ci.ToArray();
        }

        public void InsertElement(PickElement element) {
            // After insertion the content is round-tripped through its template so the new element
            // is stored and shown like one loaded from text, and an undo step is recorded.
            element.Embedded = true;
            textBox.BeginUpdate();
            textBox.InsertElement(element);
            int index = textBox.SelectionStart;
            SetTextFromTemplate(GetTemplateText(textBox.Rtf));
            textBox.SelectionStart = 0;
            textBox.EndUpdate();
            textBox.Invalidate(new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), textBox.Size), false);
            textBox.Update();
            textBox.Focus();

            // Restores the caret position taken right after the insertion, since the rebuild moved
            // it to the start.
            textBox.SelectionStart = index;
        }
        public void MoveObject(ExtDataObject data)
        {
            int index = textBox.SelectionStart;
            PickElement pe = data.Control;
            // True when the drop point lies before the dragged object's current position.
            bool leftdrag = index < textBox.current_position;
            textBox.SelectionStart = data._reoObject.cp;
            textBox.SelectionStart = textBox.current_position;
            textBox.SelectionLength = 1;
            textBox.SelectedText = String.Empty;
            // Removing the object to the right of the drop point does not shift it, but a drop to
            // its right moves back by one: object at 2, drop at 5, insert at 4.
            if (!leftdrag)
                index--;
            textBox.SelectionStart = index;
            this.InsertElement(pe);
            textBox.SelectionStart = index;
        }

        private string GetTemplateText(string rtf)
        {
            // Embedded objects come out of the RTF conversion as the character 'þ'; they are
            // replaced left to right with the tag of object 0, 1, 2 and so on.
            string text = RtfParser.ConvertToText(rtf);
            int ind = -1;
            int count = 0;

            while ((ind = text.IndexOf('þ')) != -1)
            {
                text = text.Remove(ind, 1);
                string tt = textBox.GetObjectTag(count);
                text = text.Insert(ind, tt);
                count++;
            }
            return text;
        }

        private void SetTextFromTemplate(string text)
        {
            List<int> list_pos = new List<int>(); // positions of tags
            List<string> list_tags = new List<string>(); // tags         
            string prevState = text;

            int ind = -1;
            int eInd = -1;
            // Each complete tag is cut out and replaced with one space, so recorded positions
            // point at that space: "a<x>b<y>" becomes "a b " with positions 1 and 3.
            while ((ind = text.IndexOf('<')) != -1)
            {
                eInd = text.IndexOf('>', ind);
                if (eInd != -1)
                {
                    string tag = text.Substring(ind, eInd - ind + 1);
                    list_pos.Add(ind);
                    list_tags.Add(tag);

                    text = text.Remove(ind, eInd - ind + 1);
                    text = text.Insert(ind, " ");
                }
                else
                    break;
            }

            // The previous flag value is kept so that a call made during undo or redo stays
            // suppressed after this method ends.
            bool observu = _undoredoOperation;
            _undoredoOperation = true;
            try
            {
                textBox.Text = text;

                // Working from the last tag backwards keeps the positions of earlier placeholders
                // valid while each space is swapped for an object.
                for (int i = list_pos.Count-1; i >= 0; i--)
                {
                    PickElement pick = GetElementByTag(list_tags[i]);
                    // A tag that Source does not know, or any tag when Source is null, leaves its
                    // space in the text.
                    if (pick != null)
                    {
                        textBox.SelectionStart = list_pos[i];
                        textBox.SelectionLength = 1;
                        textBox.SelectedText = String.Empty;
                        textBox.InsertElement(pick);
                    }
                }

                // Caches the rebuilt content as the last accepted state for textBox_TextChanged to
                // fall back on.
                rtf = textBox.Rtf;
                selectionStart = textBox.SelectionStart;
            }
            finally
            {
                _undoredoOperation = observu;
                // Records the template passed in; during undo or redo the restored flag is still
                // true, so nothing is pushed.
                UndoRedoSave(prevState);
            }
        }

        private void richTextBox_DragOver(object sender, DragEventArgs e)
        {
            PickElement pe = e.Data.GetData(typeof(PickElement)) as PickElement;
            if (pe != null)
                e.Effect = DragDropEffects.Copy;
        }

        private void richTextBox_DragEnter(object sender, DragEventArgs e)
        {

        }

        private void richTextBox_DragDrop(object sender, DragEventArgs e)
        {
            PickElement pe = (PickElement)e.Data.GetData(typeof(PickElement));
            if (pe != null)
            {
                PickElement npe;
                e.Effect = DragDropEffects.Copy;
                // A clone is embedded so the dragged source element is never placed in the box
                // itself.
                npe = pe.Clone() as PickElement;
                textBox.InsertElement(npe);
                selectionStart = textBox.SelectionStart;
            }
            else {
                DataObject q = e.Data as DataObject;
                if (q != null) {
                    // These formats appear when an object already in the box is dragged; it is
                    // moved by MoveObject instead.
                    if (q.GetDataPresent("MetaFilePict") || q.GetDataPresent("Embedded Object")) {                    
                        if (textBox.current_object != null) {
                            MoveObject(textBox.current_object);
                            // Reports no effect, so the drag source takes no move or copy action
                            // of its own.
                            e.Effect = DragDropEffects.None;
                        }
                    }
                }
            }
        }

        private void ExportNamePickControl_Load(object sender, EventArgs e) {
            // subscribe to the icon drop event
            textBox.DragDrop += new System.Windows.Forms.DragEventHandler(richTextBox_DragDrop);
            textBox.DragOver += new System.Windows.Forms.DragEventHandler(richTextBox_DragOver);
            textBox.DragEnter += new System.Windows.Forms.DragEventHandler(richTextBox_DragEnter);
            previewTimer.Tick += OnPreview;
            textBox.AllowDrop = false;
        }

        private PickElement GetElementByTag(string tag)
        {
            if (Source != null)
                return Source.GetElementByTag(tag);
            return null;
        }

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                // Created on first access and cached in the static field for every later call.
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Zaltenor.Export.PickControls.ExportNamePickEdit", typeof(ExportNamePickEdit).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static string GetResourceString(string name) {
            return Properties.Resources.ResourceManager.GetString(name);
        }   
        
        private void textBox_TextChanged(object sender, EventArgs e) {
            bool updatePreview = true;
            // Changes flagged with ContextMenuEventArgs skip the invalid-character check but still
            // update the preview and undo history.
            if (!(e is PickEditBox.ContextMenuEventArgs)) {
                string text = textBox.Text;
                if (text.IndexOfAny(invalidChars) != -1) {
                    ShowErrorInput();

                    // The caret goes one place left of where it was, onto the spot of the rejected
                    // character, but not below zero.
                    int idx = textBox.SelectionStart - 1;
                    if (idx < 0) idx = 0;
                    string t = GetTemplateText(rtf);
                    textBox.BeginUpdate();
                    SetTextFromTemplate(t);
                    textBox.EndUpdate();
                    textBox.Invalidate(new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), textBox.Size), false);
                    textBox.Update();
                    textBox.SelectionLength = 0;
                    textBox.SelectionStart = idx;
                    selectionStart = idx;
                    // A rejected edit neither restarts the preview timer nor records an undo step.
                    updatePreview = false;
                }
                else {
                    rtf = textBox.Rtf;
                    selectionStart = textBox.SelectionStart;
                }
            }
            if (updatePreview)
            {
                this.DoUpdatePreview();
                UndoRedoSave(this.Text);
            }
            // The box's own undo history is cleared after every change so only the private stacks
            // hold undo states.
            textBox.ClearUndo();
        }

        private void DoUpdatePreview()
        {
            // With no subscriber the timer never starts; otherwise each call restarts it, so only
            // the final edit in a burst fires OnPreview.
            if (this.PreviewEvent == null)
                return;
            previewTimer.Stop();
            previewTimer.Enabled = false;
            previewTimer.Interval = this.PreviewInterval;
            previewTimer.Enabled = true;
            previewTimer.Start();
        }

        private void OnPreview(Object sender, EventArgs e)
        {
            // The timer is stopped first so each restart yields at most one PreviewEvent.
            previewTimer.Stop();
            previewTimer.Enabled = false;

            string preview = Preview;
            if (PreviewEvent != null)
                PreviewEvent(this, new PreviewEventArgs(preview));
        }

        private void ShowErrorInput() {
            using (Graphics g = this.CreateGraphics()) {
                Pen pen = new Pen(Color.Red, 1);
                // Draws straight onto the control's surface, so the red frame stays visible only
                // until that area is repainted.
                g.DrawRectangle(pen, textEdit1.Left - 1, textEdit1.Top - 1, textEdit1.Width + 1, textEdit1.Height + 1);
            }
            {
                // A separate 200 ms timer per error; its tick handler stops and disposes it, then
                // erases the frame.
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Tick += new EventHandler(ShowErrorInputTimeout);
                t.Interval = 200;
                t.Start();
            }
        }

        private void ShowErrorInputTimeout(object sender, EventArgs e) {
            System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;
            t.Stop();
            t.Enabled = false;
            t.Dispose(); 
            // Width and height are enlarged by 2 so the area covers the frame drawn one pixel
            // outside textEdit1 on every side.
            this.Invalidate(new Rectangle(textEdit1.Left - 1, textEdit1.Top - 1, textEdit1.Width + 2, textEdit1.Height + 2));
        }

        private void textBox_SelectionChanged(object sender, EventArgs e) {
            selectionStart = textBox.SelectionStart;
        }

        protected override void OnResize(EventArgs e) {
            Size ss = textBox.Size;
            Size s = this.Size;
            // The box is laid over textEdit1 and keeps a 6-pixel margin; widths that would not be
            // positive are not applied.
            ss.Width = s.Width - 6;
            if (ss.Width > 0)
                textBox.Size = ss;

            ss = textEdit1.Size;
            ss.Width = this.Size.Width - 3;
            textEdit1.Size = ss;
        }

        private void ExportNamePickEdit_Enter(object sender, EventArgs e)
        {
            textBox.Focus();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Z and Ctrl+Y are routed to the private stacks and marked handled so the box
            // does not act on them.
            if ((e.Control) && (e.KeyCode == Keys.Z))
            {
                Undo();
                e.Handled = true;
            }
            else if ((e.Control) && (e.KeyCode == Keys.Y))
            {
                Redo();
                e.Handled = true;
            }
        } 

        private void Undo()
        {
            UndoRedoImpl(_undoStack, _redoStack);
        }

        private void Redo()
        {
            UndoRedoImpl(_redoStack, _undoStack);
        }

        private void UndoRedoImpl(Stack<UndoData> undo, Stack<UndoData> redo)
        {
            _undoredoOperation = true;
            if (undo.Count > 0)
            {
                textBox.BeginUpdate();
                // With states A, B, C and C current, the undo stack holds A and B; Undo pushes C
                // onto redo and makes B current.
                redo.Push(_undoredoCurrent);
                _undoredoCurrent = undo.Pop();
                // Setting Text re-embeds the elements, and the flag set above stops that from
                // recording a new undo step.
                this.Text = _undoredoCurrent.text;
                textBox.EndUpdate();
                textBox.Invalidate(new Rectangle(new Point(0, 0), textBox.Size), false);
                textBox.Update();

                // The caret is placed at the end of the text, not at the stored selection.
                textBox.SelectionStart = textBox.Text.Length;
            }
            _undoredoOperation = false;
        }

        private void UndoRedoSave(string text)
        {
            if (!_undoredoOperation)
            {
                // The first save only seeds the current entry, so the starting content is never
                // itself an undo step.
                if (_undoredoCurrent.text == null)
                {
                    _undoredoCurrent.text = text;
                    _undoredoCurrent.selection = textBox.SelectionStart;
                }
                else
                {
                    // Text equal to the current entry is ignored, so saving the same state twice
                    // never adds a duplicate step; any new state discards the redo history.
                    if (text != _undoredoCurrent.text)
                    {
                        _undoStack.Push(new UndoData(_undoredoCurrent.text, _undoredoCurrent.selection));
                        _redoStack.Clear();

                        _undoredoCurrent.text = text;
                        _undoredoCurrent.selection = textBox.SelectionStart;
                    }
                }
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
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.textBox = new PickEditBox();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEdit1
            // 
            this.textEdit1.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
            this.textEdit1.Location = new System.Drawing.Point(1, 1);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.ShowToolTips = false;
            this.textEdit1.Size = new System.Drawing.Size(484, 20);
            this.textEdit1.TabIndex = 1;
            this.textEdit1.TabStop = false;
            // 
            // textBox
            // 
            this.textBox.AllowDrop = true;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.DetectUrls = false;
            this.textBox.EnableAutoDragDrop = true;
            this.textBox.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox.Location = new System.Drawing.Point(3, 4);
            this.textBox.Multiline = false;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(479, 16);
            this.textBox.TabIndex = 0;
            this.textBox.Text = "";
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox.SelectionChanged += new System.EventHandler(this.textBox_SelectionChanged);
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ExportNamePickEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.textEdit1);
            this.Name = "ExportNamePickEdit";
            this.Size = new System.Drawing.Size(486, 22);
            this.Load += new System.EventHandler(this.ExportNamePickControl_Load);
            this.Enter += new System.EventHandler(this.ExportNamePickEdit_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
