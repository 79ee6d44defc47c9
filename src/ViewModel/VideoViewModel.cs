/*
 * Plays one video in the attached media player and reports its progress to the selected file as a
 * percentage. A new file first shows its thumbnail. After a fixed wait for the view's animation
 * (1100 ms on creation, 600 ms on a change), the URL is loaded on the UI thread and playback
 * starts. Each wait carries a sequence number so only the latest one loads, and PlayVideo refuses
 * to start while a wait is pending. During playback a 50 ms DispatcherTimer writes position over
 * duration into CurrentPositionPercentage, unless SliderNeedsUpdate is set.
 */
#region

using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using AxWMPLib;
using GalaSoft.MvvmLight.Messaging;
using Intel.Zenvovia.MediaShare.Client.Model;

#endregion

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class VideoViewModel : IntelViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// While true, the progress tick leaves CurrentPositionPercentage alone, so a slider being
        /// moved is not overwritten.
        /// </summary>
        private bool _sliderNeedsUpdate;

        private DispatcherTimer _progressTimer;

        #endregion

        #region Properties

        #region Fields

        public bool SliderNeedsUpdate
        {
            get { return _sliderNeedsUpdate; }
            set { SetProperty(ref _sliderNeedsUpdate, value); }
        }

        private MediaFile _selectedMediaFile;

        public MediaFile SelectedMediaFile
        {
            get { return _selectedMediaFile; }
            set
            {
                // Any new selection, including null, marks the media as not loaded; the thumbnail
                // is copied only for a non-null file, so null keeps the old one.
                IsMediaLoaded = false;
                SetProperty(ref _selectedMediaFile, value);
                if (value == null) return;
                CurrentThumbnail = SelectedMediaFile.Thumbnail;
            }
        }

        private AxWindowsMediaPlayer _activeMediaPlayer;

        public AxWindowsMediaPlayer ActiveMediaPlayer
        {
            get { return _activeMediaPlayer; }
            set
            {
                SetProperty(ref _activeMediaPlayer, value);
                if (_activeMediaPlayer == null) return;

                // Sets the player up for bare playback: no controls, looping, no context menu,
                // stretched to fit, full volume.
                _activeMediaPlayer.uiMode = "none";
                _activeMediaPlayer.settings.setMode("loop", true);
                _activeMediaPlayer.enableContextMenu = false;

                _activeMediaPlayer.stretchToFit = true;
                _activeMediaPlayer.settings.volume = 100;
            }
        }

        /// <summary>
        /// Media duration in seconds, refreshed on each tick and by UpdateSlider when it is not yet
        /// positive.
        /// </summary>
        private double _duration;

        private bool _isMediaLoaded;

        public bool IsMediaLoaded
        {
            get { return _isMediaLoaded; }
            set
            {
                if (_isMediaLoaded == value) return;
                SetProperty(ref _isMediaLoaded, value);
            }
        }

        private bool _isShowingThumbnail;

        public bool IsShowingThumbnail
        {
            get { return _isShowingThumbnail; }
            set
            {
                if (_isShowingThumbnail == value) return;
                SetProperty(ref _isShowingThumbnail, value);
            }
        }

        /// <summary>
        /// True from the start of a wait until the latest dispatch runs; PlayVideo does nothing
        /// meanwhile.
        /// </summary>
        private bool _isStillWaitingForAnimation;

        /// <summary>
        /// Sequence number of the most recent wait, compared when each wait's dispatch runs.
        /// </summary>
        private int _animationNumber;

        private ImageSource _currentThumbnail;

        public ImageSource CurrentThumbnail
        {
            get { return _currentThumbnail; }
            set
            {
                if (Equals(_currentThumbnail, value)) return;
                SetProperty(ref _currentThumbnail, value);
            }
        }

        #endregion

        #endregion

        #region Constructors

        public VideoViewModel(MediaFile file)
        {
            // A null file leaves the view model empty, with no wait started.
            if (file == null) return;

            // Set the file and thumbnail
            SelectedMediaFile = file;
            IsShowingThumbnail = true;

            // Wait, then set the media and start playing
            WaitForAnimation_ThenUpdateAndPlay(1100);
        }

        #endregion

        #region PlayControl

        private void WaitForAnimation_ThenUpdateAndPlay(int animationDuration)
        {
            _isStillWaitingForAnimation = true;
            // Example: creation then a quick ChangeVideo give waits 1 and 2. The first dispatch
            // finds 1 differs from 2 and returns; only the second clears the waiting flag and
            // plays.
            var animationNumber = ++_animationNumber;
            Task.Factory.StartNew(() =>
            {
                // Only the wait runs on a pool thread; the ActiveX player is loaded on the UI
                // thread, and only by the latest wait, so an earlier one cannot start playback
                // before the latest animation ends.
                Thread.Sleep(animationDuration);

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (animationNumber != _animationNumber) return;
                    _isStillWaitingForAnimation = false;
                    if (SelectedMediaFile != null)
                        UpdateUrlAndPlay();
                }));
            });
        }

        public void UpdateUrlAndPlay()
        {
            // Needs a selection and a created player that is not being disposed; otherwise nothing
            // changes and the thumbnail stays.
            if (SelectedMediaFile == null || ActiveMediaPlayer == null ||
                ActiveMediaPlayer.Disposing || !ActiveMediaPlayer.Created) return;

            // The URL is set only when it differs, because setting it again would reload the media
            // and start over from zero. Either way the media is loaded and replaces the thumbnail.
            if (SelectedMediaFile.FileLocation != ActiveMediaPlayer.URL)
            {
                ActiveMediaPlayer.URL = SelectedMediaFile.FileLocation;
            }
            IsMediaLoaded = true;
            IsShowingThumbnail = false;
            CurrentThumbnail = null;
            PlayVideo();
        }

        /// <summary>
        /// Pauses the player first; the file's playing flag and the progress timer are updated only
        /// when a file is selected.
        /// </summary>
        internal void PauseVideo()
        {
            if (ActiveMediaPlayer == null) return;
            ActiveMediaPlayer.Ctlcontrols.pause();
            if (SelectedMediaFile == null) return;
            SelectedMediaFile.IsPlaying = false;

            if (_progressTimer != null && _progressTimer.IsEnabled)
            {
                _progressTimer.Stop();
            }
        }

        /// <summary>
        /// Blocked while an animation wait is pending, so play commands during the thumbnail phase
        /// are ignored; UpdateUrlAndPlay calls this once the flag clears.
        /// </summary>
        internal void PlayVideo()
        {
            if (ActiveMediaPlayer == null || SelectedMediaFile == null || _isStillWaitingForAnimation)
                return;

            ActiveMediaPlayer.Ctlcontrols.play();
            SelectedMediaFile.IsPlaying = true;

            StartProgressTimer();
        }

        #endregion

        #region ProgressTimer

        private void StartProgressTimer()
        {
            // DispatcherTimer must be created and started on the UI thread, so a call from another
            // thread runs itself again there through Invoke and goes no further.
            if (Thread.CurrentThread.IsBackground)
            {
                Application.Current.Dispatcher.Invoke(StartProgressTimer);
                return;
            }

            if (_progressTimer == null)
                InitializeProgressTimer();

            if (_progressTimer == null) return;
            _progressTimer.Start();
        }

        private void InitializeProgressTimer()
        {
            // Ticks every 50 ms, about 20 progress updates per second, on the UI dispatcher.
            _progressTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };

            _progressTimer.Tick += VideoProgressTimer_Tick;
        }

        private void VideoProgressTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself once the player is gone, being disposed, or has no media.
            if (ActiveMediaPlayer == null || ActiveMediaPlayer.Disposing ||
                !ActiveMediaPlayer.Created || ActiveMediaPlayer.currentMedia == null)
            {
                _progressTimer.Stop();
                return;
            }

            if (SelectedMediaFile == null) return;

            if (SliderNeedsUpdate) return; // Remote was changing the slider...

            _duration = ActiveMediaPlayer.currentMedia.duration;

            var current = ActiveMediaPlayer.Ctlcontrols.currentPosition;

            // A zero or unknown duration, or a NaN position, reports 0 instead of dividing.
            if (_duration <= 0 || double.IsNaN(current))
            {
                SelectedMediaFile.CurrentPositionPercentage = 0;
                return;
            }

            // Example: 30 s into a 120 s video gives 30 * 100 / 120 = 25 percent.
            SelectedMediaFile.CurrentPositionPercentage = current * 100 / _duration;
        }

        #endregion

        #region Change/Update

        /// <summary>
        /// Stops the current video and rewinds the old file's percentage before switching, then
        /// uses the shorter 600 ms wait; the player is kept and UpdateUrlAndPlay swaps its URL
        /// later.
        /// </summary>
        internal void ChangeVideo(MediaFile newFile)
        {
            StopVideo();

            if (SelectedMediaFile != null) SelectedMediaFile.CurrentPositionPercentage = 0;

            SelectedMediaFile = newFile;
            IsShowingThumbnail = true;

            WaitForAnimation_ThenUpdateAndPlay(600);
        }

        internal void UpdateSlider(double newPercentage)
        {
            // Until a player is attached and holds media there is nothing to seek.
            if (ActiveMediaPlayer == null || ActiveMediaPlayer.currentMedia == null) return;
            if (_duration <= 0)
            {
                _duration = ActiveMediaPlayer.currentMedia.duration;
            }

            // Seeks using the live duration. Example: 25 percent of a 120 s video sets the
            // position to 30 s.
            ActiveMediaPlayer.Ctlcontrols.currentPosition = (newPercentage * ActiveMediaPlayer.currentMedia.duration) / 100;
        }

        internal void StopVideo()
        {
            if (ActiveMediaPlayer != null)
                ActiveMediaPlayer.Ctlcontrols.stop();

            if (_progressTimer != null && _progressTimer.IsEnabled)
            {
                _progressTimer.Stop();
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Stops and disposes the attached player, then clears the file's selected, shown and
        /// position state before the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            if (ActiveMediaPlayer != null)
            {
                ActiveMediaPlayer.Ctlcontrols.stop();
                ActiveMediaPlayer.Dispose();
            }

            if (SelectedMediaFile != null)
            {
                SelectedMediaFile.IsMediaSelected = false;
                SelectedMediaFile.IsMediaShown = false;
                SelectedMediaFile.CurrentPositionPercentage = 0;
            }

            base.Cleanup();
        }

        #endregion
    }
}
