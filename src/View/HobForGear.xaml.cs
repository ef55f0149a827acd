using Freza.ViewModel;
using System.Windows;
using System.Windows.Input;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for HobForGear.xaml
    /// </summary>
    public partial class HobForGear
    {
        private Freza.ViewModel.HobGearViewModel dataContext;
        private System.Windows.Xps.Packaging.XpsDocument helpDocument;
        public HobForGear()
        {
            try
            {
                InitializeComponent();
                dataContext = this.DataContext as HobGearViewModel;
                // The view model is the Locator's instance set as the XAML DataContext, so it is
                // there only after InitializeComponent. Its input is already loaded: the picture of
                // the loaded input is shown at once.
                dataContext.GearChanged += (sender, args) => PrepareData();
                dataContext.DrawingPrepared += (sender, args) => { TabItemRack.IsEnabled = true; TabItemRack.Focus(); };
                PrepareData();
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message+System.Environment.NewLine, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void PrepareData()
        {
            if (dataContext.DrawindName == null)
                return;
            string drName = dataContext.DrawindName;
            string path = "Freza.BL.Instruments.Hob.Images." + drName + ".png";
            try
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom("Freza.BL.dll");
                // A missing image resource yields null here, which triggers the fallback to the
                // description document for the current UI language.
                System.IO.Stream stream = asm.GetManifestResourceStream(path);
                if (stream == null)
                {
                    // Only "ru" and "en" cultures pick a fallback; any other language retries the
                    // image path and leaves the picture empty.
                    if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
                    {
                        path = "Freza.BL.DescriptionInformation.DescriptionRussian.description_safe.xps";
                    }
                    else if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
                    {
                        path = "Freza.BL.DescriptionInformation.DescriptionEnglish.description_safe.xps";
                    }

                    stream = asm.GetManifestResourceStream(path);
                }

                // Only a picture is decoded; the fallback is an XPS package, which no bitmap decoder
                // reads, so it leaves the picture as it is.
                if (stream != null && path.EndsWith(".png"))
                    if (this.imageDescription != null)
                    {
                        var image = new System.Windows.Media.Imaging.BitmapImage();
                        image.BeginInit();
                        image.StreamSource = stream;
                        image.EndInit();
                        this.imageDescription.Source = image;
                    }
                // Clearing first means a profile with no matching resource key shows no text
                // rather than the previous profile's description.
                if (textBlockDescription != null)
                    textBlockDescription.Text = string.Empty;
                System.Resources.ResourceManager resources = Freza.Properties.Resources.ResourceManager;
                Model.CommonDB c = new Model.CommonDB();
                // The description language comes from the stored language setting, not from
                // CurrentCulture used for the image fallback.
                var culture = c.Settings_GetStringParam(Const.PARAM_LOCALE);
                // Passing true for tryParents falls back to neutral resources when the culture has
                // no satellite set.
                System.Resources.ResourceSet resourceSet = resources.GetResourceSet(new System.Globalization.CultureInfo(culture), true, true);
                // The description is stored under the name of the options the drawing code stands
                // for, e.g. Z11S11111 is HobGearSolidRightHelicalNoModifFlatKone.
                var gear = dataContext.DataHobGear;
                string descriptionName = "HobGearSolid" + (gear.IsHobSlopeHelicalLineTeethRight ? "Right" : "Left") + (gear.IsHobFluteTypeHelical ? "Helical" : "Straight")
                    + (gear.IsHobTeethProfileNoModification ? "NoModif" : "Modif") + (gear.IsShapeBaseRootCircleGearFlat ? "Flat" : "Round") + (gear.IsHobChamferPresent ? "Kone" : "");
                if (resourceSet != null)
                {
                    System.Collections.IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Entry.Key.ToString() == descriptionName)
                            if (textBlockDescription != null)
                                textBlockDescription.Text = enumerator.Entry.Value.ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK);
            }
        }

        private void tabItemHelp_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            string path = string.Empty;
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
            {
                path = Freza.BL.Path.HobXPS + @"\HobEng.xps";
            }
            else
            {
                path = Freza.BL.Path.HobXPS + @"\HobEng.xps";
            }
            // Both branches open the same file, the only reference document that ships; every
            // culture other than "ru" takes the English one.
            var xpsDoc = new System.Windows.Xps.Packaging.XpsDocument(path, System.IO.FileAccess.Read);
            documentViewerHelp.Document = xpsDoc.GetFixedDocumentSequence();
            // The viewer loads pages from the package as they are shown, so the package stays
            // open; only the one shown before is closed.
            if (helpDocument != null)
                helpDocument.Close();
            helpDocument = xpsDoc;
        }
    }
}
