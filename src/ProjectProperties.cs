using System;
using System.Windows.Forms;

namespace EMPU
{
    /// <summary>
    /// Project > Properties: edits the details of the open project. Save writes them into ProMan
    /// and the project file and sets SavedInProperties, which the caller reports and clears;
    /// Cancel leaves ProMan as it was.
    /// </summary>
    public partial class ProjectProperties : Form
    {
        public ProjectManager ProMan;

        public ProjectProperties()
        {
            InitializeComponent();
        }

        private void ProjectProperties_Load(object sender, EventArgs e)
        {
            txtName.Text = ProMan.Name;
            txtVersion.Text = ProMan.Version;
            txtCompany.Text = ProMan.Company;
            txtCopyright.Text = ProMan.Copyright;
            txtAuthor.Text = ProMan.Author;
            txtDescription.Text = ProMan.Description;

            lblLocationValue.Text = ProMan.Location;
            lblCreatedValue.Text = FormatDate(ProMan.CreationDate);
            lblUpdatedValue.Text = FormatDate(ProMan.LastUpdate);
            lblFilesValue.Text = ProMan.Files.Count.ToString();
        }

        /// <summary>
        /// The default DateTime is ProjectManager's mark for a date never set.
        /// </summary>
        private string FormatDate(DateTime date)
        {
            return (date == new DateTime()) ? "-" : date.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ProMan.Name = txtName.Text;
            ProMan.Version = txtVersion.Text;
            ProMan.Company = txtCompany.Text;
            ProMan.Copyright = txtCopyright.Text;
            ProMan.Author = txtAuthor.Text;
            ProMan.Description = txtDescription.Text;

            // SaveProject stamps LastUpdated in the file but not in the field.
            ProMan.LastUpdate = DateTime.Now;
            ProMan.Saved = false;
            ProMan.SaveProject();
            ProMan.SavedInProperties = true;

            this.Close();
        }
    }
}
