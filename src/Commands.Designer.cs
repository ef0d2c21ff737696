namespace EMPU
{
    partial class Commands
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
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblCompile = new System.Windows.Forms.Label();
            this.txtCompile = new System.Windows.Forms.TextBox();
            this.lblBuild = new System.Windows.Forms.Label();
            this.txtBuild = new System.Windows.Forms.TextBox();
            this.lblExecute = new System.Windows.Forms.Label();
            this.txtExecute = new System.Windows.Forms.TextBox();
            this.lblRegEx = new System.Windows.Forms.Label();
            this.txtRegEx = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 15);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(62, 15);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(100, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(39, 15);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            // 
            // lblCompile
            // 
            this.lblCompile.AutoSize = true;
            this.lblCompile.Location = new System.Drawing.Point(12, 45);
            this.lblCompile.Name = "lblCompile";
            this.lblCompile.Size = new System.Drawing.Size(55, 15);
            this.lblCompile.TabIndex = 2;
            this.lblCompile.Text = "&Compile:";
            // 
            // txtCompile
            // 
            this.txtCompile.Location = new System.Drawing.Point(100, 42);
            this.txtCompile.Name = "txtCompile";
            this.txtCompile.Size = new System.Drawing.Size(372, 23);
            this.txtCompile.TabIndex = 3;
            // 
            // lblBuild
            // 
            this.lblBuild.AutoSize = true;
            this.lblBuild.Location = new System.Drawing.Point(12, 74);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(37, 15);
            this.lblBuild.TabIndex = 4;
            this.lblBuild.Text = "&Build:";
            // 
            // txtBuild
            // 
            this.txtBuild.Location = new System.Drawing.Point(100, 71);
            this.txtBuild.Name = "txtBuild";
            this.txtBuild.Size = new System.Drawing.Size(372, 23);
            this.txtBuild.TabIndex = 5;
            // 
            // lblExecute
            // 
            this.lblExecute.AutoSize = true;
            this.lblExecute.Location = new System.Drawing.Point(12, 103);
            this.lblExecute.Name = "lblExecute";
            this.lblExecute.Size = new System.Drawing.Size(50, 15);
            this.lblExecute.TabIndex = 6;
            this.lblExecute.Text = "&Execute:";
            // 
            // txtExecute
            // 
            this.txtExecute.Location = new System.Drawing.Point(100, 100);
            this.txtExecute.Name = "txtExecute";
            this.txtExecute.Size = new System.Drawing.Size(372, 23);
            this.txtExecute.TabIndex = 7;
            // 
            // lblRegEx
            // 
            this.lblRegEx.AutoSize = true;
            this.lblRegEx.Location = new System.Drawing.Point(12, 132);
            this.lblRegEx.Name = "lblRegEx";
            this.lblRegEx.Size = new System.Drawing.Size(73, 15);
            this.lblRegEx.TabIndex = 8;
            this.lblRegEx.Text = "Error &RegEx:";
            // 
            // txtRegEx
            // 
            this.txtRegEx.Location = new System.Drawing.Point(100, 129);
            this.txtRegEx.Name = "txtRegEx";
            this.txtRegEx.Size = new System.Drawing.Size(372, 23);
            this.txtRegEx.TabIndex = 9;
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(12, 162);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(460, 45);
            this.lblHint.TabIndex = 10;
            this.lblHint.Text = "Compile/Build: %f is the file's full path, %e its name with \".exe\". Execute: %f is th" +
                "e file name, %e the name without extension. Group 1 of the RegEx is an error's line number.";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(316, 214);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Commands
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 249);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCompile);
            this.Controls.Add(this.txtCompile);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.txtBuild);
            this.Controls.Add(this.lblExecute);
            this.Controls.Add(this.txtExecute);
            this.Controls.Add(this.lblRegEx);
            this.Controls.Add(this.txtRegEx);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Commands";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Build Commands";
            this.Load += new System.EventHandler(this.Commands_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblCompile;
        private System.Windows.Forms.TextBox txtCompile;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.TextBox txtBuild;
        private System.Windows.Forms.Label lblExecute;
        private System.Windows.Forms.TextBox txtExecute;
        private System.Windows.Forms.Label lblRegEx;
        private System.Windows.Forms.TextBox txtRegEx;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
