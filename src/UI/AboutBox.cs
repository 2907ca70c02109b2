/*
 * Fills the About dialog's labels with the product name and a build date from Common.BuildDate.
 */
using System.Windows.Forms;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            labelProductName.Text = Application.ProductName;
            labelBuildDate.Text = "Build date: " + Common.BuildDate().ToString("yyyy-MM-dd");
        }
    }
}
