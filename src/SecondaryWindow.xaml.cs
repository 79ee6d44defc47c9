using System.ComponentModel;
using System.Windows;
using Intel.Zenvovia.MediaShare.Client.ViewModel;
using Intel.Zenvovia.MediaShare.Controls;

namespace Intel.Zenvovia.MediaShare.Client
{
    /// <summary>
    /// The second screen: the shown file, the recent files, and the audio player.
    /// </summary>
    public partial class SecondaryWindow : Window
    {
        public SecondaryWindow()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var secondary = ViewModelLocator.GetSecondary();
            AudioController.ActiveMediaPlayer = AudioPlayer;
            secondary.ActiveMediaPlayer = AudioPlayer;
            secondary.PropertyChanged += OnSecondaryPropertyChanged;
            secondary.RemoveContent();
            App.CheckForRightToLeftUIUpdate(this);
        }

        /// <summary>
        /// Content has no opening animation here, so it is told at once that the animation is over.
        /// </summary>
        private void OnSecondaryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ShownContent") return;
            var content = ((SecondaryViewModel)sender).ShownContent as IAnimationCompleted;
            if (content != null) content.IsAnimationCompleted = true;
        }
    }
}
