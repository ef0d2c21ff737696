/*
 * Builds the main editor window: menus, a toolbar, a status strip, a splitter layout with a
 * project tree, and a bottom panel with Status, Compiler and Notes tabs. InitializeComponent
 * creates every control, then fills in its properties and nests the controls into containers. It
 * then connects each menu item, button and control event to a handler method on the form, and
 * finally adds the four top-level strips and containers to the form. The fields below hold those
 * controls so the form's handlers can reach them after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using System.Runtime.InteropServices;
using System.Threading;
using ScintillaNET;

namespace EMPU
{
    public partial class frmMain : Form
    {
        #region Events

        /// <summary>
        /// Works in a fixed order. It first creates every control. It then suspends layout and
        /// calls BeginInit on the three split containers. Next it sets properties, children and
        /// event handlers container by container, and sets the form's own size and scaling. Last,
        /// it calls EndInit and ResumeLayout in the same nesting, then PerformLayout. Setting
        /// properties while layout is suspended means sizes and splitter distances are applied once
        /// at the end instead of after every assignment. splitContainerMain is anchored rather than
        /// docked: at y 65 with height 529 it ends at 594, just above toolStripStats at y 601.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            
            // Initialize main layout
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainerVert = new System.Windows.Forms.SplitContainer();
            this.splitContainerProject = new System.Windows.Forms.SplitContainer();
            this.lblProjectTitle = new System.Windows.Forms.Label();
            this.treeProject = new System.Windows.Forms.TreeView();
            this.tabControlStat = new System.Windows.Forms.TabControl();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.txtStatus = new System.Windows.Forms.RichTextBox();
            this.menuCompile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageCompiler = new System.Windows.Forms.TabPage();
            this.listCompile = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.txtNotes = new System.Windows.Forms.TextBox();
            
            // Initialize menu strip
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RecentSepTSMI = new System.Windows.Forms.ToolStripSeparator();
            this.ClearRecentTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.convertCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toUpperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toLowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLineUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLineDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeEmptyLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentUncommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockUncommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.streamCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.streamUncommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInCtrlMouseWheelUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutCtrlMouseWheelDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.switchLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compileProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.executeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.buildSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordCountToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.lineWrappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showWhitespaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showIndentationGuidesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backspaceUnindentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spellCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encodingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aSCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aNSIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF8WithoutBOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF16BigEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF16LittleEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF32LittleEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.convertToASCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToANSIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF8WithoutBOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF16BigEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF16LittleEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToUTF32LittleEndianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineEndingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carriageReturnOnlyMacStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carriageReturnLineFeedWinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineFeedOnlyUnixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyHTMLToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRTFToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.foldAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unfoldAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.stripTrailingSpacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceTabsBySpacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceSpacesByTabsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.clearErrorIndicatorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programmingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miscellaneousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openCurrentDirTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.setCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findCompilersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            
            // Initialize toolbar
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolNewProj = new System.Windows.Forms.ToolStripButton();
            this.toolNewDoc = new System.Windows.Forms.ToolStripButton();
            this.toolOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolSaveAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUndo = new System.Windows.Forms.ToolStripButton();
            this.toolRedo = new System.Windows.Forms.ToolStripButton();
            this.toolRestore = new System.Windows.Forms.ToolStripButton();
            this.toolColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCompile = new System.Windows.Forms.ToolStripButton();
            this.toolBuildSol = new System.Windows.Forms.ToolStripButton();
            this.toolExecute = new System.Windows.Forms.ToolStripButton();
            this.toolSearch = new System.Windows.Forms.ToolStripButton();
            this.toolSearchTxt = new System.Windows.Forms.ToolStripTextBox();
            this.toolTerminal = new System.Windows.Forms.ToolStripButton();
            this.toolCommands = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolJumpTxt = new System.Windows.Forms.ToolStripTextBox();
            this.toolJump = new System.Windows.Forms.ToolStripButton();
            
            // Initialize context menus
            this.menuNodes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStats = new System.Windows.Forms.ToolStrip();
            this.lblEncode = new System.Windows.Forms.ToolStripLabel();
            this.lblFType = new System.Windows.Forms.ToolStripLabel();
            this.lblMode = new System.Windows.Forms.ToolStripLabel();
            this.lblSel = new System.Windows.Forms.ToolStripLabel();
            this.lblColumn = new System.Windows.Forms.ToolStripLabel();
            this.lblLine = new System.Windows.Forms.ToolStripLabel();
            this.buttonContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllButThisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.copyFullPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLocationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.copySpecialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRTFToClipboardToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();

            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVert)).BeginInit();
            this.splitContainerVert.Panel2.SuspendLayout();
            this.splitContainerVert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProject)).BeginInit();
            this.splitContainerProject.Panel1.SuspendLayout();
            this.splitContainerProject.Panel2.SuspendLayout();
            this.splitContainerProject.SuspendLayout();
            this.tabControlStat.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            this.menuCompile.SuspendLayout();
            this.tabPageCompiler.SuspendLayout();
            this.tabPageNotes.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.menuNodes.SuspendLayout();
            this.toolStripStats.SuspendLayout();
            this.buttonContextMenu.SuspendLayout();
            this.contextMenuEditor.SuspendLayout();
            this.SuspendLayout();

            // Main container
            this.splitContainerMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerMain.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.splitContainerMain.Location = new System.Drawing.Point(1, 65);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            
            // Top panel container
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerVert);
            // Bottom panel container
            this.splitContainerMain.Panel2.Controls.Add(this.tabControlStat);
            this.splitContainerMain.Size = new System.Drawing.Size(1292, 529);
            this.splitContainerMain.SplitterDistance = 376;
            this.splitContainerMain.SplitterWidth = 8;
            this.splitContainerMain.TabIndex = 0;

            // Vertical split container
            this.splitContainerVert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVert.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVert.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.splitContainerVert.Name = "splitContainerVert";
            this.splitContainerVert.Panel2.Controls.Add(this.splitContainerProject);
            this.splitContainerVert.Size = new System.Drawing.Size(1292, 376);
            this.splitContainerVert.SplitterDistance = 1053;
            this.splitContainerVert.SplitterWidth = 5;
            this.splitContainerVert.TabIndex = 0;

            // Project container
            this.splitContainerProject.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.splitContainerProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerProject.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerProject.IsSplitterFixed = true;
            this.splitContainerProject.Location = new System.Drawing.Point(0, 0);
            this.splitContainerProject.Margin = new System.Windows.Forms.Padding(4, 4, 6, 4);
            this.splitContainerProject.Name = "splitContainerProject";
            this.splitContainerProject.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerProject.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerProject.Panel1.Controls.Add(this.lblProjectTitle);
            this.splitContainerProject.Panel1MinSize = 17;
            // Project tree panel
            this.splitContainerProject.Panel2.Controls.Add(this.treeProject);
            this.splitContainerProject.Size = new System.Drawing.Size(234, 376);
            this.splitContainerProject.SplitterDistance = 25;
            this.splitContainerProject.SplitterWidth = 5;
            this.splitContainerProject.TabIndex = 1;

            // Project title
            this.lblProjectTitle.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblProjectTitle.Location = new System.Drawing.Point(0, 5);
            this.lblProjectTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProjectTitle.Name = "lblProjectTitle";
            this.lblProjectTitle.Size = new System.Drawing.Size(141, 19);
            this.lblProjectTitle.TabIndex = 0;
            this.lblProjectTitle.Text = "Document Manager";

            // Project tree
            this.treeProject.AllowDrop = true;
            this.treeProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeProject.ForeColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.treeProject.FullRowSelect = true;
            this.treeProject.Indent = 15;
            this.treeProject.ItemHeight = 20;
            this.treeProject.LabelEdit = true;
            this.treeProject.Location = new System.Drawing.Point(0, 0);
            this.treeProject.Margin = new System.Windows.Forms.Padding(4);
            this.treeProject.Name = "treeProject";
            this.treeProject.ShowLines = false;
            this.treeProject.Size = new System.Drawing.Size(234, 346);
            this.treeProject.TabIndex = 0;
            this.treeProject.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeProject_AfterLabelEdit);
            this.treeProject.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeProject_ItemDrag);
            this.treeProject.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeProject_DragDrop);
            this.treeProject.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeProject_DragEnter);
            this.treeProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeProject_MouseClick);
            this.treeProject.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeProject_MouseDoubleClick);

            // Bottom tab control
            this.tabControlStat.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlStat.Controls.Add(this.tabPageStatus);
            this.tabControlStat.Controls.Add(this.tabPageCompiler);
            this.tabControlStat.Controls.Add(this.tabPageNotes);
            this.tabControlStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlStat.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlStat.Location = new System.Drawing.Point(0, 0);
            this.tabControlStat.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.tabControlStat.Multiline = true;
            this.tabControlStat.Name = "tabControlStat";
            this.tabControlStat.SelectedIndex = 0;
            this.tabControlStat.Size = new System.Drawing.Size(1292, 145);
            this.tabControlStat.TabIndex = 0;

            // Status tab
            this.tabPageStatus.Controls.Add(this.txtStatus);
            this.tabPageStatus.Location = new System.Drawing.Point(4, 4);
            this.tabPageStatus.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageStatus.Size = new System.Drawing.Size(1284, 112);
            this.tabPageStatus.TabIndex = 0;
            this.tabPageStatus.Text = "Status";
            this.tabPageStatus.UseVisualStyleBackColor = true;

            // Status text box
            this.txtStatus.BackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatus.ContextMenuStrip = this.menuCompile;
            this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStatus.Location = new System.Drawing.Point(4, 4);
            this.txtStatus.Margin = new System.Windows.Forms.Padding(2);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(1276, 104);
            this.txtStatus.TabIndex = 0;
            this.txtStatus.Text = "";
            this.txtStatus.WordWrap = false;

            // Compile context menu
            this.menuCompile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2,
            this.copyAllToolStripMenuItem,
            this.toolStripMenuItem16,
            this.clearToolStripMenuItem});
            this.menuCompile.Name = "menuCompile";
            this.menuCompile.Size = new System.Drawing.Size(135, 82);
            
            this.copyToolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem2.Image")));
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(134, 24);
            this.copyToolStripMenuItem2.Text = "&Copy";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.copyToolStripMenuItem2_Click);

            this.copyAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyAllToolStripMenuItem.Image")));
            this.copyAllToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(134, 24);
            this.copyAllToolStripMenuItem.Text = "Copy &All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);

            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(131, 6);

            this.clearToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearToolStripMenuItem.Image")));
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(134, 24);
            this.clearToolStripMenuItem.Text = "C&lear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);

            // Compiler tab
            this.tabPageCompiler.Controls.Add(this.listCompile);
            this.tabPageCompiler.Location = new System.Drawing.Point(4, 4);
            this.tabPageCompiler.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageCompiler.Name = "tabPageCompiler";
            this.tabPageCompiler.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageCompiler.Size = new System.Drawing.Size(1284, 112);
            this.tabPageCompiler.TabIndex = 1;
            this.tabPageCompiler.Text = "Compiler";
            this.tabPageCompiler.UseVisualStyleBackColor = true;

            // List compile
            this.listCompile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listCompile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listCompile.ContextMenuStrip = this.menuCompile;
            this.listCompile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCompile.FullRowSelect = true;
            this.listCompile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listCompile.Location = new System.Drawing.Point(4, 4);
            this.listCompile.Margin = new System.Windows.Forms.Padding(4);
            this.listCompile.Name = "listCompile";
            this.listCompile.Size = new System.Drawing.Size(1276, 104);
            this.listCompile.TabIndex = 1;
            this.listCompile.UseCompatibleStateImageBehavior = false;
            this.listCompile.View = System.Windows.Forms.View.Details;
            this.listCompile.DoubleClick += new System.EventHandler(this.listCompile_DoubleClick);
            this.listCompile.Resize += new System.EventHandler(this.listView1_Resize);

            this.columnHeader1.Width = 150;

            // Notes tab
            this.tabPageNotes.Controls.Add(this.txtNotes);
            this.tabPageNotes.Location = new System.Drawing.Point(4, 4);
            this.tabPageNotes.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageNotes.Name = "tabPageNotes";
            this.tabPageNotes.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageNotes.Size = new System.Drawing.Size(1284, 112);
            this.tabPageNotes.TabIndex = 2;
            this.tabPageNotes.Text = "Notes";
            this.tabPageNotes.UseVisualStyleBackColor = true;

            // Text box notes
            this.txtNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(4, 4);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(4);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(1276, 104);
            this.txtNotes.TabIndex = 0;
            this.txtNotes.WordWrap = false;

            // Main menu strip
            this.menuStrip.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.documentToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.buildToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(1, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(1295, 28);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip";
            
            // File menu
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.newToolStripMenuItem,
                this.openToolStripMenuItem1,
                this.recentToolStripMenuItem,
                this.toolStripMenuItem3,
                this.saveProjectToolStripMenuItem,
                this.closeProjectToolStripMenuItem,
                this.toolStripMenuItem15,
                this.saveToolStripMenuItem,
                this.saveAsToolStripMenuItem,
                this.saveAllToolStripMenuItem,
                this.toolStripMenuItem4,
                this.printPreviewToolStripMenuItem,
                this.pageSetupToolStripMenuItem,
                this.printToolStripMenuItem,
                this.toolStripMenuItem5,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.ToolTipText = "File Menu";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);

            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.documentToolStripMenuItem1,
                this.projectToolStripMenuItem1});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.newToolStripMenuItem.Text = "&New";
            
            this.documentToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("documentToolStripMenuItem1.Image")));
            this.documentToolStripMenuItem1.Name = "documentToolStripMenuItem1";
            this.documentToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
            this.documentToolStripMenuItem1.Size = new System.Drawing.Size(217, 24);
            this.documentToolStripMenuItem1.Text = "&Document";
            this.documentToolStripMenuItem1.Click += new System.EventHandler(this.documentToolStripMenuItem1_Click);

            this.projectToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("projectToolStripMenuItem1.Image")));
            this.projectToolStripMenuItem1.Name = "projectToolStripMenuItem1";
            this.projectToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.projectToolStripMenuItem1.Size = new System.Drawing.Size(217, 24);
            this.projectToolStripMenuItem1.Text = "&Project";
            this.projectToolStripMenuItem1.Click += new System.EventHandler(this.projectToolStripMenuItem1_Click);

            this.openToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.documentToolStripMenuItem2,
                this.projectToolStripMenuItem2});
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.Size = new System.Drawing.Size(249, 24);
            this.openToolStripMenuItem1.Text = "&Open";
            
            this.documentToolStripMenuItem2.BackColor = System.Drawing.SystemColors.Control;
            this.documentToolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("documentToolStripMenuItem2.Image")));
            this.documentToolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.documentToolStripMenuItem2.Name = "documentToolStripMenuItem2";
            this.documentToolStripMenuItem2.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.documentToolStripMenuItem2.Size = new System.Drawing.Size(217, 24);
            this.documentToolStripMenuItem2.Text = "&Document";
            this.documentToolStripMenuItem2.Click += new System.EventHandler(this.documentToolStripMenuItem2_Click);

            this.projectToolStripMenuItem2.Image = global::EMPU.Properties.Resources.empu_icon_small;
            this.projectToolStripMenuItem2.Name = "projectToolStripMenuItem2";
            this.projectToolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.projectToolStripMenuItem2.Size = new System.Drawing.Size(217, 24);
            this.projectToolStripMenuItem2.Text = "&Project";
            this.projectToolStripMenuItem2.Click += new System.EventHandler(this.projectToolStripMenuItem2_Click);

            this.recentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.RecentSepTSMI,
                this.ClearRecentTSMI});
            this.recentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("recentToolStripMenuItem.Image")));
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.recentToolStripMenuItem.Text = "&Recent";

            this.RecentSepTSMI.Name = "RecentSepTSMI";
            this.RecentSepTSMI.Size = new System.Drawing.Size(158, 6);

            this.ClearRecentTSMI.Name = "ClearRecentTSMI";
            this.ClearRecentTSMI.Size = new System.Drawing.Size(161, 24);
            this.ClearRecentTSMI.Text = "Clear Recent";
            this.ClearRecentTSMI.Click += new System.EventHandler(this.clearRecentToolStripMenuItem_Click);

            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(246, 6);

            this.saveProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveProjectToolStripMenuItem.Image")));
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.saveProjectToolStripMenuItem.Text = "Save Pro&ject";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);

            this.closeProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeProjectToolStripMenuItem.Image")));
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.closeProjectToolStripMenuItem.Text = "Close Projec&t";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);

            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(246, 6);

            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);

            this.saveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.Image")));
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);

            this.saveAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAllToolStripMenuItem.Image")));
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control) | System.Windows.Forms.Keys.Alt)));
            this.saveAllToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.saveAllToolStripMenuItem.Text = "Sa&ve All";
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);

            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(246, 6);

            this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.printPreviewToolStripMenuItem.Text = "Print Previe&w";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);

            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.pageSetupToolStripMenuItem.Text = "Pa&ge Setup";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);

            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control;
            this.printToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);

            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(246, 6);

            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = "Alt + F4";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(249, 24);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);

            // Edit menu
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.undoToolStripMenuItem,
                this.redoToolStripMenuItem,
                this.restoreFileToolStripMenuItem,
                this.toolStripMenuItem6,
                this.cutToolStripMenuItem1,
                this.copyToolStripMenuItem1,
                this.pasteToolStripMenuItem,
                this.deleteToolStripMenuItem1,
                this.toolStripMenuItem20,
                this.convertCaseToolStripMenuItem,
                this.linesToolStripMenuItem,
                this.commentUncommentToolStripMenuItem,
                this.insertToolStripMenuItem,
                this.toolStripMenuItem7,
                this.findToolStripMenuItem,
                this.replaceToolStripMenuItem,
                this.toolStripMenuItem11,
                this.preferencesToolStripMenuItem});
            this.editToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.ToolTipText = "Edit Options";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);

            this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripMenuItem.Image")));
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);

            this.redoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redoToolStripMenuItem.Image")));
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control;
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.redoToolStripMenuItem.Text = "&Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);

            this.restoreFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("restoreFileToolStripMenuItem.Image")));
            this.restoreFileToolStripMenuItem.Name = "restoreFileToolStripMenuItem";
            this.restoreFileToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.restoreFileToolStripMenuItem.Text = "Restore File";
            this.restoreFileToolStripMenuItem.ToolTipText = "Reload current file from disk";
            this.restoreFileToolStripMenuItem.Click += new System.EventHandler(this.restoreFileToolStripMenuItem_Click);

            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(241, 6);

            this.cutToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripMenuItem1.Image")));
            this.cutToolStripMenuItem1.Name = "cutToolStripMenuItem1";
            this.cutToolStripMenuItem1.ShortcutKeyDisplayString = "Ctrl+X";
            this.cutToolStripMenuItem1.Size = new System.Drawing.Size(244, 24);
            this.cutToolStripMenuItem1.Text = "Cu&t";
            this.cutToolStripMenuItem1.Click += new System.EventHandler(this.cutToolStripMenuItem1_Click);

            this.copyToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem1.Image")));
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.copyToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(244, 24);
            this.copyToolStripMenuItem1.Text = "&Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);

            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);

            this.deleteToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripMenuItem1.Image")));
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.ShortcutKeyDisplayString = "Del";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(244, 24);
            this.deleteToolStripMenuItem1.Tag = "";
            this.deleteToolStripMenuItem1.Text = "&Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);

            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(241, 6);

            this.convertCaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toUpperToolStripMenuItem,
                this.toLowerToolStripMenuItem});
            this.convertCaseToolStripMenuItem.Name = "convertCaseToolStripMenuItem";
            this.convertCaseToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.convertCaseToolStripMenuItem.Text = "C&onvert Case";

            this.toUpperToolStripMenuItem.Name = "toUpperToolStripMenuItem";
            this.toUpperToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.toUpperToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.toUpperToolStripMenuItem.Text = "To Upper";
            this.toUpperToolStripMenuItem.Click += new System.EventHandler(this.toUpperToolStripMenuItem_Click);

            this.toLowerToolStripMenuItem.Name = "toLowerToolStripMenuItem";
            this.toLowerToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control;
            this.toLowerToolStripMenuItem.Size = new System.Drawing.Size(232, 24);
            this.toLowerToolStripMenuItem.Text = "To Lower";
            this.toLowerToolStripMenuItem.Click += new System.EventHandler(this.toLowerToolStripMenuItem_Click);

            this.linesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.duplicateLineToolStripMenuItem,
                this.moveLineUpToolStripMenuItem,
                this.moveLineDownToolStripMenuItem,
                this.removeEmptyLinesToolStripMenuItem});
            this.linesToolStripMenuItem.Name = "linesToolStripMenuItem";
            this.linesToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.linesToolStripMenuItem.Text = "&Lines";

            this.duplicateLineToolStripMenuItem.Name = "duplicateLineToolStripMenuItem";
            this.duplicateLineToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+D";
            this.duplicateLineToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.duplicateLineToolStripMenuItem.Text = "Duplicate Line";
            this.duplicateLineToolStripMenuItem.Click += new System.EventHandler(this.duplicateLineToolStripMenuItem_Click);

            this.moveLineUpToolStripMenuItem.Name = "moveLineUpToolStripMenuItem";
            this.moveLineUpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.moveLineUpToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.moveLineUpToolStripMenuItem.Text = "Move Line Up";
            this.moveLineUpToolStripMenuItem.Click += new System.EventHandler(this.moveLineUpToolStripMenuItem_Click);

            this.moveLineDownToolStripMenuItem.Name = "moveLineDownToolStripMenuItem";
            this.moveLineDownToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.moveLineDownToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.moveLineDownToolStripMenuItem.Text = "Move Line Down";
            this.moveLineDownToolStripMenuItem.Click += new System.EventHandler(this.moveLineDownToolStripMenuItem_Click);

            this.removeEmptyLinesToolStripMenuItem.Name = "removeEmptyLinesToolStripMenuItem";
            this.removeEmptyLinesToolStripMenuItem.Size = new System.Drawing.Size(310, 24);
            this.removeEmptyLinesToolStripMenuItem.Text = "Remove Empty Lines";
            this.removeEmptyLinesToolStripMenuItem.Click += new System.EventHandler(this.removeEmptyLinesToolStripMenuItem_Click);

            this.commentUncommentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toggleCommentToolStripMenuItem,
                this.blockCommentToolStripMenuItem,
                this.blockUncommentToolStripMenuItem,
                this.streamCommentToolStripMenuItem,
                this.streamUncommentToolStripMenuItem});
            this.commentUncommentToolStripMenuItem.Name = "commentUncommentToolStripMenuItem";
            this.commentUncommentToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.commentUncommentToolStripMenuItem.Text = "Co&mment/Uncomment";

            this.toggleCommentToolStripMenuItem.Name = "toggleCommentToolStripMenuItem";
            this.toggleCommentToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.toggleCommentToolStripMenuItem.Size = new System.Drawing.Size(303, 24);
            this.toggleCommentToolStripMenuItem.Text = "Toggle Comment";
            this.toggleCommentToolStripMenuItem.Click += new System.EventHandler(this.toggleCommentToolStripMenuItem_Click);

            this.blockCommentToolStripMenuItem.Name = "blockCommentToolStripMenuItem";
            this.blockCommentToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control;
            this.blockCommentToolStripMenuItem.Size = new System.Drawing.Size(303, 24);
            this.blockCommentToolStripMenuItem.Text = "Block Comment";
            this.blockCommentToolStripMenuItem.Click += new System.EventHandler(this.blockCommentToolStripMenuItem_Click);

            this.blockUncommentToolStripMenuItem.Name = "blockUncommentToolStripMenuItem";
            this.blockUncommentToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.blockUncommentToolStripMenuItem.Size = new System.Drawing.Size(303, 24);
            this.blockUncommentToolStripMenuItem.Text = "Block Uncomment";
            this.blockUncommentToolStripMenuItem.Click += new System.EventHandler(this.blockUncommentToolStripMenuItem_Click);

            this.streamCommentToolStripMenuItem.Name = "streamCommentToolStripMenuItem";
            this.streamCommentToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control;
            this.streamCommentToolStripMenuItem.Size = new System.Drawing.Size(303, 24);
            this.streamCommentToolStripMenuItem.Text = "Stream Comment";
            this.streamCommentToolStripMenuItem.Click += new System.EventHandler(this.streamCommentToolStripMenuItem_Click);

            this.streamUncommentToolStripMenuItem.Name = "streamUncommentToolStripMenuItem";
            this.streamUncommentToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.streamUncommentToolStripMenuItem.Size = new System.Drawing.Size(303, 24);
            this.streamUncommentToolStripMenuItem.Text = "Stream Uncomment";
            this.streamUncommentToolStripMenuItem.Click += new System.EventHandler(this.streamUncommentToolStripMenuItem_Click);

            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.dateToolStripMenuItem,
                this.colorCodeToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.insertToolStripMenuItem.Text = "&Insert";

            this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
            this.dateToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.dateToolStripMenuItem.Text = "&Date && Time";
            this.dateToolStripMenuItem.Click += new System.EventHandler(this.dateToolStripMenuItem_Click);

            this.colorCodeToolStripMenuItem.Name = "colorCodeToolStripMenuItem";
            this.colorCodeToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.colorCodeToolStripMenuItem.Text = "He&xadecimal Color Code";
            this.colorCodeToolStripMenuItem.Click += new System.EventHandler(this.colorCodeToolStripMenuItem_Click);

            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(241, 6);

            this.findToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("findToolStripMenuItem.Image")));
            this.findToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control;
            this.findToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.findToolStripMenuItem.Text = "&Find";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);

            this.replaceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("replaceToolStripMenuItem.Image")));
            this.replaceToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.FromArgb(233, 236, 238);
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.replaceToolStripMenuItem.Text = "R&eplace";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);

            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(241, 6);

            this.preferencesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("preferencesToolStripMenuItem.Image")));
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.preferencesToolStripMenuItem.Text = "Prefere&nces";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);

            // View menu
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.zoomToolStripMenuItem,
                this.toolStripMenuItem9,
                this.switchLayoutToolStripMenuItem,
                this.toolStripMenuItem8,
                this.fullScreenToolStripMenuItem,
                this.messageWindowToolStripMenuItem,
                this.projectWindowToolStripMenuItem});
            this.viewToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.ToolTipText = "View Options";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);

            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.zoomInCtrlMouseWheelUpToolStripMenuItem,
                this.zoomOutCtrlMouseWheelDownToolStripMenuItem,
                this.restoreDefaultZoomToolStripMenuItem});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.zoomToolStripMenuItem.Text = "&Zoom";

            this.zoomInCtrlMouseWheelUpToolStripMenuItem.Name = "zoomInCtrlMouseWheelUpToolStripMenuItem";
            this.zoomInCtrlMouseWheelUpToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl++";
            this.zoomInCtrlMouseWheelUpToolStripMenuItem.Size = new System.Drawing.Size(382, 24);
            this.zoomInCtrlMouseWheelUpToolStripMenuItem.Text = "Zoom In (Ctrl + Mouse Wheel Up)";
            this.zoomInCtrlMouseWheelUpToolStripMenuItem.Click += new System.EventHandler(this.zoomInCtrlMouseWheelUpToolStripMenuItem_Click);

            this.zoomOutCtrlMouseWheelDownToolStripMenuItem.Name = "zoomOutCtrlMouseWheelDownToolStripMenuItem";
            this.zoomOutCtrlMouseWheelDownToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+-";
            this.zoomOutCtrlMouseWheelDownToolStripMenuItem.Size = new System.Drawing.Size(382, 24);
            this.zoomOutCtrlMouseWheelDownToolStripMenuItem.Text = "Zoom Out (Ctrl + Mouse Wheel Down)";
            this.zoomOutCtrlMouseWheelDownToolStripMenuItem.Click += new System.EventHandler(this.zoomOutCtrlMouseWheelDownToolStripMenuItem_Click);

            this.restoreDefaultZoomToolStripMenuItem.Name = "restoreDefaultZoomToolStripMenuItem";
            this.restoreDefaultZoomToolStripMenuItem.Size = new System.Drawing.Size(382, 24);
            this.restoreDefaultZoomToolStripMenuItem.Text = "Restore Default Zoom";
            this.restoreDefaultZoomToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultZoomToolStripMenuItem_Click);

            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(207, 6);

            this.switchLayoutToolStripMenuItem.Name = "switchLayoutToolStripMenuItem";
            this.switchLayoutToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.switchLayoutToolStripMenuItem.Text = "&Switch Layout";
            this.switchLayoutToolStripMenuItem.Click += new System.EventHandler(this.switchLayoutToolStripMenuItem_Click);

            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(207, 6);

            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            this.fullScreenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.fullScreenToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.fullScreenToolStripMenuItem.Text = "&Fullscreen";
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);

            this.messageWindowToolStripMenuItem.Checked = true;
            this.messageWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.messageWindowToolStripMenuItem.Name = "messageWindowToolStripMenuItem";
            this.messageWindowToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.messageWindowToolStripMenuItem.Text = "&Message Window";
            this.messageWindowToolStripMenuItem.Click += new System.EventHandler(this.showMessageWindowToolStripMenuItem_Click);

            this.projectWindowToolStripMenuItem.Checked = true;
            this.projectWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.projectWindowToolStripMenuItem.Name = "projectWindowToolStripMenuItem";
            this.projectWindowToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.projectWindowToolStripMenuItem.Text = "&Document Manager";
            this.projectWindowToolStripMenuItem.Click += new System.EventHandler(this.projectWindowToolStripMenuItem_Click);

            // Project menu
            this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.compileProjectToolStripMenuItem,
                this.buildProjectToolStripMenuItem,
                this.executeProjectToolStripMenuItem,
                this.toolStripMenuItem13,
                this.buildSettingsToolStripMenuItem,
                this.mergeProjectToolStripMenuItem,
                this.toolStripMenuItem12,
                this.propertiesToolStripMenuItem1});
            this.projectToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(67, 24);
            this.projectToolStripMenuItem.Text = "&Project";
            this.projectToolStripMenuItem.ToolTipText = "Project Options";
            this.projectToolStripMenuItem.DropDownOpening += new System.EventHandler(this.projectToolStripMenuItem_DropDownOpening);

            this.compileProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("compileProjectToolStripMenuItem.Image")));
            this.compileProjectToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.compileProjectToolStripMenuItem.Name = "compileProjectToolStripMenuItem";
            this.compileProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
            this.compileProjectToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.compileProjectToolStripMenuItem.Text = "&Compile Project";
            this.compileProjectToolStripMenuItem.Click += new System.EventHandler(this.compileProjectToolStripMenuItem_Click);

            this.buildProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buildProjectToolStripMenuItem.Image")));
            this.buildProjectToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.buildProjectToolStripMenuItem.Name = "buildProjectToolStripMenuItem";
            this.buildProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift)));
            this.buildProjectToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.buildProjectToolStripMenuItem.Text = "&Build Project";
            this.buildProjectToolStripMenuItem.Click += new System.EventHandler(this.buildProjectToolStripMenuItem_Click);

            this.executeProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("executeProjectToolStripMenuItem.Image")));
            this.executeProjectToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.executeProjectToolStripMenuItem.Name = "executeProjectToolStripMenuItem";
            this.executeProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Shift)));
            this.executeProjectToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.executeProjectToolStripMenuItem.Text = "&Execute";
            this.executeProjectToolStripMenuItem.Click += new System.EventHandler(this.executeProjectToolStripMenuItem_Click);

            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(245, 6);

            this.buildSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("buildSettingsToolStripMenuItem.Image")));
            this.buildSettingsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.buildSettingsToolStripMenuItem.Name = "buildSettingsToolStripMenuItem";
            this.buildSettingsToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.buildSettingsToolStripMenuItem.Text = "Build &Settings";
            this.buildSettingsToolStripMenuItem.Click += new System.EventHandler(this.buildSettingsToolStripMenuItem_Click);

            // Merge project menu item
            this.mergeProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mergeProjectToolStripMenuItem.Image")));
            this.mergeProjectToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mergeProjectToolStripMenuItem.Name = "mergeProjectToolStripMenuItem";
            this.mergeProjectToolStripMenuItem.Size = new System.Drawing.Size(248, 24);
            this.mergeProjectToolStripMenuItem.Text = "&Merge Project";
            this.mergeProjectToolStripMenuItem.Click += new System.EventHandler(this.mergeProjectToolStripMenuItem_Click);

            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(245, 6);

            this.propertiesToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem1.Image")));
            this.propertiesToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Black;
            this.propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
            this.propertiesToolStripMenuItem1.Size = new System.Drawing.Size(248, 24);
            this.propertiesToolStripMenuItem1.Text = "&Properties";
            this.propertiesToolStripMenuItem1.Click += new System.EventHandler(this.propertiesToolStripMenuItem1_Click);

            // Document menu
            this.documentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.wordCountToolStripMenuItem1,
                this.toolStripMenuItem10,
                this.lineWrappingToolStripMenuItem,
                this.showWhitespaceToolStripMenuItem,
                this.showIndentationGuidesToolStripMenuItem,
                this.backspaceUnindentToolStripMenuItem,
                this.spellCheckToolStripMenuItem,
                this.readOnlyToolStripMenuItem,
                this.encodingToolStripMenuItem,
                this.lineEndingsToolStripMenuItem,
                this.exportToolStripMenuItem,
                this.toolStripMenuItem17,
                this.foldAllToolStripMenuItem,
                this.unfoldAllToolStripMenuItem,
                this.toolStripMenuItem18,
                this.stripTrailingSpacesToolStripMenuItem,
                this.replaceTabsBySpacesToolStripMenuItem,
                this.replaceSpacesByTabsToolStripMenuItem,
                this.toolStripMenuItem19,
                this.clearErrorIndicatorsToolStripMenuItem});
            this.documentToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
            this.documentToolStripMenuItem.Size = new System.Drawing.Size(90, 24);
            this.documentToolStripMenuItem.Text = "&Document";
            this.documentToolStripMenuItem.ToolTipText = "Document-Specific Operations";
            this.documentToolStripMenuItem.DropDownOpening += new System.EventHandler(this.documentToolStripMenuItem_DropDownOpening);

            this.wordCountToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("wordCountToolStripMenuItem1.Image")));
            this.wordCountToolStripMenuItem1.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.wordCountToolStripMenuItem1.Name = "wordCountToolStripMenuItem1";
            this.wordCountToolStripMenuItem1.Size = new System.Drawing.Size(244, 24);
            this.wordCountToolStripMenuItem1.Text = "&Word Count";
            this.wordCountToolStripMenuItem1.Click += new System.EventHandler(this.wordCountToolStripMenuItem1_Click);

            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(241, 6);

            this.lineWrappingToolStripMenuItem.Name = "lineWrappingToolStripMenuItem";
            this.lineWrappingToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.lineWrappingToolStripMenuItem.Text = "&Line Wrapping";
            this.lineWrappingToolStripMenuItem.Click += new System.EventHandler(this.lineWrappingToolStripMenuItem_Click);

            this.showWhitespaceToolStripMenuItem.Name = "showWhitespaceToolStripMenuItem";
            this.showWhitespaceToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.showWhitespaceToolStripMenuItem.Text = "Show W&hitespace";
            this.showWhitespaceToolStripMenuItem.Click += new System.EventHandler(this.showWhitespaceToolStripMenuItem_Click);

            this.showIndentationGuidesToolStripMenuItem.Name = "showIndentationGuidesToolStripMenuItem";
            this.showIndentationGuidesToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.showIndentationGuidesToolStripMenuItem.Text = "Show &Indentation Guides";
            this.showIndentationGuidesToolStripMenuItem.Click += new System.EventHandler(this.showIndentationGuidesToolStripMenuItem_Click);

            this.backspaceUnindentToolStripMenuItem.Name = "backspaceUnindentToolStripMenuItem";
            this.backspaceUnindentToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.backspaceUnindentToolStripMenuItem.Text = "Backspace Unindents";
            this.backspaceUnindentToolStripMenuItem.Click += new System.EventHandler(this.backspaceUnindentToolStripMenuItem_Click);

            this.spellCheckToolStripMenuItem.Name = "spellCheckToolStripMenuItem";
            this.spellCheckToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.spellCheckToolStripMenuItem.Text = "Spell Check";
            this.spellCheckToolStripMenuItem.Click += new System.EventHandler(this.spellCheckToolStripMenuItem_Click);

            this.readOnlyToolStripMenuItem.Name = "readOnlyToolStripMenuItem";
            this.readOnlyToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.readOnlyToolStripMenuItem.Text = "Read &Only";
            this.readOnlyToolStripMenuItem.Click += new System.EventHandler(this.readOnlyToolStripMenuItem_Click);

            this.encodingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.aSCIIToolStripMenuItem,
                this.aNSIToolStripMenuItem,
                this.uTF7ToolStripMenuItem,
                this.uTF8ToolStripMenuItem,
                this.uTF8WithoutBOMToolStripMenuItem,
                this.uTF16BigEndianToolStripMenuItem,
                this.uTF16LittleEndianToolStripMenuItem,
                this.uTF32LittleEndianToolStripMenuItem,
                this.toolStripMenuItem21,
                this.convertToASCIIToolStripMenuItem,
                this.convertToANSIToolStripMenuItem,
                this.convertToUTF7ToolStripMenuItem,
                this.convertToUTF8ToolStripMenuItem,
                this.convertToUTF8WithoutBOMToolStripMenuItem,
                this.convertToUTF16BigEndianToolStripMenuItem,
                this.convertToUTF16LittleEndianToolStripMenuItem,
                this.convertToUTF32LittleEndianToolStripMenuItem});
            this.encodingToolStripMenuItem.Name = "encodingToolStripMenuItem";
            this.encodingToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.encodingToolStripMenuItem.Text = "&Encoding";

            this.aSCIIToolStripMenuItem.Name = "aSCIIToolStripMenuItem";
            this.aSCIIToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.aSCIIToolStripMenuItem.Text = "&ASCII";
            this.aSCIIToolStripMenuItem.Click += new System.EventHandler(this.aSCIIToolStripMenuItem_Click);

            this.aNSIToolStripMenuItem.Name = "aNSIToolStripMenuItem";
            this.aNSIToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.aNSIToolStripMenuItem.Text = "A&NSI";
            this.aNSIToolStripMenuItem.Click += new System.EventHandler(this.aNSIToolStripMenuItem_Click);

            this.uTF7ToolStripMenuItem.Name = "uTF7ToolStripMenuItem";
            this.uTF7ToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF7ToolStripMenuItem.Text = "UTF-&7";
            this.uTF7ToolStripMenuItem.Click += new System.EventHandler(this.uTF7ToolStripMenuItem_Click);

            this.uTF8ToolStripMenuItem.Name = "uTF8ToolStripMenuItem";
            this.uTF8ToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF8ToolStripMenuItem.Text = "&UTF-8";
            this.uTF8ToolStripMenuItem.Click += new System.EventHandler(this.uTF8ToolStripMenuItem_Click);

            this.uTF8WithoutBOMToolStripMenuItem.Name = "uTF8WithoutBOMToolStripMenuItem";
            this.uTF8WithoutBOMToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF8WithoutBOMToolStripMenuItem.Text = "UTF-8 &Without BOM";
            this.uTF8WithoutBOMToolStripMenuItem.Click += new System.EventHandler(this.uTF8WithoutBOMToolStripMenuItem_Click);

            this.uTF16BigEndianToolStripMenuItem.Name = "uTF16BigEndianToolStripMenuItem";
            this.uTF16BigEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF16BigEndianToolStripMenuItem.Text = "UTF-16 &Big Endian";
            this.uTF16BigEndianToolStripMenuItem.Click += new System.EventHandler(this.uTF16BigEndianToolStripMenuItem_Click);

            this.uTF16LittleEndianToolStripMenuItem.Name = "uTF16LittleEndianToolStripMenuItem";
            this.uTF16LittleEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF16LittleEndianToolStripMenuItem.Text = "UTF-16 &Little Endian";
            this.uTF16LittleEndianToolStripMenuItem.Click += new System.EventHandler(this.uTF16LittleEndianToolStripMenuItem_Click);

            this.uTF32LittleEndianToolStripMenuItem.Name = "uTF32LittleEndianToolStripMenuItem";
            this.uTF32LittleEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.uTF32LittleEndianToolStripMenuItem.Text = "UTF-32 Little &Endian";
            this.uTF32LittleEndianToolStripMenuItem.Click += new System.EventHandler(this.uTF32LittleEndianToolStripMenuItem_Click);

            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(281, 6);

            this.convertToASCIIToolStripMenuItem.Name = "convertToASCIIToolStripMenuItem";
            this.convertToASCIIToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToASCIIToolStripMenuItem.Text = "Convert to ASCII";
            this.convertToASCIIToolStripMenuItem.Click += new System.EventHandler(this.convertToASCIIToolStripMenuItem_Click);

            this.convertToANSIToolStripMenuItem.Name = "convertToANSIToolStripMenuItem";
            this.convertToANSIToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToANSIToolStripMenuItem.Text = "Convert to ANSI";
            this.convertToANSIToolStripMenuItem.Click += new System.EventHandler(this.convertToANSIToolStripMenuItem_Click);

            this.convertToUTF7ToolStripMenuItem.Name = "convertToUTF7ToolStripMenuItem";
            this.convertToUTF7ToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF7ToolStripMenuItem.Text = "Convert to UTF-7";
            this.convertToUTF7ToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF7ToolStripMenuItem_Click);

            this.convertToUTF8ToolStripMenuItem.Name = "convertToUTF8ToolStripMenuItem";
            this.convertToUTF8ToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF8ToolStripMenuItem.Text = "Convert to UTF-8";
            this.convertToUTF8ToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF8ToolStripMenuItem_Click);

            this.convertToUTF8WithoutBOMToolStripMenuItem.Name = "convertToUTF8WithoutBOMToolStripMenuItem";
            this.convertToUTF8WithoutBOMToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF8WithoutBOMToolStripMenuItem.Text = "Convert to UTF-8 Without BOM";
            this.convertToUTF8WithoutBOMToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF8WithoutBOMToolStripMenuItem_Click);

            this.convertToUTF16BigEndianToolStripMenuItem.Name = "convertToUTF16BigEndianToolStripMenuItem";
            this.convertToUTF16BigEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF16BigEndianToolStripMenuItem.Text = "Convert to UTF-16 Big Endian";
            this.convertToUTF16BigEndianToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF16BigEndianToolStripMenuItem_Click);

            this.convertToUTF16LittleEndianToolStripMenuItem.Name = "convertToUTF16LittleEndianToolStripMenuItem";
            this.convertToUTF16LittleEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF16LittleEndianToolStripMenuItem.Text = "Convert to UTF-16 Little Endian";
            this.convertToUTF16LittleEndianToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF16LittleEndianToolStripMenuItem_Click);

            this.convertToUTF32LittleEndianToolStripMenuItem.Name = "convertToUTF32LittleEndianToolStripMenuItem";
            this.convertToUTF32LittleEndianToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.convertToUTF32LittleEndianToolStripMenuItem.Text = "Convert to UTF-32 Little Endian";
            this.convertToUTF32LittleEndianToolStripMenuItem.Click += new System.EventHandler(this.convertToUTF32LittleEndianToolStripMenuItem_Click);

            this.lineEndingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.carriageReturnOnlyMacStyleToolStripMenuItem,
                this.carriageReturnLineFeedWinToolStripMenuItem,
                this.lineFeedOnlyUnixToolStripMenuItem});
            this.lineEndingsToolStripMenuItem.Name = "lineEndingsToolStripMenuItem";
            this.lineEndingsToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.lineEndingsToolStripMenuItem.Text = "Line En&dings";

            this.carriageReturnOnlyMacStyleToolStripMenuItem.Name = "carriageReturnOnlyMacStyleToolStripMenuItem";
            this.carriageReturnOnlyMacStyleToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
            this.carriageReturnOnlyMacStyleToolStripMenuItem.Text = "&Carriage Return Only (Mac)";
            this.carriageReturnOnlyMacStyleToolStripMenuItem.Click += new System.EventHandler(this.carriageReturnOnlyMacStyleToolStripMenuItem_Click);

            this.carriageReturnLineFeedWinToolStripMenuItem.Name = "carriageReturnLineFeedWinToolStripMenuItem";
            this.carriageReturnLineFeedWinToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
            this.carriageReturnLineFeedWinToolStripMenuItem.Text = "Carriage &Return + Line Feed (Win)";
            this.carriageReturnLineFeedWinToolStripMenuItem.Click += new System.EventHandler(this.carriageReturnLineFeedWinToolStripMenuItem_Click);

            this.lineFeedOnlyUnixToolStripMenuItem.Name = "lineFeedOnlyUnixToolStripMenuItem";
            this.lineFeedOnlyUnixToolStripMenuItem.Size = new System.Drawing.Size(302, 24);
            this.lineFeedOnlyUnixToolStripMenuItem.Text = "&Line Feed Only (Unix)";
            this.lineFeedOnlyUnixToolStripMenuItem.Click += new System.EventHandler(this.lineFeedOnlyUnixToolStripMenuItem_Click);

            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.exportToHTMLToolStripMenuItem,
                this.copyHTMLToClipboardToolStripMenuItem,
                this.exportToRTFToolStripMenuItem,
                this.copyRTFToClipboardToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.exportToolStripMenuItem.Text = "E&xport";

            this.exportToHTMLToolStripMenuItem.Name = "exportToHTMLToolStripMenuItem";
            this.exportToHTMLToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.exportToHTMLToolStripMenuItem.Text = "Export to &HTML";
            this.exportToHTMLToolStripMenuItem.Click += new System.EventHandler(this.exportToHTMLToolStripMenuItem_Click);

            this.copyHTMLToClipboardToolStripMenuItem.Name = "copyHTMLToClipboardToolStripMenuItem";
            this.copyHTMLToClipboardToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.copyHTMLToClipboardToolStripMenuItem.Text = "&Copy HTML to Clipboard";
            this.copyHTMLToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyHTMLToClipboardToolStripMenuItem_Click);

            this.exportToRTFToolStripMenuItem.Name = "exportToRTFToolStripMenuItem";
            this.exportToRTFToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.exportToRTFToolStripMenuItem.Text = "Export to &RTF";
            this.exportToRTFToolStripMenuItem.Click += new System.EventHandler(this.exportToRTFToolStripMenuItem_Click);

            this.copyRTFToClipboardToolStripMenuItem.Name = "copyRTFToClipboardToolStripMenuItem";
            this.copyRTFToClipboardToolStripMenuItem.Size = new System.Drawing.Size(243, 24);
            this.copyRTFToClipboardToolStripMenuItem.Text = "Co&py RTF to Clipboard";
            this.copyRTFToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRTFToClipboardToolStripMenuItem_Click);

            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(241, 6);

            this.foldAllToolStripMenuItem.Name = "foldAllToolStripMenuItem";
            this.foldAllToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.foldAllToolStripMenuItem.Text = "&Fold All";
            this.foldAllToolStripMenuItem.Click += new System.EventHandler(this.foldAllToolStripMenuItem_Click);

            this.unfoldAllToolStripMenuItem.Name = "unfoldAllToolStripMenuItem";
            this.unfoldAllToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.unfoldAllToolStripMenuItem.Text = "&Unfold All";
            this.unfoldAllToolStripMenuItem.Click += new System.EventHandler(this.unfoldAllToolStripMenuItem_Click);

            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(241, 6);

            this.stripTrailingSpacesToolStripMenuItem.Name = "stripTrailingSpacesToolStripMenuItem";
            this.stripTrailingSpacesToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.stripTrailingSpacesToolStripMenuItem.Text = "&Strip Trailing Whitespace";
            this.stripTrailingSpacesToolStripMenuItem.Click += new System.EventHandler(this.stripTrailingSpacesToolStripMenuItem_Click);

            this.replaceTabsBySpacesToolStripMenuItem.Name = "replaceTabsBySpacesToolStripMenuItem";
            this.replaceTabsBySpacesToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.replaceTabsBySpacesToolStripMenuItem.Text = "&Replace Tabs by Spaces";
            this.replaceTabsBySpacesToolStripMenuItem.Click += new System.EventHandler(this.replaceTabsBySpacesToolStripMenuItem_Click);

            this.replaceSpacesByTabsToolStripMenuItem.Name = "replaceSpacesByTabsToolStripMenuItem";
            this.replaceSpacesByTabsToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.replaceSpacesByTabsToolStripMenuItem.Text = "Replace Spaces by &Tabs";
            this.replaceSpacesByTabsToolStripMenuItem.Click += new System.EventHandler(this.replaceSpacesByTabsToolStripMenuItem_Click);

            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(241, 6);

            this.clearErrorIndicatorsToolStripMenuItem.Name = "clearErrorIndicatorsToolStripMenuItem";
            this.clearErrorIndicatorsToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.clearErrorIndicatorsToolStripMenuItem.Text = "&Clear Error Indicators";
            this.clearErrorIndicatorsToolStripMenuItem.Click += new System.EventHandler(this.clearErrorIndicatorsToolStripMenuItem_Click);

            // Language menu
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.programmingToolStripMenuItem,
                this.scriptingToolStripMenuItem,
                this.markupToolStripMenuItem,
                this.miscellaneousToolStripMenuItem});
            this.languageToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(86, 24);
            this.languageToolStripMenuItem.Text = "&Language";
            this.languageToolStripMenuItem.ToolTipText = "Languages";
            this.languageToolStripMenuItem.DropDownOpening += new System.EventHandler(this.languageToolStripMenuItem_DropDownOpening);

            this.programmingToolStripMenuItem.Name = "programmingToolStripMenuItem";
            this.programmingToolStripMenuItem.Size = new System.Drawing.Size(171, 24);
            this.programmingToolStripMenuItem.Text = "&Programming";

            this.scriptingToolStripMenuItem.Name = "scriptingToolStripMenuItem";
            this.scriptingToolStripMenuItem.Size = new System.Drawing.Size(171, 24);
            this.scriptingToolStripMenuItem.Text = "&Scripting";

            this.markupToolStripMenuItem.Name = "markupToolStripMenuItem";
            this.markupToolStripMenuItem.Size = new System.Drawing.Size(171, 24);
            this.markupToolStripMenuItem.Text = "&Markup";

            this.miscellaneousToolStripMenuItem.Name = "miscellaneousToolStripMenuItem";
            this.miscellaneousToolStripMenuItem.Size = new System.Drawing.Size(171, 24);
            this.miscellaneousToolStripMenuItem.Text = "Mis&cellaneous";

            // Build menu
            this.buildToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.compileToolStripMenuItem,
                this.buildToolStripMenuItem1,
                this.executeToolStripMenuItem,
                this.openCurrentDirTerminalToolStripMenuItem,
                this.toolStripMenuItem14,
                this.setCommandsToolStripMenuItem});
            this.buildToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.buildToolStripMenuItem.Name = "buildToolStripMenuItem";
            this.buildToolStripMenuItem.Size = new System.Drawing.Size(55, 24);
            this.buildToolStripMenuItem.Text = "&Build";
            this.buildToolStripMenuItem.ToolTipText = "Build Options";
            this.buildToolStripMenuItem.DropDownOpening += new System.EventHandler(this.buildToolStripMenuItem_DropDownOpening);

            this.compileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("compileToolStripMenuItem.Image")));
            this.compileToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.compileToolStripMenuItem.Name = "compileToolStripMenuItem";
            this.compileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.compileToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.compileToolStripMenuItem.Text = "&Compile";
            this.compileToolStripMenuItem.Click += new System.EventHandler(this.compileToolStripMenuItem_Click);

            this.buildToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("buildToolStripMenuItem1.Image")));
            this.buildToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.White;
            this.buildToolStripMenuItem1.Name = "buildToolStripMenuItem1";
            this.buildToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.buildToolStripMenuItem1.Size = new System.Drawing.Size(284, 24);
            this.buildToolStripMenuItem1.Text = "&Build";
            this.buildToolStripMenuItem1.Click += new System.EventHandler(this.buildToolStripMenuItem1_Click);

            this.executeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("executeToolStripMenuItem.Image")));
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.executeToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.executeToolStripMenuItem.Text = "&Execute";
            this.executeToolStripMenuItem.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);

            this.openCurrentDirTerminalToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openCurrentDirTerminalToolStripMenuItem.Image")));
            this.openCurrentDirTerminalToolStripMenuItem.Name = "openCurrentDirTerminalToolStripMenuItem";
            this.openCurrentDirTerminalToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.openCurrentDirTerminalToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.openCurrentDirTerminalToolStripMenuItem.Text = "&Open Current Dir Terminal";
            this.openCurrentDirTerminalToolStripMenuItem.Click += new System.EventHandler(this.openCurrentDirTerminalToolStripMenuItem_Click);

            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(281, 6);

            this.setCommandsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("setCommandsToolStripMenuItem.Image")));
            this.setCommandsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setCommandsToolStripMenuItem.Name = "setCommandsToolStripMenuItem";
            this.setCommandsToolStripMenuItem.Size = new System.Drawing.Size(284, 24);
            this.setCommandsToolStripMenuItem.Text = "&Set Build Commands";
            this.setCommandsToolStripMenuItem.Click += new System.EventHandler(this.setCommandsToolStripMenuItem_Click);

            // Help menu
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.findCompilersToolStripMenuItem,
                this.aboutToolStripMenuItem,
                this.supportToolStripMenuItem,
                this.updateToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.ToolTipText = "Help and Updates";

            this.findCompilersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("findCompilersToolStripMenuItem.Image")));
            this.findCompilersToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findCompilersToolStripMenuItem.Name = "findCompilersToolStripMenuItem";
            this.findCompilersToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.findCompilersToolStripMenuItem.Text = "&Find a Compiler";
            this.findCompilersToolStripMenuItem.Click += new System.EventHandler(this.findCompilersToolStripMenuItem_Click);

            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);

            this.supportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supportToolStripMenuItem.Image")));
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.supportToolStripMenuItem.Text = "&Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);

            this.updateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateToolStripMenuItem.Image")));
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
            this.updateToolStripMenuItem.Text = "&Updates";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);

            // Toolbar
            this.toolStrip.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolNewProj,
                this.toolNewDoc,
                this.toolOpenFile,
                this.toolSave,
                this.toolSaveAll,
                this.toolStripSeparator2,
                this.toolUndo,
                this.toolRedo,
                this.toolRestore,
                this.toolColor,
                this.toolStripSeparator1,
                this.toolCompile,
                this.toolBuildSol,
                this.toolExecute,
                this.toolSearch,
                this.toolSearchTxt,
                this.toolTerminal,
                this.toolCommands,
                this.toolStripSeparator3,
                this.toolJumpTxt,
                this.toolJump});
            this.toolStrip.Location = new System.Drawing.Point(0, 28);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(1295, 27);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";

            this.toolNewProj.AutoSize = false;
            this.toolNewProj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNewProj.Image = ((System.Drawing.Image)(resources.GetObject("toolNewProj.Image")));
            this.toolNewProj.ImageTransparentColor = System.Drawing.SystemColors.WindowText;
            this.toolNewProj.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.toolNewProj.Name = "toolNewProj";
            this.toolNewProj.Size = new System.Drawing.Size(24, 24);
            this.toolNewProj.Text = "New Project";
            this.toolNewProj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolNewProj.ToolTipText = "New Project (Ctrl + Shift + N)";
            this.toolNewProj.Click += new System.EventHandler(this.toolNewProj_Click);

            this.toolNewDoc.AutoSize = false;
            this.toolNewDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNewDoc.Image = ((System.Drawing.Image)(resources.GetObject("toolNewDoc.Image")));
            this.toolNewDoc.ImageTransparentColor = System.Drawing.SystemColors.WindowText;
            this.toolNewDoc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolNewDoc.Name = "toolNewDoc";
            this.toolNewDoc.Size = new System.Drawing.Size(24, 24);
            this.toolNewDoc.Text = "New File";
            this.toolNewDoc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolNewDoc.ToolTipText = "New File (Ctrl + N)";
            this.toolNewDoc.Click += new System.EventHandler(this.toolNewDoc_Click);

            this.toolOpenFile.AutoSize = false;
            this.toolOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolOpenFile.Image")));
            this.toolOpenFile.ImageTransparentColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.toolOpenFile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolOpenFile.Name = "toolOpenFile";
            this.toolOpenFile.Size = new System.Drawing.Size(24, 24);
            this.toolOpenFile.Text = "Open File";
            this.toolOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOpenFile.ToolTipText = "Open File (Ctrl + O)";
            this.toolOpenFile.Click += new System.EventHandler(this.toolOpenFile_Click);

            this.toolSave.AutoSize = false;
            this.toolSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = System.Drawing.SystemColors.WindowText;
            this.toolSave.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new System.Drawing.Size(24, 24);
            this.toolSave.Text = "Save";
            this.toolSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSave.ToolTipText = "Save (Ctrl + S)";
            this.toolSave.Click += new System.EventHandler(this.toolSave_Click);

            this.toolSaveAll.AutoSize = false;
            this.toolSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveAll.Image")));
            this.toolSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSaveAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolSaveAll.Name = "toolSaveAll";
            this.toolSaveAll.Size = new System.Drawing.Size(24, 24);
            this.toolSaveAll.Text = "Save All";
            this.toolSaveAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSaveAll.ToolTipText = "Save All (Ctrl + Alt + S)";
            this.toolSaveAll.Click += new System.EventHandler(this.toolSaveAll_Click);

            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);

            this.toolUndo.AutoSize = false;
            this.toolUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUndo.Image = ((System.Drawing.Image)(resources.GetObject("toolUndo.Image")));
            this.toolUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUndo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolUndo.Name = "toolUndo";
            this.toolUndo.Size = new System.Drawing.Size(24, 24);
            this.toolUndo.Text = "Undo";
            this.toolUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolUndo.ToolTipText = "Undo (Ctrl + Z)";
            this.toolUndo.Click += new System.EventHandler(this.toolUndo_Click);

            this.toolRedo.AutoSize = false;
            this.toolRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolRedo.Image")));
            this.toolRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRedo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolRedo.Name = "toolRedo";
            this.toolRedo.Size = new System.Drawing.Size(24, 24);
            this.toolRedo.Text = "Redo";
            this.toolRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRedo.ToolTipText = "Redo (Ctrl + Y)";
            this.toolRedo.Click += new System.EventHandler(this.toolRedo_Click);

            this.toolRestore.AutoSize = false;
            this.toolRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRestore.Image = ((System.Drawing.Image)(resources.GetObject("toolRestore.Image")));
            this.toolRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRestore.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolRestore.Name = "toolRestore";
            this.toolRestore.Size = new System.Drawing.Size(24, 24);
            this.toolRestore.Text = "Restore File";
            this.toolRestore.ToolTipText = "Reload current file from disk";
            this.toolRestore.Click += new System.EventHandler(this.toolRestore_Click);

            this.toolColor.AutoSize = false;
            this.toolColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolColor.Image = ((System.Drawing.Image)(resources.GetObject("toolColor.Image")));
            this.toolColor.ImageTransparentColor = System.Drawing.Color.White;
            this.toolColor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolColor.Name = "toolColor";
            this.toolColor.Size = new System.Drawing.Size(24, 24);
            this.toolColor.Text = "Insert Color";
            this.toolColor.ToolTipText = "Insert Color Code";
            this.toolColor.Click += new System.EventHandler(this.toolColor_Click);

            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);

            this.toolCompile.AutoSize = false;
            this.toolCompile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCompile.Image = ((System.Drawing.Image)(resources.GetObject("toolCompile.Image")));
            this.toolCompile.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolCompile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolCompile.Name = "toolCompile";
            this.toolCompile.Size = new System.Drawing.Size(24, 24);
            this.toolCompile.Text = "Compile";
            this.toolCompile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCompile.ToolTipText = "Compile (F8)";
            this.toolCompile.Click += new System.EventHandler(this.toolCompile_Click);

            this.toolBuildSol.AutoSize = false;
            this.toolBuildSol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuildSol.Image = ((System.Drawing.Image)(resources.GetObject("toolBuildSol.Image")));
            this.toolBuildSol.ImageTransparentColor = System.Drawing.SystemColors.Window;
            this.toolBuildSol.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolBuildSol.Name = "toolBuildSol";
            this.toolBuildSol.Size = new System.Drawing.Size(24, 24);
            this.toolBuildSol.Text = "Build";
            this.toolBuildSol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolBuildSol.ToolTipText = "Build (F9)";
            this.toolBuildSol.Click += new System.EventHandler(this.toolBuildSol_Click);

            this.toolExecute.AutoSize = false;
            this.toolExecute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolExecute.Image = ((System.Drawing.Image)(resources.GetObject("toolExecute.Image")));
            this.toolExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExecute.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolExecute.Name = "toolExecute";
            this.toolExecute.Size = new System.Drawing.Size(24, 24);
            this.toolExecute.Text = "Execute";
            this.toolExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExecute.ToolTipText = "Execute (F5)";
            this.toolExecute.Click += new System.EventHandler(this.toolExecute_Click);

            this.toolSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolSearch.BackColor = System.Drawing.Color.Transparent;
            this.toolSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolSearch.Image")));
            this.toolSearch.ImageTransparentColor = System.Drawing.Color.White;
            this.toolSearch.Margin = new System.Windows.Forms.Padding(-1, 1, 0, 2);
            this.toolSearch.Name = "toolSearch";
            this.toolSearch.Size = new System.Drawing.Size(24, 24);
            this.toolSearch.Text = "Search";
            this.toolSearch.Click += new System.EventHandler(this.toolSearch_Click);

            this.toolSearchTxt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolSearchTxt.AutoSize = false;
            this.toolSearchTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolSearchTxt.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.toolSearchTxt.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.toolSearchTxt.Name = "toolSearchTxt";
            this.toolSearchTxt.Size = new System.Drawing.Size(238, 20);
            this.toolSearchTxt.TextBox.MinimumSize = new System.Drawing.Size(238, 0);
            this.toolSearchTxt.Text = "Search...";
            this.toolSearchTxt.Enter += new System.EventHandler(this.toolSearchTxt_Enter);
            this.toolSearchTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolSearchTxt_KeyPress);

            this.toolTerminal.AutoSize = false;
            this.toolTerminal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTerminal.Image = ((System.Drawing.Image)(resources.GetObject("toolTerminal.Image")));
            this.toolTerminal.ImageTransparentColor = System.Drawing.Color.White;
            this.toolTerminal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolTerminal.Name = "toolTerminal";
            this.toolTerminal.Size = new System.Drawing.Size(24, 24);
            this.toolTerminal.Text = "Terminal";
            this.toolTerminal.ToolTipText = "Open Current Dir Terminal (F10)";
            this.toolTerminal.Click += new System.EventHandler(this.toolTerminal_Click);

            this.toolCommands.AutoSize = false;
            this.toolCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCommands.Image = ((System.Drawing.Image)(resources.GetObject("toolCommands.Image")));
            this.toolCommands.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCommands.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolCommands.Name = "toolCommands";
            this.toolCommands.Size = new System.Drawing.Size(24, 24);
            this.toolCommands.Text = "Set Build Commands";
            this.toolCommands.Click += new System.EventHandler(this.toolCommands_Click);

            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);

            this.toolJumpTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolJumpTxt.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.toolJumpTxt.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.toolJumpTxt.Name = "toolJumpTxt";
            this.toolJumpTxt.Size = new System.Drawing.Size(90, 27);
            this.toolJumpTxt.TextBox.MinimumSize = new System.Drawing.Size(90, 0);
            this.toolJumpTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolJumpTxt_KeyDown);
            this.toolJumpTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolJumpTxt_KeyPress);

            this.toolJump.AutoSize = false;
            this.toolJump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolJump.Image = ((System.Drawing.Image)(resources.GetObject("toolJump.Image")));
            this.toolJump.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolJump.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolJump.Name = "toolJump";
            this.toolJump.Size = new System.Drawing.Size(24, 24);
            this.toolJump.Text = "Jump";
            this.toolJump.ToolTipText = "Jump to line number entered";
            this.toolJump.Click += new System.EventHandler(this.toolJump_Click);

            // Navigation menu
            this.menuNodes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.openToolStripMenuItem,
                this.openLocationToolStripMenuItem,
                this.toolStripMenuItem1,
                this.copyToolStripMenuItem,
                this.deleteToolStripMenuItem,
                this.removeToolStripMenuItem,
                this.addToProjectToolStripMenuItem,
                this.toolStripMenuItem2,
                this.propertiesToolStripMenuItem});
            this.menuNodes.Name = "menuNodes";
            this.menuNodes.Size = new System.Drawing.Size(176, 184);
            this.menuNodes.Opening += new System.ComponentModel.CancelEventHandler(this.menuNodes_Opening);

            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);

            this.openLocationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openLocationToolStripMenuItem.Image")));
            this.openLocationToolStripMenuItem.Name = "openLocationToolStripMenuItem";
            this.openLocationToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.openLocationToolStripMenuItem.Text = "Open Location";
            this.openLocationToolStripMenuItem.Click += new System.EventHandler(this.openLocationToolStripMenuItem_Click);

            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(172, 6);

            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);

            this.deleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripMenuItem.Image")));
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.deleteToolStripMenuItem.Text = "Remove";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);

            this.removeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeToolStripMenuItem.Image")));
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.removeToolStripMenuItem.Text = "Rename";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);

            this.addToProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addToProjectToolStripMenuItem.Image")));
            this.addToProjectToolStripMenuItem.Name = "addToProjectToolStripMenuItem";
            this.addToProjectToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.addToProjectToolStripMenuItem.Text = "Add to Project";
            this.addToProjectToolStripMenuItem.Click += new System.EventHandler(this.addToProjectToolStripMenuItem_Click);

            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(172, 6);

            this.propertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem.Image")));
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(175, 24);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);

            // Status toolbar
            this.toolStripStats.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripStats.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripStats.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.lblEncode,
                this.lblFType,
                this.lblMode,
                this.lblSel,
                this.lblColumn,
                this.lblLine});
            this.toolStripStats.Location = new System.Drawing.Point(0, 601);
            this.toolStripStats.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStats.Name = "toolStripStats";
            this.toolStripStats.Padding = new System.Windows.Forms.Padding(2, 0, 4, 0);
            this.toolStripStats.Size = new System.Drawing.Size(1295, 25);
            this.toolStripStats.TabIndex = 6;
            this.toolStripStats.Text = "toolStrip1";

            this.lblEncode.Margin = new System.Windows.Forms.Padding(0, 1, 15, 2);
            this.lblEncode.Name = "lblEncode";
            this.lblEncode.Size = new System.Drawing.Size(74, 22);
            this.lblEncode.Text = "Encoding:";

            this.lblFType.Name = "lblFType";
            this.lblFType.Size = new System.Drawing.Size(64, 22);
            this.lblFType.Text = "Filetype:";

            this.lblMode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(32, 22);
            this.lblMode.Text = "INS";

            this.lblSel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblSel.Margin = new System.Windows.Forms.Padding(0, 1, 15, 2);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(32, 22);
            this.lblSel.Text = "Sel:";

            this.lblColumn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblColumn.Margin = new System.Windows.Forms.Padding(0, 1, 15, 2);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(63, 22);
            this.lblColumn.Text = "Column:";

            this.lblLine.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblLine.Margin = new System.Windows.Forms.Padding(0, 1, 15, 2);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(39, 22);
            this.lblLine.Text = "Line:";

            // Document context menu
            this.buttonContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.saveToolStripMenuItem1,
                this.closeToolStripMenuItem,
                this.closeAllDocumentsToolStripMenuItem,
                this.closeAllButThisToolStripMenuItem,
                this.toolStripMenuItem22,
                this.copyFullPathToolStripMenuItem,
                this.openLocationToolStripMenuItem1});
            this.buttonContextMenu.Name = "buttonContextMenu";
            this.buttonContextMenu.Size = new System.Drawing.Size(216, 154);

            this.saveToolStripMenuItem1.Image = global::EMPU.Properties.Resources.save_16;
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Size = new System.Drawing.Size(215, 24);
            this.saveToolStripMenuItem1.Text = "&Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.Save_Click);

            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(215, 24);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.Close_Click);

            this.closeAllDocumentsToolStripMenuItem.Name = "closeAllDocumentsToolStripMenuItem";
            this.closeAllDocumentsToolStripMenuItem.Size = new System.Drawing.Size(215, 24);
            this.closeAllDocumentsToolStripMenuItem.Text = "Close &All Documents";
            this.closeAllDocumentsToolStripMenuItem.Click += new System.EventHandler(this.CloseAll_Click);

            this.closeAllButThisToolStripMenuItem.Name = "closeAllButThisToolStripMenuItem";
            this.closeAllButThisToolStripMenuItem.Size = new System.Drawing.Size(215, 24);
            this.closeAllButThisToolStripMenuItem.Text = "Close All &But This";
            this.closeAllButThisToolStripMenuItem.Click += new System.EventHandler(this.CloseAllBut_Click);

            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(212, 6);

            this.copyFullPathToolStripMenuItem.Name = "copyFullPathToolStripMenuItem";
            this.copyFullPathToolStripMenuItem.Size = new System.Drawing.Size(215, 24);
            this.copyFullPathToolStripMenuItem.Text = "Copy Full &Path";
            this.copyFullPathToolStripMenuItem.Click += new System.EventHandler(this.CopyPath_Click);

            this.openLocationToolStripMenuItem1.Name = "openLocationToolStripMenuItem1";
            this.openLocationToolStripMenuItem1.Size = new System.Drawing.Size(215, 24);
            this.openLocationToolStripMenuItem1.Text = "&Open Location";
            this.openLocationToolStripMenuItem1.Click += new System.EventHandler(this.OpenLocation_Click);

            // Editor context menu
            this.contextMenuEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cutToolStripMenuItem,
                this.copyToolStripMenuItem3,
                this.pasteToolStripMenuItem1,
                this.deleteToolStripMenuItem2,
                this.selectAllToolStripMenuItem,
                this.toolStripMenuItem24,
                this.copySpecialToolStripMenuItem});
            this.contextMenuEditor.Name = "contextMenuEditor";
            this.contextMenuEditor.Size = new System.Drawing.Size(165, 154);
            this.contextMenuEditor.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuEditor_Opening);

            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);

            this.copyToolStripMenuItem3.Name = "copyToolStripMenuItem3";
            this.copyToolStripMenuItem3.Size = new System.Drawing.Size(164, 24);
            this.copyToolStripMenuItem3.Text = "Copy";
            this.copyToolStripMenuItem3.Click += new System.EventHandler(this.copyToolStripMenuItem3_Click);

            this.pasteToolStripMenuItem1.Name = "pasteToolStripMenuItem1";
            this.pasteToolStripMenuItem1.Size = new System.Drawing.Size(164, 24);
            this.pasteToolStripMenuItem1.Text = "Paste";
            this.pasteToolStripMenuItem1.Click += new System.EventHandler(this.pasteToolStripMenuItem1_Click);

            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            this.deleteToolStripMenuItem2.Size = new System.Drawing.Size(164, 24);
            this.deleteToolStripMenuItem2.Text = "Delete";
            this.deleteToolStripMenuItem2.Click += new System.EventHandler(this.deleteToolStripMenuItem2_Click);

            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);

            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(161, 6);

            this.copySpecialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.copyHTMLToolStripMenuItem,
                this.copyRTFToClipboardToolStripMenuItem1});
            this.copySpecialToolStripMenuItem.Name = "copySpecialToolStripMenuItem";
            this.copySpecialToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
            this.copySpecialToolStripMenuItem.Text = "Copy Special";

            this.copyHTMLToolStripMenuItem.Name = "copyHTMLToolStripMenuItem";
            this.copyHTMLToolStripMenuItem.Size = new System.Drawing.Size(193, 24);
            this.copyHTMLToolStripMenuItem.Text = "Copy all as HTML";
            this.copyHTMLToolStripMenuItem.Click += new System.EventHandler(this.copyHTMLToolStripMenuItem_Click);

            this.copyRTFToClipboardToolStripMenuItem1.Name = "copyRTFToClipboardToolStripMenuItem1";
            this.copyRTFToClipboardToolStripMenuItem1.Size = new System.Drawing.Size(193, 24);
            this.copyRTFToClipboardToolStripMenuItem1.Text = "Copy all as RTF";
            this.copyRTFToClipboardToolStripMenuItem1.Click += new System.EventHandler(this.copyRTFToClipboardToolStripMenuItem1_Click);

            // Main form
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1295, 626);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.toolStripStats);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(496, 485);
            this.Name = "frmMain";
            this.Text = "E.M.P.U.";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            
            // Complete initialization
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerVert.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVert)).EndInit();
            this.splitContainerVert.ResumeLayout(false);
            this.splitContainerProject.Panel1.ResumeLayout(false);
            this.splitContainerProject.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerProject)).EndInit();
            this.splitContainerProject.ResumeLayout(false);
            this.tabControlStat.ResumeLayout(false);
            this.tabPageStatus.ResumeLayout(false);
            this.menuCompile.ResumeLayout(false);
            this.tabPageCompiler.ResumeLayout(false);
            this.tabPageNotes.ResumeLayout(false);
            this.tabPageNotes.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuNodes.ResumeLayout(false);
            this.toolStripStats.ResumeLayout(false);
            this.toolStripStats.PerformLayout();
            this.buttonContextMenu.ResumeLayout(false);
            this.contextMenuEditor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controls and Variables

        // Container controls
        internal System.Windows.Forms.SplitContainer splitContainerMain;
        /// <summary>
        /// Nested in the right panel of splitContainerVert. Panel1 is fixed and its splitter is
        /// locked, so the lblProjectTitle strip stays 25 px tall (never below 17) while Panel2,
        /// holding treeProject, takes every resize.
        /// </summary>
        internal System.Windows.Forms.SplitContainer splitContainerProject;
        /// <summary>
        /// Fills the top panel of splitContainerMain. A splitter distance of 1053 and width of 5 in
        /// a 1292-px container leave 1292 - 1053 - 5 = 234 px for the right panel, which is the
        /// width given to splitContainerProject.
        /// </summary>
        internal System.Windows.Forms.SplitContainer splitContainerVert;
        /// <summary>
        /// Assigned as the form's MainMenuStrip. Its top-level order is File, Edit, View, Project,
        /// Document, Language, Build, Help, and all but Help have a DropDownOpening handler that
        /// runs each time the menu is about to show.
        /// </summary>
        internal System.Windows.Forms.MenuStrip menuStrip;
        internal System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem2;
        /// <summary>
        /// Holds only RecentSepTSMI and ClearRecentTSMI when the form is built.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        /// <summary>
        /// Its Click is wired to clearRecentToolStripMenuItem_Click, a handler name that does not
        /// match this field's name.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem ClearRecentTSMI;
        internal System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        /// <summary>
        /// Carries only a display string for Alt+F4 and no ShortcutKeys, so the menu itself binds
        /// no key to this item.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem restoreFileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        /// <summary>
        /// Cut, Paste and Delete set only ShortcutKeyDisplayString, so the menu does not capture
        /// those keys. Copy is the one item in this group with real ShortcutKeys (Ctrl+C).
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem1;
        /// <summary>
        /// Binds Ctrl+C through ShortcutKeys while its display string is set to empty text.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem convertCaseToolStripMenuItem;
        /// <summary>
        /// Bound to Ctrl+Shift+U. To Lower uses Ctrl+U.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem toUpperToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem toLowerToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem;
        /// <summary>
        /// Ctrl+D appears only as display text, with no ShortcutKeys bound.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem duplicateLineToolStripMenuItem;
        /// <summary>
        /// The shortcut is built from Keys flags: RButton 0x02 | MButton 0x04 | Space 0x20 = 0x26,
        /// which is Keys.Up, so the binding is Ctrl+Shift+Up.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem moveLineUpToolStripMenuItem;
        /// <summary>
        /// Back 0x08 | Space 0x20 = 0x28, which is Keys.Down, so the binding is Ctrl+Shift+Down.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem moveLineDownToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem removeEmptyLinesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem commentUncommentToolStripMenuItem;
        /// <summary>
        /// Comment shortcuts come in pairs: toggle is Ctrl+Shift+T, block comment and uncomment are
        /// Ctrl+K and Ctrl+Shift+K, and stream comment and uncomment are Ctrl+Q and Ctrl+Shift+Q.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem toggleCommentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem blockCommentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem blockUncommentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem streamCommentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem streamUncommentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem colorCodeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        /// <summary>
        /// Zoom In and Zoom Out show Ctrl++ and Ctrl+- only as display text, with no ShortcutKeys
        /// bound.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem zoomInCtrlMouseWheelUpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem zoomOutCtrlMouseWheelDownToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem restoreDefaultZoomToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem switchLayoutToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
        /// <summary>
        /// Starts checked. CheckOnClick is not set, so the check mark changes only when code
        /// assigns Checked.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem messageWindowToolStripMenuItem;
        /// <summary>
        /// Labelled Document Manager, matching lblProjectTitle, and starts checked without
        /// CheckOnClick, like the message window item.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem projectWindowToolStripMenuItem;
        /// <summary>
        /// Project-wide compile, build and execute use Shift+F8, Shift+F9 and Shift+F5, the same
        /// keys as the Build menu's single-document items plus Shift.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem compileProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem buildProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem executeProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem buildSettingsToolStripMenuItem;
        /// <summary>
        /// ImageScaling is None, so its image is drawn at its native size rather than scaled like
        /// the other menu images.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem mergeProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem wordCountToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem lineWrappingToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem showWhitespaceToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem showIndentationGuidesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem backspaceUnindentToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem spellCheckToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem readOnlyToolStripMenuItem;
        /// <summary>
        /// Lists eight encodings above toolStripMenuItem21 and the same eight, in the same order,
        /// as Convert to items below it. Each item has its own Click handler.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem encodingToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem aSCIIToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem aNSIToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF7ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF8ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF8WithoutBOMToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF16BigEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF16LittleEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem uTF32LittleEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToASCIIToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToANSIToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF7ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF8ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF8WithoutBOMToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF16BigEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF16LittleEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem convertToUTF32LittleEndianToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem lineEndingsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem carriageReturnOnlyMacStyleToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem carriageReturnLineFeedWinToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem lineFeedOnlyUnixToolStripMenuItem;
        /// <summary>
        /// Offers HTML and RTF, each either saved to a file or copied to the clipboard. The editor
        /// context menu has its own Copy all as HTML and RTF items with separate handlers.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem exportToHTMLToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyHTMLToClipboardToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem exportToRTFToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyRTFToClipboardToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem foldAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem unfoldAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem stripTrailingSpacesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem replaceTabsBySpacesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem replaceSpacesByTabsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem clearErrorIndicatorsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        /// <summary>
        /// The four language category submenus are created with no children.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem programmingToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem scriptingToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem markupToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem miscellaneousToolStripMenuItem;
        /// <summary>
        /// Single-document keys are F8 compile, F9 build, F5 execute and F10 for a terminal in the
        /// current directory.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem buildToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem compileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem buildToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem executeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem openCurrentDirTerminalToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem setCommandsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem findCompilersToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        internal System.Windows.Forms.ToolStripSeparator RecentSepTSMI;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem21;
        internal System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;

        /// <summary>
        /// Uses the System renderer with 20x20 image scaling. Its buttons turn AutoSize off and
        /// stay 24x24. toolSearch and toolSearchTxt are right-aligned, so they sit at the far end
        /// apart from the other items.
        /// </summary>
        internal System.Windows.Forms.ToolStrip toolStrip;
        internal System.Windows.Forms.ToolStripButton toolNewProj;
        internal System.Windows.Forms.ToolStripButton toolNewDoc;
        internal System.Windows.Forms.ToolStripButton toolOpenFile;
        internal System.Windows.Forms.ToolStripButton toolSave;
        internal System.Windows.Forms.ToolStripButton toolSaveAll;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton toolUndo;
        internal System.Windows.Forms.ToolStripButton toolRedo;
        internal System.Windows.Forms.ToolStripButton toolRestore;
        internal System.Windows.Forms.ToolStripButton toolColor;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton toolCompile;
        internal System.Windows.Forms.ToolStripButton toolBuildSol;
        internal System.Windows.Forms.ToolStripButton toolExecute;
        internal System.Windows.Forms.ToolStripButton toolSearch;
        /// <summary>
        /// Starts with the text Search... and handles Enter (gaining focus) and KeyPress.
        /// </summary>
        internal System.Windows.Forms.ToolStripTextBox toolSearchTxt;
        internal System.Windows.Forms.ToolStripButton toolTerminal;
        internal System.Windows.Forms.ToolStripButton toolCommands;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Handles both KeyDown and KeyPress. toolJump's tooltip says it jumps to the line number
        /// typed here.
        /// </summary>
        internal System.Windows.Forms.ToolStripTextBox toolJumpTxt;
        internal System.Windows.Forms.ToolStripButton toolJump;

        /// <summary>
        /// Context menu for project tree nodes. It is not assigned to treeProject.ContextMenuStrip
        /// here, and its Opening handler may cancel the display.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip menuNodes;
        internal System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem openLocationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Despite its field name, this item's text is Remove.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Despite its field name, this item's text is Rename. treeProject has LabelEdit on, with
        /// AfterLabelEdit wired.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem addToProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Docked at the bottom. Encoding and Filetype labels sit on the left; Line, Column, Sel
        /// and the mode label are right-aligned.
        /// </summary>
        internal System.Windows.Forms.ToolStrip toolStripStats;
        internal System.Windows.Forms.ToolStripLabel lblEncode;
        internal System.Windows.Forms.ToolStripLabel lblFType;
        /// <summary>
        /// Starts as INS.
        /// </summary>
        internal System.Windows.Forms.ToolStripLabel lblMode;
        internal System.Windows.Forms.ToolStripLabel lblSel;
        internal System.Windows.Forms.ToolStripLabel lblColumn;
        internal System.Windows.Forms.ToolStripLabel lblLine;
        internal System.Windows.Forms.TabControl tabControlStat;
        internal System.Windows.Forms.TabPage tabPageStatus;
        internal System.Windows.Forms.TabPage tabPageCompiler;
        /// <summary>
        /// Read-only, with word wrap off and no border. It shares menuCompile with listCompile.
        /// </summary>
        internal System.Windows.Forms.RichTextBox txtStatus;
        /// <summary>
        /// A Details view with one hidden-header column 150 px wide. Resize is wired to
        /// listView1_Resize and DoubleClick to listCompile_DoubleClick.
        /// </summary>
        internal System.Windows.Forms.ListView listCompile;
        internal System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Accepts drops (ItemDrag, DragEnter, DragDrop), allows label editing, and hides tree
        /// lines. Rows are 20 px high with a 15 px indent.
        /// </summary>
        internal System.Windows.Forms.TreeView treeProject;
        /// <summary>
        /// Holds Save, Close, Close All, Close All But This, Copy Full Path and Open Location,
        /// wired to Save_Click, Close_Click and so on. It is not attached to any control here.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip buttonContextMenu;
        internal System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem closeAllDocumentsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem closeAllButThisToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem closeProjectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        internal System.Windows.Forms.ToolStripMenuItem copyFullPathToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem openLocationToolStripMenuItem1;
        internal System.Windows.Forms.SplitContainer splitContainerStatus;
        /// <summary>
        /// Assigned to both txtStatus and listCompile, so its Copy, Copy All and Clear handlers
        /// serve whichever of the two opened it.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip menuCompile;
        internal System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        internal System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        internal System.Windows.Forms.TabPage tabPageNotes;
        /// <summary>
        /// Multiline with a vertical scrollbar and word wrap off.
        /// </summary>
        internal System.Windows.Forms.TextBox txtNotes;
        internal System.Windows.Forms.TextBox TextBoxMinimizer;
        internal System.Windows.Forms.Label lblProjectTitle;
        /// <summary>
        /// Editor right-click menu whose Opening handler runs before it shows. It is not attached
        /// to any control here.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip contextMenuEditor;
        internal System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem3;
        internal System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem2;
        internal System.Windows.Forms.ToolStripSeparator toolStripMenuItem24;
        internal System.Windows.Forms.ToolStripMenuItem copySpecialToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyHTMLToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyRTFToClipboardToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        #endregion

    }
}
