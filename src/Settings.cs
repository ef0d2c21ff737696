/*
 * A preferences dialog that copies each editable setting from Properties.Settings.Default into its
 * controls whenever it is shown, and copies them back only when OK is pressed. LoadValues and
 * SaveValues mirror each other section by section. Font and colours are held in private fields
 * while the dialog is open, because their buttons only display them. SetNumber and SetIndex fit
 * stored values to what each control accepts. Recent-file trimming has to run before the new list
 * length is stored.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EMPU
{
    /// <summary>
    /// Edit > Preferences. frmMain keeps one instance and shows it again and again, so the
    /// controls are reloaded from Properties.Settings.Default every time the form becomes
    /// visible. OK writes them back, saves and sets applied, which frmMain's closing handler
    /// reads to re-apply the settings to the window and every editor; Cancel changes nothing.
    /// Window and session state (position, size, recent and previous files) is not edited here.
    /// </summary>
    public partial class Settings : Form
    {
        /// <summary>
        /// Every use of main first checks it for null, so without it the recent-file trimming and
        /// clearing are skipped.
        /// </summary>
        public frmMain main;
        /// <summary>
        /// Only btnOK_Click assigns this, after SaveValues and Settings.Save have run.
        /// </summary>
        public bool applied;

        /// <summary>
        /// Pending choices from the font and colour dialogs. SaveValues writes them, and LoadValues
        /// overwrites them on each showing.
        /// </summary>
        private Font editorFont;
        private Color editorFontColor;
        private Color longLineColor;

        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// VisibleChanged also fires when the form hides. Reloading only on show throws away edits
        /// left in the controls by a cancelled showing.
        /// </summary>
        private void Settings_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                LoadValues();
            }
        }

        private void LoadValues()
        {
            Properties.Settings set = Properties.Settings.Default;

            // General
            chkLoadPrevSession.Checked = set.LoadPrevSession;
            chkLoadNewDoc.Checked = set.LoadNewDoc;
            chkCheckUpdatesOnStart.Checked = set.CheckUpdatesOnStart;
            chkPreserveWinPos.Checked = set.PreserveWinPos;
            chkPreserveWinSize.Checked = set.PreserveWinSize;
            chkAutoSwitchMsgWin.Checked = set.AutoSwitchMsgWin;
            // SetNumber clamps the stored value, because assigning a NumericUpDown Value outside
            // Minimum..Maximum throws.
            SetNumber(numRecentFileListLen, set.RecentFileListLen);
            txtDateTimeFormat.Text = set.DateTimeFormat;
            txtTerminal.Text = set.Terminal;
            txtBrowser.Text = set.Browser;

            // Interface
            chkToolbarVisible.Checked = set.ToolbarVisible;
            SetIndex(cmbToolbarIconSize, set.ToolbarIconSize);
            chkShowTabs.Checked = set.ShowTabs;
            SetIndex(cmbNewTabPlace, set.NewTabPlace);
            chkSwapMainLayout.Checked = set.SwapMainLayout;
            chkShowDocMan.Checked = set.ShowDocMan;
            chkShowMsgWin.Checked = set.ShowMsgWin;

            // Editor
            editorFont = set.EditorFont;
            // A 10-point font shows as its name followed by ", 10 pt".
            btnEditorFont.Text = editorFont.Name + ", " + editorFont.SizeInPoints + " pt";
            editorFontColor = set.EditorFontColor;
            btnEditorFontColor.BackColor = editorFontColor;
            chkLineNumbers.Checked = set.LineNumbers;
            chkHighlightCurrentLine.Checked = set.HighlightCurrentLine;
            chkLineWrapping.Checked = set.LineWrapping;
            chkSmartIndentation.Checked = set.SmartIndentation;
            chkAutocompletion.Checked = set.Autocompletion;
            chkLineCopy.Checked = set.LineCopy;
            // CaretWidth is stored as pixels - 1.
            SetNumber(numCaretWidth, set.CaretWidth + 1);
            SetNumber(numCaretBlinkRate, set.CaretBlinkRate);
            // Any IndentType other than 0 selects the second item. For example, a stored 2 shows
            // as index 1 and is written back as 1 by SaveValues.
            cmbIndentType.SelectedIndex = (set.IndentType == 0) ? 0 : 1;
            SetNumber(numIndentWidth, set.IndentWidth);
            cmbFoldingType.SelectedItem = set.FoldingType;
            chkLongLineEnabled.Checked = set.LongLineEnabled;
            cmbLongLineType.SelectedIndex = (set.LongLineType == 0) ? 0 : 1;
            longLineColor = set.LongLineColor;
            btnLongLineColor.BackColor = longLineColor;
            SetNumber(numLongLineCol, set.LongLineCol);

            // Files
            SetIndex(cmbDefaultEncoding, set.DefaultEncoding);
            SetIndex(cmbNewDocEnc, set.NewDocEnc);
            SetIndex(cmbDefaultEOLChar, set.DefaultEOLChar);
            SetIndex(cmbNewDocEOL, set.NewDocEOL);
            // The list has to be filled before Text is set. Text is used here and read back by
            // SaveValues, rather than SelectedItem.
            FillLanguages();
            cmbNewDocLangName.Text = set.NewDocLangName;
            chkNewLineEOF.Checked = set.NewLineEOF;
            chkConsistLineEndings.Checked = set.ConsistLineEndings;
            chkStripTrailingSpace.Checked = set.StripTrailingSpace;
            chkReplaceTabsWSpaces.Checked = set.ReplaceTabsWSpaces;

            // Build & Projects
            chkCompFinishBeep.Checked = set.CompFinishBeep;
            chkCompErrBeep.Checked = set.CompErrBeep;
            txtProjectPath.Text = set.ProjectPath;
            txtDeveloper.Text = set.Developer;
            txtCompany.Text = set.Company;
            txtInitialVersion.Text = set.InitialVersion;
            chkSaveAllProFiles.Checked = set.SaveAllProFiles;
        }

        private void SaveValues()
        {
            Properties.Settings set = Properties.Settings.Default;

            // General
            set.LoadPrevSession = chkLoadPrevSession.Checked;
            set.LoadNewDoc = chkLoadNewDoc.Checked;
            set.CheckUpdatesOnStart = chkCheckUpdatesOnStart.Checked;
            set.PreserveWinPos = chkPreserveWinPos.Checked;
            set.PreserveWinSize = chkPreserveWinSize.Checked;
            set.AutoSwitchMsgWin = chkAutoSwitchMsgWin.Checked;
            // Trimming runs before RecentFileListLen changes, and it compares the current list
            // against the new length taken from the box.
            TrimRecentFiles((int)numRecentFileListLen.Value);
            set.RecentFileListLen = (int)numRecentFileListLen.Value;
            set.DateTimeFormat = txtDateTimeFormat.Text;
            set.Terminal = txtTerminal.Text;
            set.Browser = txtBrowser.Text;

            // Interface
            set.ToolbarVisible = chkToolbarVisible.Checked;
            set.ToolbarIconSize = cmbToolbarIconSize.SelectedIndex;
            set.ShowTabs = chkShowTabs.Checked;
            set.NewTabPlace = cmbNewTabPlace.SelectedIndex;
            set.SwapMainLayout = chkSwapMainLayout.Checked;
            set.ShowDocMan = chkShowDocMan.Checked;
            set.ShowMsgWin = chkShowMsgWin.Checked;

            // Editor
            set.EditorFont = editorFont;
            set.EditorFontColor = editorFontColor;
            set.LineNumbers = chkLineNumbers.Checked;
            set.HighlightCurrentLine = chkHighlightCurrentLine.Checked;
            set.LineWrapping = chkLineWrapping.Checked;
            set.SmartIndentation = chkSmartIndentation.Checked;
            set.Autocompletion = chkAutocompletion.Checked;
            set.LineCopy = chkLineCopy.Checked;
            // Undoes the +1 from LoadValues, so a box showing 1 stores 0.
            set.CaretWidth = (int)numCaretWidth.Value - 1;
            set.CaretBlinkRate = (int)numCaretBlinkRate.Value;
            set.IndentType = cmbIndentType.SelectedIndex;
            set.IndentWidth = (int)numIndentWidth.Value;
            // If no item is selected, the stored FoldingType is kept rather than being replaced by
            // null.
            if (cmbFoldingType.SelectedItem != null)
            {
                set.FoldingType = cmbFoldingType.SelectedItem.ToString();
            }
            set.LongLineEnabled = chkLongLineEnabled.Checked;
            set.LongLineType = cmbLongLineType.SelectedIndex;
            set.LongLineColor = longLineColor;
            set.LongLineCol = (int)numLongLineCol.Value;

            // Files
            set.DefaultEncoding = cmbDefaultEncoding.SelectedIndex;
            set.NewDocEnc = cmbNewDocEnc.SelectedIndex;
            set.DefaultEOLChar = cmbDefaultEOLChar.SelectedIndex;
            set.NewDocEOL = cmbNewDocEOL.SelectedIndex;
            // Whatever text is in the box is stored, even a name that isn't among the
            // languages.xml entries.
            set.NewDocLangName = cmbNewDocLangName.Text;
            set.NewLineEOF = chkNewLineEOF.Checked;
            set.ConsistLineEndings = chkConsistLineEndings.Checked;
            set.StripTrailingSpace = chkStripTrailingSpace.Checked;
            set.ReplaceTabsWSpaces = chkReplaceTabsWSpaces.Checked;

            // Build & Projects
            set.CompFinishBeep = chkCompFinishBeep.Checked;
            set.CompErrBeep = chkCompErrBeep.Checked;
            set.ProjectPath = txtProjectPath.Text;
            set.Developer = txtDeveloper.Text;
            set.Company = txtCompany.Text;
            set.InitialVersion = txtInitialVersion.Text;
            set.SaveAllProFiles = chkSaveAllProFiles.Checked;
        }

        /// <summary>
        /// frmMain's recent list assumes it holds at most RecentFileListLen entries. When the
        /// length shrinks, the newest entries are kept in a fresh collection and the menu is
        /// cleared; ApplySettings then rebuilds the menu from that collection.
        /// </summary>
        private void TrimRecentFiles(int len)
        {
            // With no main, or a list already short enough, nothing changes. A len of 0 with a
            // non-empty list keeps no entries.
            if (main == null || main.recentFiles.Count <= len)
            {
                return;
            }

            StringCollection kept = new StringCollection();
            // Copies the last len entries. For example, 10 entries and len 6 give i = 4..9, which
            // keeps the entries at indices 4 to 9.
            for (int i = main.recentFiles.Count - len; i < main.recentFiles.Count; i++)
            {
                kept.Add(main.recentFiles[i]);
            }
            // kept is assigned after the clear, so RecentFiles ends up holding exactly those
            // entries.
            main.ClearRecentFilesList();
            Properties.Settings.Default.RecentFiles = kept;
        }

        private static void SetNumber(NumericUpDown box, int value)
        {
            // Clamps in decimal. With Minimum 1, a stored -3 shows as 1, and a value above Maximum
            // shows as Maximum.
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private static void SetIndex(ComboBox box, int index)
        {
            // An out-of-range stored index, such as -1 or one equal to Items.Count, falls back to
            // the first item. Selecting an invalid index directly would throw.
            box.SelectedIndex = (index >= 0 && index < box.Items.Count) ? index : 0;
        }

        /// <summary>
        /// The language names come from the roaming languages.xml, the file new documents take
        /// their language from.
        /// </summary>
        private void FillLanguages()
        {
            // Cleared first because LoadValues calls this on every showing, and the names would
            // otherwise pile up.
            cmbNewDocLangName.Items.Clear();
            // Resolves to EMPU\config\languages.xml under the user's roaming application data
            // folder. If the file is missing, the list stays empty.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "languages.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                // "//Language" matches Language elements at any depth. An element without a Name
                // attribute adds an empty string.
                foreach (XmlElement lang in doc.SelectNodes("//Language"))
                {
                    cmbNewDocLangName.Items.Add(lang.GetAttribute("Name"));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The controls go into Settings.Default first and are then persisted. applied is set
            // before Close so that it is already true when frmMain's closing handler runs.
            SaveValues();
            Properties.Settings.Default.Save();
            applied = true;
            this.Close();
        }

        private void btnClearRecent_Click(object sender, EventArgs e)
        {
            if (main != null)
            {
                // Acts at once, whether or not the dialog is later confirmed with OK.
                main.ClearRecentFilesList();
            }
        }

        private void btnTerminal_Click(object sender, EventArgs e)
        {
            BrowseProgram(txtTerminal);
        }

        private void btnBrowser_Click(object sender, EventArgs e)
        {
            BrowseProgram(txtBrowser);
        }

        private void BrowseProgram(TextBox box)
        {
            // A cancelled dialog leaves the text box unchanged.
            if (openProgramDialog.ShowDialog() == DialogResult.OK)
            {
                box.Text = openProgramDialog.FileName;
            }
        }

        private void btnProjectPath_Click(object sender, EventArgs e)
        {
            // Opens the folder browser at the path currently typed.
            folderBrowserDialog.SelectedPath = txtProjectPath.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtProjectPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnEditorFont_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the pending font, so a cancel leaves editorFont as it was.
            fontDialog.Font = editorFont;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                editorFont = fontDialog.Font;
                btnEditorFont.Text = editorFont.Name + ", " + editorFont.SizeInPoints + " pt";
            }
        }

        private void btnEditorFontColor_Click(object sender, EventArgs e)
        {
            // The returned colour replaces the pending one. After a cancel it is the same colour.
            editorFontColor = PickColor(btnEditorFontColor, editorFontColor);
        }

        private void btnLongLineColor_Click(object sender, EventArgs e)
        {
            longLineColor = PickColor(btnLongLineColor, longLineColor);
        }

        /// <summary>
        /// Returns the chosen colour, or the given one if the dialog is cancelled, and shows it
        /// as the button's background.
        /// </summary>
        private Color PickColor(Button button, Color color)
        {
            colorDialog.Color = color;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                color = colorDialog.Color;
            }
            // Set even after a cancel, which just reapplies the same colour to the button.
            button.BackColor = color;
            return color;
        }
    }
}
