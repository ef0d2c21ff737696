using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EMPU
{
    /// <summary>
    /// Build > Set Build Commands: edits the compile, build and execute commands and the error
    /// pattern of one language. The caller's LanguageInfo is copied on set, so a cancelled edit
    /// leaves it untouched; Save writes the copy's commands into the roaming languages.xml and
    /// sets Saved, and the caller's closing handler then takes Language back.
    /// </summary>
    public partial class Commands : Form
    {
        private LanguageInfo language = new LanguageInfo();
        private bool saved;

        public Commands()
        {
            InitializeComponent();
        }

        public LanguageInfo Language
        {
            get { return language; }
            set
            {
                language = new LanguageInfo(value.Name, value.Config, value.Extension, value.Build, value.Compile, value.Execute, value.RegEx);
                language.Type = value.Type;
            }
        }

        public bool Saved { get { return saved; } }

        private void Commands_Load(object sender, EventArgs e)
        {
            lblName.Text = language.Name;
            txtCompile.Text = language.Compile;
            txtBuild.Text = language.Build;
            txtExecute.Text = language.Execute;
            txtRegEx.Text = language.RegEx;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            language.Compile = txtCompile.Text;
            language.Build = txtBuild.Text;
            language.Execute = txtExecute.Text;
            language.RegEx = txtRegEx.Text;

            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "languages.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement node = (XmlElement)doc.SelectSingleNode("//Language[@Name=" + LanguageInfo.XPathLiteral(language.Name) + "]");
                if (node != null)
                {
                    node.SetAttribute("Compile", language.Compile);
                    node.SetAttribute("Build", language.Build);
                    node.SetAttribute("Execute", language.Execute);
                    node.SetAttribute("RegEx", language.RegEx);
                    doc.Save(file);
                }
            }

            saved = true;
            this.Close();
        }
    }
}
