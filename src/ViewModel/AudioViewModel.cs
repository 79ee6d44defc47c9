/*
 * Drives playback of one audio file through the player control held by AudioController, and
 * reports progress back onto the selected MediaFile. Selecting a file through the constructor or
 * ChangeAudio waits on a worker thread, then loads the URL and starts playback on the UI thread. A
 * lazily created 50 ms DispatcherTimer copies the player's position into the file's percentage,
 * holding off while SliderNeedsUpdate is set, and UpdateSlider sends a percentage back to the
 * player. Pause, stop and cleanup each stop the timer.
 */
using Intel.Zenvovia.MediaShare.Client.Model;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using AxWMPLib;

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class AudioViewModel : IntelViewModelBase
    {
        #region Private Member Variables

        private DispatcherTimer _progressTimer;

        private double _duration;

        private bool _sliderNeedsUpdate;

        private MediaFile _selectedMediaFile;

        private bool _isMediaLoaded;
        #endregion

        #region Public Properties

        /// <summary>
        /// Delegates to AudioController's player rather than storing one here.
        /// </summary>
        public AxWindowsMediaPlayer ActiveMediaPlayer
        {
            get
            {
                return AudioController.ActiveMediaPlayer;
            }
            set
            {
                AudioController.ActiveMediaPlayer = value;
            }
        }

        /// <summary>
        /// Set while the user drags the slider and cleared when the drag ends, so the progress timer
        /// does not move the slider away from the user's drag.
        /// </summary>
        public bool SliderNeedsUpdate
        {
            get { return _sliderNeedsUpdate; }
            set
            {
                SetProperty(ref _sliderNeedsUpdate, value);
            }
        }

        public MediaFile SelectedMediaFile
        {
            get
            {
                return _selectedMediaFile;
            }
            set
            {
                // Loading is reset before the swap, so the new file counts as unloaded until
                // UpdateUrlAndPlay runs; AudioController is updated even when the same file is
                // assigned again.
                IsMediaLoaded = false;
                SetProperty(ref _selectedMediaFile, value);
                AudioController.SelectedAudioFile = _selectedMediaFile;
            }
        }
        public bool IsMediaLoaded
        {
            get { return _isMediaLoaded; }
            set
            {
                if (_isMediaLoaded == value)
                    return;

                SetProperty(ref _isMediaLoaded, value);
            }
        }
        #endregion

        #region Public Constructor     
        public AudioViewModel(MediaFile file)
        {
            // A null file leaves nothing selected and schedules no playback.
            if (file == null)
                return;

            SelectedMediaFile = file;           
            WaitForAnimation_ThenUpdateAndPlay(1100);
        }

        #endregion
        /// <summary>
        /// Sleeps on a worker thread so the wait does not block the UI, then tries to load and
        /// play on the UI thread, which owns the player.
        /// </summary>
        private void WaitForAnimation_ThenUpdateAndPlay(int animationDuration)
        {
            Task.Factory.StartNew(() => {
                Thread.Sleep(animationDuration);
                Application.Current.Dispatcher.BeginInvoke(new Action(UpdateUrlAndPlay));
            });
        }

        public void UpdateUrlAndPlay()
        {
            // If the player is missing, being disposed or not yet created, nothing loads and
            // IsMediaLoaded stays false.
            if (SelectedMediaFile == null || ActiveMediaPlayer == null || ActiveMediaPlayer.Disposing || !ActiveMediaPlayer.Created)
                return;

            // The URL is set only when it differs, so the same file is not reloaded; either way
            // the media is loaded.
            if (SelectedMediaFile.FileLocation != ActiveMediaPlayer.URL)
            {
                ActiveMediaPlayer.URL = SelectedMediaFile.FileLocation;
            }
            IsMediaLoaded = true;

            // This already runs on the UI thread, where the DispatcherTimer must start.
            PlayAudio();
        }
        private void StartProgressTimer()
        {
            if (_progressTimer == null)
                InitializeProgressTimer();

            if (_progressTimer == null)
                return;

            _progressTimer.Start();
        }

        private void InitializeProgressTimer()
        {
            _progressTimer = new DispatcherTimer();
            // Fifty milliseconds gives about twenty position updates a second.
            _progressTimer.Interval = TimeSpan.FromMilliseconds(50);
            // The handler is attached only here, and this runs only while the timer is null, so it
            // is never attached twice.
            _progressTimer.Tick += _progressTimer_OnTick;
        }

        private void _progressTimer_OnTick(object sender, EventArgs e)
        {
            // Once the player or its media is gone, the timer stops itself; a later PlayAudio
            // restarts it.
            if (ActiveMediaPlayer == null || ActiveMediaPlayer.Disposing || !ActiveMediaPlayer.Created || ActiveMediaPlayer.currentMedia == null)
            {
                _progressTimer.Stop();
                return;
            }

            if (SelectedMediaFile == null)
                return;

            if (SliderNeedsUpdate)
                return;
    
            // The duration is cached here for UpdateSlider.
            _duration = ActiveMediaPlayer.currentMedia.duration;
            var currentPosition = ActiveMediaPlayer.Ctlcontrols.currentPosition;

            // An unknown duration or position reads as 0 percent, which also avoids dividing by
            // zero.
            if (_duration <= 0 || Double.IsNaN(currentPosition))
            {
                    SelectedMediaFile.CurrentPositionPercentage = 0;

                return;
            }

            // Example: a position of 30 s in a 120 s track gives 30 * 100 / 120 = 25.
            SelectedMediaFile.CurrentPositionPercentage = (currentPosition * 100 / _duration);
        }

        #region Public Methods

        internal void PauseAudio()
        {
            if (ActiveMediaPlayer == null)
                return;
            
            AudioController.AudioControl_Pause();
            // The player pauses even with no file selected, but then the file's flag and the timer
            // are left as they are.
            if(SelectedMediaFile == null)
                return;
            SelectedMediaFile.IsPlaying = false;

            if (_progressTimer != null && _progressTimer.IsEnabled)
            {
                _progressTimer.Stop();
            }
        }

        internal void PlayAudio()
        {
            if (ActiveMediaPlayer == null || (SelectedMediaFile == null && !IsMediaLoaded))
                return;
            
                AudioController.AudioControl_Play();
                SelectedMediaFile.IsPlaying = true;
                StartProgressTimer();
        }

        internal void UpdateSlider(double newPercentage)
        {
            // Converts a slider percentage to seconds using the duration cached by the tick, or
            // reads it from the media if no positive one is cached yet; 25 percent of 120 s seeks
            // to 30 s.
            if(_duration<=0 && ActiveMediaPlayer != null && ActiveMediaPlayer.currentMedia != null)
                _duration = ActiveMediaPlayer.currentMedia.duration;
            ActiveMediaPlayer.Ctlcontrols.currentPosition = newPercentage*_duration/100;
        }

        internal void ChangeAudio(MediaFile newFile)
        {
            StopAudio();

            if (SelectedMediaFile != null)
            {
                // The outgoing file's progress is zeroed so it does not keep a stale position.
                SelectedMediaFile.CurrentPositionPercentage = 0;
            }

            // Selecting the new file marks it unloaded, then a shorter 600 ms wait runs before it
            // loads and plays.
            SelectedMediaFile = newFile;

            WaitForAnimation_ThenUpdateAndPlay(600);
        }

        internal void StopAudio()
        {
            if(ActiveMediaPlayer != null)
                AudioController.AudioControl_Stop();

            if (_progressTimer != null && _progressTimer.IsEnabled)
            {
                _progressTimer.Stop();
            }
        }
        #endregion

        #region Cleanup
        public override void Cleanup()
        {
            if (SelectedMediaFile != null)
            {
                // The file's selected and shown flags are cleared before the timer stops and the
                // base cleanup runs.
                SelectedMediaFile.IsMediaSelected = false;
                SelectedMediaFile.IsMediaShown = false;
            }

            if (_progressTimer != null && _progressTimer.IsEnabled)
            {
                _progressTimer.Stop();
            }
            base.Cleanup();
        }
        #endregion
    }
}
