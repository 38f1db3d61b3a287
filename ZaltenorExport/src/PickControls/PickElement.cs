/*
 * Draws a capsule-shaped tag chip whose label is the demo text of its Tag, with an optional icon
 * at the left and a small down arrow at the right when more than one modifier is possible. The
 * width follows the measured label and is recalculated when the control loads and whenever
 * OnTagChanged is called. Hovering highlights the chip, and dragging past its edge starts a
 * drag-and-drop of the control itself. A double-click inserts a clone into the destination offered
 * by a parent that implements IPickImageSource. Tooltip text comes from TagHelper.GetTagHelp for
 * the current Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Zaltenor.Export.Interop;

namespace Zaltenor.Export.PickControls
{
    public class PickElement : UserControl, ICloneable
    {
        /// <summary>
        /// Set by a mouse press and cleared on release or when a drag starts, so one press starts
        /// at most one drag.
        /// </summary>
        private bool preDrag = false;
        private bool highlighted = false;
        /// <summary>
        /// True makes a drag a Move, false makes it a Copy.
        /// </summary>
        private bool embedded;
        private Image icon;
        /// <summary>
        /// The selector arrow is drawn, and its space reserved, only when this holds more than one
        /// entry.
        /// </summary>
        private string[] possibleModifiers;

        /// <summary>
        /// Default palette; Clone copies all five colors.
        /// </summary>
        private Color frameColor = Color.FromArgb(100, 140, 200);
        private Color canvasColor = Color.FromArgb(125, 167, 221);
        private Color canvasHighColor = Color.FromArgb(95, 127, 165);
        private Color selectorColor = Color.White;
        private Color selectorShadowColor = Color.FromArgb(192, 110, 147, 190);
        
        public Color CanvasColor
        {
            get
            {
                return canvasColor;
            }
            set
            {
                canvasColor = value;
            }
        }

        public Color CanvasHighColor
        {
            get
            {
                return canvasHighColor;
            }
            set
            {
                canvasHighColor = value;
            }
        }

        public Color FrameColor
        {
            get
            {
                return frameColor;
            }
            set
            {
                frameColor = value;
            }
        }

        public Color SelectorColor
        {
            get
            {
                return selectorColor;
            }
            set
            {
                selectorColor = value;
            }
        }

        public Color SelectorShadowColor
        {
            get
            {
                return selectorShadowColor;
            }
            set
            {
                selectorShadowColor = value;
            }
        }

        public String[] PossibleModifiers
        {
            get
            {
                return possibleModifiers;
            }
            set
            {
                possibleModifiers = value;
            }
        }

        public Image Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }

        /// <summary>
        /// With a Tag set, the label is always the demo text for that tag (for example
        /// &lt;Subject:Any&gt; shows subject) and base.Text is ignored; without a Tag the plain
        /// Text is used.
        /// </summary>
        public override String Text
        {
            get
            {
                if (Tag != null)
                    return TagHelper.GetTagText(Tag.ToString());
                else
                    return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// A change redraws the chip at once through a fresh Graphics instead of waiting for a
        /// paint message; setting the same value does nothing.
        /// </summary>
        internal bool Highlighted
        {
            get
            {
                return highlighted;
            }
            set
            {
                if (highlighted != value)
                {
                    highlighted = value;
                    using (Graphics g = CreateGraphics())
                    {
                        DrawControl(g);
                    }
                }
            }
        }

        internal bool Embedded
        {
            get
            {
                return embedded;
            }
            set
            {
                embedded = value;
            }
        }

        public PickElement()
        {
            InitializeComponent();
            ForeColor = Color.White;
        }

        /// <summary>
        /// Copies appearance, tag, icon and modifier list into a new element. Embedded is not
        /// copied, so a clone starts as not embedded and drags as a Copy. The modifier array is
        /// shared by reference, and the tooltip refresh applies to this element, not to the clone.
        /// </summary>
        public object Clone()
        {
            PickElement elem = new PickElement();
            elem.Size = Size;
            elem.Tag = Tag;
            elem.Font = Font;
            elem.Icon = Icon;
            elem.ForeColor = ForeColor;
            elem.Text = Text;
            elem.CanvasColor = CanvasColor;
            elem.CanvasHighColor = CanvasHighColor;
            elem.FrameColor = FrameColor;
            elem.SelectorColor = SelectorColor;
            elem.SelectorShadowColor = SelectorShadowColor;
            elem.PossibleModifiers = PossibleModifiers;
            CheckToolTip();
            return elem;
        }

        /// <summary>
        /// Recomputes the width for the new Text, repaints, and reloads the tooltip help for the
        /// new Tag.
        /// </summary>
        public virtual void OnTagChanged(String tag)
        {
            UpdateSize(true);
            ToolTipPresent = true;
        }

        /// <summary>
        /// The width is the label width plus 24, plus the icon width and 2 when there is an icon,
        /// minus 8 without a selector; the height is kept. A 50-pixel label with a 16-pixel icon
        /// and a selector gives 50 + 24 + 18 = 92, or 84 without the selector.
        /// </summary>
        private void UpdateSize(bool repaint)
        {
            // resize
            using (Graphics g = CreateGraphics())
            {
                Size controlSize = Size;

                int requiredLen = 0;

                requiredLen = GetTextLen(g, Text);

                controlSize.Width = requiredLen + 24;
                if (Icon != null)
                {
                    controlSize.Width += 2 + Icon.Width;
                }
                if (!IsSelectorPresent())
                {
                    controlSize.Width -= 8;
                }
                Size = controlSize;
                if (repaint)
                    DrawControl(g);
            }
        }

        private bool IsSelectorPresent()
        {
            if (PossibleModifiers != null && PossibleModifiers.Length > 1)
                return true;
            return false;
        }

        /// <summary>
        /// Draws nothing while Height exceeds Width.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            int h = Size.Height;
            if (h > Size.Width)
                return;
            Graphics g = pe.Graphics;
            DrawControl(g);
        }

        /// <summary>
        /// Builds a capsule from a left half circle of diameter Height−1, the bottom edge, a right
        /// half circle starting at Width−Height, and the top edge. It fills this in the normal or
        /// highlighted canvas color, outlines it with antialiasing, and draws the selector and text
        /// on top. For 90×15 this gives diameter 14, caps at x 0 and 75, and straight edges from x
        /// 7 to 83. The caller's smoothing mode is restored at the end.
        /// </summary>
        private void DrawControl(Graphics g)
        {
            int h = Size.Height;
            int iM = h - 1;
            int yM = h / 2;
            int w = Size.Width;

            GraphicsPath gp = new GraphicsPath();
            Rectangle r = new Rectangle(0, 0, iM, iM);
            gp.AddArc(r, 90.0f, 180.0f);
            gp.AddLine(yM, iM, w - yM, iM);
            r.X = w - h;
            gp.AddArc(r, -90.0f, 180.0f);
            gp.AddLine(w - yM, 0, yM, 0);

            Color col;
            if (!highlighted)
            {
                col = CanvasColor;
            }
            else
            {
                col = CanvasHighColor;
            }

            // The fill runs before antialiasing is switched on, so it uses the caller's smoothing
            // mode.
            g.FillPath(new SolidBrush(col), gp);

            if (Icon != null)
            {
                g.DrawImage(Icon, 5, 3);
            }
            
            Pen pen = new Pen(FrameColor, 1.0f);

            SmoothingMode sm = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            r.X = 0;
            g.DrawArc(pen, r, 90.0f, 180.0f);
            r.X = w - h;
            g.DrawArc(pen, r, -90.0f, 180.0f);

            g.DrawLine(pen, yM, 0, w - yM, 0);
            g.DrawLine(pen, yM, iM, w - yM, iM);

            DrawSelector(g);
            DrawText(g);
            
            g.SmoothingMode = sm;
        }

        /// <summary>
        /// Measured width rounded to the nearest pixel.
        /// </summary>
        private int GetTextLen(Graphics g, string text)
        {
            int requiredLen = 0;
            requiredLen = (int)(g.MeasureString(text, Font).Width + 0.5);
            return requiredLen;
        }

        /// <summary>
        /// The label starts 8 pixels in, or after the icon plus 2 pixels, and is centred vertically
        /// with a 1-pixel downward shift.
        /// </summary>
        private void DrawText(Graphics g)
        {
            String text = Text;
            SizeF strSize = g.MeasureString(text, Font);
            int x = 8;
            if (Icon != null)
            {
                x += 2 + Icon.Width;
            }
            g.DrawString(text, Font,
                    new SolidBrush(ForeColor), x,
                    (Size.Height - (int)(strSize.Height + 0.5)) / 2 + 1);
        }

        /// <summary>
        /// Draws a 7×4 down-pointing triangle 13 pixels from the right edge: first an antialiased
        /// shadow 2 pixels lower, then the arrow itself in SelectorColor without antialiasing. For
        /// 90×15 the arrow spans x 77–84 and y 5–9, and the shadow spans y 7–11.
        /// </summary>
        private void DrawSelector(Graphics g)
        {
            if (!IsSelectorPresent())
            {
                return;
            }
            SmoothingMode gsm = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int yM = (Size.Height - 5) / 2;
            int xM = Size.Width - 13;
            Point[] pt ={  new Point(0, 0),
                            new Point(7, 0),
                            new Point(3, 4),
                            new Point(0, 0) };
            for (int i = 0; i < pt.Length; i++)
            {
                pt[i].X += xM;
                pt[i].Y += yM + 2;
            }
            g.FillPolygon(new SolidBrush(SelectorShadowColor), pt);

            g.SmoothingMode = SmoothingMode.Default;

            for (int i = 0; i < pt.Length; i++)
            {
                pt[i].Y -= 2;
            }
            
            g.FillPolygon(new SolidBrush(SelectorColor), pt);

            g.SmoothingMode = gsm;
        }

        private void PickElement_Load(object sender, EventArgs e)
        {
          if (Parent is ISupportLookAndFeel)
          {
            ISupportLookAndFeel lookAndFeelParent = Parent as ISupportLookAndFeel;
            UserLookAndFeel lookAndFeel = lookAndFeelParent.LookAndFeel;
          }
          // Sizes the chip before the first paint without repainting and installs the help
          // tooltip; Tag must be non-null here because its text is looked up.
          UpdateSize(false);
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(
                this,
                TagHelper.GetTagHelp(Tag.ToString()));
        }

        private void PickElement_MouseDown(object sender, MouseEventArgs e)
        {
            preDrag = true;
        }

        private void PickElement_MouseMove(object sender, MouseEventArgs e)
        {
            // While the pointer is outside the chip with the left button held since the press, one
            // drag of this control starts; inside the chip, the move turns on the highlight.
            if (e.X < 0 || e.X > Size.Width
                || e.Y < 0 || e.Y > Size.Height)
            {
                if (e.Button == MouseButtons.Left && preDrag)
                {
                    preDrag = false;

                    if (!embedded)
                    {
                        DoDragDrop(this, DragDropEffects.Copy);
                    }
                    else
                    {
                        DoDragDrop(this, DragDropEffects.Move);
                    }
                }
            }
            else
            {
                if (!Highlighted)
                {
                    Highlighted = true;
                }
            }
        }

        private void PickElement_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any pending drag and re-applies the tooltip text.
            preDrag = false;
            CheckToolTip();
        }

        private void PickElement_MouseEnter(object sender, EventArgs e)
        {
            ToolTipPresent = true;
        }

        private void PickElement_MouseLeave(object sender, EventArgs e)
        {
            // Clears the highlight and hides the tooltip by setting its text to empty.
            if (Highlighted)
            {
                Highlighted = false;
            }
            ToolTipPresent = false;
        }

        private void PickElement_DoubleClick(object sender, EventArgs e)
        {
            // The tooltip is cleared during insertion and restored afterwards. Nothing is inserted
            // if the parent is not an IPickImageSource or offers no destination. The destination
            // receives a clone, so this element stays where it is.
            ToolTipPresent = false;
            if (Parent is IPickImageSource)
            {
                IPickImageDestination destination = (Parent as IPickImageSource).Destination;
                if (destination != null)
                {
                    destination.InsertElement((PickElement)Clone());
                }
            }
            ToolTipPresent = true;
        }

        private void CheckToolTip()
        {
            // Force Tooltip update to fix on mouse up stuck ttip.
            string toolTip = toolTip1.GetToolTip(this);
            toolTip1.SetToolTip(this, toolTip);
        }

        /// <summary>
        /// Write-only switch: true sets the tooltip to the help for the current Tag, false sets it
        /// to an empty string.
        /// </summary>
        private bool ToolTipPresent
        {
            set
            {
                if (value)
                {
                    toolTip1.SetToolTip(
                        this,
                        TagHelper.GetTagHelp(Tag.ToString()));
                }
                else
                {
                    toolTip1.SetToolTip(
                        this, String.Empty);
                }
            }
        }

        #region Designer generated code

        /// <summary>
        /// Owns the tooltip, which is disposed with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.UseFading = false;
            // 
            // PickElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(45, 15);
            this.Name = "PickElement";
            this.Size = new System.Drawing.Size(90, 15);
            this.Load += new System.EventHandler(this.PickElement_Load);
            this.DoubleClick += new System.EventHandler(this.PickElement_DoubleClick);
            this.MouseLeave += new System.EventHandler(this.PickElement_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PickElement_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PickElement_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PickElement_MouseUp);
            this.MouseEnter += new System.EventHandler(this.PickElement_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
