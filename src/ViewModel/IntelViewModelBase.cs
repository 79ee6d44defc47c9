/*
 * Adds a change-checked setter and a notify helper over ViewModelBase.
 */
using GalaSoft.MvvmLight;
using System.Runtime.CompilerServices;

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class IntelViewModelBase : ViewModelBase
    {
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals treats two nulls as equal and compares value types by value, so an
            // unchanged value raises nothing and returns false.
            if (object.Equals(storage, value)) return false;

            storage = value;
            RaisePropertyChanged(propertyName);

            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
