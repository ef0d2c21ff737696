/*
 * A modal dialog that collects a name, a parent folder and an optional project folder, then fills
 * ProMan with the new project's details. On load it picks the projects folder from settings, or a
 * default under the user's Documents folder, and creates it if needed. It then fills the boxes
 * with a name that is not yet taken as a folder there. While the directory box matches the name
 * and is enabled, typing in the name box copies the name into it. OK either refuses an existing
 * folder or fills ProMan, sets Create and closes; the caller reads both afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EMPU
{
    /// <summary>
    /// This class encapsulates and manages control over create project window.
    /// </summary>
    public class CreateProject : Form
    {
        /// <summary>
        /// Internal variable: checks if user wants to create project.
        /// </summary>
        public bool Create;

        /// <summary>
        /// Create project information and hold it.
        /// </summary>
        public ProjectManager ProMan = new ProjectManager();

        /// <summary>
        /// Decided on each key press in the name box: true while the directory text equals the name
        /// and the directory box is enabled, so the directory follows the name.
        /// </summary>
        private bool updateSecond;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblName;
        private Label lblLocation;
        private TextBox txtName;
        private TextBox txtLocation;
        private Button btnBrowse;
        private Label lblDirectory;
        private TextBox txtDir;
        private CheckBox chkDir;

        /// <summary>
        /// Class initializer.
        /// </summary>
        public CreateProject()
        {
            InitializeComponent();
        }

        private void CreateProject_Load(object sender, EventArgs e)
        {
            string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EMPU", "Projects");
            // An empty setting is replaced by the default path. Only the default folder is created
            // in this block; any other saved path is created below.
            if (Properties.Settings.Default.ProjectPath == "")
            {
                Properties.Settings.Default.ProjectPath = defaultPath;
                if (!Directory.Exists(Properties.Settings.Default.ProjectPath))
                {
                    Directory.CreateDirectory(Properties.Settings.Default.ProjectPath);
                }
            }
            else
                if (Properties.Settings.Default.ProjectPath == defaultPath)
                {
                    if (!Directory.Exists(defaultPath))
                    {
                        Directory.CreateDirectory(Properties.Settings.Default.ProjectPath);
                    }
                }

            string location = Properties.Settings.Default.ProjectPath;
            string name = ProMan.Name;

            if (!Directory.Exists(location))
            {
                Directory.CreateDirectory(location);
            }

            // Takes the first free numbered suffix, e.g. if Project and Project(2) both exist as
            // folders, the name becomes Project(3).
            if (Directory.Exists(Path.Combine(location, name)))
            {
                int i;
                for (i = 2; i < 10000000; i++)
                {
                    if (!Directory.Exists(Path.Combine(location, name + "(" + i + ")")))
                    {
                        break;
                    }
                }
                name += "(" + i + ")";
            }
            txtName.Text = name;
            txtDir.Text = name;
            txtLocation.Text = location;
        }

        /// <summary>
        /// Disabling the directory box also stops name mirroring, since the key handler requires it
        /// to be enabled.
        /// </summary>
        private void chkDir_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkDir.Checked == true)
            {
                txtDir.Enabled = true;
            }
            else
            {
                txtDir.Enabled = false;
            }
        }

        /// <summary>
        /// Only the location box changes; the saved projects path in settings stays as it was.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Browse = new FolderBrowserDialog();
            if (Browse.ShowDialog() == DialogResult.OK)
            {
                txtLocation.Text = Browse.SelectedPath;
            }
            Browse.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With a separate folder the check uses the location plus the directory box text;
            // without it, the project file that would be written.
            if (chkDir.Checked ? Directory.Exists(Path.Combine(txtLocation.Text, txtDir.Text)) : File.Exists(Path.Combine(txtLocation.Text, txtName.Text + ".empu")))
            {
                MessageBox.Show("The project cannot be created because another project already exists in location " + txtLocation.Text,
                "EMPU", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // ProMan is reset, then filled. With a separate folder, location C:\P, directory
                // Demo and name Demo give C:\P\Demo\Demo.empu; without it, C:\P\Demo.empu.
                ProMan.ResetProject();
                if (chkDir.Checked == true)
                {
                    ProMan.Location = Path.Combine(txtLocation.Text, txtDir.Text, txtName.Text + ".empu");
                }
                else
                {
                    ProMan.Location = Path.Combine(txtLocation.Text, txtName.Text + ".empu");
                }
                ProMan.Name = txtName.Text;
                ProMan.Author = Properties.Settings.Default.Developer;
                ProMan.Company = Properties.Settings.Default.Company;
                ProMan.Version = Properties.Settings.Default.InitialVersion;
                ProMan.CreationDate = DateTime.Now;
                // Create is set only here, so Cancel or closing the window leaves it at its
                // default false.
                Create = true;

                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (updateSecond)
            {
                txtDir.Text = txtName.Text;
            }
        }

        /// <summary>
        /// KeyDown runs before the key changes the text, so this compares the texts as they were
        /// before the edit.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtName.Text == txtDir.Text && txtDir.Enabled)
            {
                updateSecond = true;
            }
            else
            {
                updateSecond = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The checkbox starts checked, so the directory box is enabled at first; Load is wired
        /// here and fills the boxes when the form opens.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateProject));
            btnOK = new Button();
            btnCancel = new Button();
            lblName = new Label();
            lblLocation = new Label();
            txtName = new TextBox();
            txtLocation = new TextBox();
            btnBrowse = new Button();
            lblDirectory = new Label();
            txtDir = new TextBox();
            chkDir = new CheckBox();
            SuspendLayout();
            // btnOK
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(320, 137);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(87, 26);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(413, 137);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(87, 26);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // lblName
            lblName.AutoSize = true;
            lblName.Location = new Point(14, 23);
            lblName.Name = "lblName";
            lblName.Size = new Size(39, 15);
            lblName.TabIndex = 2;
            lblName.Text = "Name";
            // lblLocation
            lblLocation.AutoSize = true;
            lblLocation.Location = new Point(14, 58);
            lblLocation.Name = "lblLocation";
            lblLocation.Size = new Size(53, 15);
            lblLocation.TabIndex = 3;
            lblLocation.Text = "Location";
            // txtName
            txtName.Location = new Point(78, 20);
            txtName.Name = "txtName";
            txtName.Size = new Size(304, 23);
            txtName.TabIndex = 4;
            txtName.TextChanged += txtName_TextChanged;
            txtName.KeyDown += txtName_KeyDown;
            // txtLocation
            txtLocation.Location = new Point(78, 55);
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new Size(304, 23);
            txtLocation.TabIndex = 5;
            // btnBrowse
            btnBrowse.Location = new Point(390, 53);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(87, 26);
            btnBrowse.TabIndex = 6;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // lblDirectory
            lblDirectory.AutoSize = true;
            lblDirectory.Location = new Point(14, 98);
            lblDirectory.Name = "lblDirectory";
            lblDirectory.Size = new Size(55, 15);
            lblDirectory.TabIndex = 7;
            lblDirectory.Text = "Directory";
            // txtDir
            txtDir.Location = new Point(78, 95);
            txtDir.Name = "txtDir";
            txtDir.Size = new Size(304, 23);
            txtDir.TabIndex = 8;
            // chkDir
            chkDir.AutoSize = true;
            chkDir.Checked = true;
            chkDir.CheckState = CheckState.Checked;
            chkDir.Location = new Point(390, 98);
            chkDir.Name = "chkDir";
            chkDir.Size = new Size(110, 19);
            chkDir.TabIndex = 9;
            chkDir.Text = "Create directory";
            chkDir.UseVisualStyleBackColor = true;
            chkDir.CheckStateChanged += chkDir_CheckStateChanged;
            // CreateProject
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(513, 175);
            Controls.Add(chkDir);
            Controls.Add(txtDir);
            Controls.Add(lblDirectory);
            Controls.Add(btnBrowse);
            Controls.Add(txtLocation);
            Controls.Add(txtName);
            Controls.Add(lblLocation);
            Controls.Add(lblName);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateProject";
            StartPosition = FormStartPosition.CenterParent;
            Text = "CreateProject";
            Load += CreateProject_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
