/*
 * Code-behind for the connection message control; it only loads its XAML-defined content.
 */
using System.Windows.Controls;


namespace Intel.Zenvovia.MediaShare.Client.Views
{
    public partial class ConnectionMessageUserControl : UserControl
    {
        public ConnectionMessageUserControl()
        {
            InitializeComponent();
        }
    }
}
