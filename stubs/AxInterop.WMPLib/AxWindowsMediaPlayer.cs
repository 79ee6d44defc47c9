// Stand-in for the Windows Media Player ActiveX control, a renderer that is not rebuilt here.
// It keeps the player's state (media, position, play state, settings) so that the view models
// run; it decodes nothing, so each loaded media lasts 0 seconds, and it shows and sounds nothing.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined,
        wmppsStopped,
        wmppsPaused,
        wmppsPlaying
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        private string _url = "";
        private WMPPlayState _playState = WMPPlayState.wmppsUndefined;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            settings = new PlayerSettings();
        }

        public event EventHandler PlayStateChange;

        public PlayerControls Ctlcontrols { get; private set; }

        public PlayerSettings settings { get; private set; }

        /// <summary>
        /// Null until a URL is set.
        /// </summary>
        public PlayerMedia currentMedia { get; private set; }

        public string uiMode { get; set; }

        public bool enableContextMenu { get; set; }

        public bool stretchToFit { get; set; }

        public bool windowlessVideo { get; set; }

        public bool fullScreen { get; set; }

        /// <summary>
        /// Setting it loads new media at position 0.
        /// </summary>
        public string URL
        {
            get { return _url; }
            set
            {
                _url = value;
                currentMedia = new PlayerMedia();
                Ctlcontrols.currentPosition = 0;
            }
        }

        public WMPPlayState playState
        {
            get { return _playState; }
            internal set
            {
                if (_playState == value) return;
                _playState = value;
                if (PlayStateChange != null) PlayStateChange(this, EventArgs.Empty);
            }
        }
    }

    public class PlayerControls
    {
        private readonly AxWindowsMediaPlayer _player;

        internal PlayerControls(AxWindowsMediaPlayer player)
        {
            _player = player;
        }

        public double currentPosition { get; set; }

        public void play()
        {
            _player.playState = WMPPlayState.wmppsPlaying;
        }

        public void pause()
        {
            _player.playState = WMPPlayState.wmppsPaused;
        }

        public void stop()
        {
            currentPosition = 0;
            _player.playState = WMPPlayState.wmppsStopped;
        }
    }

    public class PlayerMedia
    {
        /// <summary>
        /// In seconds; 0, as nothing is decoded.
        /// </summary>
        public double duration { get; private set; }
    }

    public class PlayerSettings
    {
        private readonly Dictionary<string, bool> _modes = new Dictionary<string, bool>();

        public int volume { get; set; }

        public void setMode(string mode, bool value)
        {
            _modes[mode] = value;
        }
    }
}
