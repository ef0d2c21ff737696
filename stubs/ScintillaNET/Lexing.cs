// Stands in for ScintillaNET 2.x Lexing (own code written from the callers): a small lexer per language
// gives each character a style number, and the comment commands use the language's comment markers.
using System;
using System.Collections.Generic;

namespace ScintillaNET
{
    /// <summary>
    /// Colouring and the comment commands.
    /// </summary>
    public class Lexing
    {
        internal const byte CommentStyle = 1;
        internal const byte LineCommentStyle = 2;
        internal const byte NumberStyle = 4;
        internal const byte WordStyle = 5;
        internal const byte StringStyle = 6;
        internal const byte CharStyle = 7;
        internal const byte TagStyle = 8;
        internal const byte AttributeStyle = 9;

        private readonly Scintilla owner;
        private LexerKind kind = LexerKind.None;
        private bool verbatimStrings;
        private HashSet<string> keywords = new HashSet<string>();
        private byte[] styles;
        private bool dirty = true;

        internal Lexing(Scintilla owner)
        {
            this.owner = owner;
            LineCommentPrefix = "";
            StreamCommentPrefix = "";
            StreamCommentSufix = "";
            owner.TextChanged += (sender, e) => dirty = true;
        }

        public string LineCommentPrefix { get; private set; }

        public string StreamCommentPrefix { get; private set; }

        public string StreamCommentSufix { get; private set; }

        /// <summary>
        /// Takes the language's lexer, keywords and comment markers.
        /// </summary>
        internal void Apply(LanguageData data)
        {
            kind = data.Kind;
            verbatimStrings = data.Name == "cs";
            keywords = new HashSet<string>(data.Keywords.Split(' '));
            LineCommentPrefix = data.LineCommentPrefix;
            StreamCommentPrefix = data.StreamCommentPrefix;
            StreamCommentSufix = data.StreamCommentSuffix;
            dirty = true;
        }

        /// <summary>
        /// Re-lexes the whole document.
        /// </summary>
        public void Colorize()
        {
            string text = owner.Text;
            styles = new byte[text.Length];
            if (kind == LexerKind.Html)
            {
                LexHtml(text);
            }
            else if (kind != LexerKind.None)
            {
                LexCode(text);
            }
            dirty = false;
        }

        /// <summary>
        /// The style at the position, re-lexing first when the text changed since the last run.
        /// </summary>
        internal int StyleAt(int position)
        {
            if (kind == LexerKind.None)
            {
                return 0;
            }
            if (dirty || styles == null || styles.Length != owner.TextLength)
            {
                Colorize();
            }
            return position >= 0 && position < styles.Length ? styles[position] : 0;
        }

        #region Comment commands
        /// <summary>
        /// On each line touched by the selection, removes the line-comment prefix that follows the
        /// indentation, or inserts it there. Blank lines are skipped. One undo step.
        /// </summary>
        public void ToggleLineComment()
        {
            string prefix = LineCommentPrefix;
            if (prefix.Length == 0)
            {
                return;
            }
            int selStart = owner.Selection.Start;
            int selEnd = owner.Selection.End;
            int first = owner.Lines.FromPosition(selStart).Number;
            int last = owner.Lines.FromPosition(selEnd).Number;
            if (last > first && owner.Lines[last].StartPosition == selEnd)
            {
                last--;
            }
            owner.UndoRedo.BeginUndoAction();
            // Bottom-up, so the positions of the lines still to do do not move.
            for (int i = last; i >= first; i--)
            {
                Line line = owner.Lines[i];
                string text = line.Text;
                int k = 0;
                while (k < text.Length && (text[k] == ' ' || text[k] == '\t'))
                {
                    k++;
                }
                if (k == text.Length || text[k] == '\r' || text[k] == '\n')
                {
                    continue;
                }
                int pos = line.StartPosition + k;
                int delta = prefix.Length;
                if (string.CompareOrdinal(text, k, prefix, 0, prefix.Length) == 0)
                {
                    owner.Selection.Start = pos;
                    owner.Selection.End = pos + prefix.Length;
                    owner.Selection.Text = "";
                    delta = -delta;
                }
                else
                {
                    owner.InsertText(pos, prefix);
                }
                selStart = Shift(selStart, pos, delta, true);
                selEnd = Shift(selEnd, pos, delta, false);
            }
            owner.UndoRedo.EndUndoAction();
            owner.Selection.Start = selStart;
            owner.Selection.End = selEnd;
        }

        /// <summary>
        /// Where a position goes when delta characters are inserted (or removed) at another position.
        /// </summary>
        private static int Shift(int position, int at, int delta, bool stayAtEdge)
        {
            if (position < at || (position == at && stayAtEdge))
            {
                return position;
            }
            return Math.Max(at, position + delta);
        }

        /// <summary>
        /// Puts the stream-comment markers around the selection and selects the result. One undo step.
        /// </summary>
        public void StreamComment()
        {
            string prefix = StreamCommentPrefix;
            string suffix = StreamCommentSufix;
            if (prefix.Length == 0 || suffix.Length == 0)
            {
                return;
            }
            int start = owner.Selection.Start;
            int end = owner.Selection.End;
            owner.UndoRedo.BeginUndoAction();
            owner.InsertText(end, suffix);
            owner.InsertText(start, prefix);
            owner.UndoRedo.EndUndoAction();
            owner.Selection.Start = start;
            owner.Selection.End = end + prefix.Length + suffix.Length;
        }
        #endregion

