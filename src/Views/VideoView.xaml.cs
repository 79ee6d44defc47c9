/*
 * Code-behind for the video view, which hands its XAML-declared player to the view model once the
 * player loads.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Zenvovia.MediaShare.Client.ViewModel;


namespace Intel.Zenvovia.MediaShare.Client.Views
{
    public partial class VideoView : UserControl
    {
        public VideoView()
        {
            InitializeComponent();
        }


        void MediaPlayer_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Skips the handoff before initialization completes or when the data context is not a
            // VideoViewModel.
            if (!IsInitialized)
                return;

            var vm = DataContext as VideoViewModel;
            if(vm==null)
                return;

            ThePlayer.windowlessVideo = true;
            vm.ActiveMediaPlayer = ThePlayer;
        }

    }
}
