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
        /// Maps int keys to Record objects; the key's meaning is not set here.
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
        private string empuRoamDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EMPU\\config";
        private string errorLogFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EMPU\\error_log.txt";
        private string wordsLoc = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EMPU\\config\\words.txt";
        private string roamSession = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EMPU\\config\\paths.session";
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
            switch ((int)this.CreateGraphics().DpiX)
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
            if (!File.Exists(empuRoamDir + @"\languages.xml"))
            {
                File.Copy(@"config\languages.xml", empuRoamDir + @"\languages.xml");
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
                Properties.Settings.Default.ProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\EMPU\Projects";
            }

            // BuildLanguages runs in parallel with the rest of this handler, and nothing below
            // waits for it to finish.
            new Thread(() => BuildLanguages()).Start();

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
            string wordsErEx = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\config\words.txt";
            if (File.Exists(wordsErEx)) {
                if (!File.Exists(wordsLoc)) {
                    File.Copy(wordsErEx, wordsLoc);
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
                        if (verinfo.CompareTo(Application.ProductVersion) > 0) {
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
        private volatile bool spellSearch = false, alreadySeach = false;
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
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerVert;
        private TabControl tabControlStat;
        private TabPage tabPageStatus;
        private TabPage tabPageCompiler;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private TabPage tabPageNotes;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem;
        private ToolStripMenuItem buildToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripButton toolSave;
        private ToolStripButton toolSaveAll;
        private ToolStripButton toolNewProj;
        private ToolStripButton toolNewDoc;
        private ToolStripButton toolOpenFile;
        private ToolStripButton toolUndo;
        private ToolStripButton toolRedo;
        private SplitContainer splitContainerProject;
        private System.Windows.Forms.Label lblProjectTitle;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolCompile;
        private ToolStripButton toolBuildSol;
        private TreeView treeProject;
        private ToolStripMenuItem switchLayoutToolStripMenuItem;
        private ContextMenuStrip menuNodes;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem openLocationToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Status output goes into a RichTextBox, which can show text runs in different colours
        /// such as ErrorColor and SuccessColor.
        /// </summary>
        private RichTextBox txtStatus;
        private TextBox txtNotes;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStripStats;
        private ToolStripLabel lblEncode;
        private ToolStripLabel lblFType;
        private ToolStripLabel lblMode;
        private ToolStripLabel lblSel;
        private ToolStripLabel lblColumn;
        private ToolStripLabel lblLine;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem1;
        private ToolStripMenuItem projectToolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem1;
        private ToolStripMenuItem documentToolStripMenuItem2;
        private ToolStripMenuItem projectToolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem cutToolStripMenuItem1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem projectWindowToolStripMenuItem;
        private ToolStripMenuItem encodingToolStripMenuItem;
        private ToolStripMenuItem lineEndingsToolStripMenuItem;
        private ToolStripMenuItem compileToolStripMenuItem;
        private ToolStripMenuItem buildToolStripMenuItem1;
        private ToolStripMenuItem executeToolStripMenuItem;
        private ToolStripMenuItem setCommandsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem messageWindowToolStripMenuItem;
        private ToolStripButton toolExecute;
        private ToolStripButton toolSearch;
        private ToolStripTextBox toolSearchTxt;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripTextBox toolJumpTxt;
        private ToolStripButton toolJump;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem exportToHTMLToolStripMenuItem;
        private ToolStripMenuItem copyHTMLToClipboardToolStripMenuItem;
        private ToolStripMenuItem programmingToolStripMenuItem;
        private ToolStripMenuItem scriptingToolStripMenuItem;
        private ToolStripMenuItem markupToolStripMenuItem;
        private ToolStripMenuItem miscellaneousToolStripMenuItem;
        private ToolStripMenuItem aSCIIToolStripMenuItem;
        private ToolStripMenuItem uTF8ToolStripMenuItem;
        private ToolStripMenuItem uTF16BigEndianToolStripMenuItem;
        private ToolStripMenuItem uTF7ToolStripMenuItem;
        private ToolStripMenuItem uTF16LittleEndianToolStripMenuItem;
        private ToolStripMenuItem carriageReturnOnlyMacStyleToolStripMenuItem;
        private ToolStripMenuItem carriageReturnLineFeedWinToolStripMenuItem;
        private ToolStripMenuItem lineFeedOnlyUnixToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem zoomInCtrlMouseWheelUpToolStripMenuItem;
        private ToolStripMenuItem zoomOutCtrlMouseWheelDownToolStripMenuItem;
        private ToolStripMenuItem restoreDefaultZoomToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem lineWrappingToolStripMenuItem;
        private ToolStripMenuItem aNSIToolStripMenuItem;
        private ToolStripMenuItem uTF32LittleEndianToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem wordCountToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem addToProjectToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem1;
        private ToolStripMenuItem recentToolStripMenuItem;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private ToolStripSeparator RecentSepTSMI;
        private ToolStripMenuItem ClearRecentTSMI;
        private ToolStripMenuItem mergeProjectToolStripMenuItem;
        private ToolStripMenuItem buildProjectToolStripMenuItem;
        private ToolStripMenuItem executeProjectToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem buildSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem compileProjectToolStripMenuItem;
        private ToolStripMenuItem closeProjectToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem supportToolStripMenuItem;
        private ToolStripMenuItem clearErrorIndicatorsToolStripMenuItem;
        /// <summary>
        /// A ListView with a single column header, paired with the menuCompile context menu
        /// declared below.
        /// </summary>
        private ListView listCompile;
        private ColumnHeader columnHeader1;
        private ContextMenuStrip menuCompile;
        private ToolStripMenuItem copyToolStripMenuItem2;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem foldAllToolStripMenuItem;
        private ToolStripMenuItem unfoldAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem stripTrailingSpacesToolStripMenuItem;
        private ToolStripMenuItem replaceTabsBySpacesToolStripMenuItem;
        private ToolStripMenuItem replaceSpacesByTabsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripMenuItem fullScreenToolStripMenuItem;
        private ToolStripMenuItem commentUncommentToolStripMenuItem;
        private ToolStripMenuItem toggleCommentToolStripMenuItem;
        private ToolStripMenuItem blockCommentToolStripMenuItem;
        private ToolStripMenuItem blockUncommentToolStripMenuItem;
        private ToolStripMenuItem streamCommentToolStripMenuItem;
        private ToolStripMenuItem streamUncommentToolStripMenuItem;
        private ToolStripMenuItem convertCaseToolStripMenuItem;
        private ToolStripMenuItem toUpperToolStripMenuItem;
        private ToolStripMenuItem toLowerToolStripMenuItem;
        private ToolStripMenuItem linesToolStripMenuItem;
        private ToolStripMenuItem duplicateLineToolStripMenuItem;
        private ToolStripMenuItem moveLineUpToolStripMenuItem;
        private ToolStripMenuItem moveLineDownToolStripMenuItem;
        private ToolStripMenuItem removeEmptyLinesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem openCurrentDirTerminalToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem convertToASCIIToolStripMenuItem;
        private ToolStripMenuItem convertToANSIToolStripMenuItem;
        private ToolStripMenuItem convertToUTF7ToolStripMenuItem;
        private ToolStripMenuItem convertToUTF8ToolStripMenuItem;
        private ToolStripMenuItem convertToUTF16BigEndianToolStripMenuItem;
        private ToolStripMenuItem convertToUTF16LittleEndianToolStripMenuItem;
        private ToolStripMenuItem convertToUTF32LittleEndianToolStripMenuItem;
        private ToolStripMenuItem showWhitespaceToolStripMenuItem;
        private ToolStripMenuItem readOnlyToolStripMenuItem;
        private ToolStripMenuItem findCompilersToolStripMenuItem;
        private ToolStripMenuItem exportToRTFToolStripMenuItem;
        private ToolStripMenuItem copyRTFToClipboardToolStripMenuItem;
        /// <summary>
        /// Separate context menus are kept for tab buttons and for the editor surface, each with
        /// its own items listed after it.
        /// </summary>
        private ContextMenuStrip buttonContextMenu;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem closeAllDocumentsToolStripMenuItem;
        private ToolStripMenuItem closeAllButThisToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripMenuItem copyFullPathToolStripMenuItem;
        private ToolStripMenuItem openLocationToolStripMenuItem1;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripMenuItem colorCodeToolStripMenuItem;
        private ToolStripMenuItem dateToolStripMenuItem;
        private ToolStripButton toolRestore;
        private ToolStripMenuItem restoreFileToolStripMenuItem;
        private ToolStripMenuItem showIndentationGuidesToolStripMenuItem;
        private ToolStripButton toolColor;
        private ToolStripMenuItem backspaceUnindentToolStripMenuItem;
        private ToolStripButton toolTerminal;
        private ToolStripButton toolCommands;
        private ToolStripMenuItem uTF8WithoutBOMToolStripMenuItem;
        private ToolStripMenuItem convertToUTF8WithoutBOMToolStripMenuItem;
        private ContextMenuStrip contextMenuEditor;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem3;
        private ToolStripMenuItem pasteToolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem2;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripMenuItem copySpecialToolStripMenuItem;
        private ToolStripMenuItem copyHTMLToolStripMenuItem;
        private ToolStripMenuItem copyRTFToClipboardToolStripMenuItem1;
        private ToolStripMenuItem spellCheckToolStripMenuItem;
    }
}
