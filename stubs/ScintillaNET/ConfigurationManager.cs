// Stands in for ScintillaNET 2.x ConfigurationManager (own code written from the callers): the per-language
// data (comment markers, keywords = autocomplete list, fill-up characters, style colours) is a small table here.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ScintillaNET
{
    /// <summary>
    /// Applies the configuration of the chosen language to the editor.
    /// </summary>
    public class ConfigurationManager
    {
        private readonly Scintilla owner;
        private string language = "none";

        internal ConfigurationManager(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A configuration file path; stored only, the built-in table is what is used.
        /// </summary>
        public string CustomLocation { get; set; }

        /// <summary>
        /// The language name (the Config attribute of languages.xml); setting it configures the editor.
        /// </summary>
        public string Language
        {
            get { return language; }
            set
            {
                language = value ?? "";
                Configure();
            }
        }

        /// <summary>
        /// Sets the styles, autocomplete list, fill-up characters and comment markers of the language.
        /// An unknown name configures plain text.
        /// </summary>
        public void Configure()
        {
            LanguageData data = LanguageData.Find(language);
            owner.Lexing.Apply(data);
            owner.Styles.Reset(owner.ForeColor, owner.BackColor, owner.Font);
            if (data.Kind != LexerKind.None)
            {
                // These colours are fixed in this stub, whereas the library reads each language's
                // style colours from its XML configuration.
                owner.Styles[Lexing.CommentStyle].ForeColor = Color.Green;
                owner.Styles[Lexing.LineCommentStyle].ForeColor = Color.Green;
                owner.Styles[Lexing.NumberStyle].ForeColor = Color.Teal;
                owner.Styles[Lexing.WordStyle].ForeColor = Color.Blue;
                owner.Styles[Lexing.StringStyle].ForeColor = Color.FromArgb(163, 21, 21);
                owner.Styles[Lexing.CharStyle].ForeColor = Color.FromArgb(163, 21, 21);
                owner.Styles[Lexing.TagStyle].ForeColor = Color.Maroon;
                owner.Styles[Lexing.AttributeStyle].ForeColor = Color.Red;
            }
            owner.AutoComplete.List = new List<string>(data.Keywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            owner.AutoComplete.FillUpCharacters = data.FillUpCharacters;
        }
    }

    internal enum LexerKind
    {
        None,
        C,
        Python,
        Html
    }

    /// <summary>
    /// One language's configuration.
    /// </summary>
    internal class LanguageData
    {
        private const string CppWords = "alignas alignof asm auto bool break case catch char class const constexpr const_cast continue decltype default define delete do double dynamic_cast else enum explicit extern false float for friend goto if include inline int long mutable namespace new noexcept nullptr operator private protected public register reinterpret_cast return short signed sizeof static static_cast struct switch template this throw true try typedef typeid typename union unsigned using virtual void volatile wchar_t while";
        private const string CsWords = "abstract as base bool break byte case catch char checked class const continue decimal default delegate do double else enum event explicit extern false finally fixed float for foreach get goto if implicit in int interface internal is lock long namespace new null object operator out override params partial private protected public readonly ref return sbyte sealed set short sizeof stackalloc static string struct switch this throw true try typeof uint ulong unchecked unsafe ushort using value var virtual void volatile where while yield";
        private const string JavaWords = "abstract assert boolean break byte case catch char class const continue default do double else enum extends false final finally float for goto if implements import instanceof int interface long native new null package private protected public return short static strictfp super switch synchronized this throw throws transient true try void volatile while";
        private const string PythonWords = "and as assert async await break class continue def del elif else except exec False finally for from global if import in is lambda None nonlocal not or pass print raise return True try while with yield";
        private const string HtmlWords = "a abbr address area article aside body br button canvas caption code col div em footer form head header html iframe img input label li link meta nav ol option pre script section select span strong style table tbody td textarea th thead title tr ul";

        private static readonly LanguageData[] Table =
        {
            new LanguageData("none", LexerKind.None, "", "", "", "", ""),
            new LanguageData("cpp", LexerKind.C, "//", "/* ", " */", ".([", CppWords),
            new LanguageData("cs", LexerKind.C, "//", "/* ", " */", ".([", CsWords),
            new LanguageData("java", LexerKind.C, "//", "/* ", " */", ".([", JavaWords),
            new LanguageData("python", LexerKind.Python, "#", "", "", "", PythonWords),
            new LanguageData("html", LexerKind.Html, "", "<!-- ", " -->", "", HtmlWords),
        };

        private LanguageData(string name, LexerKind kind, string lineComment, string streamPrefix, string streamSuffix, string fillUp, string keywords)
        {
            Name = name;
            Kind = kind;
            LineCommentPrefix = lineComment;
            StreamCommentPrefix = streamPrefix;
            StreamCommentSuffix = streamSuffix;
            FillUpCharacters = fillUp;
            Keywords = keywords;
        }

        public string Name { get; }
        public LexerKind Kind { get; }
        public string LineCommentPrefix { get; }
        public string StreamCommentPrefix { get; }
        public string StreamCommentSuffix { get; }
        public string FillUpCharacters { get; }
        public string Keywords { get; }

        /// <summary>
        /// The entry of that name (any case), or plain text.
        /// </summary>
        public static LanguageData Find(string name)
        {
            foreach (LanguageData data in Table)
            {
                if (string.Equals(data.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return data;
                }
            }
            return Table[0];
        }
    }
}
