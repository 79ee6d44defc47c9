/*
 * Holds the title and message text for an agree-or-decline modal and raises change notifications
 * through the shared base when either is set. The modal selector maps this exact type to its own
 * template.
 */
namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    class AgreeDeclineMessageViewModel : IntelViewModelBase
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


        public AgreeDeclineMessageViewModel(string title, string message)
        {
            Title = title;
            Message = message;
        }
        public AgreeDeclineMessageViewModel(string title, string message,bool isB)
        {
            Title = title;
            Message = message;
        }
    }
}
