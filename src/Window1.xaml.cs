/*
 * Shows a version string passed in by the caller, and closes on a button click.
 */
using System.Windows;

namespace TeslaMap9._0._0
{
    public partial class Window1
    {
        public Window1(string strThisVersion)
        {
            // Must run first, because it creates lblAboutVersion, which the next line uses.
            InitializeComponent();

            lblAboutVersion.Text = "Version: " + strThisVersion;
        }

        private void BtnCloseAbout_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
