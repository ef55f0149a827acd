using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

namespace Freza.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Static, so every locator created from XAML shares one provider, which always hands out
        /// SimpleIoc.Default.
        /// </summary>
        static ServiceLocatorProvider _provider;

        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Set only once; later locator instances reuse the same provider.
            if (_provider == null)
                _provider = () => SimpleIoc.Default;

            // Must run before any getter below, since they all resolve through
            // ServiceLocator.Current.
            ServiceLocator.SetLocatorProvider(_provider);

            // In the designer only the design data service is registered; the view models are not.
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<Model.IDataService, Design.DesignDataService>();
            }
            else
            {
                SimpleIoc.Default.Register<Model.IDataService, Model.DataService>();
                SimpleIoc.Default.Register<MainViewModel>();
                SimpleIoc.Default.Register<HobArchimedWormViewModel>();
                SimpleIoc.Default.Register<HobForSplineLineViewModel>();
                SimpleIoc.Default.Register<ucDrawingViewModel>();
                SimpleIoc.Default.Register<ucDrawingMainDescriptionViewModel>();
                SimpleIoc.Default.Register<HobGearViewModel>();
            }

            // Registered in both modes with a factory; the check stops a second locator instance
            // from registering it again.
            if (!SimpleIoc.Default.IsRegistered<ucHobViewModel>())
                SimpleIoc.Default.Register<ucHobViewModel>(() => new ucHobViewModel());
        }

        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public MainViewModel Main
        {
            // An instance property, unlike the static ones below; SimpleIoc returns the same
            // default instance on every call, so views share one view model per type.
            get
            {
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        /// <summary>
        /// Gets the ucHobViewModelVM property.
        /// </summary>
        public static ucHobViewModel ucHobViewModelVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ucHobViewModel>();
            }
        }

        /// <summary>
        /// Gets the HobArchimedWormVM property.
        /// </summary>
        public static HobArchimedWormViewModel HobArchimedWormVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<HobArchimedWormViewModel>();
            }
        }

        /// <summary>
        /// Gets the HobGearVM property.
        /// </summary>
        public static HobGearViewModel HobGearVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<HobGearViewModel>();
            }
        }

        /// <summary>
        /// Gets the HobForSplineLineVM property.
        /// </summary>
        public static HobForSplineLineViewModel HobForSplineLineVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<HobForSplineLineViewModel>();
            }
        }


        /// <summary>
        /// Gets the ucDrawingVM property.
        /// </summary>
        public static ucDrawingViewModel ucDrawingVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ucDrawingViewModel>();
            }
        }


        /// <summary>
        /// Gets the ucDrawingMainDescriptionVM property.
        /// </summary>
        public static ucDrawingMainDescriptionViewModel ucDrawingMainDescriptionVM
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ucDrawingMainDescriptionViewModel>();
            }
        }

        /// <summary>
        /// Called from Application_Exit.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
