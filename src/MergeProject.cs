using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EMPU
{
    /// <summary>
    /// Project > Merge Project: picks another project file and whether older existing files are
    /// replaced. The caller's closing handler runs on every close and merges only when project
    /// is not empty, so only OK on a valid project file fills it.
    /// </summary>
    public partial class MergeProject : Form
    {
        public string project = "";
        public bool replace;

        public MergeProject()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openProjectDialog.InitialDirectory = Properties.Settings.Default.ProjectPath;
            if (openProjectDialog.ShowDialog() == DialogResult.OK)
            {
                txtProject.Text = openProjectDialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!IsProjectFile(txtProject.Text))
            {
                MessageBox.Show("Please choose an EMPU project file with a Files list.", "Merge Project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            project = txtProject.Text;
            replace = chkReplace.Checked;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            project = "";
            this.Close();
        }

        /// <summary>
        /// The caller loads the file as XML and reads DocumentElement["Files"], so both must work.
        /// </summary>
        private bool IsProjectFile(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                return doc.DocumentElement["Files"] != null;
            }
            catch (XmlException ex)
            {
                Log.Write(ex.Message);
                return false;
            }
        }
    }
}
