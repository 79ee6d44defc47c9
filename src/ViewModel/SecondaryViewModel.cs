/*
 * Drives the second screen. It picks which content view model is shown (instructions, image, video
 * or audio), keeps a newest-first history of files received over the messenger, and passes play,
 * pause and slider commands to whichever content is current. ShowMediaFile is the main entry
 * point: it syncs the audio bar flags, creates or reuses a content view model by file type, then
 * records the file as SelectedMediaFile. PlayFile, PauseFile, StartStopTick and UpdateSlider all
 * test ShownContent by type before acting, so a command that does not match the shown content does
 * nothing. Fullscreen on the attached player follows IsInDualScreenMode, IsFullScreen and whether
 * the selection is a video.
 */
#region

using System.Collections.ObjectModel;
using AxWMPLib;
using GalaSoft.MvvmLight.Messaging;
using Intel.Zenvovia.MediaShare.Client.Model;
using WMPLib;

#endregion

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class SecondaryViewModel : IntelViewModelBase
    {
        #region private fields

        /// <summary>
        /// The one instructions view model, reused each time nothing else is shown; SwitchContent
        /// compares ShownContent to this exact instance so it is never cleaned up.
        /// </summary>
        private readonly InstructionsViewModel _instructions = new InstructionsViewModel();

        /// <summary>
        /// Received files with the newest at index 0; the MediaFile message handler keeps it at 8
        /// entries or fewer.
        /// </summary>
        private ObservableCollection<MediaFile> _mediaFiles = new ObservableCollection<MediaFile>();

        private bool _isInDualScreenMode;

        private MediaFile _selectedMediaFile;

        /// <summary>
        /// The content view model the view presents; the command methods choose what to do from its
        /// runtime type.
        /// </summary>
        private object _shownContent;

        private bool _selectedIsVideo;

        private double _mediaPlayerHeight;

        private double _mediaPlayerWidth;

        private bool _isReversed;

        /// <summary>
        /// The player control handed in by the view; its setter configures the control and hooks
        /// its PlayStateChange event.
        /// </summary>
        private AxWindowsMediaPlayer _activeMediaPlayer;

        private bool _isAudioBarShown;

        private bool _isAudioFilePlaying;

        #endregion

        #region constructors

        /// <summary>
        /// Registers this instance for three messenger message types, so their handlers run for the
        /// whole life of the view model.
        /// </summary>
        public SecondaryViewModel()
        {
            // Slider messages go to whichever video or audio content is shown; other content
            // ignores them.
            MessengerInstance.Register<UpdateSliderMessage>(this, message => UpdateSlider(message.NewValue));

            MessengerInstance.Register<MediaControlMessage>(this, message =>
            {
                // Play and pause need a selected file; without one the message is ignored.
                if (SelectedMediaFile == null) return;

                switch (message)
                {
                    case MediaControlMessage.Play:
                        PlayFile();
                        break;
                    case MediaControlMessage.Pause:
                        PauseFile();
                        break;
                    case MediaControlMessage.Stop:
                        break;
                    case MediaControlMessage.Rotate:
                        break;
                }
            });

            MessengerInstance.Register<MediaFile>(this, mediaFile =>
            {
                // The previous selection can only be stopped and reset when both it and a player
                // exist.
                if (SelectedMediaFile != null && ActiveMediaPlayer != null)
                {
                    if (SelectedMediaFile.IsVideo || SelectedMediaFile.IsAudio)
                    {
                        // Stops the previous video or audio and rewrites its flags so it is
                        // treated as an image from then on; Original gets the same playing and
                        // selected reset so both copies agree.
                        ActiveMediaPlayer.Ctlcontrols.stop();
                        SelectedMediaFile.IsPlaying = false;
                        SelectedMediaFile.IsMediaSelected = false;
                        SelectedMediaFile.IsVideo = false;
                        SelectedMediaFile.IsImage = true;
                        SelectedMediaFile.Original.IsPlaying = false;
                        SelectedMediaFile.Original.IsMediaSelected = false;
                        SelectedIsVideo = false;
                    }
                }

                // Video entries are flagged to show their thumbnail.
                if (mediaFile.IsVideo)
                {
                    mediaFile.DisplayVideoThumbnail = true;
                }

                SelectedMediaFile = mediaFile;

                if (SelectedMediaFile != null && ActiveMediaPlayer != null)
                {
                    if (SelectedMediaFile.IsVideo || SelectedMediaFile.IsAudio)
                    {
                        // Only audio is loaded and played on this player here; a video only gets
                        // selected, with the thumbnail flag set above.
                        if (SelectedMediaFile.IsAudio)
                        {
                            ActiveMediaPlayer.URL = SelectedMediaFile.FileLocation;
                            ActiveMediaPlayer.Ctlcontrols.play();
                            SelectedMediaFile.Original.IsPlaying = true;
                            SelectedMediaFile.Original.IsMediaSelected = true;
                        }
                    }
                }

                // Newest first, capped at 8 entries: the oldest, at the end, goes. Re-sending the
                // same file adds a duplicate entry rather than moving it to the top.
                MediaFiles.Insert(0, SelectedMediaFile);
                if (MediaFiles.Count > 8)
                {
                    MediaFiles.RemoveAt(MediaFiles.Count - 1);
                }
            });
        }

        #endregion

        #region properties

        public bool IsInDualScreenMode
        {
            get { return _isInDualScreenMode; }
            set
            {
                // SetProperty reports whether the value changed, so the player is touched only on
                // a real change. Fullscreen applies only to a playing or paused video with
                // IsFullScreen on. Example: dual screen on, IsFullScreen true and a paused video
                // gives fullscreen true; an audio file gives false.
                if (SetProperty(ref _isInDualScreenMode, value))
                {
                    if (ActiveMediaPlayer != null && SelectedMediaFile != null)
                        if (ActiveMediaPlayer.playState == WMPPlayState.wmppsPlaying
                            || ActiveMediaPlayer.playState == WMPPlayState.wmppsPaused)
                        {
                            ActiveMediaPlayer.fullScreen = IsInDualScreenMode && SelectedMediaFile.IsVideo && IsFullScreen;
                        }
                }
            }
        }

        public MediaFile SelectedMediaFile
        {
            get { return _selectedMediaFile; }
            set { SetProperty(ref _selectedMediaFile, value); }
        }

        public object ShownContent
        {
            get { return _shownContent; }
            set
            {
                // Compares by reference and raises the change by name; assigning the instance
                // already shown raises nothing.
                if (_shownContent == value) return;
                _shownContent = value;
                OnPropertyChanged("ShownContent");
            }
        }

        public bool SelectedIsVideo
        {
            get { return _selectedIsVideo; }
            set { SetProperty(ref _selectedIsVideo, value); }
        }

        public ObservableCollection<MediaFile> MediaFiles
        {
            get { return _mediaFiles; }
            set { SetProperty(ref _mediaFiles, value); }
        }

        /// <summary>
        /// Starts true, so turning on dual-screen mode with a video playing goes fullscreen unless
        /// this is cleared first.
        /// </summary>
        private bool _isFullScreen = true;

        public bool IsFullScreen
        {
            get { return _isFullScreen; }
            set
            {
                // Unlike IsInDualScreenMode, the player update below runs even when the value did
                // not change.
                SetProperty(ref _isFullScreen, value);

                if (ActiveMediaPlayer != null && SelectedMediaFile != null && SelectedMediaFile.IsVideo)
                {
                    if (ActiveMediaPlayer.playState == WMPPlayState.wmppsPlaying
                                || ActiveMediaPlayer.playState == WMPPlayState.wmppsPaused)
                    {
                        // Uses the new value, so fullscreen needs both this and dual-screen mode;
                        // for example, true with dual screen off still gives false.
                        ActiveMediaPlayer.fullScreen = IsInDualScreenMode && value;
                    }
                }
            }
        }

        public double MediaPlayerHeight
        {
            get { return _mediaPlayerHeight; }
            set { SetProperty(ref _mediaPlayerHeight, value); }
        }

        public double MediaPlayerWidth
        {
            get { return _mediaPlayerWidth; }
            set { SetProperty(ref _mediaPlayerWidth, value); }
        }

        public bool IsReversed
        {
            get { return _isReversed; }
            set { SetProperty(ref _isReversed, value); }
        }

        public AxWindowsMediaPlayer ActiveMediaPlayer
        {
            get { return _activeMediaPlayer; }
            set
            {
                // Configures the given player. Its UI mode is "none" (video area without controls)
                // for a video or an empty selection, and "invisible" for any other file. Looping
                // is turned on and the context menu is turned off.
                SetProperty(ref _activeMediaPlayer, value);
                _activeMediaPlayer.uiMode = SelectedMediaFile == null ? "none" :
                                            SelectedMediaFile.IsVideo ? "none" : "invisible";
                _activeMediaPlayer.settings.setMode("loop", true);
                _activeMediaPlayer.enableContextMenu = false;

                // The handler reapplies the fullscreen rule for video and the uiMode rule on each
                // state change, using whichever file is selected at that moment.
                _activeMediaPlayer.PlayStateChange += (sender, @event) =>
                {
                    if (SelectedMediaFile == null) return;

                    if (SelectedMediaFile.IsVideo)
                    {
                        if (_activeMediaPlayer.playState == WMPPlayState.wmppsPlaying
                            || _activeMediaPlayer.playState == WMPPlayState.wmppsPaused)
                        {
                            _activeMediaPlayer.fullScreen = IsInDualScreenMode && IsFullScreen;
                        }
                    }

                    _activeMediaPlayer.uiMode = SelectedMediaFile.IsVideo ? "none" : "invisible";
                };
            }
        }

        public bool IsAudioBarShown
        {
            get { return _isAudioBarShown; }
            set { SetProperty(ref _isAudioBarShown, value); }
        }

        public bool IsAudioFilePlaying
        {
            get { return _isAudioFilePlaying; }
            set { SetProperty(ref _isAudioFilePlaying, value); }
        }

        #endregion

        #region content

        /// <summary>
        /// Copies AudioController state into the two bindable flags: the bar shows whenever an
        /// audio file is selected there, and the playing flag mirrors IsPlayingAudio.
        /// </summary>
        public void AudioControllerPropertySync()
        {
            IsAudioBarShown = AudioController.SelectedAudioFile !=
                              null;
            IsAudioFilePlaying =
                AudioController.IsPlayingAudio;
        }

        /// <summary>
        /// A null argument falls back to the instructions through RemoveContent. Any other value
        /// becomes ShownContent; if that value is an instructions view model, the selected file is
        /// marked as not shown.
        /// </summary>
        public void ShowContent(object content)
        {
            if (content != null)
            {
                ShownContent = content;

                if (ShownContent is InstructionsViewModel && SelectedMediaFile != null)
                {
                    SelectedMediaFile.IsMediaShown = false;
                    return;
                }
            }
            else
                RemoveContent();
        }

        public void RemoveContent()
        {
            // Always restores the shared instructions instance, so the type test below always
            // passes and only the null check on the selection matters.
            ShownContent = _instructions;

            if (ShownContent is InstructionsViewModel && SelectedMediaFile != null)
            {
                SelectedMediaFile.IsMediaShown = false;
            }
        }

        /// <summary>
        /// Chooses content by FileType. Video and audio reuse a shown view model of the same kind
        /// through ChangeVideo or ChangeAudio, so the existing player stays; images always get a
        /// new ImageViewModel.
        /// </summary>
        public void ShowMediaFile(MediaFile file)
        {
            AudioControllerPropertySync();

            // A null file ends current playback. A shown video is paused, detached and cleaned up,
            // or shown audio is stopped. The instructions are then shown, and the selection is
            // left as it was.
            if (file == null)
            {
                var vid = ShownContent as VideoViewModel;
                if (vid != null)
                {
                    vid.PauseVideo();
                    vid.SelectedMediaFile = null;
                    vid.Cleanup();
                }
                else
                {
                    var aud = ShownContent as AudioViewModel;
                    if (aud != null)
                    {
                        aud.StopAudio();
                    }
                }
                ShowContent(_instructions);
                return;
            }

            if (file.FileType == FileTypes.Image)
            {
                SwitchContent(new ImageViewModel(file));
            }

            if (file.FileType == FileTypes.Video)
            {
                var currVideo = ShownContent as VideoViewModel;
                if (currVideo != null)
                {
                    currVideo.ChangeVideo(file);
                }
                else
                {
                    // Before a new video view replaces other content, any audio selected in the
                    // AudioController is rewound to 0 percent and stopped.
                    if (AudioController.SelectedAudioFile != null)
                    {
                        AudioController.SelectedAudioFile.CurrentPositionPercentage = 0;
                        AudioController.AudioControl_Stop();
                    }
                    SwitchContent(new VideoViewModel(file));
                }
            }

            if (file.FileType == FileTypes.Audio)
            {
                var currAudio = ShownContent as AudioViewModel;
                if (currAudio != null)
                {
                    currAudio.ChangeAudio(file);
                }
                else
                {
                    SwitchContent(new AudioViewModel(file));
                }
            }

            // Recorded for every non-null file, including one whose FileType matches none of the
            // three branches, which leaves ShownContent unchanged.
            SelectedMediaFile = file;
        }

        /// <summary>
        /// Replaces ShownContent. If the outgoing content is a base-class view model other than the
        /// shared instructions, its Cleanup runs first. The instructions are never cleaned up, so
        /// they can be shown again; null or other content is simply replaced.
        /// </summary>
        private void SwitchContent(object newContent)
        {
            if (ShownContent == null)
            {
                ShowContent(newContent);
                return;
            }

            if (ShownContent.Equals(_instructions))
            {
                ShowContent(newContent);
                return;
            }

            var vm = ShownContent as IntelViewModelBase;

            if (vm == null)
            {
                ShowContent(newContent);
                return;
            }

            vm.Cleanup();
            ShowContent(newContent);
        }

        #endregion

        #region Audio Controller

        /// <summary>
        /// Pauses according to the selected file's type, but only when ShownContent is the matching
        /// view model. For an image shown in an ImageViewModel, the pause goes to the
        /// AudioController and the audio bar flags are then resynced.
        /// </summary>
        internal void PauseFile()
        {
            if (SelectedMediaFile == null) return;

            if (SelectedMediaFile.FileType == FileTypes.Video)
            {
                var vm = ShownContent as VideoViewModel;
                if (vm == null)
                    return;
                vm.PauseVideo();
                return;
            }

            if (SelectedMediaFile.FileType == FileTypes.Audio)
            {
                var vm = ShownContent as AudioViewModel;
                if (vm == null)
                    return;
                vm.PauseAudio();
            }

            if (SelectedMediaFile.FileType == FileTypes.Image)
            {
                var vm = ShownContent as ImageViewModel;

                if (vm == null)
                    return;

                AudioController.AudioControl_Pause();

                AudioControllerPropertySync();
            }
        }

        /// <summary>
        /// Mirrors PauseFile: each type starts play on its matching content view model, and an
        /// image sends play to the AudioController.
        /// </summary>
        internal void PlayFile()
        {
            if (SelectedMediaFile == null) return;
            if (SelectedMediaFile.FileType == FileTypes.Video)
            {
                var vm = ShownContent as VideoViewModel;

                if (vm == null)
                    return;
                vm.PlayVideo();
                return;
            }

            if (SelectedMediaFile.FileType == FileTypes.Audio)
            {
                var vm = ShownContent as AudioViewModel;

                if (vm == null)
                    return;
                vm.PlayAudio();
                return;
            }

            if (SelectedMediaFile.FileType == FileTypes.Image)
            {
                var vm = ShownContent as ImageViewModel;

                if (vm == null)
                    return;

                AudioController.AudioControl_Play();

                AudioControllerPropertySync();
            }
        }

        /// <summary>
        /// Sets SliderNeedsUpdate on the shown video or audio view model; for a video, true makes
        /// each progress tick skip its position update. Other content is left alone.
        /// </summary>
        internal void StartStopTick(bool doSliderNeedsUpdate)
        {
            var video = ShownContent as VideoViewModel;
            if (video != null)
            {
                video.SliderNeedsUpdate = doSliderNeedsUpdate;
                return;
            }

            var audio = ShownContent as AudioViewModel;
            if (audio != null)
            {
                audio.SliderNeedsUpdate = doSliderNeedsUpdate;
            }
        }

        /// <summary>
        /// Forwards a seek percentage to the shown video or audio view model; VideoViewModel reads
        /// it as 0 to 100 of the duration.
        /// </summary>
        internal void UpdateSlider(double newValue)
        {
            var video = ShownContent as VideoViewModel;
            if (video != null)
            {
                video.UpdateSlider(newValue);
                return;
            }

            var audio = ShownContent as AudioViewModel;
            if (audio != null)
            {
                audio.UpdateSlider(newValue);
            }
        }

        #endregion
    }
}