        #region Lexers
        /// <summary>
        /// C-like languages and Python: comments, strings, characters, numbers and keywords.
        /// </summary>
        private void LexCode(string t)
        {
            bool python = kind == LexerKind.Python;
            int i = 0;
            while (i < t.Length)
            {
                char c = t[i];
                int start = i;
                byte style = 0;
                if (python ? c == '#' : Starts(t, i, "//"))
                {
                    i = LineEnd(t, i);
                    style = LineCommentStyle;
                }
                else if (!python && Starts(t, i, "/*"))
                {
                    i = Until(t, i + 2, "*/");
                    style = CommentStyle;
                }
                else if (python && (Starts(t, i, "\"\"\"") || Starts(t, i, "'''")))
                {
                    i = Until(t, i + 3, t.Substring(i, 3));
                    style = StringStyle;
                }
                else if (verbatimStrings && c == '@' && Starts(t, i + 1, "\""))
                {
                    i = VerbatimEnd(t, i + 2);
                    style = StringStyle;
                }
                else if (c == '"' || c == '\'')
                {
                    i = QuotedEnd(t, i + 1, c);
                    style = c == '\'' && !python ? CharStyle : StringStyle;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < t.Length && char.IsDigit(t[i + 1])))
                {
                    i = WordEnd(t, i + 1, ".");
                    style = NumberStyle;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    i = WordEnd(t, i + 1, "");
                    style = keywords.Contains(t.Substring(start, i - start)) ? WordStyle : (byte)0;
                }
                else
                {
                    i++;
                }
                Fill(start, i, style);
            }
        }

        /// <summary>
        /// HTML: comments, and tags with their attributes and quoted values.
        /// </summary>
        private void LexHtml(string t)
        {
            int i = 0;
            while (i < t.Length)
            {
                int start = i;
                if (Starts(t, i, "<!--"))
                {
                    i = Until(t, i + 4, "-->");
                    Fill(start, i, CommentStyle);
                }
                else if (t[i] == '<' && i + 1 < t.Length && (char.IsLetter(t[i + 1]) || "/!?".IndexOf(t[i + 1]) >= 0))
                {
                    i = LexTag(t, i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Styles one tag from its '&lt;' and returns the position after it.
        /// </summary>
        private int LexTag(string t, int i)
        {
            int start = i++;
            if ("/!?".IndexOf(t[i]) >= 0)
            {
                i++;
            }
            i = WordEnd(t, i, "-:.");
            Fill(start, i, TagStyle);
            while (i < t.Length && t[i] != '>' && t[i] != '<')
            {
                char c = t[i];
                start = i;
                byte style = 0;
                if (c == '"' || c == '\'')
                {
                    int close = t.IndexOf(c, i + 1);
                    i = close < 0 ? t.Length : close + 1;
                    style = StringStyle;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    i = WordEnd(t, i + 1, "-:.");
                    style = AttributeStyle;
                }
                else
                {
                    style = c == '/' || c == '?' ? TagStyle : (byte)0;
                    i++;
                }
                Fill(start, i, style);
            }
            if (i < t.Length && t[i] == '>')
            {
                styles[i++] = TagStyle;
            }
            return i;
        }

        private void Fill(int start, int end, byte style)
        {
            for (int i = start; i < end && i < styles.Length; i++)
            {
                styles[i] = style;
            }
        }

        private static bool Starts(string t, int i, string s)
        {
            return i + s.Length <= t.Length && string.CompareOrdinal(t, i, s, 0, s.Length) == 0;
        }

        /// <summary>
        /// The position after the next occurrence of the end marker, or the text's end.
        /// </summary>
        private static int Until(string t, int i, string end)
        {
            int found = t.IndexOf(end, Math.Min(i, t.Length), StringComparison.Ordinal);
            return found < 0 ? t.Length : found + end.Length;
        }

        private static int LineEnd(string t, int i)
        {
            while (i < t.Length && t[i] != '\r' && t[i] != '\n')
            {
                i++;
            }
            return i;
        }

        /// <summary>
        /// The end of a quoted string or character (backslash escapes; it stops at the line end).
        /// </summary>
        private static int QuotedEnd(string t, int i, char quote)
        {
            while (i < t.Length && t[i] != '\r' && t[i] != '\n')
            {
                if (t[i] == quote)
                {
                    return i + 1;
                }
                i += t[i] == '\\' ? 2 : 1;
            }
            return Math.Min(i, t.Length);
        }

        /// <summary>
        /// The end of a C# verbatim string (doubled quotes inside).
        /// </summary>
        private static int VerbatimEnd(string t, int i)
        {
            while (i < t.Length)
            {
                if (t[i] == '"')
                {
                    if (!Starts(t, i + 1, "\""))
                    {
                        return i + 1;
                    }
                    i++;
                }
                i++;
            }
            return i;
        }

        /// <summary>
        /// The end of a word of letters, digits, '_' and the extra characters.
        /// </summary>
        private static int WordEnd(string t, int i, string extra)
        {
            while (i < t.Length && (char.IsLetterOrDigit(t[i]) || t[i] == '_' || extra.IndexOf(t[i]) >= 0))
            {
                i++;
            }
            return i;
        }
        #endregion
    }
}
