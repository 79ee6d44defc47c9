using AxWMPLib;
using Intel.Zenvovia.MediaShare.Client.Model;

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    /// <summary>
    /// Holds the one audio player that every AudioViewModel and the second screen share.
    /// </summary>
    public static class AudioController
    {
        public static AxWindowsMediaPlayer ActiveMediaPlayer { get; set; }

        public static MediaFile SelectedAudioFile { get; set; }

        public static bool IsPlayingAudio { get; private set; }

        public static void AudioControl_Play()
        {
            if (ActiveMediaPlayer == null) return;
            ActiveMediaPlayer.Ctlcontrols.play();
            IsPlayingAudio = true;
        }

        public static void AudioControl_Pause()
        {
            if (ActiveMediaPlayer == null) return;
            ActiveMediaPlayer.Ctlcontrols.pause();
            IsPlayingAudio = false;
        }

        public static void AudioControl_Stop()
        {
            if (ActiveMediaPlayer == null) return;
            ActiveMediaPlayer.Ctlcontrols.stop();
            IsPlayingAudio = false;
        }
    }
}
