/*
 * An empty view model with no state or commands; the view model locator registers it with
 * SimpleIoc and serves it through its Main property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Freza.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using Freza.Properties;
using GalaSoft.MvvmLight.Ioc;
using Camera = System.Windows.Media.Media3D.Camera;


using GalaSoft.MvvmLight.Threading;

using System.Resources;

using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;

namespace Freza.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {

        }

    }
}
