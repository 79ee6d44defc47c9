/*
 * Holds the title and message text of a yes/no prompt as bindable properties, set by either
 * constructor.
 */
#region

using System.Windows;

#endregion

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class YesNoMessageViewModel : IntelViewModelBase
    {
        #region Properties

        private string _title;

        /// <summary>
        /// Both properties notify through SetProperty, so a bound view updates if they change after
        /// construction.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _message;

        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }


        #endregion

        #region Constructor

        public YesNoMessageViewModel(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public YesNoMessageViewModel(string title, string message, bool isB)
        {
            Title = title;
            Message = message;
        }

        #endregion
    }
}
