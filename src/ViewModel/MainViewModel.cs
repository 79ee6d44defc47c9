namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    /// <summary>
    /// Backs the main window.
    /// </summary>
    public class MainViewModel : IntelViewModelBase
    {
    }
}
