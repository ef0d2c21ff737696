// Stands in for ScintillaNET 2.x StyleCollection and Style (own code written from the callers).
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// The editor's 128 styles; the lexer gives each character one of their numbers.
    /// </summary>
    public class StyleCollection
    {
        private readonly Scintilla owner;
        private readonly Style[] styles = new Style[128];

        internal StyleCollection(Scintilla owner)
        {
            this.owner = owner;
            Reset(Color.Black, Color.White, Control.DefaultFont);
        }

        public Style this[int index]
        {
            get { return styles[index]; }
        }

        /// <summary>
        /// Style 32, the default style.
        /// </summary>
        public Style Default
        {
            get { return styles[32]; }
        }

        /// <summary>
        /// Style 33, the line-number margin.
        /// </summary>
        public Style LineNumber
        {
            get { return styles[33]; }
        }

        /// <summary>
        /// The style number (0-127) of the character at the position; 0 out of range.
        /// </summary>
        public int GetStyleAt(int position)
        {
            return owner.Lexing.StyleAt(position);
        }

        /// <summary>
        /// Gives every style the same colours and font.
        /// </summary>
        internal void Reset(Color foreColor, Color backColor, Font font)
        {
            for (int i = 0; i < styles.Length; i++)
            {
                styles[i] = styles[i] ?? new Style();
                styles[i].ForeColor = foreColor;
                styles[i].BackColor = backColor;
                styles[i].Font = font;
            }
        }
    }

    /// <summary>
    /// Colours and font of one style.
    /// </summary>
    public class Style
    {
        private Font font;

        internal Style()
        {
        }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>
        /// Setting the font also sets FontName, Size, Bold and Italic.
        /// </summary>
        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                FontName = value.Name;
                Size = value.SizeInPoints;
                Bold = value.Bold;
                Italic = value.Italic;
            }
        }

        public string FontName { get; private set; }

        public float Size { get; private set; }

        public bool Bold { get; private set; }

        public bool Italic { get; private set; }
    }
}
