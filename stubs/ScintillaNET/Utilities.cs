// Stands in for ScintillaNET 2.x Utilities and Pair (own code written from the callers).
using System.Drawing;

namespace ScintillaNET
{
    /// <summary>
    /// Colour helper used by the HTML export.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Returns the colour as "#RRGGBB"; alpha is ignored.
        /// </summary>
        public static string ColorToHtml(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
    }

    /// <summary>
    /// A start and end position.
    /// </summary>
    public class Pair
    {
        public Pair(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; set; }

        public int End { get; set; }
    }
}
