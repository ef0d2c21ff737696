/*
 * Fetches an XML database of languages and compilers, caches it under the user's roaming
 * application data, and shows it in a two-level picker. Load ensures the cache folder exists
 * before Shown downloads into a side file. On success the completion handler copies that file over
 * the cache and calls LoadLanguages. On failure the user may load the existing cache instead. The
 * shared doc field is filled by LoadLanguages and queried again by both selection handlers, so it
 * must be loaded before either runs. Picking a language lists its compilers; picking a compiler
 * fills the detail labels and sample commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Net;

using System.Xml;

using System.Diagnostics;

namespace EMPU
{
    public partial class FindCompiler : Form
    {
        /// <summary>
        /// Cache folder for the downloaded database; the same EMPU root also holds the config
        /// folder read by LanguageInfo and the log file used by Log.
        /// </summary>
        private string empuRoamDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "database");
        private string nl = Environment.NewLine;

        /// <summary>
        /// Holds the last loaded database; both selection handlers re-run XPath queries against it,
        /// so it only has content after LoadLanguages has run.
        /// </summary>
        XmlDocument doc = new XmlDocument();

        public FindCompiler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the cache folder before Shown runs, since the download writes its side file into
        /// it.
        /// </summary>
        private void FindCompiler_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(empuRoamDir))
            {
                Directory.CreateDirectory(empuRoamDir);
            }
        }

        /// <summary>
        /// Runs after the form is first displayed, so the loading picture is visible while the
        /// download proceeds. The awaited task throws on any download error, which lands in the
        /// catch; the success path continues in client_DownloadFileCompleted.
        /// </summary>
        private async void FindCompiler_Shown(object sender, EventArgs e)
        {
            try
            {
                WebClient client = new WebClient();
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                client.Headers.Add("user-agent", "examplestudio");
                // Downloads beside the cache, so a failed download leaves the cached version whole.
                await client.DownloadFileTaskAsync(new Uri("http://examplestudio.example/empu/Languages_Database.xml"), Path.Combine(empuRoamDir, "Languages_Database.xml.download"));

            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
                string message = "There was a error when attempting to seearch our database." + nl + "Would you like to check for a cached version?";
                string caption = "Error Accessing Database";
                // Answering No leaves the form showing only the loading picture, with the language
                // list empty.
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only groupCompilers is revealed here; the detail controls and sample
                    // commands appear once LoadLanguages selects the first language and that in
                    // turn selects its first compiler.
                    if (File.Exists(Path.Combine(empuRoamDir, "Languages_Database.xml")))
                    {
                        LoadLanguages();
                        pictureLoading.Visible = false;
                        groupCompilers.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("No cache was found. Please try your search later." + nl + "If the problem persists, please contact support.", "Cache Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the client first so it is released on both the failure and success paths.
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // A failed download is reported by the awaited task, in FindCompiler_Shown.
            if (e.Error != null)
            {
                return;
            }
            // The cache is overwritten only after a successful transfer; the third argument allows
            // replacing an existing cache file.
            File.Copy(Path.Combine(empuRoamDir, "Languages_Database.xml.download"), Path.Combine(empuRoamDir, "Languages_Database.xml"), true);
            LoadLanguages();

            pictureLoading.Visible = false;
            groupCommands.Visible = true;
            groupCompilers.Visible = true;
        }

        /// <summary>
        /// Loads the cached file into doc and adds each Language element's Name to the list.
        /// Sorting is switched on after the adds, which orders the existing items. Setting
        /// SelectedIndex to 0 raises listLangs_SelectedIndexChanged, which fills the compiler list,
        /// so at least one Language element must exist.
        /// </summary>
        private void LoadLanguages()
        {
            doc.Load(Path.Combine(empuRoamDir, "Languages_Database.xml"));

            foreach (XmlElement lang in doc.SelectNodes("//Languages//Language"))
            {
                // A Language element without a Name attribute makes the indexer return null and
                // this line throw.
                listLangs.Items.Add(lang.Attributes["Name"].Value);
            }

            listLangs.Sorted = true;
            listLangs.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the compiler rows for the selected language in document order.
        /// listOptions_SelectedIndexChanged relies on that order, because it maps the selected row
        /// index straight onto the same node list. Selecting row 0 shows the first compiler's
        /// details. With no compilers, the detail fields are blanked instead.
        /// </summary>
        private void listLangs_SelectedIndexChanged(object sender, EventArgs e)
        {
            listOptions.Items.Clear();
            int listCounter = 0;
            string langSelected = listLangs.SelectedItem.ToString();

            // XPathLiteral quotes the name, so a name such as A'B becomes "A'B" and still forms a
            // valid predicate.
            XmlNodeList compilers = doc.SelectNodes("//Languages//Language[@Name=" + LanguageInfo.XPathLiteral(langSelected) + "]//Compilers//Compiler");

            foreach (XmlElement comp in compilers)
            {
                ListViewItem item = new ListViewItem(comp.Attributes["Name"].Value);
                item.SubItems.Add(comp.Attributes["Source"].Value);

                listOptions.Items.Add(item);

                listCounter++;
            }

            if (listCounter != 0)
            {
                listOptions.Items[0].Selected = true;
            }
            else
            {
                lblName.Text = "";
                linkSource.Text = "";
                lblUpdated.Text = "";
                lblDescrip.Text = "";
                txtBuild.Text = "";
                txtCompile.Text = "";
            }
        }

        private void listOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The ListView also raises this event when the old row is deselected, leaving an empty
            // selection that this check skips.
            if (listOptions.SelectedIndices.Count > 0)
            {
                string langSelected = listLangs.SelectedItem.ToString();

                XmlNodeList compilers = doc.SelectNodes("//Languages//Language[@Name=" + LanguageInfo.XPathLiteral(langSelected) + "]//Compilers//Compiler");

                // Row index equals node index only because listLangs_SelectedIndexChanged added
                // rows in node order; reordering or filtering rows there would show another
                // compiler's details.
                XmlNode info = compilers[listOptions.SelectedIndices[0]];
                lblName.Text = info.Attributes["Name"].Value;

                string src = info.Attributes["Source"].Value;
                // LinkData keeps the full address, so clicking and copying use it even when the
                // visible text is shortened.
                linkSource.Links.Clear();
                linkSource.Links.Add(0, src.Length, src);

                // Addresses over 50 characters show their first 40 plus an ellipsis: a
                // 60-character address displays as 43 characters, while a 50-character one appears
                // in full.
                linkSource.Text = (src.Length > 50) ? src.Substring(0, 40) + "..." : src;
                lblUpdated.Text = info.Attributes["Date"].Value;
                // The description comes from the compiler element's first child node; it is
                // trimmed and then wrapped by FormatDescription.
                lblDescrip.Text = FormatDescription(info.ChildNodes[0].InnerText.Trim());

                txtCompile.Text = info.Attributes["Compile"].Value;
                txtBuild.Text = info.Attributes["Build"].Value;


                // The detail controls start hidden; lblName stands for all of them, so they are
                // revealed together on the first selection.
                if (!lblName.Visible)
                {
                    lblName.Visible = true;
                    linkSource.Visible = true;
                    lblUpdated.Visible = true;
                    lblDescrip.Visible = true;
                    groupCommands.Visible = true;
                }
            }
        }

        /// <summary>
        /// Wraps text roughly every 50 characters without splitting words. After 50 copied
        /// characters, the rest of the current word is copied and a newline added. The loop's own
        /// increment then skips the whitespace that ended the word, so that whitespace is replaced
        /// by the break. Example: with a space at index 50, line one is characters 0 to 49 and line
        /// two starts at 51. If index 50 falls inside a word ending at 53, line one runs through 53
        /// and line two starts at 55, so lines can exceed 50 characters.
        /// </summary>
        private string FormatDescription(string text)
        {
            string descripFormatted = "";

            int count = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if (count == 50)
                {
                    while (i < text.Length && !Char.IsWhiteSpace(text[i]))
                    {
                        descripFormatted += text[i];
                        i++;
                    }

                    descripFormatted += nl;
                    count = 0;
                }
                else
                {
                    descripFormatted += text[i];
                    count++;
                }
            }

            return descripFormatted;
        }

        private void linkSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Right-clicks are left to the link's context menu, and only an absolute http or https
            // address is opened; other schemes and relative text are ignored.
            if (e.Button != MouseButtons.Right && e.Link.Length > 0)
            {
                Uri target;
                if (Uri.TryCreate(e.Link.LinkData.ToString(), UriKind.Absolute, out target)
                    && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(target.AbsoluteUri);
                }
            }
        }

        private void copyLinkAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (linkSource.Links[0] != null)
            {
                // Copies the full address from LinkData rather than the possibly shortened label
                // text.
                Clipboard.SetText(linkSource.Links[0].LinkData.ToString());
            }
        }

        private void copyCompilerNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listOptions.SelectedItems.Count > 0)
            {
                Clipboard.SetText(listOptions.SelectedItems[0].Text);
            }
        }

        private void copySourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listOptions.SelectedItems.Count > 0)
            {
                // Subitem 1 is the Source column added in listLangs_SelectedIndexChanged.
                Clipboard.SetText(listOptions.SelectedItems[0].SubItems[1].Text);
            }
        }

        /// <summary>
        /// Enables the copy items only while a compiler row is selected; the click handlers repeat
        /// the same check.
        /// </summary>
        private void contextMenuOptions_Opening(object sender, CancelEventArgs e)
        {
            if (listOptions.SelectedItems.Count == 0)
            {
                copyCompilerNameToolStripMenuItem.Enabled = false;
                copySourceToolStripMenuItem.Enabled = false;
            }
            else
            {
                copyCompilerNameToolStripMenuItem.Enabled = true;
                copySourceToolStripMenuItem.Enabled = true;
            }
        }
    }
}
