namespace EMPU
{
    partial class FindCompiler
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindCompiler));
            this.listLangs = new System.Windows.Forms.ListBox();
            this.listOptions = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyCompilerNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLName = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblSampleComp = new System.Windows.Forms.Label();
            this.lblSampleBuild = new System.Windows.Forms.Label();
            this.lblLUpdated = new System.Windows.Forms.Label();
            this.lblCDescrip = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupCompilers = new System.Windows.Forms.GroupBox();
            this.groupCommands = new System.Windows.Forms.GroupBox();
            this.txtBuild = new System.Windows.Forms.TextBox();
            this.txtCompile = new System.Windows.Forms.TextBox();
            this.lblDescrip = new System.Windows.Forms.Label();
            this.lblUpdated = new System.Windows.Forms.Label();
            this.linkSource = new System.Windows.Forms.LinkLabel();
            this.contextMenuLink = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyLinkAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblName = new System.Windows.Forms.Label();
            this.groupLangs = new System.Windows.Forms.GroupBox();
            this.pictureLoading = new System.Windows.Forms.PictureBox();
            this.contextMenuOptions.SuspendLayout();
            this.groupCompilers.SuspendLayout();
            this.groupCommands.SuspendLayout();
            this.contextMenuLink.SuspendLayout();
            this.groupLangs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // listLangs
            // 
            this.listLangs.FormattingEnabled = true;
            this.listLangs.ItemHeight = 15;
            this.listLangs.Location = new System.Drawing.Point(6, 21);
            this.listLangs.Name = "listLangs";
            this.listLangs.Size = new System.Drawing.Size(199, 334);
            this.listLangs.TabIndex = 0;
            this.listLangs.SelectedIndexChanged += new System.EventHandler(this.listLangs_SelectedIndexChanged);
            // 
            // listOptions
            // 
            this.listOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listOptions.ContextMenuStrip = this.contextMenuOptions;
            this.listOptions.FullRowSelect = true;
            this.listOptions.HideSelection = false;
            this.listOptions.Location = new System.Drawing.Point(6, 22);
            this.listOptions.MultiSelect = false;
            this.listOptions.Name = "listOptions";
            this.listOptions.Size = new System.Drawing.Size(423, 125);
            this.listOptions.TabIndex = 1;
            this.listOptions.UseCompatibleStateImageBehavior = false;
            this.listOptions.View = System.Windows.Forms.View.Details;
            this.listOptions.SelectedIndexChanged += new System.EventHandler(this.listOptions_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Compiler Name";
            this.columnHeader1.Width = 102;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Source";
            this.columnHeader2.Width = 312;
            // 
            // contextMenuOptions
            // 
            this.contextMenuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyCompilerNameToolStripMenuItem,
            this.copySourceToolStripMenuItem});
            this.contextMenuOptions.Name = "contextMenuOptions";
            this.contextMenuOptions.Size = new System.Drawing.Size(190, 48);
            this.contextMenuOptions.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuOptions_Opening);
            // 
            // copyCompilerNameToolStripMenuItem
            // 
            this.copyCompilerNameToolStripMenuItem.Name = "copyCompilerNameToolStripMenuItem";
            this.copyCompilerNameToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.copyCompilerNameToolStripMenuItem.Text = "&Copy Compiler Name";
            this.copyCompilerNameToolStripMenuItem.Click += new System.EventHandler(this.copyCompilerNameToolStripMenuItem_Click);
            // 
            // copySourceToolStripMenuItem
            // 
            this.copySourceToolStripMenuItem.Name = "copySourceToolStripMenuItem";
            this.copySourceToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.copySourceToolStripMenuItem.Text = "Copy &Source";
            this.copySourceToolStripMenuItem.Click += new System.EventHandler(this.copySourceToolStripMenuItem_Click);
            // 
            // lblLName
            // 
            this.lblLName.AutoSize = true;
            this.lblLName.Location = new System.Drawing.Point(3, 156);
            this.lblLName.Name = "lblLName";
            this.lblLName.Size = new System.Drawing.Size(42, 15);
            this.lblLName.TabIndex = 2;
            this.lblLName.Text = "Name:";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(3, 178);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(46, 15);
            this.lblSource.TabIndex = 3;
            this.lblSource.Text = "Source:";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(9, 412);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(444, 30);
            this.lblNote.TabIndex = 4;
            this.lblNote.Text = "Note: Some of the compilers here may not have been tested by Example Studio. \r\n" +
                "           Please take care in downloading and using any of the above listed com" +
                "pilers.";
            // 
            // lblSampleComp
            // 
            this.lblSampleComp.AutoSize = true;
            this.lblSampleComp.Location = new System.Drawing.Point(6, 25);
            this.lblSampleComp.Name = "lblSampleComp";
            this.lblSampleComp.Size = new System.Drawing.Size(55, 15);
            this.lblSampleComp.TabIndex = 5;
            this.lblSampleComp.Text = "Compile:";
            // 
            // lblSampleBuild
            // 
            this.lblSampleBuild.AutoSize = true;
            this.lblSampleBuild.Location = new System.Drawing.Point(6, 49);
            this.lblSampleBuild.Name = "lblSampleBuild";
            this.lblSampleBuild.Size = new System.Drawing.Size(37, 15);
            this.lblSampleBuild.TabIndex = 6;
            this.lblSampleBuild.Text = "Build:";
            // 
            // lblLUpdated
            // 
            this.lblLUpdated.AutoSize = true;
            this.lblLUpdated.Location = new System.Drawing.Point(3, 200);
            this.lblLUpdated.Name = "lblLUpdated";
            this.lblLUpdated.Size = new System.Drawing.Size(85, 15);
            this.lblLUpdated.TabIndex = 7;
            this.lblLUpdated.Text = "Entry Updated:";
            // 
            // lblCDescrip
            // 
            this.lblCDescrip.AutoSize = true;
            this.lblCDescrip.Location = new System.Drawing.Point(3, 222);
            this.lblCDescrip.Name = "lblCDescrip";
            this.lblCDescrip.Size = new System.Drawing.Size(70, 15);
            this.lblCDescrip.TabIndex = 8;
            this.lblCDescrip.Text = "Description:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(9, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 15);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Select a language below to check our database for known Windows compilers.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(592, 419);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // groupCompilers
            // 
            this.groupCompilers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCompilers.Controls.Add(this.groupCommands);
            this.groupCompilers.Controls.Add(this.lblDescrip);
            this.groupCompilers.Controls.Add(this.lblUpdated);
            this.groupCompilers.Controls.Add(this.linkSource);
            this.groupCompilers.Controls.Add(this.lblName);
            this.groupCompilers.Controls.Add(this.listOptions);
            this.groupCompilers.Controls.Add(this.lblLName);
            this.groupCompilers.Controls.Add(this.lblSource);
            this.groupCompilers.Controls.Add(this.lblCDescrip);
            this.groupCompilers.Controls.Add(this.lblLUpdated);
            this.groupCompilers.Location = new System.Drawing.Point(231, 39);
            this.groupCompilers.Name = "groupCompilers";
            this.groupCompilers.Size = new System.Drawing.Size(436, 365);
            this.groupCompilers.TabIndex = 11;
            this.groupCompilers.TabStop = false;
            this.groupCompilers.Text = "Known Compilers/Interpreters";
            this.groupCompilers.Visible = false;
            // 
            // groupCommands
            // 
            this.groupCommands.Controls.Add(this.txtBuild);
            this.groupCommands.Controls.Add(this.txtCompile);
            this.groupCommands.Controls.Add(this.lblSampleComp);
            this.groupCommands.Controls.Add(this.lblSampleBuild);
            this.groupCommands.Location = new System.Drawing.Point(6, 279);
            this.groupCommands.Name = "groupCommands";
            this.groupCommands.Size = new System.Drawing.Size(423, 76);
            this.groupCommands.TabIndex = 13;
            this.groupCommands.TabStop = false;
            this.groupCommands.Text = "Sample Commands";
            this.groupCommands.Visible = false;
            // 
            // txtBuild
            // 
            this.txtBuild.BackColor = System.Drawing.SystemColors.Window;
            this.txtBuild.Location = new System.Drawing.Point(67, 46);
            this.txtBuild.Name = "txtBuild";
            this.txtBuild.ReadOnly = true;
            this.txtBuild.Size = new System.Drawing.Size(335, 23);
            this.txtBuild.TabIndex = 8;
            // 
            // txtCompile
            // 
            this.txtCompile.BackColor = System.Drawing.SystemColors.Window;
            this.txtCompile.Location = new System.Drawing.Point(67, 22);
            this.txtCompile.Name = "txtCompile";
            this.txtCompile.ReadOnly = true;
            this.txtCompile.Size = new System.Drawing.Size(335, 23);
            this.txtCompile.TabIndex = 7;
            // 
            // lblDescrip
            // 
            this.lblDescrip.AutoSize = true;
            this.lblDescrip.Location = new System.Drawing.Point(104, 222);
            this.lblDescrip.Name = "lblDescrip";
            this.lblDescrip.Size = new System.Drawing.Size(67, 15);
            this.lblDescrip.TabIndex = 12;
            this.lblDescrip.Text = "Description";
            this.lblDescrip.Visible = false;
            // 
            // lblUpdated
            // 
            this.lblUpdated.AutoSize = true;
            this.lblUpdated.Location = new System.Drawing.Point(104, 200);
            this.lblUpdated.Name = "lblUpdated";
            this.lblUpdated.Size = new System.Drawing.Size(31, 15);
            this.lblUpdated.TabIndex = 11;
            this.lblUpdated.Text = "Date";
            this.lblUpdated.Visible = false;
            // 
            // linkSource
            // 
            this.linkSource.AutoSize = true;
            this.linkSource.ContextMenuStrip = this.contextMenuLink;
            this.linkSource.Location = new System.Drawing.Point(104, 178);
            this.linkSource.Name = "linkSource";
            this.linkSource.Size = new System.Drawing.Size(26, 15);
            this.linkSource.TabIndex = 10;
            this.linkSource.TabStop = true;
            this.linkSource.Text = "link";
            this.linkSource.Visible = false;
            this.linkSource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSource_LinkClicked);
            // 
            // contextMenuLink
            // 
            this.contextMenuLink.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyLinkAddressToolStripMenuItem});
            this.contextMenuLink.Name = "contextMenuLink";
            this.contextMenuLink.Size = new System.Drawing.Size(173, 26);
            // 
            // copyLinkAddressToolStripMenuItem
            // 
            this.copyLinkAddressToolStripMenuItem.Name = "copyLinkAddressToolStripMenuItem";
            this.copyLinkAddressToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.copyLinkAddressToolStripMenuItem.Text = "&Copy Link Address";
            this.copyLinkAddressToolStripMenuItem.Click += new System.EventHandler(this.copyLinkAddressToolStripMenuItem_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(104, 156);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(39, 15);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name";
            this.lblName.Visible = false;
            // 
            // groupLangs
            // 
            this.groupLangs.Controls.Add(this.listLangs);
            this.groupLangs.Location = new System.Drawing.Point(12, 39);
            this.groupLangs.Name = "groupLangs";
            this.groupLangs.Size = new System.Drawing.Size(213, 365);
            this.groupLangs.TabIndex = 0;
            this.groupLangs.TabStop = false;
            this.groupLangs.Text = "Languages";
            // 
            // pictureLoading
            // 
            this.pictureLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureLoading.Image")));
            this.pictureLoading.Location = new System.Drawing.Point(423, 207);
            this.pictureLoading.Name = "pictureLoading";
            this.pictureLoading.Size = new System.Drawing.Size(40, 40);
            this.pictureLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureLoading.TabIndex = 9;
            this.pictureLoading.TabStop = false;
            // 
            // FindCompiler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(679, 454);
            this.Controls.Add(this.pictureLoading);
            this.Controls.Add(this.groupLangs);
            this.Controls.Add(this.groupCompilers);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblNote);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindCompiler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find a Compiler";
            this.Load += new System.EventHandler(this.FindCompiler_Load);
            this.Shown += new System.EventHandler(this.FindCompiler_Shown);
            this.contextMenuOptions.ResumeLayout(false);
            this.groupCompilers.ResumeLayout(false);
            this.groupCompilers.PerformLayout();
            this.groupCommands.ResumeLayout(false);
            this.groupCommands.PerformLayout();
            this.contextMenuLink.ResumeLayout(false);
            this.groupLangs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listLangs;
        private System.Windows.Forms.ListView listOptions;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label lblLName;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblSampleComp;
        private System.Windows.Forms.Label lblSampleBuild;
        private System.Windows.Forms.Label lblLUpdated;
        private System.Windows.Forms.Label lblCDescrip;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupCompilers;
        private System.Windows.Forms.GroupBox groupLangs;
        private System.Windows.Forms.PictureBox pictureLoading;
        private System.Windows.Forms.Label lblUpdated;
        private System.Windows.Forms.LinkLabel linkSource;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDescrip;
        private System.Windows.Forms.GroupBox groupCommands;
        private System.Windows.Forms.TextBox txtBuild;
        private System.Windows.Forms.TextBox txtCompile;
        private System.Windows.Forms.ContextMenuStrip contextMenuLink;
        private System.Windows.Forms.ToolStripMenuItem copyLinkAddressToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuOptions;
        private System.Windows.Forms.ToolStripMenuItem copyCompilerNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySourceToolStripMenuItem;
    }
}
