using System;
using System.Collections.ObjectModel;
using System.IO;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Intel.FlexServices.Components.Utilities.MediaTricks;
using Intel.Zenvovia.MediaShare.Client.Model;

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    /// <summary>
    /// Backs the main window: the folder's items, the file shown on the second screen and the
    /// commands that drive it, and the message for the user.
    /// </summary>
    public class MainViewModel : IntelViewModelBase
    {
        private readonly ObservableCollection<MediaFile> _mediaFiles = new ObservableCollection<MediaFile>();

        private MediaFile _selectedMediaFile;

        private UserMessage _userMessage;

        public MainViewModel()
        {
            MediaFile.mediaAudio = new AudioAction();
            MediaFile.AudioHelper = MediaFileAudioHelper.TryFactorHelper();

            // Messages may come from worker threads, such as an image's loading task.
            MessengerInstance.Register<UserMessage>(this, message => DispatcherHelper.CheckBeginInvokeOnUI(() => UserMessage = message));

            PlayCommand = new RelayCommand(() => MessengerInstance.Send(MediaControlMessage.Play));
            PauseCommand = new RelayCommand(() => MessengerInstance.Send(MediaControlMessage.Pause));
            RotateCommand = new RelayCommand(Rotate);
            HideCommand = new RelayCommand(() => ViewModelLocator.GetSecondary().ShowMediaFile(null));
            CloseMessageCommand = new RelayCommand(() => UserMessage = null);

            LoadFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
        }

        public ObservableCollection<MediaFile> MediaFiles
        {
            get { return _mediaFiles; }
        }

        /// <summary>
        /// The copy of a list item that the second screen shows.
        /// </summary>
        public MediaFile SelectedMediaFile
        {
            get { return _selectedMediaFile; }
            set { SetProperty(ref _selectedMediaFile, value); }
        }

        public UserMessage UserMessage
        {
            get { return _userMessage; }
            set { SetProperty(ref _userMessage, value); }
        }

        public RelayCommand PlayCommand { get; private set; }

        public RelayCommand PauseCommand { get; private set; }

        public RelayCommand RotateCommand { get; private set; }

        public RelayCommand HideCommand { get; private set; }

        public RelayCommand CloseMessageCommand { get; private set; }

        /// <summary>
        /// A folder is listed; a file is shown on the second screen.
        /// </summary>
        public void Open(MediaFile item)
        {
            if (item.IsFolder)
            {
                LoadFolder(item.FileLocation);
                return;
            }

            var shown = item.Copy();
            shown.Original = item;
            SelectedMediaFile = shown;
            MessengerInstance.Send(shown);
            ViewModelLocator.GetSecondary().ShowMediaFile(shown);
        }

        /// <summary>
        /// Lists the parent folder as "..", the subfolders, and the pictures, music and videos;
        /// other files are left out. Must run on the UI thread, as RealizeThumbnail does.
        /// </summary>
        private void LoadFolder(string path)
        {
            MediaFiles.Clear();

            var parent = Directory.GetParent(path);
            if (parent != null)
            {
                MediaFiles.Add(new MediaFile { FileName = "..", FileLocation = parent.FullName, IsFolder = true });
            }

            foreach (var folder in Directory.GetDirectories(path))
            {
                MediaFiles.Add(new MediaFile
                {
                    FileName = Path.GetFileName(folder),
                    FileLocation = folder,
                    CreationTime = Directory.GetCreationTime(folder),
                    IsFolder = true
                });
            }

            foreach (var file in Directory.GetFiles(path))
            {
                var item = new MediaFile
                {
                    FileName = Path.GetFileName(file),
                    FileLocation = file,
                    CreationTime = File.GetCreationTime(file),
                    IsImage = file.IsImageFile(),
                    IsAudio = file.IsAudioFile(),
                    IsVideo = file.IsVideoFile()
                };
                if (!item.IsImage && !item.IsAudio && !item.IsVideo) continue;

                MediaFiles.Add(item);
                item.RealizeThumbnail();
            }
        }

        private void Rotate()
        {
            SelectedMediaFile.ImageAngle = (SelectedMediaFile.ImageAngle + 90) % 360;
            MessengerInstance.Send(MediaControlMessage.Rotate);
        }
    }
}
