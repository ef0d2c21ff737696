/*
 * Main editor window. The constructor pins the working directory to the executable's folder. The
 * Load handler then builds the tab panel, adjusts the project header for the screen DPI, and makes
 * sure the roaming config folder, language file and error log exist. It also starts language
 * loading on a background thread, fills the project tree, reopens documents from settings and from
 * the session path file, loads the spell-check word list and arms the change and search timers.
 * Once the window is shown, an optional background thread fetches a version string and offers a
 * download page when that string sorts after the running version, while ShowFileProperties opens
 * the shell's properties dialog for a path.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Threading;
using ScintillaNET;

namespace EMPU
{
    public partial class frmMain : Form
    {
        #region Main Window and functions
        /// <summary>
        /// CharSet.Auto lets the runtime pick the character width for the string fields of the
        /// structure, and the structure is passed by ref so the native call can write results back
        /// into it.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Fills a SHELLEXECUTEINFO with the "properties" verb and the given path, and returns the
        /// Boolean that ShellExecuteEx reports rather than throwing when the shell refuses the
        /// request.
        /// </summary>
        public static bool ShowFileProperties(string Filename)
        {
            // Win32 values: show the window normally, and have the verb resolved through the
            // item's shell context menu, which is where the properties verb is found.
            const int SW_SHOW = 5;
            const uint SEE_MASK_INVOKEIDLIST = 12;

            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            // The native side reads cbSize to learn the structure layout, so it must be set from
            // the marshalled size before the call.
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            return ShellExecuteEx(ref info);
        }

        /// <summary>
        /// Near-black colour applied to the menu text in the Load handler.
        /// </summary>
        private Color darkFont = Color.FromArgb(20, 20, 20);
        
        /// <summary>
        /// Tree icons are looked up by the keys "project", "generic" and "docs"; the Documents node
        /// refers to "docs" by its index 2.
        /// </summary>
        ImageList treeImages = new ImageList();

        /// <summary>
        /// Maps each record ID to its Record.
        /// </summary>
        private Dictionary<int, Record> Records = new Dictionary<int, Record>();

        private string nl = Environment.NewLine;

        private Color ErrorColor = Color.Red;
        private Color SuccessColor = Color.Green;

        private bool layoutSwitched = false;

        /// <summary>
        /// Stays null until a document is opened; the end of the Load handler checks it before
        /// focusing an editor.
        /// </summary>
        private Record currentRecord = null;

        private bool isCompiling = false;

        private List<LanguageInfo> FileTypes = new List<LanguageInfo>();

        private bool throwTextChanged = true;

        public ProjectManager ProMan;
        /// <summary>
        /// Constructor.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // Relative paths such as config\languages.xml used during Load resolve against this
            // folder, so this line must stay ahead of them.
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        }

        private string paramDoc = "";
        /// <summary>
        /// All four paths sit under the roaming AppData EMPU folder. words.txt and paths.session
        /// live inside config, so the single CreateDirectory call in Load covers them and also
        /// creates the parent that holds error_log.txt.
        /// </summary>
        private string empuRoamDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config");
        private string errorLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "error_log.txt");
        private string wordsLoc = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "words.txt");
        private string roamSession = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "paths.session");
        /// <summary>
        /// FrmMain Load event handler.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            this.Text = "E.M.P.U. - " + Application.ProductVersion;

            UpdateStatusWindow("Welcome to E.M.P.U. " + Application.ProductVersion + nl);

            //Tabs
            Tabs = new TabPanel();
            Tabs.Dock = DockStyle.Fill;
            // Handlers are attached before the panel is added or any document is opened, so the
            // first tab events already reach them.
            Tabs.TabRemoved += Tabs_TabRemoved;
            Tabs.SelectionChanged += Tabs_SelectionChanged;
            splitContainerVert.Panel1.Controls.Add(Tabs);

            this.splitContainerProject.SplitterDistance = 21;
            this.lblProjectTitle.Width = 150;
            this.lblProjectTitle.Height = 20;
            // DpiX is truncated to an int and matched against the standard 96, 120 and 144 values.
            // For example, 120 (125% scaling) puts the label at y 2 and also moves the main split
            // container up 9 pixels while making it 15 pixels taller. Any other value, such as
            // 192, falls to the default offset of 11.
            int dpiX;
            using (Graphics g = this.CreateGraphics()) dpiX = (int)g.DpiX;
            switch (dpiX)
            {
                case 96: this.lblProjectTitle.Location = new Point(0, 5); break;
                case 120:
                    this.lblProjectTitle.Location = new Point(0, 2);
                    this.splitContainerMain.Location = new Point(this.splitContainerMain.Location.X, this.splitContainerMain.Location.Y - 9);
                    this.splitContainerMain.Size = new Size(this.splitContainerMain.Size.Width, this.splitContainerMain.Size.Height + 15);
                    break;
                case 144: this.lblProjectTitle.Location = new Point(0, 4); break;
                default: this.lblProjectTitle.Location = new Point(0, 11); break;
            }
            if (!Directory.Exists(empuRoamDir))
            {
                Directory.CreateDirectory(empuRoamDir);
            }
            // The bundled default is copied only when no roaming copy exists, so user edits
            // survive restarts; File.Copy throws if the bundled file is absent.
            if (!File.Exists(Path.Combine(empuRoamDir, "languages.xml")))
            {
                File.Copy(Path.Combine("config", "languages.xml"), Path.Combine(empuRoamDir, "languages.xml"));
            }
            if (!File.Exists(errorLogFile)) 
            {
                // The empty log file is created and its handle closed at once, so the stream is
                // not left holding the file open.
                Stream s = File.Create(errorLogFile);
                s.Close();
            }

            // An empty project path falls back to Documents\EMPU\Projects; the setting is only
            // changed in memory here, not saved.
            if (Properties.Settings.Default.ProjectPath == "") {
                Properties.Settings.Default.ProjectPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EMPU", "Projects");
            }

            // BuildLanguages makes the Language menu's items, so it runs on this (the UI) thread.
            BuildLanguages();

            this.KeyPreview = true;

            menuStrip.ForeColor = darkFont;

            treeImages.ColorDepth = ColorDepth.Depth32Bit;
            treeImages.ImageSize = new Size(20, 20);
            treeImages.Images.Add("project", Properties.Resources.empu_icon_small);
            treeImages.Images.Add("generic", Properties.Resources.generic);
            treeImages.Images.Add("docs", Properties.Resources.Folder_Open);
            treeImages.TransparentColor = Color.White;
            treeProject.ImageList = treeImages;

            BuildImages();

            // Image indices 2 and 2 select the third image added above, the "docs" folder icon,
            // for both normal and selected states.
            TreeNode n = new TreeNode("Documents", 2, 2);
            n.Name = "docs";
            treeProject.Nodes.Add(n);
            // Leaves the right-hand panel about a sixth of the form width, e.g. a 1200 px form
            // gives 1200 - 200 = 1000.
            this.splitContainerVert.SplitterDistance = this.Width - (this.Width / 6);
            
            ApplySettings();

            // The previous session takes priority. Otherwise a blank document is added only when
            // paramDoc does not name an existing file. The session path file below is read in
            // either case.
            if (Properties.Settings.Default.LoadPrevSession) {
                LoadPreviousSession();
            } else if (Properties.Settings.Default.LoadNewDoc) {
                if (String.IsNullOrWhiteSpace(paramDoc) || !File.Exists(paramDoc)) {
                    AddDoc();
                }
            }
            // Each path that still exists is loaded through paramDoc and LoadParamDocs one at a
            // time, so paramDoc ends up holding the last existing path. The file is then emptied
            // so the same paths are not reopened on the next start.
            if(File.Exists(roamSession)) {
                string[] docs = File.ReadAllLines(roamSession);
                foreach (string doc in docs) {
                    if (File.Exists(doc)) {
                        paramDoc = doc;
                        LoadParamDocs();
                    }
                }
                File.WriteAllText(roamSession, "");
            }

            // Expands the first root node, which is the Documents node added above when nothing
            // was inserted before it.
            treeProject.Nodes[0].Expand();

            // The single Settings dialog gets a back-reference to this form and a closing handler
            // before it can be shown.
            SetDialog.FormClosing += SetDialog_FormClosing;
            SetDialog.main = this;
            if (currentRecord != null) {
                currentRecord.Editor.TabIndex = 0;
                currentRecord.Editor.Focus();
            }

            // With tabs hidden, the tab pages are moved to the panel origin to take the space of
            // the button strip before that strip is hidden. This only happens when a point one
            // strip-height lower maps to a different client point, that is, when the strip has a
            // non-zero height.
            if (Properties.Settings.Default.ShowTabs == false) {
                Point p1 = this.Tabs.ButtonPanel.Location;
                Point p = new Point(p1.X, this.Tabs.ButtonPanel.Location.Y + this.Tabs.ButtonPanel.Height);
                if (this.PointToClient(p) != this.PointToClient(this.Tabs.ButtonPanel.Location)) {
                    foreach (Panel pan in Tabs.TabPages) {
                        pan.Location = new Point(0, 0);
                    }
                }
                this.Tabs.ButtonPanel.Visible = false;
            }

            // The bundled word list next to the assembly is copied to the roaming config only
            // once. The roaming copy is always the one read, and if the bundled file is missing,
            // wordsList is left unassigned.
            string bundledWords = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "config", "words.txt");
            if (File.Exists(bundledWords)) {
                if (!File.Exists(wordsLoc)) {
                    File.Copy(bundledWords, wordsLoc);
                }
                wordsList = File.ReadAllLines(wordsLoc).ToList<string>();
            }

            //create the dictionary array
            varAutoList = new List<string>();
            // The change timer only gets its 100 ms interval and handler here and is not started.
            // The search timer is started immediately and ticks every second on the UI thread.
            changeTimer.Interval = 100;
            changeTimer.Tick += new EventHandler(changeTimer_Tick);
            searchTimer.Interval = 1000;
            searchTimer.Tick += new EventHandler(searchTimer_Tick);
            searchTimer.Start();
        }

        /// <summary>
        /// FrmMain Shown event handler.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            //Check for updates
            if (Properties.Settings.Default.CheckUpdatesOnStart) {
                // The check runs on a separate thread so a slow or failing network request does
                // not block the window that has just been shown.
                new Thread(() => {
                    try {
                        WebClient client = new WebClient();
                        client.Headers.Add("user-agent", "zenbevan");
                        Stream s = client.OpenRead("http://www.zenbevan.example/applications/empu/version_information");
                        StreamReader r = new StreamReader(s);
                        string verinfo = r.ReadToEnd();
                        r.Dispose(); // closes the response stream too
                        client.Dispose();
                        // Compared as versions, part by part (1.10.0 is newer than 1.9.0); text
                        // that is not a version is compared as a string.
                        Version latest, current;
                        if (Version.TryParse(verinfo.Trim(), out latest) && Version.TryParse(Application.ProductVersion, out current) ? latest > current : verinfo.CompareTo(Application.ProductVersion) > 0) {
                            DialogResult run = MessageBox.Show("A new version of EMPU (" + verinfo + ") is available." + nl + "Would you like to visit the website to download it?", "EMPU Update", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (run == DialogResult.Yes) {
                                // Process.Start with an address hands it to the shell, which opens
                                // it in the default browser.
                                Process.Start("http://zenbevan.example/empu/");
                            }
                        }
                    } catch (Exception ex) {
                        // The status box belongs to the UI thread, so the message is marshalled
                        // there with Invoke. Only the exception message, without the stack trace,
                        // goes to the log.
                        this.Invoke((Action)( () => UpdateStatusWindow("An error occurred while checking for updates. Please try again later." + nl, ErrorColor)));
                        Log.Write(ex.Message);
                    }
                }).Start();
            }
            // Passes the already selected tab back to SelectTab once the window is visible;
            // skipped when there are no tabs.
            if (Tabs.TabCount > 0) {
                Tabs.SelectTab(Tabs.SelectedTab);
            }
        }
        #endregion

        /// <summary>
        /// Public list of recently used file paths, kept as a StringCollection.
        /// </summary>
        public StringCollection recentFiles = new StringCollection();

        #region Tab Model
        private TabPanel Tabs;
        #endregion
        #region Panel Functions

        public Encoding DefaultEncoding;
        public Encoding DefaultNewEncoding;

        /// <summary>
        /// Volatile makes reads and writes of the list reference visible across threads; it does
        /// not synchronise changes to the list's contents.
        /// </summary>
        private volatile List<string> varAutoList;
        
        /// <summary>
        /// Holds the lines of the roaming words.txt after Load, and stays unassigned when no
        /// bundled word list exists.
        /// </summary>
        private List<string> wordsList;

        /// <summary>
        /// Volatile flags shared across threads; each read and write is seen immediately, but
        /// checking and then setting one is not atomic.
        /// </summary>
        private volatile bool spellSearch = false, alreadySearching = false;
        #endregion

        /// <summary>
        /// One Settings instance lives as long as the form and is wired to it during Load.
        /// </summary>
        private Settings SetDialog = new Settings();

        /// <summary>
        /// Fully qualified because System.Threading, which also defines a Timer, is imported; this
        /// one raises Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer changeTimer = new System.Windows.Forms.Timer();

        private System.Windows.Forms.Timer searchTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Controls and menu items of the form. The Load handler expects splitContainerMain,
        /// splitContainerVert, splitContainerProject, lblProjectTitle, treeProject and menuStrip to
        /// exist once the constructor has called InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
