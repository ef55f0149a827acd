/*
 * Code-behind for a WPF page with three jobs: show a picture and text for the drawing the view
 * model currently names, load a help document into a viewer, and open a drawing tab once the view
 * model reports a drawing ready. The constructor takes the view model from the DataContext and
 * subscribes to its HobKoneChanged and DrawingPrepared events, whose handlers then update named
 * controls. The picture comes from a PNG embedded in the assembly. The text comes from the
 * localized resources for the locale stored in the settings database.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Freza.ViewModel;
using DynamicGeometry;
using System.IO;
using System.Reflection;
using System.Windows.Xps.Packaging;
using System.Globalization;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for HobArchimedWorm.xaml
    /// </summary>
    public partial class HobArchimedWorm : Page
    {
        private HobArchimedWormViewModel viewModel;
        /// <summary>
        /// Help package currently shown in docViewer; it is kept so it can be closed when another
        /// one replaces it.
        /// </summary>
        private XpsDocument helpDocument;
        public HobArchimedWorm()
        {
            InitializeComponent();
            // Relies on the DataContext being a HobArchimedWormViewModel once InitializeComponent
            // returns; otherwise viewModel is null and the subscriptions below throw.
            viewModel = this.DataContext as HobArchimedWormViewModel;

            viewModel.HobKoneChanged += new EventHandler(viewModel_HobKoneChanged);
            viewModel.DrawingPrepared += new EventHandler(viewModel_DrawingPrepared);
        }

        void viewModel_HobKoneChanged(object sender, EventArgs e)
        {
            DescriptionPicture();
        }

        private void DescriptionPicture()
        {
            if (viewModel.DrawindName == null)
                return;
            string strDescription = viewModel.DrawindName;
            // For DrawindName 'X' this is 'Freza.Resources.FullResources.Embedded.Draws.X.png'. If
            // no such resource exists, a Finnish or Swedish culture retries with 'X_fi.png' or
            // 'X_sv.png'.
            string link = "Freza.Resources.FullResources.Embedded.Draws." + strDescription + ".png";
            try
            {
                // The relative file name is resolved against the current directory.
                Assembly a = Assembly.LoadFrom("Freza.exe");


                Stream stream = a.GetManifestResourceStream(link);
                if (stream == null)
                {
                    if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "fi")
                        link = "Freza.Resources.FullResources.Embedded.Draws." + strDescription + "_fi.png";
                    else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "sv")
                        link = "Freza.Resources.FullResources.Embedded.Draws." + strDescription + "_sv.png";
                    stream = a.GetManifestResourceStream(link);
                }

                if (stream != null && imgDescription != null)
                {
                    BitmapImage b = new BitmapImage();
                    b.BeginInit();
                    b.StreamSource = stream;
                    b.EndInit();
                    imgDescription.Source = b;
                }

                // The text is cleared before the lookup, so a drawing without a matching resource
                // entry shows an empty description.
                if (txtDescription != null)
                    txtDescription.Text = string.Empty;

                System.Resources.ResourceManager res_man = Properties.Resources.ResourceManager;

                Freza.Model.CommonDB db = new Freza.Model.CommonDB();
                string cultureInfo = db.Settings_GetStringParam(Const.PARAM_LOCALE);

                // The locale comes from the settings database, not the current culture.
                // createIfNotExists and tryParents are both true, so neutral or fallback resources
                // can be returned. A missing or unknown locale name throws into the catch below.
                System.Resources.ResourceSet resourceSet = res_man.GetResourceSet(new CultureInfo(cultureInfo), true, true);

                if (resourceSet != null)
                {
                    IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // Resource keys are matched to the drawing name exactly, case included.
                        if (enumerator.Entry.Key.ToString() == strDescription)
                        {
                            if (txtDescription != null)
                                txtDescription.Text = enumerator.Entry.Value.ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Image of machine:Error", MessageBoxButton.OK);
            }
        }

        private void tabHelp_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            string link = string.Empty;
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "fi")
                link = @"HobGenerator.xps";
            else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "sv")
                link = @"HobGenerator.xps";
            // Only Finnish and Swedish cultures get a help file, and both use the same relative
            // file name. For any other culture the viewer is left unchanged.
            if (string.IsNullOrEmpty(link))
                return;
            XpsDocument doc = new XpsDocument(link, System.IO.FileAccess.Read);
            docViewer.Document = doc.GetFixedDocumentSequence();
            // The viewer loads pages from the package as they are shown, so the package stays
            // open; only the one shown before is closed.
            if (helpDocument != null)
                helpDocument.Close();
            // Kept so the next focus on the help tab can close this package when it shows a new
            // one.
            helpDocument = doc;
        }

        void viewModel_DrawingPrepared(object sender, EventArgs e)
        {
            // Enables the drawing tab and moves focus to it once the view model reports the
            // drawing ready.
            tabDrawing.IsEnabled = true;
            tabDrawing.Focus();
        }
    }
}
