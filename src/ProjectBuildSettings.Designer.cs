namespace EMPU
{
    partial class ProjectBuildSettings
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
            this.lblFiles = new System.Windows.Forms.Label();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.btnPrimary = new System.Windows.Forms.Button();
            this.lblCompile = new System.Windows.Forms.Label();
            this.txtCompile = new System.Windows.Forms.TextBox();
            this.lblBuild = new System.Windows.Forms.Label();
            this.txtBuild = new System.Windows.Forms.TextBox();
            this.lblExecute = new System.Windows.Forms.Label();
            this.txtExecute = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(12, 12);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(329, 15);
            this.lblFiles.TabIndex = 0;
            this.lblFiles.Text = "Project &files (the first is the primary file):";
            // 
            // listFiles
            // 
            this.listFiles.FormattingEnabled = true;
            this.listFiles.IntegralHeight = false;
            this.listFiles.ItemHeight = 15;
            this.listFiles.Location = new System.Drawing.Point(12, 32);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(220, 184);
            this.listFiles.TabIndex = 1;
            this.listFiles.SelectedIndexChanged += new System.EventHandler(this.listFiles_SelectedIndexChanged);
            // 
            // btnPrimary
            // 
            this.btnPrimary.Location = new System.Drawing.Point(12, 222);
            this.btnPrimary.Name = "btnPrimary";
            this.btnPrimary.Size = new System.Drawing.Size(110, 23);
            this.btnPrimary.TabIndex = 2;
            this.btnPrimary.Text = "Set as &Primary";
            this.btnPrimary.UseVisualStyleBackColor = true;
            this.btnPrimary.Click += new System.EventHandler(this.btnPrimary_Click);
            // 
            // lblCompile
            // 
            this.lblCompile.AutoSize = true;
            this.lblCompile.Location = new System.Drawing.Point(245, 35);
            this.lblCompile.Name = "lblCompile";
            this.lblCompile.Size = new System.Drawing.Size(63, 15);
            this.lblCompile.TabIndex = 3;
            this.lblCompile.Text = "&Compile:";
            // 
            // txtCompile
            // 
            this.txtCompile.Location = new System.Drawing.Point(310, 32);
            this.txtCompile.Name = "txtCompile";
            this.txtCompile.Size = new System.Drawing.Size(278, 23);
            this.txtCompile.TabIndex = 4;
            // 
            // lblBuild
            // 
            this.lblBuild.AutoSize = true;
            this.lblBuild.Location = new System.Drawing.Point(245, 64);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(49, 15);
            this.lblBuild.TabIndex = 5;
            this.lblBuild.Text = "&Build:";
            // 
            // txtBuild
            // 
            this.txtBuild.Location = new System.Drawing.Point(310, 61);
            this.txtBuild.Name = "txtBuild";
            this.txtBuild.Size = new System.Drawing.Size(278, 23);
            this.txtBuild.TabIndex = 6;
            // 
            // lblExecute
            // 
            this.lblExecute.AutoSize = true;
            this.lblExecute.Location = new System.Drawing.Point(245, 93);
            this.lblExecute.Name = "lblExecute";
            this.lblExecute.Size = new System.Drawing.Size(63, 15);
            this.lblExecute.TabIndex = 7;
            this.lblExecute.Text = "&Execute:";
            // 
            // txtExecute
            // 
            this.txtExecute.Location = new System.Drawing.Point(310, 90);
            this.txtExecute.Name = "txtExecute";
            this.txtExecute.Size = new System.Drawing.Size(278, 23);
            this.txtExecute.TabIndex = 8;
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(245, 123);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(343, 80);
            this.lblHint.TabIndex = 9;
            this.lblHint.Text = "Compile/Build: %f is the file's full path, %e its name with \".exe\". Execute: %f is the file name, %e the name without extension. A command may not contain '^'. Execute Project runs the primary file.";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(432, 258);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(513, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ProjectBuildSettings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 293);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.btnPrimary);
            this.Controls.Add(this.lblCompile);
            this.Controls.Add(this.txtCompile);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.txtBuild);
            this.Controls.Add(this.lblExecute);
            this.Controls.Add(this.txtExecute);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectBuildSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Build Settings";
            this.Load += new System.EventHandler(this.ProjectBuildSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.Button btnPrimary;
        private System.Windows.Forms.Label lblCompile;
        private System.Windows.Forms.TextBox txtCompile;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.TextBox txtBuild;
        private System.Windows.Forms.Label lblExecute;
        private System.Windows.Forms.TextBox txtExecute;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
