namespace EMPU
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.pageGeneral = new System.Windows.Forms.TabPage();
            this.tableGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.chkLoadPrevSession = new System.Windows.Forms.CheckBox();
            this.chkLoadNewDoc = new System.Windows.Forms.CheckBox();
            this.chkCheckUpdatesOnStart = new System.Windows.Forms.CheckBox();
            this.chkPreserveWinPos = new System.Windows.Forms.CheckBox();
            this.chkPreserveWinSize = new System.Windows.Forms.CheckBox();
            this.chkAutoSwitchMsgWin = new System.Windows.Forms.CheckBox();
            this.lblRecentFileListLen = new System.Windows.Forms.Label();
            this.numRecentFileListLen = new System.Windows.Forms.NumericUpDown();
            this.btnClearRecent = new System.Windows.Forms.Button();
            this.lblDateTimeFormat = new System.Windows.Forms.Label();
            this.txtDateTimeFormat = new System.Windows.Forms.TextBox();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.txtTerminal = new System.Windows.Forms.TextBox();
            this.btnTerminal = new System.Windows.Forms.Button();
            this.lblBrowser = new System.Windows.Forms.Label();
            this.txtBrowser = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.pageInterface = new System.Windows.Forms.TabPage();
            this.tableInterface = new System.Windows.Forms.TableLayoutPanel();
            this.chkToolbarVisible = new System.Windows.Forms.CheckBox();
            this.lblToolbarIconSize = new System.Windows.Forms.Label();
            this.cmbToolbarIconSize = new System.Windows.Forms.ComboBox();
            this.chkShowTabs = new System.Windows.Forms.CheckBox();
            this.lblNewTabPlace = new System.Windows.Forms.Label();
            this.cmbNewTabPlace = new System.Windows.Forms.ComboBox();
            this.chkSwapMainLayout = new System.Windows.Forms.CheckBox();
            this.chkShowDocMan = new System.Windows.Forms.CheckBox();
            this.chkShowMsgWin = new System.Windows.Forms.CheckBox();
            this.pageEditor = new System.Windows.Forms.TabPage();
            this.tableEditor = new System.Windows.Forms.TableLayoutPanel();
            this.lblEditorFont = new System.Windows.Forms.Label();
            this.btnEditorFont = new System.Windows.Forms.Button();
            this.lblEditorFontColor = new System.Windows.Forms.Label();
            this.btnEditorFontColor = new System.Windows.Forms.Button();
            this.chkLineNumbers = new System.Windows.Forms.CheckBox();
            this.chkHighlightCurrentLine = new System.Windows.Forms.CheckBox();
            this.chkLineWrapping = new System.Windows.Forms.CheckBox();
            this.chkSmartIndentation = new System.Windows.Forms.CheckBox();
            this.chkAutocompletion = new System.Windows.Forms.CheckBox();
            this.chkLineCopy = new System.Windows.Forms.CheckBox();
            this.lblCaretWidth = new System.Windows.Forms.Label();
            this.numCaretWidth = new System.Windows.Forms.NumericUpDown();
            this.lblCaretBlinkRate = new System.Windows.Forms.Label();
            this.numCaretBlinkRate = new System.Windows.Forms.NumericUpDown();
            this.lblIndentType = new System.Windows.Forms.Label();
            this.cmbIndentType = new System.Windows.Forms.ComboBox();
            this.lblIndentWidth = new System.Windows.Forms.Label();
            this.numIndentWidth = new System.Windows.Forms.NumericUpDown();
            this.lblFoldingType = new System.Windows.Forms.Label();
            this.cmbFoldingType = new System.Windows.Forms.ComboBox();
            this.chkLongLineEnabled = new System.Windows.Forms.CheckBox();
            this.lblLongLineType = new System.Windows.Forms.Label();
            this.cmbLongLineType = new System.Windows.Forms.ComboBox();
            this.lblLongLineColor = new System.Windows.Forms.Label();
            this.btnLongLineColor = new System.Windows.Forms.Button();
            this.lblLongLineCol = new System.Windows.Forms.Label();
            this.numLongLineCol = new System.Windows.Forms.NumericUpDown();
            this.pageFiles = new System.Windows.Forms.TabPage();
            this.tableFiles = new System.Windows.Forms.TableLayoutPanel();
            this.lblDefaultEncoding = new System.Windows.Forms.Label();
            this.cmbDefaultEncoding = new System.Windows.Forms.ComboBox();
            this.lblNewDocEnc = new System.Windows.Forms.Label();
            this.cmbNewDocEnc = new System.Windows.Forms.ComboBox();
            this.lblDefaultEOLChar = new System.Windows.Forms.Label();
            this.cmbDefaultEOLChar = new System.Windows.Forms.ComboBox();
            this.lblNewDocEOL = new System.Windows.Forms.Label();
            this.cmbNewDocEOL = new System.Windows.Forms.ComboBox();
            this.lblNewDocLangName = new System.Windows.Forms.Label();
            this.cmbNewDocLangName = new System.Windows.Forms.ComboBox();
            this.chkNewLineEOF = new System.Windows.Forms.CheckBox();
            this.chkConsistLineEndings = new System.Windows.Forms.CheckBox();
            this.chkStripTrailingSpace = new System.Windows.Forms.CheckBox();
            this.chkReplaceTabsWSpaces = new System.Windows.Forms.CheckBox();
            this.pageBuild = new System.Windows.Forms.TabPage();
            this.tableBuild = new System.Windows.Forms.TableLayoutPanel();
            this.chkCompFinishBeep = new System.Windows.Forms.CheckBox();
            this.chkCompErrBeep = new System.Windows.Forms.CheckBox();
            this.lblProjectPath = new System.Windows.Forms.Label();
            this.txtProjectPath = new System.Windows.Forms.TextBox();
            this.btnProjectPath = new System.Windows.Forms.Button();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.txtDeveloper = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblInitialVersion = new System.Windows.Forms.Label();
            this.txtInitialVersion = new System.Windows.Forms.TextBox();
            this.chkSaveAllProFiles = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openProgramDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabSettings.SuspendLayout();
            this.pageGeneral.SuspendLayout();
            this.tableGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentFileListLen)).BeginInit();
            this.pageInterface.SuspendLayout();
            this.tableInterface.SuspendLayout();
            this.pageEditor.SuspendLayout();
            this.tableEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCaretWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCaretBlinkRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIndentWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLongLineCol)).BeginInit();
            this.pageFiles.SuspendLayout();
            this.tableFiles.SuspendLayout();
            this.pageBuild.SuspendLayout();
            this.tableBuild.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.pageGeneral);
            this.tabSettings.Controls.Add(this.pageInterface);
            this.tabSettings.Controls.Add(this.pageEditor);
            this.tabSettings.Controls.Add(this.pageFiles);
            this.tabSettings.Controls.Add(this.pageBuild);
            this.tabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSettings.Location = new System.Drawing.Point(12, 12);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(516, 521);
            this.tabSettings.TabIndex = 0;
            // 
            // pageGeneral
            // 
            this.pageGeneral.Controls.Add(this.tableGeneral);
            this.pageGeneral.Location = new System.Drawing.Point(4, 24);
            this.pageGeneral.Name = "pageGeneral";
            this.pageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.pageGeneral.Size = new System.Drawing.Size(508, 493);
            this.pageGeneral.TabIndex = 0;
            this.pageGeneral.Text = "General";
            this.pageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableGeneral
            // 
            this.tableGeneral.Controls.Add(this.chkLoadPrevSession, 0, 0);
            this.tableGeneral.Controls.Add(this.chkLoadNewDoc, 0, 1);
            this.tableGeneral.Controls.Add(this.chkCheckUpdatesOnStart, 0, 2);
            this.tableGeneral.Controls.Add(this.chkPreserveWinPos, 0, 3);
            this.tableGeneral.Controls.Add(this.chkPreserveWinSize, 0, 4);
            this.tableGeneral.Controls.Add(this.chkAutoSwitchMsgWin, 0, 5);
            this.tableGeneral.Controls.Add(this.lblRecentFileListLen, 0, 6);
            this.tableGeneral.Controls.Add(this.numRecentFileListLen, 1, 6);
            this.tableGeneral.Controls.Add(this.btnClearRecent, 2, 6);
            this.tableGeneral.Controls.Add(this.lblDateTimeFormat, 0, 7);
            this.tableGeneral.Controls.Add(this.txtDateTimeFormat, 1, 7);
            this.tableGeneral.Controls.Add(this.lblTerminal, 0, 8);
            this.tableGeneral.Controls.Add(this.txtTerminal, 1, 8);
            this.tableGeneral.Controls.Add(this.btnTerminal, 2, 8);
            this.tableGeneral.Controls.Add(this.lblBrowser, 0, 9);
            this.tableGeneral.Controls.Add(this.txtBrowser, 1, 9);
            this.tableGeneral.Controls.Add(this.btnBrowser, 2, 9);
            this.tableGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableGeneral.AutoScroll = true;
            this.tableGeneral.ColumnCount = 3;
            this.tableGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGeneral.Location = new System.Drawing.Point(3, 3);
            this.tableGeneral.Name = "tableGeneral";
            this.tableGeneral.Padding = new System.Windows.Forms.Padding(6);
            this.tableGeneral.RowCount = 11;
            this.tableGeneral.Size = new System.Drawing.Size(502, 487);
            this.tableGeneral.TabIndex = 0;
            // 
            // chkLoadPrevSession
            // 
            this.tableGeneral.SetColumnSpan(this.chkLoadPrevSession, 3);
            this.chkLoadPrevSession.AutoSize = true;
            this.chkLoadPrevSession.Name = "chkLoadPrevSession";
            this.chkLoadPrevSession.Size = new System.Drawing.Size(252, 19);
            this.chkLoadPrevSession.TabIndex = 1;
            this.chkLoadPrevSession.Text = "Load the previous session at startup";
            this.chkLoadPrevSession.UseVisualStyleBackColor = true;
            // 
            // chkLoadNewDoc
            // 
            this.tableGeneral.SetColumnSpan(this.chkLoadNewDoc, 3);
            this.chkLoadNewDoc.AutoSize = true;
            this.chkLoadNewDoc.Name = "chkLoadNewDoc";
            this.chkLoadNewDoc.Size = new System.Drawing.Size(210, 19);
            this.chkLoadNewDoc.TabIndex = 2;
            this.chkLoadNewDoc.Text = "Open a new document at startup";
            this.chkLoadNewDoc.UseVisualStyleBackColor = true;
            // 
            // chkCheckUpdatesOnStart
            // 
            this.tableGeneral.SetColumnSpan(this.chkCheckUpdatesOnStart, 3);
            this.chkCheckUpdatesOnStart.AutoSize = true;
            this.chkCheckUpdatesOnStart.Name = "chkCheckUpdatesOnStart";
            this.chkCheckUpdatesOnStart.Size = new System.Drawing.Size(196, 19);
            this.chkCheckUpdatesOnStart.TabIndex = 3;
            this.chkCheckUpdatesOnStart.Text = "Check for updates at startup";
            this.chkCheckUpdatesOnStart.UseVisualStyleBackColor = true;
            // 
            // chkPreserveWinPos
            // 
            this.tableGeneral.SetColumnSpan(this.chkPreserveWinPos, 3);
            this.chkPreserveWinPos.AutoSize = true;
            this.chkPreserveWinPos.Name = "chkPreserveWinPos";
            this.chkPreserveWinPos.Size = new System.Drawing.Size(196, 19);
            this.chkPreserveWinPos.TabIndex = 4;
            this.chkPreserveWinPos.Text = "Remember the window position";
            this.chkPreserveWinPos.UseVisualStyleBackColor = true;
            // 
            // chkPreserveWinSize
            // 
            this.tableGeneral.SetColumnSpan(this.chkPreserveWinSize, 3);
            this.chkPreserveWinSize.AutoSize = true;
            this.chkPreserveWinSize.Name = "chkPreserveWinSize";
            this.chkPreserveWinSize.Size = new System.Drawing.Size(168, 19);
            this.chkPreserveWinSize.TabIndex = 5;
            this.chkPreserveWinSize.Text = "Remember the window size";
            this.chkPreserveWinSize.UseVisualStyleBackColor = true;
            // 
            // chkAutoSwitchMsgWin
            // 
            this.tableGeneral.SetColumnSpan(this.chkAutoSwitchMsgWin, 3);
            this.chkAutoSwitchMsgWin.AutoSize = true;
            this.chkAutoSwitchMsgWin.Name = "chkAutoSwitchMsgWin";
            this.chkAutoSwitchMsgWin.Size = new System.Drawing.Size(273, 19);
            this.chkAutoSwitchMsgWin.TabIndex = 6;
            this.chkAutoSwitchMsgWin.Text = "Switch the message window to new output";
            this.chkAutoSwitchMsgWin.UseVisualStyleBackColor = true;
            // 
            // lblRecentFileListLen
            // 
            this.lblRecentFileListLen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRecentFileListLen.AutoSize = true;
            this.lblRecentFileListLen.Name = "lblRecentFileListLen";
            this.lblRecentFileListLen.Size = new System.Drawing.Size(120, 15);
            this.lblRecentFileListLen.TabIndex = 7;
            this.lblRecentFileListLen.Text = "Recent files listed:";
            // 
            // numRecentFileListLen
            // 
            this.numRecentFileListLen.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numRecentFileListLen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRecentFileListLen.Name = "numRecentFileListLen";
            this.numRecentFileListLen.Size = new System.Drawing.Size(80, 23);
            this.numRecentFileListLen.TabIndex = 8;
            // 
            // btnClearRecent
            // 
            this.btnClearRecent.AutoSize = true;
            this.btnClearRecent.Name = "btnClearRecent";
            this.btnClearRecent.Size = new System.Drawing.Size(90, 25);
            this.btnClearRecent.TabIndex = 9;
            this.btnClearRecent.Text = "C&lear Recent List";
            this.btnClearRecent.UseVisualStyleBackColor = true;
            this.btnClearRecent.Click += new System.EventHandler(this.btnClearRecent_Click);
            // 
            // lblDateTimeFormat
            // 
            this.lblDateTimeFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDateTimeFormat.AutoSize = true;
            this.lblDateTimeFormat.Name = "lblDateTimeFormat";
            this.lblDateTimeFormat.Size = new System.Drawing.Size(102, 15);
            this.lblDateTimeFormat.TabIndex = 10;
            this.lblDateTimeFormat.Text = "Date/time format:";
            // 
            // txtDateTimeFormat
            // 
            this.txtDateTimeFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDateTimeFormat.Name = "txtDateTimeFormat";
            this.txtDateTimeFormat.Size = new System.Drawing.Size(250, 23);
            this.txtDateTimeFormat.TabIndex = 11;
            // 
            // lblTerminal
            // 
            this.lblTerminal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(54, 15);
            this.lblTerminal.TabIndex = 12;
            this.lblTerminal.Text = "Terminal:";
            // 
            // txtTerminal
            // 
            this.txtTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTerminal.Name = "txtTerminal";
            this.txtTerminal.Size = new System.Drawing.Size(250, 23);
            this.txtTerminal.TabIndex = 13;
            // 
            // btnTerminal
            // 
            this.btnTerminal.AutoSize = true;
            this.btnTerminal.Name = "btnTerminal";
            this.btnTerminal.Size = new System.Drawing.Size(90, 25);
            this.btnTerminal.TabIndex = 14;
            this.btnTerminal.Text = "Browse...";
            this.btnTerminal.UseVisualStyleBackColor = true;
            this.btnTerminal.Click += new System.EventHandler(this.btnTerminal_Click);
            // 
            // lblBrowser
            // 
            this.lblBrowser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBrowser.AutoSize = true;
            this.lblBrowser.Name = "lblBrowser";
            this.lblBrowser.Size = new System.Drawing.Size(48, 15);
            this.lblBrowser.TabIndex = 15;
            this.lblBrowser.Text = "Browser:";
            // 
            // txtBrowser
            // 
            this.txtBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBrowser.Name = "txtBrowser";
            this.txtBrowser.Size = new System.Drawing.Size(250, 23);
            this.txtBrowser.TabIndex = 16;
            // 
            // btnBrowser
            // 
            this.btnBrowser.AutoSize = true;
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(90, 25);
            this.btnBrowser.TabIndex = 17;
            this.btnBrowser.Text = "Browse...";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // pageInterface
            // 
            this.pageInterface.Controls.Add(this.tableInterface);
            this.pageInterface.Location = new System.Drawing.Point(4, 24);
            this.pageInterface.Name = "pageInterface";
            this.pageInterface.Padding = new System.Windows.Forms.Padding(3);
            this.pageInterface.Size = new System.Drawing.Size(508, 493);
            this.pageInterface.TabIndex = 1;
            this.pageInterface.Text = "Interface";
            this.pageInterface.UseVisualStyleBackColor = true;
            // 
            // tableInterface
            // 
            this.tableInterface.Controls.Add(this.chkToolbarVisible, 0, 0);
            this.tableInterface.Controls.Add(this.lblToolbarIconSize, 0, 1);
            this.tableInterface.Controls.Add(this.cmbToolbarIconSize, 1, 1);
            this.tableInterface.Controls.Add(this.chkShowTabs, 0, 2);
            this.tableInterface.Controls.Add(this.lblNewTabPlace, 0, 3);
            this.tableInterface.Controls.Add(this.cmbNewTabPlace, 1, 3);
            this.tableInterface.Controls.Add(this.chkSwapMainLayout, 0, 4);
            this.tableInterface.Controls.Add(this.chkShowDocMan, 0, 5);
            this.tableInterface.Controls.Add(this.chkShowMsgWin, 0, 6);
            this.tableInterface.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableInterface.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableInterface.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableInterface.AutoScroll = true;
            this.tableInterface.ColumnCount = 3;
            this.tableInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableInterface.Location = new System.Drawing.Point(3, 3);
            this.tableInterface.Name = "tableInterface";
            this.tableInterface.Padding = new System.Windows.Forms.Padding(6);
            this.tableInterface.RowCount = 8;
            this.tableInterface.Size = new System.Drawing.Size(502, 487);
            this.tableInterface.TabIndex = 0;
            // 
            // chkToolbarVisible
            // 
            this.tableInterface.SetColumnSpan(this.chkToolbarVisible, 3);
            this.chkToolbarVisible.AutoSize = true;
            this.chkToolbarVisible.Name = "chkToolbarVisible";
            this.chkToolbarVisible.Size = new System.Drawing.Size(112, 19);
            this.chkToolbarVisible.TabIndex = 18;
            this.chkToolbarVisible.Text = "Show the toolbar";
            this.chkToolbarVisible.UseVisualStyleBackColor = true;
            // 
            // lblToolbarIconSize
            // 
            this.lblToolbarIconSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblToolbarIconSize.AutoSize = true;
            this.lblToolbarIconSize.Name = "lblToolbarIconSize";
            this.lblToolbarIconSize.Size = new System.Drawing.Size(120, 15);
            this.lblToolbarIconSize.TabIndex = 19;
            this.lblToolbarIconSize.Text = "Toolbar button size:";
            // 
            // cmbToolbarIconSize
            // 
            this.cmbToolbarIconSize.Items.AddRange(new object[] {
            "Small (20 px)",
            "Medium (24 px)",
            "Large (28 px)"});
            this.cmbToolbarIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToolbarIconSize.FormattingEnabled = true;
            this.cmbToolbarIconSize.Name = "cmbToolbarIconSize";
            this.cmbToolbarIconSize.Size = new System.Drawing.Size(220, 23);
            this.cmbToolbarIconSize.TabIndex = 20;
            // 
            // chkShowTabs
            // 
            this.tableInterface.SetColumnSpan(this.chkShowTabs, 3);
            this.chkShowTabs.AutoSize = true;
            this.chkShowTabs.Name = "chkShowTabs";
            this.chkShowTabs.Size = new System.Drawing.Size(154, 19);
            this.chkShowTabs.TabIndex = 21;
            this.chkShowTabs.Text = "Show the document tabs";
            this.chkShowTabs.UseVisualStyleBackColor = true;
            // 
            // lblNewTabPlace
            // 
            this.lblNewTabPlace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewTabPlace.AutoSize = true;
            this.lblNewTabPlace.Name = "lblNewTabPlace";
            this.lblNewTabPlace.Size = new System.Drawing.Size(90, 15);
            this.lblNewTabPlace.TabIndex = 22;
            this.lblNewTabPlace.Text = "Place new tabs:";
            // 
            // cmbNewTabPlace
            // 
            this.cmbNewTabPlace.Items.AddRange(new object[] {
            "First",
            "Last",
            "Next to the current tab"});
            this.cmbNewTabPlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewTabPlace.FormattingEnabled = true;
            this.cmbNewTabPlace.Name = "cmbNewTabPlace";
            this.cmbNewTabPlace.Size = new System.Drawing.Size(220, 23);
            this.cmbNewTabPlace.TabIndex = 23;
            // 
            // chkSwapMainLayout
            // 
            this.tableInterface.SetColumnSpan(this.chkSwapMainLayout, 3);
            this.chkSwapMainLayout.AutoSize = true;
            this.chkSwapMainLayout.Name = "chkSwapMainLayout";
            this.chkSwapMainLayout.Size = new System.Drawing.Size(238, 19);
            this.chkSwapMainLayout.TabIndex = 24;
            this.chkSwapMainLayout.Text = "Put the project window on the left";
            this.chkSwapMainLayout.UseVisualStyleBackColor = true;
            // 
            // chkShowDocMan
            // 
            this.tableInterface.SetColumnSpan(this.chkShowDocMan, 3);
            this.chkShowDocMan.AutoSize = true;
            this.chkShowDocMan.Name = "chkShowDocMan";
            this.chkShowDocMan.Size = new System.Drawing.Size(161, 19);
            this.chkShowDocMan.TabIndex = 25;
            this.chkShowDocMan.Text = "Show the project window";
            this.chkShowDocMan.UseVisualStyleBackColor = true;
            // 
            // chkShowMsgWin
            // 
            this.tableInterface.SetColumnSpan(this.chkShowMsgWin, 3);
            this.chkShowMsgWin.AutoSize = true;
            this.chkShowMsgWin.Name = "chkShowMsgWin";
            this.chkShowMsgWin.Size = new System.Drawing.Size(161, 19);
            this.chkShowMsgWin.TabIndex = 26;
            this.chkShowMsgWin.Text = "Show the message window";
            this.chkShowMsgWin.UseVisualStyleBackColor = true;
            // 
            // pageEditor
            // 
            this.pageEditor.Controls.Add(this.tableEditor);
            this.pageEditor.Location = new System.Drawing.Point(4, 24);
            this.pageEditor.Name = "pageEditor";
            this.pageEditor.Padding = new System.Windows.Forms.Padding(3);
            this.pageEditor.Size = new System.Drawing.Size(508, 493);
            this.pageEditor.TabIndex = 2;
            this.pageEditor.Text = "Editor";
            this.pageEditor.UseVisualStyleBackColor = true;
            // 
            // tableEditor
            // 
            this.tableEditor.Controls.Add(this.lblEditorFont, 0, 0);
            this.tableEditor.Controls.Add(this.btnEditorFont, 1, 0);
            this.tableEditor.Controls.Add(this.lblEditorFontColor, 0, 1);
            this.tableEditor.Controls.Add(this.btnEditorFontColor, 1, 1);
            this.tableEditor.Controls.Add(this.chkLineNumbers, 0, 2);
            this.tableEditor.Controls.Add(this.chkHighlightCurrentLine, 0, 3);
            this.tableEditor.Controls.Add(this.chkLineWrapping, 0, 4);
            this.tableEditor.Controls.Add(this.chkSmartIndentation, 0, 5);
            this.tableEditor.Controls.Add(this.chkAutocompletion, 0, 6);
            this.tableEditor.Controls.Add(this.chkLineCopy, 0, 7);
            this.tableEditor.Controls.Add(this.lblCaretWidth, 0, 8);
            this.tableEditor.Controls.Add(this.numCaretWidth, 1, 8);
            this.tableEditor.Controls.Add(this.lblCaretBlinkRate, 0, 9);
            this.tableEditor.Controls.Add(this.numCaretBlinkRate, 1, 9);
            this.tableEditor.Controls.Add(this.lblIndentType, 0, 10);
            this.tableEditor.Controls.Add(this.cmbIndentType, 1, 10);
            this.tableEditor.Controls.Add(this.lblIndentWidth, 0, 11);
            this.tableEditor.Controls.Add(this.numIndentWidth, 1, 11);
            this.tableEditor.Controls.Add(this.lblFoldingType, 0, 12);
            this.tableEditor.Controls.Add(this.cmbFoldingType, 1, 12);
            this.tableEditor.Controls.Add(this.chkLongLineEnabled, 0, 13);
            this.tableEditor.Controls.Add(this.lblLongLineType, 0, 14);
            this.tableEditor.Controls.Add(this.cmbLongLineType, 1, 14);
            this.tableEditor.Controls.Add(this.lblLongLineColor, 0, 15);
            this.tableEditor.Controls.Add(this.btnLongLineColor, 1, 15);
            this.tableEditor.Controls.Add(this.lblLongLineCol, 0, 16);
            this.tableEditor.Controls.Add(this.numLongLineCol, 1, 16);
            this.tableEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableEditor.AutoScroll = true;
            this.tableEditor.ColumnCount = 3;
            this.tableEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableEditor.Location = new System.Drawing.Point(3, 3);
            this.tableEditor.Name = "tableEditor";
            this.tableEditor.Padding = new System.Windows.Forms.Padding(6);
            this.tableEditor.RowCount = 18;
            this.tableEditor.Size = new System.Drawing.Size(502, 487);
            this.tableEditor.TabIndex = 0;
            // 
            // lblEditorFont
            // 
            this.lblEditorFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEditorFont.AutoSize = true;
            this.lblEditorFont.Name = "lblEditorFont";
            this.lblEditorFont.Size = new System.Drawing.Size(30, 15);
            this.lblEditorFont.TabIndex = 27;
            this.lblEditorFont.Text = "Font:";
            // 
            // btnEditorFont
            // 
            this.btnEditorFont.AutoSize = true;
            this.btnEditorFont.Name = "btnEditorFont";
            this.btnEditorFont.Size = new System.Drawing.Size(90, 25);
            this.btnEditorFont.TabIndex = 28;
            this.btnEditorFont.Text = "Font";
            this.btnEditorFont.UseVisualStyleBackColor = true;
            this.btnEditorFont.Click += new System.EventHandler(this.btnEditorFont_Click);
            // 
            // lblEditorFontColor
            // 
            this.lblEditorFontColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEditorFontColor.AutoSize = true;
            this.lblEditorFontColor.Name = "lblEditorFontColor";
            this.lblEditorFontColor.Size = new System.Drawing.Size(72, 15);
            this.lblEditorFontColor.TabIndex = 29;
            this.lblEditorFontColor.Text = "Text colour:";
            // 
            // btnEditorFontColor
            // 
            this.btnEditorFontColor.Name = "btnEditorFontColor";
            this.btnEditorFontColor.Size = new System.Drawing.Size(80, 23);
            this.btnEditorFontColor.TabIndex = 30;
            this.btnEditorFontColor.UseVisualStyleBackColor = false;
            this.btnEditorFontColor.Click += new System.EventHandler(this.btnEditorFontColor_Click);
            // 
            // chkLineNumbers
            // 
            this.tableEditor.SetColumnSpan(this.chkLineNumbers, 3);
            this.chkLineNumbers.AutoSize = true;
            this.chkLineNumbers.Name = "chkLineNumbers";
            this.chkLineNumbers.Size = new System.Drawing.Size(119, 19);
            this.chkLineNumbers.TabIndex = 31;
            this.chkLineNumbers.Text = "Show line numbers";
            this.chkLineNumbers.UseVisualStyleBackColor = true;
            // 
            // chkHighlightCurrentLine
            // 
            this.tableEditor.SetColumnSpan(this.chkHighlightCurrentLine, 3);
            this.chkHighlightCurrentLine.AutoSize = true;
            this.chkHighlightCurrentLine.Name = "chkHighlightCurrentLine";
            this.chkHighlightCurrentLine.Size = new System.Drawing.Size(182, 19);
            this.chkHighlightCurrentLine.TabIndex = 32;
            this.chkHighlightCurrentLine.Text = "Highlight the current line";
            this.chkHighlightCurrentLine.UseVisualStyleBackColor = true;
            // 
            // chkLineWrapping
            // 
            this.tableEditor.SetColumnSpan(this.chkLineWrapping, 3);
            this.chkLineWrapping.AutoSize = true;
            this.chkLineWrapping.Name = "chkLineWrapping";
            this.chkLineWrapping.Size = new System.Drawing.Size(105, 19);
            this.chkLineWrapping.TabIndex = 33;
            this.chkLineWrapping.Text = "Wrap long lines";
            this.chkLineWrapping.UseVisualStyleBackColor = true;
            // 
            // chkSmartIndentation
            // 
            this.tableEditor.SetColumnSpan(this.chkSmartIndentation, 3);
            this.chkSmartIndentation.AutoSize = true;
            this.chkSmartIndentation.Name = "chkSmartIndentation";
            this.chkSmartIndentation.Size = new System.Drawing.Size(119, 19);
            this.chkSmartIndentation.TabIndex = 34;
            this.chkSmartIndentation.Text = "Smart indentation";
            this.chkSmartIndentation.UseVisualStyleBackColor = true;
            // 
            // chkAutocompletion
            // 
            this.tableEditor.SetColumnSpan(this.chkAutocompletion, 3);
            this.chkAutocompletion.AutoSize = true;
            this.chkAutocompletion.Name = "chkAutocompletion";
            this.chkAutocompletion.Size = new System.Drawing.Size(98, 19);
            this.chkAutocompletion.TabIndex = 35;
            this.chkAutocompletion.Text = "Autocompletion";
            this.chkAutocompletion.UseVisualStyleBackColor = true;
            // 
            // chkLineCopy
            // 
            this.tableEditor.SetColumnSpan(this.chkLineCopy, 3);
            this.chkLineCopy.AutoSize = true;
            this.chkLineCopy.Name = "chkLineCopy";
            this.chkLineCopy.Size = new System.Drawing.Size(308, 19);
            this.chkLineCopy.TabIndex = 36;
            this.chkLineCopy.Text = "Copy the whole line when nothing is selected";
            this.chkLineCopy.UseVisualStyleBackColor = true;
            // 
            // lblCaretWidth
            // 
            this.lblCaretWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaretWidth.AutoSize = true;
            this.lblCaretWidth.Name = "lblCaretWidth";
            this.lblCaretWidth.Size = new System.Drawing.Size(102, 15);
            this.lblCaretWidth.TabIndex = 37;
            this.lblCaretWidth.Text = "Caret width (px):";
            // 
            // numCaretWidth
            // 
            this.numCaretWidth.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numCaretWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCaretWidth.Name = "numCaretWidth";
            this.numCaretWidth.Size = new System.Drawing.Size(80, 23);
            this.numCaretWidth.TabIndex = 38;
            // 
            // lblCaretBlinkRate
            // 
            this.lblCaretBlinkRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaretBlinkRate.AutoSize = true;
            this.lblCaretBlinkRate.Name = "lblCaretBlinkRate";
            this.lblCaretBlinkRate.Size = new System.Drawing.Size(132, 15);
            this.lblCaretBlinkRate.TabIndex = 39;
            this.lblCaretBlinkRate.Text = "Caret blink rate (ms):";
            // 
            // numCaretBlinkRate
            // 
            this.numCaretBlinkRate.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCaretBlinkRate.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numCaretBlinkRate.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCaretBlinkRate.Name = "numCaretBlinkRate";
            this.numCaretBlinkRate.Size = new System.Drawing.Size(80, 23);
            this.numCaretBlinkRate.TabIndex = 40;
            // 
            // lblIndentType
            // 
            this.lblIndentType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIndentType.AutoSize = true;
            this.lblIndentType.Name = "lblIndentType";
            this.lblIndentType.Size = new System.Drawing.Size(72, 15);
            this.lblIndentType.TabIndex = 41;
            this.lblIndentType.Text = "Indent with:";
            // 
            // cmbIndentType
            // 
            this.cmbIndentType.Items.AddRange(new object[] {
            "Tabs",
            "Spaces"});
            this.cmbIndentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndentType.FormattingEnabled = true;
            this.cmbIndentType.Name = "cmbIndentType";
            this.cmbIndentType.Size = new System.Drawing.Size(220, 23);
            this.cmbIndentType.TabIndex = 42;
            // 
            // lblIndentWidth
            // 
            this.lblIndentWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIndentWidth.AutoSize = true;
            this.lblIndentWidth.Name = "lblIndentWidth";
            this.lblIndentWidth.Size = new System.Drawing.Size(78, 15);
            this.lblIndentWidth.TabIndex = 43;
            this.lblIndentWidth.Text = "Indent width:";
            // 
            // numIndentWidth
            // 
            this.numIndentWidth.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numIndentWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIndentWidth.Name = "numIndentWidth";
            this.numIndentWidth.Size = new System.Drawing.Size(80, 23);
            this.numIndentWidth.TabIndex = 44;
            // 
            // lblFoldingType
            // 
            this.lblFoldingType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFoldingType.AutoSize = true;
            this.lblFoldingType.Name = "lblFoldingType";
            this.lblFoldingType.Size = new System.Drawing.Size(96, 15);
            this.lblFoldingType.TabIndex = 45;
            this.lblFoldingType.Text = "Folding markers:";
            // 
            // cmbFoldingType
            // 
            this.cmbFoldingType.Items.AddRange(new object[] {
            "Arrow",
            "Box Tree",
            "Circle Tree",
            "Simple",
            "None"});
            this.cmbFoldingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFoldingType.FormattingEnabled = true;
            this.cmbFoldingType.Name = "cmbFoldingType";
            this.cmbFoldingType.Size = new System.Drawing.Size(220, 23);
            this.cmbFoldingType.TabIndex = 46;
            // 
            // chkLongLineEnabled
            // 
            this.tableEditor.SetColumnSpan(this.chkLongLineEnabled, 3);
            this.chkLongLineEnabled.AutoSize = true;
            this.chkLongLineEnabled.Name = "chkLongLineEnabled";
            this.chkLongLineEnabled.Size = new System.Drawing.Size(105, 19);
            this.chkLongLineEnabled.TabIndex = 47;
            this.chkLongLineEnabled.Text = "Mark long lines";
            this.chkLongLineEnabled.UseVisualStyleBackColor = true;
            // 
            // lblLongLineType
            // 
            this.lblLongLineType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLongLineType.AutoSize = true;
            this.lblLongLineType.Name = "lblLongLineType";
            this.lblLongLineType.Size = new System.Drawing.Size(90, 15);
            this.lblLongLineType.TabIndex = 48;
            this.lblLongLineType.Text = "Long line mark:";
            // 
            // cmbLongLineType
            // 
            this.cmbLongLineType.Items.AddRange(new object[] {
            "Background",
            "Line"});
            this.cmbLongLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLongLineType.FormattingEnabled = true;
            this.cmbLongLineType.Name = "cmbLongLineType";
            this.cmbLongLineType.Size = new System.Drawing.Size(220, 23);
            this.cmbLongLineType.TabIndex = 49;
            // 
            // lblLongLineColor
            // 
            this.lblLongLineColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLongLineColor.AutoSize = true;
            this.lblLongLineColor.Name = "lblLongLineColor";
            this.lblLongLineColor.Size = new System.Drawing.Size(102, 15);
            this.lblLongLineColor.TabIndex = 50;
            this.lblLongLineColor.Text = "Long line colour:";
            // 
            // btnLongLineColor
            // 
            this.btnLongLineColor.Name = "btnLongLineColor";
            this.btnLongLineColor.Size = new System.Drawing.Size(80, 23);
            this.btnLongLineColor.TabIndex = 51;
            this.btnLongLineColor.UseVisualStyleBackColor = false;
            this.btnLongLineColor.Click += new System.EventHandler(this.btnLongLineColor_Click);
            // 
            // lblLongLineCol
            // 
            this.lblLongLineCol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLongLineCol.AutoSize = true;
            this.lblLongLineCol.Name = "lblLongLineCol";
            this.lblLongLineCol.Size = new System.Drawing.Size(102, 15);
            this.lblLongLineCol.TabIndex = 52;
            this.lblLongLineCol.Text = "Long line column:";
            // 
            // numLongLineCol
            // 
            this.numLongLineCol.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLongLineCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLongLineCol.Name = "numLongLineCol";
            this.numLongLineCol.Size = new System.Drawing.Size(80, 23);
            this.numLongLineCol.TabIndex = 53;
            // 
            // pageFiles
            // 
            this.pageFiles.Controls.Add(this.tableFiles);
            this.pageFiles.Location = new System.Drawing.Point(4, 24);
            this.pageFiles.Name = "pageFiles";
            this.pageFiles.Padding = new System.Windows.Forms.Padding(3);
            this.pageFiles.Size = new System.Drawing.Size(508, 493);
            this.pageFiles.TabIndex = 3;
            this.pageFiles.Text = "Files";
            this.pageFiles.UseVisualStyleBackColor = true;
            // 
            // tableFiles
            // 
            this.tableFiles.Controls.Add(this.lblDefaultEncoding, 0, 0);
            this.tableFiles.Controls.Add(this.cmbDefaultEncoding, 1, 0);
            this.tableFiles.Controls.Add(this.lblNewDocEnc, 0, 1);
            this.tableFiles.Controls.Add(this.cmbNewDocEnc, 1, 1);
            this.tableFiles.Controls.Add(this.lblDefaultEOLChar, 0, 2);
            this.tableFiles.Controls.Add(this.cmbDefaultEOLChar, 1, 2);
            this.tableFiles.Controls.Add(this.lblNewDocEOL, 0, 3);
            this.tableFiles.Controls.Add(this.cmbNewDocEOL, 1, 3);
            this.tableFiles.Controls.Add(this.lblNewDocLangName, 0, 4);
            this.tableFiles.Controls.Add(this.cmbNewDocLangName, 1, 4);
            this.tableFiles.Controls.Add(this.chkNewLineEOF, 0, 5);
            this.tableFiles.Controls.Add(this.chkConsistLineEndings, 0, 6);
            this.tableFiles.Controls.Add(this.chkStripTrailingSpace, 0, 7);
            this.tableFiles.Controls.Add(this.chkReplaceTabsWSpaces, 0, 8);
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableFiles.AutoScroll = true;
            this.tableFiles.ColumnCount = 3;
            this.tableFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableFiles.Location = new System.Drawing.Point(3, 3);
            this.tableFiles.Name = "tableFiles";
            this.tableFiles.Padding = new System.Windows.Forms.Padding(6);
            this.tableFiles.RowCount = 10;
            this.tableFiles.Size = new System.Drawing.Size(502, 487);
            this.tableFiles.TabIndex = 0;
            // 
            // lblDefaultEncoding
            // 
            this.lblDefaultEncoding.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDefaultEncoding.AutoSize = true;
            this.lblDefaultEncoding.Name = "lblDefaultEncoding";
            this.lblDefaultEncoding.Size = new System.Drawing.Size(150, 15);
            this.lblDefaultEncoding.TabIndex = 54;
            this.lblDefaultEncoding.Text = "Encoding of opened files:";
            // 
            // cmbDefaultEncoding
            // 
            this.cmbDefaultEncoding.Items.AddRange(new object[] {
            "ASCII",
            "ANSI (Windows-1252)",
            "UTF-7",
            "UTF-8",
            "UTF-8 without BOM",
            "UTF-16 Big Endian",
            "UTF-16 Little Endian",
            "UTF-32"});
            this.cmbDefaultEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultEncoding.FormattingEnabled = true;
            this.cmbDefaultEncoding.Name = "cmbDefaultEncoding";
            this.cmbDefaultEncoding.Size = new System.Drawing.Size(220, 23);
            this.cmbDefaultEncoding.TabIndex = 55;
            // 
            // lblNewDocEnc
            // 
            this.lblNewDocEnc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewDocEnc.AutoSize = true;
            this.lblNewDocEnc.Name = "lblNewDocEnc";
            this.lblNewDocEnc.Size = new System.Drawing.Size(156, 15);
            this.lblNewDocEnc.TabIndex = 56;
            this.lblNewDocEnc.Text = "Encoding of new documents:";
            // 
            // cmbNewDocEnc
            // 
            this.cmbNewDocEnc.Items.AddRange(new object[] {
            "ASCII",
            "ANSI (Windows-1252)",
            "UTF-7",
            "UTF-8",
            "UTF-8 without BOM",
            "UTF-16 Big Endian",
            "UTF-16 Little Endian",
            "UTF-32"});
            this.cmbNewDocEnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewDocEnc.FormattingEnabled = true;
            this.cmbNewDocEnc.Name = "cmbNewDocEnc";
            this.cmbNewDocEnc.Size = new System.Drawing.Size(220, 23);
            this.cmbNewDocEnc.TabIndex = 57;
            // 
            // lblDefaultEOLChar
            // 
            this.lblDefaultEOLChar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDefaultEOLChar.AutoSize = true;
            this.lblDefaultEOLChar.Name = "lblDefaultEOLChar";
            this.lblDefaultEOLChar.Size = new System.Drawing.Size(162, 15);
            this.lblDefaultEOLChar.TabIndex = 58;
            this.lblDefaultEOLChar.Text = "Line endings in the editor:";
            // 
            // cmbDefaultEOLChar
            // 
            this.cmbDefaultEOLChar.Items.AddRange(new object[] {
            "CRLF (Windows)",
            "CR (classic Mac)",
            "LF (Unix)"});
            this.cmbDefaultEOLChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultEOLChar.FormattingEnabled = true;
            this.cmbDefaultEOLChar.Name = "cmbDefaultEOLChar";
            this.cmbDefaultEOLChar.Size = new System.Drawing.Size(220, 23);
            this.cmbDefaultEOLChar.TabIndex = 59;
            // 
            // lblNewDocEOL
            // 
            this.lblNewDocEOL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewDocEOL.AutoSize = true;
            this.lblNewDocEOL.Name = "lblNewDocEOL";
            this.lblNewDocEOL.Size = new System.Drawing.Size(180, 15);
            this.lblNewDocEOL.TabIndex = 60;
            this.lblNewDocEOL.Text = "Line endings of new documents:";
            // 
            // cmbNewDocEOL
            // 
            this.cmbNewDocEOL.Items.AddRange(new object[] {
            "CRLF (Windows)",
            "CR (classic Mac)",
            "LF (Unix)"});
            this.cmbNewDocEOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewDocEOL.FormattingEnabled = true;
            this.cmbNewDocEOL.Name = "cmbNewDocEOL";
            this.cmbNewDocEOL.Size = new System.Drawing.Size(220, 23);
            this.cmbNewDocEOL.TabIndex = 61;
            // 
            // lblNewDocLangName
            // 
            this.lblNewDocLangName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewDocLangName.AutoSize = true;
            this.lblNewDocLangName.Name = "lblNewDocLangName";
            this.lblNewDocLangName.Size = new System.Drawing.Size(156, 15);
            this.lblNewDocLangName.TabIndex = 62;
            this.lblNewDocLangName.Text = "Language of new documents:";
            // 
            // cmbNewDocLangName
            // 
            this.cmbNewDocLangName.FormattingEnabled = true;
            this.cmbNewDocLangName.Name = "cmbNewDocLangName";
            this.cmbNewDocLangName.Size = new System.Drawing.Size(220, 23);
            this.cmbNewDocLangName.TabIndex = 63;
            // 
            // chkNewLineEOF
            // 
            this.tableFiles.SetColumnSpan(this.chkNewLineEOF, 3);
            this.chkNewLineEOF.AutoSize = true;
            this.chkNewLineEOF.Name = "chkNewLineEOF";
            this.chkNewLineEOF.Size = new System.Drawing.Size(273, 19);
            this.chkNewLineEOF.TabIndex = 64;
            this.chkNewLineEOF.Text = "On save, end the file with a line break";
            this.chkNewLineEOF.UseVisualStyleBackColor = true;
            // 
            // chkConsistLineEndings
            // 
            this.tableFiles.SetColumnSpan(this.chkConsistLineEndings, 3);
            this.chkConsistLineEndings.AutoSize = true;
            this.chkConsistLineEndings.Name = "chkConsistLineEndings";
            this.chkConsistLineEndings.Size = new System.Drawing.Size(273, 19);
            this.chkConsistLineEndings.TabIndex = 65;
            this.chkConsistLineEndings.Text = "On save, make all line endings the same";
            this.chkConsistLineEndings.UseVisualStyleBackColor = true;
            // 
            // chkStripTrailingSpace
            // 
            this.tableFiles.SetColumnSpan(this.chkStripTrailingSpace, 3);
            this.chkStripTrailingSpace.AutoSize = true;
            this.chkStripTrailingSpace.Name = "chkStripTrailingSpace";
            this.chkStripTrailingSpace.Size = new System.Drawing.Size(210, 19);
            this.chkStripTrailingSpace.TabIndex = 66;
            this.chkStripTrailingSpace.Text = "On save, strip trailing spaces";
            this.chkStripTrailingSpace.UseVisualStyleBackColor = true;
            // 
            // chkReplaceTabsWSpaces
            // 
            this.tableFiles.SetColumnSpan(this.chkReplaceTabsWSpaces, 3);
            this.chkReplaceTabsWSpaces.AutoSize = true;
            this.chkReplaceTabsWSpaces.Name = "chkReplaceTabsWSpaces";
            this.chkReplaceTabsWSpaces.Size = new System.Drawing.Size(231, 19);
            this.chkReplaceTabsWSpaces.TabIndex = 67;
            this.chkReplaceTabsWSpaces.Text = "On save, replace tabs with spaces";
            this.chkReplaceTabsWSpaces.UseVisualStyleBackColor = true;
            // 
            // pageBuild
            // 
            this.pageBuild.Controls.Add(this.tableBuild);
            this.pageBuild.Location = new System.Drawing.Point(4, 24);
            this.pageBuild.Name = "pageBuild";
            this.pageBuild.Padding = new System.Windows.Forms.Padding(3);
            this.pageBuild.Size = new System.Drawing.Size(508, 493);
            this.pageBuild.TabIndex = 4;
            this.pageBuild.Text = "Build and Projects";
            this.pageBuild.UseVisualStyleBackColor = true;
            // 
            // tableBuild
            // 
            this.tableBuild.Controls.Add(this.chkCompFinishBeep, 0, 0);
            this.tableBuild.Controls.Add(this.chkCompErrBeep, 0, 1);
            this.tableBuild.Controls.Add(this.lblProjectPath, 0, 2);
            this.tableBuild.Controls.Add(this.txtProjectPath, 1, 2);
            this.tableBuild.Controls.Add(this.btnProjectPath, 2, 2);
            this.tableBuild.Controls.Add(this.lblDeveloper, 0, 3);
            this.tableBuild.Controls.Add(this.txtDeveloper, 1, 3);
            this.tableBuild.Controls.Add(this.lblCompany, 0, 4);
            this.tableBuild.Controls.Add(this.txtCompany, 1, 4);
            this.tableBuild.Controls.Add(this.lblInitialVersion, 0, 5);
            this.tableBuild.Controls.Add(this.txtInitialVersion, 1, 5);
            this.tableBuild.Controls.Add(this.chkSaveAllProFiles, 0, 6);
            this.tableBuild.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableBuild.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableBuild.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableBuild.AutoScroll = true;
            this.tableBuild.ColumnCount = 3;
            this.tableBuild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableBuild.Location = new System.Drawing.Point(3, 3);
            this.tableBuild.Name = "tableBuild";
            this.tableBuild.Padding = new System.Windows.Forms.Padding(6);
            this.tableBuild.RowCount = 8;
            this.tableBuild.Size = new System.Drawing.Size(502, 487);
            this.tableBuild.TabIndex = 0;
            // 
            // chkCompFinishBeep
            // 
            this.tableBuild.SetColumnSpan(this.chkCompFinishBeep, 3);
            this.chkCompFinishBeep.AutoSize = true;
            this.chkCompFinishBeep.Name = "chkCompFinishBeep";
            this.chkCompFinishBeep.Size = new System.Drawing.Size(259, 19);
            this.chkCompFinishBeep.TabIndex = 68;
            this.chkCompFinishBeep.Text = "Beep when a compile or build succeeds";
            this.chkCompFinishBeep.UseVisualStyleBackColor = true;
            // 
            // chkCompErrBeep
            // 
            this.tableBuild.SetColumnSpan(this.chkCompErrBeep, 3);
            this.chkCompErrBeep.AutoSize = true;
            this.chkCompErrBeep.Name = "chkCompErrBeep";
            this.chkCompErrBeep.Size = new System.Drawing.Size(238, 19);
            this.chkCompErrBeep.TabIndex = 69;
            this.chkCompErrBeep.Text = "Beep when a compile or build fails";
            this.chkCompErrBeep.UseVisualStyleBackColor = true;
            // 
            // lblProjectPath
            // 
            this.lblProjectPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProjectPath.AutoSize = true;
            this.lblProjectPath.Name = "lblProjectPath";
            this.lblProjectPath.Size = new System.Drawing.Size(96, 15);
            this.lblProjectPath.TabIndex = 70;
            this.lblProjectPath.Text = "Projects folder:";
            // 
            // txtProjectPath
            // 
            this.txtProjectPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectPath.Name = "txtProjectPath";
            this.txtProjectPath.Size = new System.Drawing.Size(250, 23);
            this.txtProjectPath.TabIndex = 71;
            // 
            // btnProjectPath
            // 
            this.btnProjectPath.AutoSize = true;
            this.btnProjectPath.Name = "btnProjectPath";
            this.btnProjectPath.Size = new System.Drawing.Size(90, 25);
            this.btnProjectPath.TabIndex = 72;
            this.btnProjectPath.Text = "Browse...";
            this.btnProjectPath.UseVisualStyleBackColor = true;
            this.btnProjectPath.Click += new System.EventHandler(this.btnProjectPath_Click);
            // 
            // lblDeveloper
            // 
            this.lblDeveloper.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDeveloper.AutoSize = true;
            this.lblDeveloper.Name = "lblDeveloper";
            this.lblDeveloper.Size = new System.Drawing.Size(90, 15);
            this.lblDeveloper.TabIndex = 73;
            this.lblDeveloper.Text = "Default author:";
            // 
            // txtDeveloper
            // 
            this.txtDeveloper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeveloper.Name = "txtDeveloper";
            this.txtDeveloper.Size = new System.Drawing.Size(250, 23);
            this.txtDeveloper.TabIndex = 74;
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompany.AutoSize = true;
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(96, 15);
            this.lblCompany.TabIndex = 75;
            this.lblCompany.Text = "Default company:";
            // 
            // txtCompany
            // 
            this.txtCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(250, 23);
            this.txtCompany.TabIndex = 76;
            // 
            // lblInitialVersion
            // 
            this.lblInitialVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInitialVersion.AutoSize = true;
            this.lblInitialVersion.Name = "lblInitialVersion";
            this.lblInitialVersion.Size = new System.Drawing.Size(96, 15);
            this.lblInitialVersion.TabIndex = 77;
            this.lblInitialVersion.Text = "Initial version:";
            // 
            // txtInitialVersion
            // 
            this.txtInitialVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInitialVersion.Name = "txtInitialVersion";
            this.txtInitialVersion.Size = new System.Drawing.Size(250, 23);
            this.txtInitialVersion.TabIndex = 78;
            // 
            // chkSaveAllProFiles
            // 
            this.tableBuild.SetColumnSpan(this.chkSaveAllProFiles, 3);
            this.chkSaveAllProFiles.AutoSize = true;
            this.chkSaveAllProFiles.Name = "chkSaveAllProFiles";
            this.chkSaveAllProFiles.Size = new System.Drawing.Size(273, 19);
            this.chkSaveAllProFiles.TabIndex = 79;
            this.chkSaveAllProFiles.Text = "Save all project files with the project";
            this.chkSaveAllProFiles.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(372, 542);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 542);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // fontDialog
            // 
            // 
            // colorDialog
            // 
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Folder for new projects";
            // 
            // openProgramDialog
            // 
            this.openProgramDialog.Filter = "All files|*";
            this.openProgramDialog.Title = "Choose a program";
            // 
            // Settings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 577);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 400);
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.VisibleChanged += new System.EventHandler(this.Settings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numLongLineCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIndentWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCaretBlinkRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCaretWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentFileListLen)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.pageGeneral.ResumeLayout(false);
            this.pageGeneral.PerformLayout();
            this.tableGeneral.ResumeLayout(false);
            this.tableGeneral.PerformLayout();
            this.pageInterface.ResumeLayout(false);
            this.pageInterface.PerformLayout();
            this.tableInterface.ResumeLayout(false);
            this.tableInterface.PerformLayout();
            this.pageEditor.ResumeLayout(false);
            this.pageEditor.PerformLayout();
            this.tableEditor.ResumeLayout(false);
            this.tableEditor.PerformLayout();
            this.pageFiles.ResumeLayout(false);
            this.pageFiles.PerformLayout();
            this.tableFiles.ResumeLayout(false);
            this.tableFiles.PerformLayout();
            this.pageBuild.ResumeLayout(false);
            this.pageBuild.PerformLayout();
            this.tableBuild.ResumeLayout(false);
            this.tableBuild.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage pageGeneral;
        private System.Windows.Forms.TableLayoutPanel tableGeneral;
        private System.Windows.Forms.CheckBox chkLoadPrevSession;
        private System.Windows.Forms.CheckBox chkLoadNewDoc;
        private System.Windows.Forms.CheckBox chkCheckUpdatesOnStart;
        private System.Windows.Forms.CheckBox chkPreserveWinPos;
        private System.Windows.Forms.CheckBox chkPreserveWinSize;
        private System.Windows.Forms.CheckBox chkAutoSwitchMsgWin;
        private System.Windows.Forms.Label lblRecentFileListLen;
        private System.Windows.Forms.NumericUpDown numRecentFileListLen;
        private System.Windows.Forms.Button btnClearRecent;
        private System.Windows.Forms.Label lblDateTimeFormat;
        private System.Windows.Forms.TextBox txtDateTimeFormat;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.TextBox txtTerminal;
        private System.Windows.Forms.Button btnTerminal;
        private System.Windows.Forms.Label lblBrowser;
        private System.Windows.Forms.TextBox txtBrowser;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TabPage pageInterface;
        private System.Windows.Forms.TableLayoutPanel tableInterface;
        private System.Windows.Forms.CheckBox chkToolbarVisible;
        private System.Windows.Forms.Label lblToolbarIconSize;
        private System.Windows.Forms.ComboBox cmbToolbarIconSize;
        private System.Windows.Forms.CheckBox chkShowTabs;
        private System.Windows.Forms.Label lblNewTabPlace;
        private System.Windows.Forms.ComboBox cmbNewTabPlace;
        private System.Windows.Forms.CheckBox chkSwapMainLayout;
        private System.Windows.Forms.CheckBox chkShowDocMan;
        private System.Windows.Forms.CheckBox chkShowMsgWin;
        private System.Windows.Forms.TabPage pageEditor;
        private System.Windows.Forms.TableLayoutPanel tableEditor;
        private System.Windows.Forms.Label lblEditorFont;
        private System.Windows.Forms.Button btnEditorFont;
        private System.Windows.Forms.Label lblEditorFontColor;
        private System.Windows.Forms.Button btnEditorFontColor;
        private System.Windows.Forms.CheckBox chkLineNumbers;
        private System.Windows.Forms.CheckBox chkHighlightCurrentLine;
        private System.Windows.Forms.CheckBox chkLineWrapping;
        private System.Windows.Forms.CheckBox chkSmartIndentation;
        private System.Windows.Forms.CheckBox chkAutocompletion;
        private System.Windows.Forms.CheckBox chkLineCopy;
        private System.Windows.Forms.Label lblCaretWidth;
        private System.Windows.Forms.NumericUpDown numCaretWidth;
        private System.Windows.Forms.Label lblCaretBlinkRate;
        private System.Windows.Forms.NumericUpDown numCaretBlinkRate;
        private System.Windows.Forms.Label lblIndentType;
        private System.Windows.Forms.ComboBox cmbIndentType;
        private System.Windows.Forms.Label lblIndentWidth;
        private System.Windows.Forms.NumericUpDown numIndentWidth;
        private System.Windows.Forms.Label lblFoldingType;
        private System.Windows.Forms.ComboBox cmbFoldingType;
        private System.Windows.Forms.CheckBox chkLongLineEnabled;
        private System.Windows.Forms.Label lblLongLineType;
        private System.Windows.Forms.ComboBox cmbLongLineType;
        private System.Windows.Forms.Label lblLongLineColor;
        private System.Windows.Forms.Button btnLongLineColor;
        private System.Windows.Forms.Label lblLongLineCol;
        private System.Windows.Forms.NumericUpDown numLongLineCol;
        private System.Windows.Forms.TabPage pageFiles;
        private System.Windows.Forms.TableLayoutPanel tableFiles;
        private System.Windows.Forms.Label lblDefaultEncoding;
        private System.Windows.Forms.ComboBox cmbDefaultEncoding;
        private System.Windows.Forms.Label lblNewDocEnc;
        private System.Windows.Forms.ComboBox cmbNewDocEnc;
        private System.Windows.Forms.Label lblDefaultEOLChar;
        private System.Windows.Forms.ComboBox cmbDefaultEOLChar;
        private System.Windows.Forms.Label lblNewDocEOL;
        private System.Windows.Forms.ComboBox cmbNewDocEOL;
        private System.Windows.Forms.Label lblNewDocLangName;
        private System.Windows.Forms.ComboBox cmbNewDocLangName;
        private System.Windows.Forms.CheckBox chkNewLineEOF;
        private System.Windows.Forms.CheckBox chkConsistLineEndings;
        private System.Windows.Forms.CheckBox chkStripTrailingSpace;
        private System.Windows.Forms.CheckBox chkReplaceTabsWSpaces;
        private System.Windows.Forms.TabPage pageBuild;
        private System.Windows.Forms.TableLayoutPanel tableBuild;
        private System.Windows.Forms.CheckBox chkCompFinishBeep;
        private System.Windows.Forms.CheckBox chkCompErrBeep;
        private System.Windows.Forms.Label lblProjectPath;
        private System.Windows.Forms.TextBox txtProjectPath;
        private System.Windows.Forms.Button btnProjectPath;
        private System.Windows.Forms.Label lblDeveloper;
        private System.Windows.Forms.TextBox txtDeveloper;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblInitialVersion;
        private System.Windows.Forms.TextBox txtInitialVersion;
        private System.Windows.Forms.CheckBox chkSaveAllProFiles;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openProgramDialog;
    }
}
