using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.ViewModel;

namespace Intel.Zenvovia.MediaShare.Client
{
    /// <summary>
    /// The folder's items, the bar of the file on the second screen, and the message for the user.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the second screen, owned by this window so that both close together.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            App.CloseSplashScreen();
            App.CheckForRightToLeftUIUpdate(this);
            new SecondaryWindow { Owner = this }.Show();
        }

        private void OnFilesDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenSelectedFile();
        }

        private void OnFilesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) OpenSelectedFile();
        }

        private void OpenSelectedFile()
        {
            var item = Files.SelectedItem as MediaFile;
            if (item != null) ViewModelLocator.GetMain().Open(item);
        }

        /// <summary>
        /// While the user drags, the shown media stops writing its position to the slider.
        /// </summary>
        private void OnSeekStarted(object sender, DragStartedEventArgs e)
        {
            ViewModelLocator.GetSecondary().StartStopTick(true);
        }

        private void OnSeekCompleted(object sender, DragCompletedEventArgs e)
        {
            Messenger.Default.Send(new UpdateSliderMessage(((Slider)sender).Value));
            ViewModelLocator.GetSecondary().StartStopTick(false);
        }
    }
}
