using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.Lang;
using Intel.Zenvovia.MediaShare.Controls;
using Intel.FlexServices.Components.Utilities;

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// </summary>
    public class ImageViewModel : IntelViewModelBase, IAnimationCompleted
    {
        private ImageSource _imgSource;
        private MediaFile _selectedMediaFile;
        private bool _isLargeImageLoaded;
        private Task<BitmapImage> _loadingImageTask;
        private DispatcherTimer _delayTimer;
        private bool _isAnimationCompleted;
        
        
        #region properties

        public ImageSource ImgSource
        {
            get { return _imgSource; }
            set
            {
                if (Equals(_imgSource, value)) return;
                SetProperty(ref _imgSource, value, "ImgSource");
            }
        }

        public bool IsAnimationCompleted
        {
            get { return _isAnimationCompleted; }
            set
            {
                SetProperty(ref _isAnimationCompleted, value, "IsAnimationCompleted");
            }
        }

        public MediaFile SelectedMediaFile
        {
            get { return _selectedMediaFile; }

            set
            {
                if (_selectedMediaFile == value) return;
                SetProperty(ref _selectedMediaFile, value, "SelectedMediaFile");
            }
        }

        public bool IsLargeImageLoaded
        {
            get { return _isLargeImageLoaded; }
            set
            {
                if (_isLargeImageLoaded == value) return;
                SetProperty(ref _isLargeImageLoaded, value, "IsLargeImageLoaded");
            }

        }

        #endregion properties

        #region Local Methods

        public void cleanImage()
        {
            this.ImgSource = null;
        }

        public ImageViewModel(MediaFile file)
        {

            IsAnimationCompleted = false; 

            SelectedMediaFile = file;
            // With no file, neither the task nor the timer is created, so the view keeps a null
            // image.
            if (null == SelectedMediaFile)
            {
                return;
            }

            ImgSource = this.SelectedMediaFile.Thumbnail;
            // Loading starts after the timer, so a load that fails at once finds the timer to stop;
            // no tick runs before this constructor returns.
            this._loadingImageTask = new Task<BitmapImage>(() => LoadImage());
            //Slightly delay showing the large image; having a delay resolves a problem with the animation thats 
            //causing the system to appear to freeze.
            this._delayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            this._delayTimer.Tick += _delayTimer_Tick;
            this._delayTimer.Start();
            this._loadingImageTask.Start();
        }
        #endregion
        #region Implementation

        /// <summary>
        /// Runs on a background task and never throws; every failure becomes a user message and a
        /// null result.
        /// </summary>
        BitmapImage LoadImage()
        {
            try
            {
                if (this.SelectedMediaFile == null)
                    return null;

                var fileInfo = new FileInfo(SelectedMediaFile.FileLocation);

                if (!fileInfo.Exists)
                {
                    // The path travels as the outer message and the type name as the inner
                    // message; the catch below relies on both to build the file-not-found notice.
                    throw new ApplicationException(SelectedMediaFile.FileLocation, new InvalidOperationException(typeof(UserLocalizedMessage).ToString()));
                }

                BitmapImage bitmapImage = null;
                // An empty file yields a null result, which the tick handler takes as nothing to
                // show, so the thumbnail stays and the timer stops.
                if (fileInfo.Length > 0)
                {
                    bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                    bitmapImage.UriSource = new Uri(this.SelectedMediaFile.FileLocation);
                    bitmapImage.EndInit();
                    // Freezing lets a bitmap built on this worker thread be used by the UI thread.
                    bitmapImage.Freeze();
                }
                return bitmapImage;
            }

            catch (Exception e)
            {
                // The timer exists before this task starts; stopping it ends polling so the tick
                // handler never retries a failed load.
                _delayTimer.Stop();

                // A missing file is recognised only by the marker set above: an
                // InvalidOperationException inner exception whose message is the
                // UserLocalizedMessage type name. Any other failure gets the generic notice.
                if (e.InnerException != null && e.InnerException.GetType().Equals(typeof(InvalidOperationException)) && e.InnerException.Message == typeof (UserLocalizedMessage).ToString())
                {
                    MessengerInstance.Send<UserMessage>(new UserLocalizedMessage
                    {
                        Title = MainResources.ApplicationErrorText,
                        Message = MainResources.FileNotFound.Replace("{0} ", ""),
                        Path = e.Message
                    });
                }
                else
                {
                    MessengerInstance.Send(new UserMessage
                    {
                        Title = MainResources.ApplicationErrorText,
                        Message = e.Message
                    });

                }

                return null;
            }
        }

        

        void _delayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The swap waits for both the finished opening animation and a finished load with
                // a non-null bitmap; until then each 100 ms tick does nothing. A load that finished
                // with no bitmap stops the timer and leaves the thumbnail.
                if (this.IsAnimationCompleted && this._loadingImageTask.IsCompleted && this._loadingImageTask.Result != null)
                {
                    ImgSource = this._loadingImageTask.Result;
                    this.IsLargeImageLoaded = true;
                    this._delayTimer.Stop();
                }
                else if (this._loadingImageTask.IsCompleted && this._loadingImageTask.Result == null)
                {
                    this._delayTimer.Stop();
                }

            }

            catch (Exception ex)
            {
                _delayTimer.Stop();
                MessengerInstance.Send(new UserMessage
                {
                    Title = MainResources.ApplicationErrorText,
                    Message = ex.Message
                });
            }
        }

        #endregion
    }
}
