namespace Intel.Zenvovia.MediaShare.Client.Model
{
    /// <summary>
    /// A notice for the user, shown with UserTemplate.
    /// </summary>
    public class UserMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A notice about a file, shown with UserLocalizedTemplate.
    /// </summary>
    public class UserLocalizedMessage : UserMessage
    {
        public string Path { get; set; }
    }
}
