// Stands in for ScintillaNET 2.x: the margins of the Scintilla control (own code, written from the callers'
// needs). One strip left of the text as wide as all margins; margin 0 shows the line numbers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        private Gutter gutter;

        private void CreateGutter()
        {
            gutter = new Gutter(this) { Dock = DockStyle.Left, Width = 0 };
            Controls.Add(gutter);
            view.VScroll += (s, e) => gutter.Invalidate();
            view.Resize += (s, e) => gutter.Invalidate();
            view.MouseWheel += (s, e) => gutter.Invalidate();
            view.SelectionChanged += (s, e) => gutter.Invalidate();
            view.TextChanged += (s, e) => gutter.Invalidate();
        }

        internal void MarginsChanged()
        {
            if (gutter == null)
            {
                return;
            }
            int width = 0;
            for (int i = 0; i < 5; i++)
            {
                width += Margins[i].Width;
            }
            gutter.Width = width;
            gutter.Invalidate();
        }

        /// <summary>Paints the line numbers of the visible lines, right-aligned in margin 0.</summary>
        private void PaintGutter(Graphics g)
        {
            Style style = Styles.LineNumber;
            g.Clear(style.BackColor);
            // Only margin 0 gets content here, and it always shows line numbers; Scintilla draws
            // each margin by its margin type, including marker symbols and fold symbols, which
            // this stub never paints.
            int width = Margins[0].Width;
            if (width <= 0)
            {
                return;
            }
            int top = view.Top - gutter.Top;
            using (var brush = new SolidBrush(style.ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Far })
            {
                for (int line = LineFromPosition(FirstVisiblePosition()); line < LineCount; line++)
                {
                    int y = view.GetPositionFromCharIndex(DisplayTable[line]).Y + top;
                    if (y > gutter.Height)
                    {
                        break;
                    }
                    g.DrawString((line + 1).ToString(), view.Font, brush, new RectangleF(0, y, width - 2, view.Font.Height + 2), format);
                }
            }
        }

        private class Gutter : Control
        {
            private readonly Scintilla owner;

            public Gutter(Scintilla owner)
            {
                this.owner = owner;
                DoubleBuffered = true;
                TabStop = false;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                owner.PaintGutter(e.Graphics);
            }
        }
    }
}
