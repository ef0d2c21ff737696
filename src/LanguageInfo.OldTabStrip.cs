/*
 * Holds one language's settings as strings: display name, config name, type, file extension,
 * build, compile and execute commands, and an error regex. They are set through the constructor,
 * the properties, or SetLanguageByName. That method loads languages.xml from the roaming
 * application-data folder, takes the first Language element whose Name matches, and copies its
 * attributes. Any failure instead resets every field to fixed fallback values and passes the
 * exception message to Log.Write.
 */
using System;
using System.Xml;

namespace EMPU {
    /// <summary>
    /// Class to maintain all info about supported languages, 
    /// language specific process information, config file translations, RegEx
    /// </summary>
    public class LanguageInfo {
       // Language description
        private String displayName = "";
        /// <summary>
        /// Only the Type property and SetLanguageByName set this; both constructors leave it empty.
        /// </summary>
        private String type = "";
        // File exension
        private String extension = "";
        // External commands
        private String compile = "";
        private String build = "";
        private String execute = "";
        // Config name
        private String config = "";
        // Error regular expression
        private String regex = "";
        /// <summary>
        /// Leaves every field as an empty string.
        /// </summary>
        public LanguageInfo() {}
        /// <summary>
        /// Build comes before compile in the parameter order, so positional callers must match it;
        /// type is not a parameter.
        /// </summary>
        public LanguageInfo(String display, String config, String extension, String build, String compile, String execute, String regex) {
            displayName = display; this.config = config;
            this.extension = extension;
            this.build = build;
            this.compile = compile;
            this.execute = execute;
            this.regex = regex;
        }
        public String Name {
            get {
                return displayName;
            }
            set {
                displayName = value;
            }
        }
        public String Config {
            get {
                return config;
            }
            set {
                config = value;
            }
        }
        public String Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
        public String Extension {
            get {
                return extension;
            }
            set {
                extension = value;
            }
        }
        public String Build {
            get {
                return build;
            }
            set {
                build = value;
            }
        }
        public String Compile {
            get {
                return compile;
            }
            set {
                compile = value;
            }
        }
        public String Execute {
            get {
                return execute;
            }
            set {
                execute = value;
            }
        }
        // How errors are formatted
        public String RegEx {
            get {
                return regex;
            }
            set {
                regex = value;
            }
        }
        
       
        /// <summary>
        /// Set Compile info from XML
        /// </summary>
        /// <param name="name"></param>
        public void SetLanguageByName(String name) {
            // A missing file, bad XML, no matching element or a missing attribute all throw here
            // and end in the catch block.
            try {
                string languageFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
      "\\EMPU\\config\\languages.xml";

                XmlDocument xml = new XmlDocument();
                xml.Load(languageFile);
                XmlNode node = null;
                // A null name becomes empty, so it matches only a Language whose Name attribute is
                // empty.
                string wanted = name ?? "";
                // The XPath keeps only Language elements that have a Name attribute, so the Name
                // lookup below cannot be null. The comparison is ordinal and case-sensitive, and
                // the first match wins, so later duplicates are ignored.
                foreach (XmlNode candidate in xml.SelectNodes("//Language[@Name]")) {
                    if (candidate.Attributes["Name"].Value == wanted) {
                        node = candidate;
                        break;
                    }
                }

                // With no match, node is null and this throws. A missing attribute also throws,
                // because the indexer returns null.
                this.Name = node.Attributes["Name"].Value;
                this.Config = node.Attributes["Config"].Value;
                this.Type = node.Attributes["Type"].Value;
                // The XML attribute is the plural "Extensions".
                this.Extension = node.Attributes["Extensions"].Value;
                this.Compile = node.Attributes["Compile"].Value;
                this.Build = node.Attributes["Build"].Value;
                this.Execute = node.Attributes["Execute"].Value;
                this.RegEx = node.Attributes["RegEx"].Value;
            }
            catch (Exception e) {
                // All eight properties are overwritten here, so no value copied from the XML
                // before the failure survives.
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
    }
}
