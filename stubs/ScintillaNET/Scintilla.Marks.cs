// Stands in for ScintillaNET 2.x: how the Scintilla control draws indicator marks (own code, written from the
// callers' needs). The marks are drawn over the RichTextBox after it paints.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        internal void IndicatorsChanged()
        {
            view.Invalidate();
        }

        /// <summary>Draws the indicator ranges of the visible lines, each in its indicator's style and colour.</summary>
        private void PaintIndicators()
        {
            int first = LineFromPosition(FirstVisiblePosition());
            int last = LineFromPosition(DisplayToDoc(view.GetCharIndexFromPosition(new Point(1, view.ClientSize.Height - 1))));
            int from = LineStart(first);
            int to = LineEnd(last);
            int height = view.Font.Height;
            using (Graphics g = view.CreateGraphics())
            {
                foreach (KeyValuePair<int, int[]> mark in IndicatorRanges.All())
                {
                    int s = Math.Max(from, mark.Value[0]);
                    int e = Math.Min(to, mark.Value[1]);
                    Indicator look = Indicators[mark.Key];
                    for (int line = LineFromPosition(s); s < e && line <= last; line++)
                    {
                        int end = Math.Min(e, LineEnd(line));
                        if (end > s)
                        {
                            Point a = view.GetPositionFromCharIndex(DocToDisplay(s));
                            Point b = view.GetPositionFromCharIndex(DocToDisplay(end));
                            b.X = b.Y == a.Y && b.X > a.X ? b.X : a.X + 6;
                            DrawMark(g, look, a.X, b.X, a.Y, height);
                        }
                        s = LineStart(line + 1);
                    }
                }
            }
        }

        private static void DrawMark(Graphics g, Indicator look, int x1, int x2, int top, int height)
        {
            using (var pen = new Pen(look.Color))
            {
                int y = top + height - 1;
                switch (look.Style)
                {
                    case IndicatorStyle.Squiggle:
                        var points = new List<Point>();
                        for (int x = x1; x <= x2; x += 2)
                        {
                            points.Add(new Point(x, (x - x1) % 4 == 0 ? y : y - 2));
                        }
                        if (points.Count > 1)
                        {
                            g.DrawLines(pen, points.ToArray());
                        }
                        break;
                    case IndicatorStyle.Box:
                    // RoundBox is drawn here as a plain outlined rectangle; Scintilla fills it as
                    // a translucent rounded box.
                    case IndicatorStyle.RoundBox:
                        g.DrawRectangle(pen, x1, top, x2 - x1, height - 1);
                        break;
                    // Every other style, Hidden and Strike included, is drawn here as a plain
                    // underline; Scintilla draws nothing for Hidden and a line through the text
                    // for Strike.
                    default:
                        g.DrawLine(pen, x1, y, x2, y);
                        break;
                }
            }
        }
    }
}
