namespace Intel.Zenvovia.MediaShare.Client.Model
{
    /// <summary>
    /// The kinds of item the file list holds.
    /// </summary>
    public enum FileTypes
    {
        Image,
        Video,
        Audio,
        Folder
    }
}
