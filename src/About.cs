using System;
using System.Windows.Forms;

namespace EMPU
{
    /// <summary>
    /// Help > About: the product name and the version shown in the main window's title bar.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
