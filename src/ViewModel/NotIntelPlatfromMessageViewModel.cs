/*
 * Carries the title and message for a platform warning modal; both properties notify on change
 * through the shared base, and the modal selector gives this exact type its own template.
 */
namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    class NotIntelPlatfromMessageViewModel : IntelViewModelBase
    {
        private string _title;
        private string _message;

        public string Title
        {
            get { return _title; }

            set { SetProperty(ref _title, value); }
        }

        public string Message
        {
            get { return _message; }

            set { SetProperty(ref _message, value); }
        }

        
        public NotIntelPlatfromMessageViewModel(string title, string message)
        {
            Title = title;
            Message = message;
        }
    }
}
