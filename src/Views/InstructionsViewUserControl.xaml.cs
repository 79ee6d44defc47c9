/*
 * Code-behind for the instructions control; it only loads its XAML-defined content.
 */
using System.Windows.Controls;


namespace Intel.Zenvovia.MediaShare.Client.Views
{
    public partial class InstructionsViewUserControl : UserControl
    {
        public InstructionsViewUserControl()
        {
            InitializeComponent();
        }

        
    }
}
