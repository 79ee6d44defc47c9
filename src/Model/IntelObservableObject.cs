using GalaSoft.MvvmLight;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    /// <summary>
    /// Base for models, adding the change-checked setter that IntelViewModelBase gives view models.
    /// </summary>
    public class IntelObservableObject : ObservableObject
    {
        protected bool SetProperty<T>(ref T storage, T value, string propertyName)
        {
            // Equal values raise no PropertyChanged and return false.
            return Set(propertyName, ref storage, value);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
