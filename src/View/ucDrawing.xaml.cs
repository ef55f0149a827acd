/*
 * Hosts an interactive geometry drawing on a WPF canvas, with a tool palette, a hint bar, a
 * property panel and file commands. Every new or loaded drawing is assigned through the Drawing
 * property, which moves the event handlers and the property panel from the old drawing to the new
 * one. The drawing's events then drive the UI: behavior changes highlight the matching tool
 * button, construction steps show hints, and selections fill the property panel. Save, export,
 * load and delete run inside TryCatcher, so a failure shows a message box and the control keeps
 * running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DynamicGeometry;
using Freza.Helper;
using Microsoft.Win32;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Media.Imaging;
using GuiLabs.Undo;
using Drawing = DynamicGeometry.Drawing;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for ucDrawing.xaml
    /// </summary>
    public partial class ucDrawing
    {
        const string XML_EXTENSION = "xml";
        /// <summary>
        /// The save filter lists the drawing format first, then DXF, PNG and all files;
        /// ShowSaveFileDialog picks the save format from the chosen file's extension matched
        /// against these strings.
        /// </summary>
        string xmlFileFilter = Properties.Resources.frmSaveDrawing_FileFilter_HobGear + "|" + DXF_EXTENSION + "|" + PNG_EXTENSION + "|" + ALL_EXTENSION;
        const string DXF_EXTENSION = "DXF (*.dxf)|*.dxf";
        const string PNG_EXTENSION = "PNG image (*.png)|*.png";
        const string ALL_EXTENSION = "All files (*.*)|*.*";

        string m_DrawingName = string.Empty;
        Drawing drawing;
        RadioButton selectedButton;
        Brush buttonNormalBackground;

        bool m_ShowToolbarButtonText = false;
        /// <summary>
        /// Static cache of gradient brushes keyed by behavior, shared by every instance of this
        /// control and filled lazily by GetButtonNormalBackground.
        /// </summary>
        private static Dictionary<Behavior, LinearGradientBrush> buttonBackgrounds = new Dictionary<Behavior, LinearGradientBrush>();
        private bool m_ShowCoordinateGrid;
        Settings settings;

        public ucDrawing()
        {
            // This call binds to the static FindResource declared below, which hides the inherited
            // one, so it reads application-level resources and works before InitializeComponent.
            buttonNormalBackground = (Brush)FindResource("buttonNormalBackground");
            InitializeComponent();
        }
        
        private void uc1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {//设置打印缩放比例
                // A scale of 100 gives a factor of 1, so the canvas is printed at its natural
                // size.
                double Scale = 100;
                canvas.LayoutTransform = new ScaleTransform(Scale / 100, Scale / 100);

                Size sz = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
                // Measure and Arrange lay the canvas out to the printable area before PrintVisual
                // renders it.
                canvas.Measure(sz);
                canvas.Arrange(new Rect(0, 0, sz.Width, sz.Height));

                printDialog.PrintVisual(canvas, Properties.Resources.tabDrawing);
            }
        }

        private void ExportPngButton_Click(object sender, RoutedEventArgs e)
        {
            TryCatcher(delegate
            {
                ShowSaveFileDialog();
            });
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelection();
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            string sCaption = Properties.Resources.strHob + " - " + Properties.Resources.strClearDrawingTitle;
            string sMessageBoxText = Properties.Resources.strClearDrawing;
            MessageBoxButton button = MessageBoxButton.YesNo; 
            MessageBoxResult rsltMessageBox = MessageBox.Show(sMessageBoxText, sCaption, button);
			if (rsltMessageBox==MessageBoxResult.Yes)
            {
                // The old drawing's style manager is released before the setter detaches the
                // drawing from this control.
                if (Drawing != null)
                    Drawing.StyleManager = null;
                Drawing = null;
                // Assigning null first runs the setter's detach step; assigning the new drawing
                // then only attaches handlers and sets the default behavior.
                Drawing = new Drawing(canvas);           
            }
        }

		private void LoadFromFileButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
			dlg.FileName = m_DrawingName;
            dlg.Filter = Properties.Resources.strFrezaDrawingFiles + "|*.xml" + "|" + Properties.Resources.strAllFiles + "|*.*";
            if (dlg.ShowDialog().Value) 
            {
                LoadDrawingFromFileSafely(dlg.FileName);
            }
        }

        private void SetBehavior(object sender, RoutedEventArgs args)
        {
            var btn = sender as System.Windows.Controls.Primitives.ButtonBase;
            // Buttons whose Tag is not a Behavior are ignored, so the current behavior stays.
            var behavior = btn.Tag as Behavior;
            if (behavior != null)
                Drawing.Behavior = behavior;
        }

        private void ucDrawing_Loaded(object sender, EventArgs e)
        {
            BehaviorsToolBar.ItemsSource = Behavior.Singletons;
            // Settings wraps this control, and SettingsPropertiesButton_Click shows it in the
            // property panel.
            settings = new Settings(this);
        }

        Drawing Drawing
        {
            get { return drawing; }
            // The setter keeps the control subscribed to exactly one drawing: every handler added
            // to a new drawing is removed from the old one, and the old drawing is detached from
            // the canvas so it stops drawing there.
            set
            {
                if (drawing != null)
                {
                    drawing.ConstructionStepComplete -= drawingToolbar_ConstructionStepComplete;
                    drawing.ActionManager.CollectionChanged -= ActionManager_CollectionChanged;
                    drawing.Status -= drawing_Status;
                    drawing.SelectionChanged -= drawing_SelectionChanged;
                    drawing.BehaviorChanged -= drawing_BehaviorChanged;
                    drawing.DocumentOpenRequested -= Drawing_DocumentOpenRequested;
                    drawing.DisplayProperties -= drawing_DisplayProperties;
                    drawing.Canvas = null;
                    // Clearing the property panel drops any editor still bound to a figure of the
                    // old drawing.
                    properties.Children.Clear();
                }

                drawing = value;

                if (drawing != null)
                {
                    drawing.ConstructionStepComplete += drawingToolbar_ConstructionStepComplete;
                    drawing.ActionManager.CollectionChanged += ActionManager_CollectionChanged;
                    drawing.Status += drawing_Status;
                    drawing.SelectionChanged += drawing_SelectionChanged;
                    drawing.BehaviorChanged += drawing_BehaviorChanged;
                    drawing.DocumentOpenRequested += Drawing_DocumentOpenRequested;
                    drawing.DisplayProperties += drawing_DisplayProperties;
                    // A newly attached drawing starts in its default behavior, which raises
                    // BehaviorChanged and so highlights the matching tool button.
                    drawing.SetDefaultBehavior();
                }

                UpdateUndoRedoButtonsState();
            }
        }

        void drawingToolbar_ConstructionStepComplete(object sender, Drawing.ConstructionStepCompleteEventArgs e)
        {
            if (e.ConstructionComplete)
            {
                UpdateUndoRedoButtonsState();
                HideHint();
            }
            else
            {
                string name = "";
                // The tests run in order, so a type matching more than one interface gets the
                // first hint; a type implementing both IPoint and ILinearFigure gets the point
                // text.
                if (e.FigureTypeNeeded.HasInterface<IPoint>())
                    name = Properties.Resources.ToolbarDrawingHint_point;
                else if (e.FigureTypeNeeded.HasInterface<ILine>())
                    name = Properties.Resources.ToolbarDrawingHint_LineRaySegment;
                else if (e.FigureTypeNeeded.HasInterface<ICircle>())
                    name = Properties.Resources.ToolbarDrawingHint_circle;
                else if (e.FigureTypeNeeded.HasInterface<ILinearFigure>())
                    name = Properties.Resources.ToolbarDrawingHint_line_or_circle;
				else
                    name = e.FigureTypeNeeded.Name;
                // The localized prefix is joined with "an {0}", so a needed circle produces the
                // prefix followed by "an" and the circle name.
                string hint = string.Format(Properties.Resources.ToolbarDrawingHint_Select_a + "an {0}", name);
                ShowHint(hint);
            }
        }

        void ActionManager_CollectionChanged(object sender, EventArgs e)
        {
            UpdateUndoRedoButtonsState();
        }

        void drawing_Status(string message)
        {
            ShowHint(message);
        }

        void drawing_SelectionChanged(object sender, Drawing.SelectionChangedEventArgs e)
        {
            var firstFigure =
                e.SelectedFigures.Where(f => f != null && f.Visible).FirstOrDefault();
            SetPropertiesSelection(firstFigure);
        }

        void drawing_BehaviorChanged(Behavior behavior)
        {
            // The current Behavior is read from the drawing rather than from the argument, and the
            // button whose Tag matches it is highlighted.
            SelectedButton = getButtonForBehavior(Drawing.Behavior);
            var hintText = Drawing.Behavior.HintText;
            // An empty hint leaves the current hint bar as it is.
            if (!hintText.IsEmpty())
            {
                ShowHint(hintText);
            }

            // The behavior's property bag replaces any figure shown in the property panel.
            SetPropertiesSelection(Drawing.Behavior.PropertyBag);
        }

        void Drawing_DocumentOpenRequested(object sender, Drawing.DocumentOpenRequestedEventArgs e)
        {
            LoadFromXmlSafely(e.DocumentXml);
        }

        void drawing_DisplayProperties(object sender, Drawing.DisplayPropertiesEventArgs e)
        {
            SetPropertiesSelection(e.Object);
        }

        public bool LoadDrawingFromResource(string Path, string Name, 
            string DrawingManifestResourceName, FrezaCommon.DrawingType 
            drawType)
        {
            string drawingName = Name;
            
            try
            {
                ExportSVGButton.CommandParameter = drawType;

                m_DrawingName = drawingName;
                // The resource assembly is loaded by relative file name, so it is resolved against
                // the process's current directory.
                Assembly assembly = Assembly.LoadFrom("Freza.Design.Resources.dll");

                Stream stream = assembly.GetManifestResourceStream
                      (DrawingManifestResourceName);
                // A resource name missing from the assembly yields a null stream, which is
                // reported and makes the method return false.
                if (stream == null)
                {
                    System.Windows.MessageBox.Show(Properties.Resources
                        .strErrorDrawingNotYetCreated, Path, 
                        System.Windows.MessageBoxButton.OK);
                    return false;

                }

               StreamReader s = new StreamReader(stream);

               string txtString = s.ReadToEnd();

               // A failing parse is reported inside TryCatcher rather than reaching the catch
               // below, so the method still returns true in that case.
               TryCatcher(delegate { Drawing = Drawing.Load(canvas, txtString, drawingName); });



                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, Path, 
                    System.Windows.MessageBoxButton.OK);

                return false;
            }
            finally {
                // The cursor is reset to the arrow whether loading succeeded, returned early or
                // threw.
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }

        }

        void DeleteSelection()
        {
            TryCatcher(() => Drawing.Delete());
        }
        
        void ShowSaveFileDialog()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = xmlFileFilter;
            dialog.FileName = m_DrawingName;
            dialog.AddExtension = true;

            bool? result = dialog.ShowDialog();
            if (result == null || result == false)
                return;

            // SafeFileName holds only the name without its folder, while the full path in FileName
            // is used for writing.
            string fileName = dialog.SafeFileName;
            // The extension runs from the last dot and is lowercased, so "gear.DXF" gives ".dxf",
            // which matches the DXF filter.
            string extension = fileName.Substring(fileName.LastIndexOf('.')).ToLower();
            // Each filter string ends with its pattern, e.g. PNG_EXTENSION with "*.png"; any other
            // extension saves the drawing itself, which Open reads back.
            if (DXF_EXTENSION.EndsWith(extension))
                ExportCanvasToDxfSafely(dialog.FileName);
            else if (PNG_EXTENSION.EndsWith(extension))
                SaveDrawingToPngSafely(dialog.FileName);
            else
                TryCatcher(() => Drawing.Save(dialog.FileName, false));
            
        }

        void LoadDrawingFromFileSafely(string filename)
        {
            // A null or nonexistent path returns silently, with no message.
            if (filename == null || !File.Exists(filename))
                return;

            TryCatcher(() => {
                Drawing = Drawing.Load(filename, canvas);
            });
        }

        void LoadFromXmlSafely(string xml)
        {
            // Any text before the first "<drawing" element, such as an XML declaration, is cut off
            // so that XElement.Parse starts at the drawing root.
            if (!xml.StartsWith("<drawing"))
            {
                xml = xml.Remove(0, xml.IndexOf("<drawing", 0));
            }            
            XElement xmlDrawing = XElement.Parse(xml);
            LoadFromXml(xmlDrawing);
        }

        void LoadFromXml(XElement xmlDrawing)
        {
            // The new drawing is assigned through the setter before its content is added, so its
            // handlers are already attached when AddFromXml runs.
            Drawing = new Drawing(canvas);
            Drawing.AddFromXml(xmlDrawing);
        }

        /// <summary>
        /// Runs the action and catches any exception, showing its message in an error box so that
        /// callers carry on normally after a failure.
        /// </summary>
        void TryCatcher(Action what)
        {
            try
            {
                what();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "(" + "Error message: Freza solver is not installed!", "Error message:", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void ExportCanvasToDxfSafely(string path)
        {
            if (path != null)
                TryCatcher(() => Drawing.Save(path, true));
        }

        void SaveDrawingToPngSafely(string path)
        {
            if (path != null)
                TryCatcher(() => WriteControlToPngFile(canvas, path));
        }
        
        void WriteControlToPngFile(FrameworkElement element, string path)
        {
            var encoder = new PngBitmapEncoder();
            WriteControlToImgFile(element, path, encoder);
        }

        void WriteControlToImgFile(FrameworkElement element, string path, BitmapEncoder encoder)
        {
            // The size is truncated to whole pixels, so a canvas 800.6 units wide renders 800
            // pixels wide.
            var width = (int)element.ActualWidth;
            var height = (int)element.ActualHeight;
            // At 96 dpi one WPF unit maps to one pixel, so the image matches the on-screen size
            // with premultiplied alpha.
            var target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            target.Render(element);
            var frame = BitmapFrame.Create(target);
            encoder.Frames.Add(frame);
            // File.Create overwrites an existing file at the path.
            using (var outFile = File.Create(path))
            {
                encoder.Save(outFile);
            }
        }
        /// <summary>
        /// Only one tool button is styled as selected at a time: the setter restores the previous
        /// button's gradient and raised border, then gives the new one the flat pressed look.
        /// </summary>
        public RadioButton SelectedButton
        {
            get
            {
                return selectedButton;
            }
            set
            {
                if (selectedButton != null)
                {
                    selectedButton.Background = GetButtonNormalBackground(selectedButton.Tag as Behavior);
                    selectedButton.Padding = new Thickness(2,2,2,2);
                    selectedButton.BorderThickness = new Thickness(1, 1, 0, 0);
                    selectedButton.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.White);
                }

                selectedButton = value;

                if (selectedButton != null)
                {
                    // The button is checked here because the change may come from the drawing
                    // rather than a click, and the radio group must then match the drawing.
                    if (selectedButton.IsChecked != true)
                    {
                        selectedButton.IsChecked = true;
                    }
                    selectedButton.Background = buttonNormalBackground;
                    selectedButton.Padding = new Thickness(3, 3, 2, 1);
                    selectedButton.BorderThickness = new Thickness(0, 0, 0, 0);
                    selectedButton.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
                }
            }
        }

        /// <summary>
        /// Builds one radio button per Behavior singleton, each holding its icon and then its name
        /// text.
        /// </summary>
        private void AddButtons()
        {
            foreach (Behavior behavior in Behavior.Singletons)
            {
                RadioButton button = new RadioButton();
                StackPanel panel = new StackPanel();

                FrameworkElement icon = behavior.CreateIcon();
                icon.HorizontalAlignment = HorizontalAlignment.Center;
                panel.Children.Add(icon);

                // The text block must be the second child, because SetCorrespondingButtonStyles
                // finds it at index 1 of a two-child panel.
                panel.Children.Add(new TextBlock { Text = behavior.Name, HorizontalAlignment = HorizontalAlignment.Center });

                button.Content = panel;
                button.Click += SetBehaviorButton_Click;
                button.Tag = behavior;
                button.Style = (Style)FindResource("ToolEditButtonStyle");


                ButtonsStackPanel.Children.Add(button);

                button.Background = GetButtonNormalBackground(behavior);
                button.Padding = new Thickness(2, 2, 2, 2);
                button.BorderThickness = new Thickness(0, 0, 1, 1);
                button.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.White);
            }

            // The new buttons get the current text visibility and minimum width.
            SetCorrespondingButtonStyles();
        }

        public bool ShowToolbarButtonText
        {
            get
            {
                return m_ShowToolbarButtonText;
            }
            set
            {
                m_ShowToolbarButtonText = value;
                SetCorrespondingButtonStyles();
            }
        }

        public bool ShowCoordinateGrid
        {
            get
            {
                return m_ShowCoordinateGrid;
            }
            set
            {
                m_ShowCoordinateGrid = value;
                // Requires a current drawing, since the grid belongs to it.
                Drawing.CoordinateGrid.Visible = value;
            }
        }
        
        
        private void SetCorrespondingButtonStyles()
        {
            bool showText = ShowToolbarButtonText;

            foreach (RadioButton button in ButtonsEnumerable)
            {
                // Buttons may narrow to 10 units when the text is hidden, since only the icon
                // remains.
                button.MinWidth = showText ? 50 : 10;
                StackPanel panel = button.Content as StackPanel;
                
                if (panel != null && panel.Children.Count == 2)
                {
                    TextBlock textBlock = panel.Children[1] as TextBlock;
                    if (textBlock != null)
                    {
                        textBlock.Visibility = showText ? Visibility.Visible : Visibility.Collapsed;
                              
                    }
                }
            }
        }   
        
     

        void AdjustMarginOfCreationTools()
        {
            // The listed creation tools get an 8-unit gap before them along the panel's direction,
            // so they read as separate groups; every other button gets zero margin.
            foreach (RadioButton button in ButtonsEnumerable)
            {
                var tag = button.Tag;
                if (tag is SegmentCreator || tag is CircleCreator || tag is MidpointCreator ||
                    tag is PolygonCreator || tag is CoordinatesMeasurementCreator)
                {
                    if (ButtonsStackPanel.Orientation == Orientation.Horizontal)
                    {
                        button.Margin = new Thickness(8, 0, 0, 0);
                    }
                    else
                    {
                        button.Margin = new Thickness(0, 8, 0, 0);
                    }
                }
                else
                {
                    button.Margin = new Thickness(0, 0, 0, 0);
                }
            }
        }

        IEnumerable<RadioButton> ButtonsEnumerable
        {
            get
            {
                // The query runs again on each enumeration, so it always reflects the panel's
                // current radio buttons and skips any other children.
                return ButtonsStackPanel.Children.OfType<RadioButton>();	
            }
        }

        /// <summary>
        /// Each behavior's brush is built once and then reused from the cache, so every button for
        /// that behavior shares one brush object.
        /// </summary>
        private static Brush GetButtonNormalBackground(Behavior behavior)
        {
            if (buttonBackgrounds.ContainsKey(behavior))
                return buttonBackgrounds[behavior];

            System.Windows.Media.Color baseColor = behavior.ToolButtonColor;
            
            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = new Point(0,0);
            brush.EndPoint = new Point(1,1);
            
            brush.GradientStops.Add(new GradientStop { Offset = 0, Color = System.Windows.Media.Colors.White });
            brush.GradientStops.Add(new GradientStop { Offset = 0.6, Color = baseColor });
            // The last stop lies beyond offset 1, so the corner reaches only two thirds of the way
            // from the base color to white: (1 - 0.6) / (1.2 - 0.6) is about 0.67.
            brush.GradientStops.Add(new GradientStop { Offset = 1.2, Color = System.Windows.Media.Colors.White});

            buttonBackgrounds.Add(behavior, brush);
            return brush;
        }
        /// <summary>
        /// Searches only the application resources; a missing key falls back to FindName on that
        /// dictionary.
        /// </summary>
        public static object FindResource(string resourceName)
        {
            if (Application.Current.Resources.Contains(resourceName))        
                return Application.Current.Resources[resourceName];

            return Application.Current.Resources.FindName(resourceName);
        }

        private void ShowTextMode_Click(object sender, RoutedEventArgs e)
        {
            ShowToolbarButtonText = !ShowToolbarButtonText;
        }

        void SetBehaviorButton_Click(object sender, RoutedEventArgs args)
        {
            var btn = sender as System.Windows.Controls.Primitives.ButtonBase;
            var behavior = btn.Tag as Behavior;
            if (behavior != null)
                Drawing.Behavior = behavior;
        }

        RadioButton getButtonForBehavior(Behavior behavior)
        {
            return ButtonsEnumerable.Where(b => b.Tag == behavior).FirstOrDefault();
        }

        private void UndoClick(object sender, RoutedEventArgs e)
        {
            // After undo the property panel is cleared, because the figure it showed may no longer
            // exist.
            Drawing.ActionManager.Undo();
            UpdateUndoRedoButtonsState();
            SetPropertiesSelection(null);
        }

        private void RedoClick(object sender, RoutedEventArgs e)
        {
            // Redo clears the property panel for the same reason as undo.
            Drawing.ActionManager.Redo();
            UpdateUndoRedoButtonsState();
            SetPropertiesSelection(null);
        }

        private void UpdateUndoRedoButtonsState()
        {
            // The only work done here is hiding the hint bar, which runs after undo, redo and
            // drawing replacement.
            HideHint();
        }
        

        private void NewDocument_Click(object sender, RoutedEventArgs e)
        {
            Drawing = new Drawing(canvas);
        }

        public void ShowHint(string text)
        {
            // Empty text hides the bar instead of showing a blank one.
            if (text.IsEmpty())
            {
                HintBorder.Visibility = Visibility.Collapsed;
                return;
            }
            HintTextBlock.Text = text;
            HintBorder.Visibility = Visibility.Visible;
        }

        public void HideHint()
        {
            HintBorder.Visibility = Visibility.Collapsed;
        }

        void UpdatePropertiesSelection()
        {
            // Unlike the selection-changed handler, this takes the first selected figure even if
            // it is hidden.
            IEnumerable<IFigure> selectedFigures = Drawing.GetSelectedFigures();
            IFigure figure = selectedFigures.FirstOrDefault();
            SetPropertiesSelection(figure);
        }

        void SetPropertiesSelection(object obj)
        {
            // The action manager is passed along with the object, so edits made in the panel are
            // recorded and can be undone.
            properties.Show(obj, Drawing.ActionManager);
        }


        private void SettingsPropertiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The button toggles the panel: a second click while the settings are shown clears it.
            if (properties.Selection == settings) 
                SetPropertiesSelection(null);
            else
                SetPropertiesSelection(settings);
        }

        /// <summary>
        /// A property-grid facade over the control: its attributed properties appear as editable
        /// rows and forward reads and writes to the control's own properties.
        /// </summary>
        public class Settings
        {
            private ucDrawing drawing;

            public Settings(ucDrawing drawing)
            {
                this.drawing = drawing;
                this.DebugInfo = new DebugInformation(drawing);
            }

            [PropertyGridVisible, PropertyGridName("Show coordinate axes and grid")]
            public bool ShowGrid
            {
                get { return drawing.ShowCoordinateGrid; }
                set { drawing.ShowCoordinateGrid = value; }
            }

            [PropertyGridVisible, PropertyGridName("Show text in toolbar buttons")]
            public bool ShowToolbarText
            {
                get { return drawing.ShowToolbarButtonText; }
                set { drawing.ShowToolbarButtonText = value; }
            }

            [PropertyGridVisibleAttribute()]
            public  DebugInformation DebugInfo { get; set; }
     
            /// <summary>
            /// Read-only diagnostics shown under the settings, read through the control's current
            /// drawing.
            /// </summary>
            public class DebugInformation
            {
                private ucDrawing drawing;

                public DebugInformation(ucDrawing drawing)
                {
                    this.drawing = drawing;
                }

                [PropertyGridVisibleAttribute()]
                public string DrawingXml
                {
                    // The drawing is serialized again on each read, so the text reflects its
                    // current state.
                    get { return drawing.Drawing.SaveAsText(); }
                }

                [PropertyGridVisibleAttribute()]
                public IEnumerable<IAction> UndoBuffer
                {
                    // ToArray captures the undo stack at the moment of reading, so the grid does
                    // not show a live enumeration.
                    get { return drawing.Drawing.ActionManager.EnumUndoableActions().ToArray(); }
                }
            }
        }
    }
}
