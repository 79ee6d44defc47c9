/*
 * User control base whose ViewModel property is null unless DataContext is an IntelViewModelBase.
 */
using System.Windows.Controls;
using Intel.Zenvovia.MediaShare.Client.ViewModel;


namespace Intel.Zenvovia.MediaShare.Client.Views
{
    public class IntelViewBase : UserControl
    {
        public IntelViewModelBase ViewModel
        {
            get { return DataContext as IntelViewModelBase; }
        }
    }
}
