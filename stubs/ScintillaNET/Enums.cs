// Stands in for ScintillaNET 2.x: the enums and event argument types the program names
// (own code, written from the callers' needs).
using System;

namespace ScintillaNET
{
    public enum EndOfLineMode
    {
        Crlf = 0,
        CR = 1,
        LF = 2
    }

    public enum WhitespaceMode
    {
        Invisible = 0,
        VisibleAlways = 1,
        VisibleAfterIndent = 2
    }

    public enum LineWrappingMode
    {
        None = 0,
        Word = 1,
        Char = 2
    }

    public enum FoldMarkerScheme
    {
        PlusMinus,
        BoxPlusMinus,
        CirclePlusMinus,
        Arrow,
        Custom
    }

    public enum EdgeMode
    {
        None = 0,
        Line = 1,
        Background = 2
    }

    public enum SmartIndent
    {
        None,
        CPP,
        CPP2,
        Simple
    }

    public enum IndicatorStyle
    {
        Plain = 0,
        Squiggle = 1,
        TT = 2,
        Diagonal = 3,
        Strike = 4,
        Hidden = 5,
        Box = 6,
        RoundBox = 7
    }

    public enum MarginType
    {
        Symbol = 0,
        Number = 1,
        Back = 2,
        Fore = 3
    }

    /// <summary>Raised after the user typed a character; the caret line already holds it.</summary>
    public class CharAddedEventArgs : EventArgs
    {
        public CharAddedEventArgs(char ch)
        {
            Ch = ch;
        }

        public char Ch { get; }
    }

    /// <summary>Only named as a handler parameter by the program.</summary>
    public class StyleNeededEventArgs : EventArgs
    {
    }
}
