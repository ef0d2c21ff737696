/*
 * Holds one language's settings (name, config, type, extension, compile, build and execute text,
 * and a regular expression) and can load them by name from the user's languages.xml. It also
 * supplies XPathLiteral, which FindCompiler uses to embed language names in XPath queries.
 */
using System;
using System.Xml;

namespace EMPU
{
    public class LanguageInfo
    {
        private string displayName = "";
        private string type = "";
        private string extension = "";
        private string compile = "";
        private string build = "";
        private string execute = "";
        private string config = "";
        private string regex = "";

        // Default constructor : all values empty
        public LanguageInfo()
        {
        }

        // Constructor : Display name with config and execution parameters defined
        public LanguageInfo(string display, string config, string extension, string build, string compile, string execute, string regex)
        {
            // Parameters arrive in a different order from the fields; Type is not a parameter and
            // stays empty.
            this.displayName = display;
            this.config = config;
            this.extension = extension;
            this.build = build;
            this.compile = compile;
            this.execute = execute;
            this.regex = regex;
        }

        /// <summary>
        /// Copies the eight attributes of the Language element whose Name matches. A missing file,
        /// an unmatched name (the node is null) or a missing attribute throws into the catch. The
        /// catch overwrites all eight properties with fallback values, so a partial read never
        /// survives.
        /// </summary>
        public void SetLanguageByName(string name)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "languages.xml"));

                XmlNode l = doc.SelectSingleNode("//Language[@Name=" + XPathLiteral(name) + "]");
                this.Name = l.Attributes["Name"].Value;
                this.Config = l.Attributes["Config"].Value;
                this.Type = l.Attributes["Type"].Value;
                // The attribute is named Extensions while the property is singular.
                this.Extension = l.Attributes["Extensions"].Value;
                this.Compile = l.Attributes["Compile"].Value;
                this.Build = l.Attributes["Build"].Value;
                this.Execute = l.Attributes["Execute"].Value;
                this.RegEx = l.Attributes["RegEx"].Value;
            }
            catch (Exception e)
            {
                this.Name = "None";
                this.Config = "none";
                this.Type = "Miscellaneous";
                this.Extension = ".txt";
                this.Compile = "";
                this.Build = "";
                this.Execute = "";
                this.RegEx = "";
                
                Log.Write(e.Message);
            }
        }

        // Quotes a value so it can be used as a literal inside an XPath expression
        internal static string XPathLiteral(string value)
        {
            // A null value is quoted as an empty literal.
            if (value == null)
            {
                value = "";
            }

            // XPath 1.0 string literals have no escape syntax, so the quote character is chosen to
            // avoid the value's own quotes.
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }

            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }

            // A value containing both quote kinds is split at each apostrophe and rejoined with
            // concat: a'b"c becomes concat('a', "'", 'b"c').
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        public string Name
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public string Config
        {
            get { return this.config; }
            set { this.config = value; }
        }

        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public string Extension
        {
            get { return this.extension; }
            set { this.extension = value; }
        }

        public string Build
        {
            get { return this.build; }
            set { this.build = value; }
        }

        public string Compile
        {
            get { return this.compile; }
            set { this.compile = value; }
        }

        public string Execute
        {
            get { return this.execute; }
            set { this.execute = value; }
        }

        public string RegEx
        {
            get { return this.regex; }
            set { this.regex = value; }
        }

    }
}
