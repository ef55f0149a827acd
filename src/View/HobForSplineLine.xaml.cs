/*
 * Code-behind for a WPF page that wires its view model to the tabs. The constructor takes the view
 * model from DataContext and, once it raises DrawingPrepared, enables and focuses the drawing tab.
 * Focusing the document tab loads a language-specific XPS package into the viewer. Focusing the
 * hob tab sets the accuracy-class flag matching the stored class letter.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Freza.ViewModel;

namespace Freza.View {
    public partial class HobForSplineLine : Page {
        HobForSplineLineViewModel _VM;
        XpsDocument _helpDocument;
        public HobForSplineLine() {
            InitializeComponent();
            // InitializeComponent must leave a HobForSplineLineViewModel in DataContext, because
            // the subscription below dereferences _VM.
            _VM = this.DataContext as HobForSplineLineViewModel;
            _VM.DrawingPrepared += (s, ea) => { DrawingTab.IsEnabled = true; DrawingTab.Focus(); };
        }
        private void DocumentTabSerg_OnGotFocus(object sender ,KeyboardFocusChangedEventArgs e)
        {
            string path = String.Empty;
            // Only a Russian UI culture gets the Russian document; every other language falls back
            // to the English one.
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru")
            {
                path = "res/documents/SplineLine/serg_1.xps";
            }
            else
            {
                path = "res/documents/SplineLine/serg_1-en.xps";
            }
            // A new package is opened on each focus, at a path resolved against the current
            // directory.
            XpsDocument doc = new XpsDocument(path, FileAccess.Read);
            SergDocumentViewer.Document = doc.GetFixedDocumentSequence();
            // The viewer loads pages from the package as they are shown, so the package stays
            // open; only the one shown before is closed.
            if (_helpDocument != null)
                _helpDocument.Close();
            _helpDocument = doc;
        }

        private void HobTab_GotFocus(object sender, RoutedEventArgs e)
        {
            // The class letters are the Latin ones the accuracy class radio buttons set.
            switch(_VM.Hob.HobAccuracyClass)
            {
                // Any other letter, or null, leaves the flags unchanged.
                case "A":
                    _VM.Hob.HobAccuracyClassA = true;
                    break;
                case "B":
                    _VM.Hob.HobAccuracyClassB = true;
                    break;
                case "C":
                    _VM.Hob.HobAccuracyClassC = true;
                    break;
            }
        }
    }
}
