namespace Intel.Zenvovia.MediaShare.Client.Model
{
    /// <summary>
    /// A command from the main screen to the media shown on the second screen.
    /// </summary>
    public enum MediaControlMessage
    {
        Play,
        Pause,
        Stop,
        Rotate
    }
}
