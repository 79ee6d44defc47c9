/*
 * Registers the main and secondary view models with the MvvmLight SimpleIoc container in a static
 * constructor, which runs before the type is first used, and exposes them through instance
 * properties for bindings and through static getters for code.
 */
#region

using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

#endregion

namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class ViewModelLocator
    {
        static ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<SecondaryViewModel>();
        }

        public MainViewModel Main
        {
            get { return GetMain(); }
        }

        public SecondaryViewModel Secondary
        {
            get { return GetSecondary(); }
        }

        /// <summary>
        /// SimpleIoc hands back the same registered instance on each call, so Main and GetMain
        /// share one MainViewModel.
        /// </summary>
        public static MainViewModel GetMain()
        {
            return ServiceLocator.Current.GetInstance<MainViewModel>();
        }

        public static SecondaryViewModel GetSecondary()
        {
            return ServiceLocator.Current.GetInstance<SecondaryViewModel>();
        }

        public static void Cleanup()
        {
        }
    }
}
