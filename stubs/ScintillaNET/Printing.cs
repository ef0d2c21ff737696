// Stands in for ScintillaNET 2.x Printing and its PrintDocument (own code written from the callers).
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// Print, preview and page setup of the editor's text, sharing one print document.
    /// </summary>
    public class Printing
    {
        private readonly Scintilla owner;
        private EditorPrintDocument document;

        internal Printing(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The editor's print document; its page settings are kept between calls.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get { return document ?? (document = new EditorPrintDocument(owner)); }
        }

        /// <summary>
        /// Shows the print dialog and prints on OK.
        /// </summary>
        public DialogResult Print()
        {
            using (PrintDialog dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
            {
                DialogResult result = dialog.ShowDialog(owner.FindForm());
                try
                {
                    if (result == DialogResult.OK)
                    {
                        PrintDocument.Print();
                    }
                }
                catch (InvalidPrinterException ex)
                {
                    MessageBox.Show(ex.Message, PrintDocument.DocumentName);
                }
                return result;
            }
        }

        /// <summary>
        /// Shows the pages in a maximised preview window.
        /// </summary>
        public DialogResult PrintPreview()
        {
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                return ((EditorPrintDocument)PrintDocument).PreviewWithoutPrinter(owner.FindForm());
            }
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = PrintDocument, WindowState = FormWindowState.Maximized })
            {
                return dialog.ShowDialog(owner.FindForm());
            }
        }

        /// <summary>
        /// Lets the user change the page settings that later prints and previews use.
        /// </summary>
        public DialogResult ShowPageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { Document = PrintDocument })
            {
                return dialog.ShowDialog(owner.FindForm());
            }
        }
    }

    /// <summary>
    /// Lays the editor's lines out on pages in the editor font and the style colours; long lines are cut at the margin.
    /// </summary>
    internal class EditorPrintDocument : PrintDocument
    {
        private const int TabSize = 4;
        private readonly Scintilla owner;
        private int nextLine;

        public EditorPrintDocument(Scintilla owner)
        {
            this.owner = owner;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            nextLine = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            Font font = owner.Font;
            Rectangle area = e.MarginBounds;
            float lineHeight = font.GetHeight(g);
            int count = owner.Lines.Count;
            int first = nextLine;
            float y = area.Top;
            g.SetClip(area);
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // At least one line per page, so a tiny page cannot print forever.
                while (nextLine < count && (nextLine == first || y + lineHeight <= area.Bottom))
                {
                    Line line = owner.Lines[nextLine++];
                    DrawLine(g, font, format, line.StartPosition, line.EndPosition, area.Left, y);
                    y += lineHeight;
                }
            }
            e.HasMorePages = nextLine < count;
        }

        /// <summary>
        /// Mono's preview needs an installed printer; without one the pages are drawn on A4 bitmaps
        /// (1/100 inch a pixel, as printer units, 1 inch margins) and shown in a plain window.
        /// </summary>
        internal DialogResult PreviewWithoutPrinter(IWin32Window parent)
        {
            Rectangle page = new Rectangle(0, 0, 827, 1169);
            Size size = new Size(page.Width + 60, Screen.PrimaryScreen.WorkingArea.Height - 40);
            using (Form form = new Form { Text = DocumentName, Size = size, StartPosition = FormStartPosition.CenterScreen, WindowState = FormWindowState.Maximized, ShowInTaskbar = false })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                form.Controls.Add(panel);
                OnBeginPrint(new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    Bitmap bitmap = new Bitmap(page.Width, page.Height);
                    bitmap.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, Rectangle.Inflate(page, -100, -100), page, null);
                        OnPrintPage(e);
                    }
                    panel.Controls.Add(new PictureBox { Image = bitmap, Size = bitmap.Size });
                }
                while (e.HasMorePages);
                DialogResult result = form.ShowDialog(parent);
                foreach (PictureBox box in panel.Controls)
                {
                    box.Image.Dispose();
                }
                return result;
            }
        }

        /// <summary>
        /// Draws [start, end) as runs of one style each, tabs expanded to spaces.
        /// </summary>
        private void DrawLine(Graphics g, Font font, StringFormat format, int start, int end, float x, float y)
        {
            string text = owner.GetRange(start, end).Text;
            int column = 0;
            int runStart = 0;
            System.Text.StringBuilder run = new System.Text.StringBuilder();
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || (i > runStart && owner.Styles.GetStyleAt(start + i) != owner.Styles.GetStyleAt(start + runStart)))
                {
                    Color color = owner.Styles[owner.Styles.GetStyleAt(start + runStart)].ForeColor;
                    using (Brush brush = new SolidBrush(color.IsEmpty ? Color.Black : color))
                    {
                        g.DrawString(run.ToString(), font, brush, x, y, format);
                    }
                    x += g.MeasureString(run.ToString(), font, PointF.Empty, format).Width;
                    run.Clear();
                    runStart = i;
                }
                if (i < text.Length && text[i] == '\t')
                {
                    run.Append(' ', TabSize - column % TabSize);
                    column += TabSize - column % TabSize;
                }
                else if (i < text.Length)
                {
                    run.Append(text[i]);
                    column++;
                }
            }
        }
    }
}
