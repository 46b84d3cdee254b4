/*
 * Shows the supplied log text in a read-only box, in a window that its close button closes.
 */
using System.Windows;

namespace TeslaMap9._0._0
{
    public partial class MessageLog
    {
        public MessageLog(string strMessageLog)
        {
            InitializeComponent();

            txtMessageLog.Text = strMessageLog;

            // Users can still select the text but cannot edit it.
            txtMessageLog.IsReadOnly = true;
        }

        private void BtnCloseMessageLog_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
