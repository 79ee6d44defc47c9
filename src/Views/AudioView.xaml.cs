/*
 * Code-behind for the audio view; it only loads its XAML-defined content.
 */
using System.Windows.Controls;


namespace Intel.Zenvovia.MediaShare.Client.Views
{
    public partial class AudioView : UserControl
    {
        public AudioView()
        {
            InitializeComponent();
        }
    }

}
