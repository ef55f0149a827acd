// Stand-in for DynamicGeometry (the drawing library: it renders a drawing's figures on a WPF
// Canvas, lets the user add figures with its behaviours and edit them in its property grid).
// A plain renderer with only the members Freza calls (View/ucDrawing.xaml(.cs)); it shows no
// computed values of its own.
//
// Drawing format (the templates of Freza.Design.Resources, files written by Save(path, false)):
//   <drawing name="...">
//     <point x="10" y="20" />
//     <segment x1="0" y1="0" x2="100" y2="0" />
//     <circle x="50" y="50" r="20" />
//     <polygon points="0,0 100,0 50,80" />
//     <text x="10" y="10">words</text>
//   </drawing>
// Coordinates are canvas units (1/96 inch, y downwards, culture-invariant numbers); a figure may
// carry visible="false"; elements of other names are skipped. Save(path, true) writes the figures
// as an AutoCAD R12 DXF (ENTITIES section only, y upwards).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using GuiLabs.Undo;
using Shapes = System.Windows.Shapes;

namespace DynamicGeometry
{
    /// <summary>
    /// Only Visible is declared here. DynamicGeometry's IFigure carries many more members, such as
    /// the figure's name, its drawing, its dependencies and its style.
    /// </summary>
    public interface IFigure {
        bool Visible { get; set; }
    }
    /// <summary>
    /// Empty in this stub, unlike DynamicGeometry, where IPoint exposes the point's coordinates.
    /// Here only the internal PointFigure holds X and Y.
    /// </summary>
    public interface IPoint : IFigure { }
    public interface ILinearFigure : IFigure { }
    public interface ILine : ILinearFigure { }
    public interface ICircle : ILinearFigure { }

    /// <summary>
    /// Marks the properties the property grid shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)] public class PropertyGridVisibleAttribute : Attribute { }

    /// <summary>
    /// The caption the property grid shows instead of the property's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)] public class PropertyGridNameAttribute : Attribute
    {
        public PropertyGridNameAttribute(string name) { Name = name; }
        internal string Name { get; private set; }
    }

    public static class Extensions
    {
        public static bool HasInterface<T>(this Type type) { return type != null && typeof(T).IsAssignableFrom(type); }
        public static bool IsEmpty(this string s) { return string.IsNullOrEmpty(s); }
    }

    #region Behaviors

    /// <summary>
    /// A tool of the drawing: the active one gets the left clicks on the canvas. One instance of
    /// each (Singletons) serves every drawing; a construction in progress is kept by the drawing.
    /// </summary>
    public abstract class Behavior
    {
        static Behavior[] singletons;

        public static IEnumerable<Behavior> Singletons
        {
            get
            {
                return singletons ?? (singletons = new Behavior[] {
                    new Selector(), new SegmentCreator(), new CircleCreator(), new MidpointCreator(),
                    new PolygonCreator(), new CoordinatesMeasurementCreator() });
            }
        }

        internal static Behavior Default { get { return Singletons.First(); } }

        public virtual string Name { get { return GetType().Name; } }
        public virtual string HintText { get { return null; } }
        public virtual object PropertyBag { get { return null; } }
        public virtual Color ToolButtonColor { get { return Colors.LightGray; } }

        public virtual FrameworkElement CreateIcon()
        {
            var path = new Shapes.Path
            {
                Data = Geometry.Parse(IconData),
                Stroke = Brushes.Black,
                StrokeThickness = 1.5
            };
            var icon = new Canvas { Width = 16, Height = 16 };
            icon.Children.Add(path);
            return icon;
        }

        internal abstract string IconData { get; }

        internal abstract void MouseDown(Drawing drawing, Point position, int clickCount);

        /// <summary>
        /// The point of a construction step: an existing point near the click, or a new one.
        /// </summary>
        internal static PointFigure TakePoint(Drawing drawing, Point position)
        {
            PointFigure point = drawing.PointNear(position);
            if (point == null)
            {
                point = new PointFigure { X = position.X, Y = position.Y };
                drawing.Record(point);
            }
            drawing.PendingPoints.Add(point);
            return point;
        }

        /// <summary>
        /// Asks for the next point, or, with the figure given, records it and ends the construction.
        /// </summary>
        internal static void Step(Drawing drawing, Figure completed)
        {
            if (completed == null)
            {
                drawing.RaiseConstructionStepComplete(false, typeof(IPoint));
                return;
            }
            drawing.PendingPoints.Clear();
            drawing.Record(completed);
            drawing.RaiseConstructionStepComplete(true, null);
        }
    }

    /// <summary>
    /// The default behaviour: a click selects the figure under it, a double click shows its properties.
    /// </summary>
    internal sealed class Selector : Behavior
    {
        public override string Name { get { return "Select"; } }
        public override string HintText { get { return "Click a figure to select it, double-click it to see its properties."; } }
        internal override string IconData { get { return "M3,1 L3,14 L6,11 L9,16 L11,15 L8,10 L12,10 Z"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            Figure figure = drawing.FigureAt(position);
            drawing.Select(figure);
            if (figure != null && clickCount == 2)
                drawing.RaiseDisplayProperties(figure);
        }
    }

    public class SegmentCreator : Behavior
    {
        public override string Name { get { return "Segment"; } }
        public override string HintText { get { return "Click two points to draw a segment."; } }
        public override Color ToolButtonColor { get { return Colors.LightSkyBlue; } }
        internal override string IconData { get { return "M2,14 L14,2"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            TakePoint(drawing, position);
            List<PointFigure> p = drawing.PendingPoints;
            Step(drawing, p.Count < 2 ? null : new SegmentFigure { X1 = p[0].X, Y1 = p[0].Y, X2 = p[1].X, Y2 = p[1].Y });
        }
    }

    public class CircleCreator : Behavior
    {
        public override string Name { get { return "Circle"; } }
        public override string HintText { get { return "Click the centre, then a point on the circle."; } }
        public override Color ToolButtonColor { get { return Colors.LightGreen; } }
        internal override string IconData { get { return "M2,8 A6,6 0 1 1 14,8 A6,6 0 1 1 2,8"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            TakePoint(drawing, position);
            List<PointFigure> p = drawing.PendingPoints;
            Step(drawing, p.Count < 2 ? null : new CircleFigure { X = p[0].X, Y = p[0].Y, Radius = Distance(p[0], p[1]) });
        }

        static double Distance(PointFigure a, PointFigure b)
        {
            return (new Point(a.X, a.Y) - new Point(b.X, b.Y)).Length;
        }
    }

    public class MidpointCreator : Behavior
    {
        public override string Name { get { return "Midpoint"; } }
        public override string HintText { get { return "Click two points to mark the point midway between them."; } }
        public override Color ToolButtonColor { get { return Colors.Khaki; } }
        internal override string IconData { get { return "M1,15 L15,1 M6,6 L10,10 M10,6 L6,10"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            TakePoint(drawing, position);
            List<PointFigure> p = drawing.PendingPoints;
            Step(drawing, p.Count < 2 ? null : new PointFigure { X = (p[0].X + p[1].X) / 2, Y = (p[0].Y + p[1].Y) / 2 });
        }
    }

    public class PolygonCreator : Behavior
    {
        public override string Name { get { return "Polygon"; } }
        public override string HintText { get { return "Click the corners, then the first corner again to close the polygon."; } }
        public override Color ToolButtonColor { get { return Colors.Plum; } }
        internal override string IconData { get { return "M2,14 L4,3 L14,5 L12,14 Z"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            List<PointFigure> p = drawing.PendingPoints;
            if (p.Count >= 3 && drawing.PointNear(position) == p[0])
            {
                Step(drawing, new PolygonFigure { Points = new PointCollection(p.Select(c => new Point(c.X, c.Y))) });
                return;
            }
            TakePoint(drawing, position);
            Step(drawing, null);
        }
    }

    public class CoordinatesMeasurementCreator : Behavior
    {
        public override string Name { get { return "Coordinates"; } }
        public override string HintText { get { return "Click a point to write its coordinates beside it."; } }
        public override Color ToolButtonColor { get { return Colors.LightSalmon; } }
        internal override string IconData { get { return "M8,1 L8,15 M1,8 L15,8"; } }

        internal override void MouseDown(Drawing drawing, Point position, int clickCount)
        {
            PointFigure point = TakePoint(drawing, position);
            string text = string.Format(CultureInfo.CurrentCulture, "({0:0.##}; {1:0.##})", point.X, point.Y);
            Step(drawing, new TextFigure { X = point.X + 5, Y = point.Y + 5, Text = text });
            drawing.RaiseStatus(text);
        }
    }

    #endregion

    /// <summary>
    /// The grid lines of the canvas, every 20 units, drawn behind the figures while Visible.
    /// </summary>
    public class CoordinateGrid {
        const double Step = 20, Extent = 4000;
        readonly Drawing drawing;
        readonly Shapes.Path element;
        bool visible;

        internal CoordinateGrid(Drawing drawing)
        {
            this.drawing = drawing;
            var lines = new GeometryGroup();
            for (double c = 0; c <= Extent; c += Step)
            {
                lines.Children.Add(new LineGeometry(new Point(c, 0), new Point(c, Extent)));
                lines.Children.Add(new LineGeometry(new Point(0, c), new Point(Extent, c)));
            }
            element = new Shapes.Path { Data = lines, Stroke = Brushes.Gainsboro, StrokeThickness = 0.5, IsHitTestVisible = false };
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Detach(drawing.Canvas);
                Attach(drawing.Canvas);
            }
        }

        internal void Attach(Canvas canvas)
        {
            if (canvas != null && visible && !canvas.Children.Contains(element))
                canvas.Children.Insert(0, element);
        }

        internal void Detach(Canvas canvas)
        {
            if (canvas != null)
                canvas.Children.Remove(element);
        }
    }

    /// <summary>
    /// Has no members in this stub, and no figure here reads Drawing.StyleManager: strokes are
    /// fixed black, or royal blue while selected, and the polygon fill is fixed. In DynamicGeometry
    /// the style manager keeps the styles that figures are drawn with.
    /// </summary>
    public class StyleManager { }

    public class Drawing
    {
        readonly List<Figure> figures = new List<Figure>();
        readonly List<Figure> selection = new List<Figure>();
        readonly List<PointFigure> pendingPoints = new List<PointFigure>();
        readonly ActionManager actionManager = new ActionManager();
        readonly CoordinateGrid coordinateGrid;
        Canvas canvas;
        Behavior behavior;
        string name;

        public Drawing(Canvas canvas)
        {
            coordinateGrid = new CoordinateGrid(this);
            Canvas = canvas;
        }

        public class ConstructionStepCompleteEventArgs : EventArgs {
            public bool ConstructionComplete { get; set; }
            public Type FigureTypeNeeded { get; set; }
        }
        public class SelectionChangedEventArgs : EventArgs {
            public IEnumerable<IFigure> SelectedFigures { get; set; }
        }
        public class DocumentOpenRequestedEventArgs : EventArgs {
            public string DocumentXml { get; set; }
        }
        public class DisplayPropertiesEventArgs : EventArgs {
            public object Object { get; set; }
        }
        public event EventHandler<ConstructionStepCompleteEventArgs> ConstructionStepComplete;
        public event Action<string> Status;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        public event Action<Behavior> BehaviorChanged;
        public event EventHandler<DocumentOpenRequestedEventArgs> DocumentOpenRequested;
        public event EventHandler<DisplayPropertiesEventArgs> DisplayProperties;

        public ActionManager ActionManager { get { return actionManager; } }

        /// <summary>
        /// The canvas the figures are shown on. Setting another canvas (or null) takes this
        /// drawing's figures, and only them, off the old one.
        /// </summary>
        public Canvas Canvas
        {
            get { return canvas; }
            set
            {
                if (canvas != null)
                {
                    canvas.MouseLeftButtonDown -= canvas_MouseLeftButtonDown;
                    canvas.Drop -= canvas_Drop;
                    foreach (Figure figure in figures)
                        canvas.Children.Remove(figure.Element);
                    coordinateGrid.Detach(canvas);
                }

                canvas = value;

                if (canvas != null)
                {
                    coordinateGrid.Attach(canvas);
                    foreach (Figure figure in figures)
                        canvas.Children.Add(figure.Element);
                    canvas.AllowDrop = true;
                    canvas.MouseLeftButtonDown += canvas_MouseLeftButtonDown;
                    canvas.Drop += canvas_Drop;
                }
            }
        }

        /// <summary>
        /// The active tool; a construction in progress ends when it changes.
        /// </summary>
        public Behavior Behavior
        {
            get { return behavior; }
            set
            {
                if (behavior == value)
                    return;
                behavior = value;
                pendingPoints.Clear();
                if (BehaviorChanged != null)
                    BehaviorChanged(behavior);
            }
        }

        public StyleManager StyleManager { get; set; }
        public CoordinateGrid CoordinateGrid { get { return coordinateGrid; } }

        public void SetDefaultBehavior()
        {
            Behavior = Behavior.Default;
        }

        /// <summary>
        /// Builds a drawing from its XML (root &lt;drawing&gt;) and shows it on the canvas.
        /// </summary>
        public static Drawing Load(Canvas canvas, string xml, string name)
        {
            XElement root = XDocument.Parse(xml).Root;
            var drawing = new Drawing(canvas);
            drawing.name = name;
            drawing.AddFromXml(root);
            return drawing;
        }

        /// <summary>
        /// Reads a drawing written by Save(path, false).
        /// </summary>
        public static Drawing Load(string fileName, Canvas canvas)
        {
            return Load(canvas, File.ReadAllText(fileName), Path.GetFileNameWithoutExtension(fileName));
        }

        /// <summary>
        /// Removes the selected figures (one undoable step).
        /// </summary>
        public void Delete()
        {
            if (selection.Count == 0)
                return;
            actionManager.RecordAction(new FiguresAction(this, selection.ToArray(), false));
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Writes the drawing to a file: as DXF when dxf is true, otherwise as the drawing's XML.
        /// </summary>
        public void Save(string path, bool dxf)
        {
            if (!dxf)
            {
                File.WriteAllText(path, SaveAsText());
                return;
            }
            using (var writer = new StreamWriter(path))
            {
                Figure.WriteDxf(writer, 0, "SECTION");
                Figure.WriteDxf(writer, 2, "ENTITIES");
                foreach (Figure figure in figures)
                    figure.WriteDxf(writer);
                Figure.WriteDxf(writer, 0, "ENDSEC");
                Figure.WriteDxf(writer, 0, "EOF");
            }
        }

        public string SaveAsText()
        {
            var root = new XElement("drawing", figures.Select(f => f.ToXml()));
            if (name != null)
                root.SetAttributeValue("name", name);
            return root.ToString();
        }

        /// <summary>
        /// Adds the figures described by the children of the element.
        /// </summary>
        public void AddFromXml(XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                Figure figure = Figure.FromXml(child);
                if (figure != null)
                    AddFigure(figure);
            }
        }

        public IEnumerable<IFigure> GetSelectedFigures() { return selection.ToArray(); }

        #region Own work of the stand-in

        internal List<PointFigure> PendingPoints { get { return pendingPoints; } }

        internal void AddFigure(Figure figure)
        {
            figures.Add(figure);
            if (canvas != null)
                canvas.Children.Add(figure.Element);
        }

        internal void RemoveFigure(Figure figure)
        {
            figures.Remove(figure);
            selection.Remove(figure);
            figure.Selected = false;
            pendingPoints.Remove(figure as PointFigure);
            if (canvas != null)
                canvas.Children.Remove(figure.Element);
        }

        /// <summary>
        /// Adds a new figure as one undoable step.
        /// </summary>
        internal void Record(Figure figure)
        {
            actionManager.RecordAction(new FiguresAction(this, new[] { figure }, true));
        }

        internal PointFigure PointNear(Point position)
        {
            return figures.OfType<PointFigure>().Where(f => f.Visible && f.DistanceTo(position) <= Figure.Tolerance)
                .OrderBy(f => f.DistanceTo(position)).FirstOrDefault();
        }

        /// <summary>
        /// The visible figure nearest the position within the tolerance; points come first.
        /// </summary>
        internal Figure FigureAt(Point position)
        {
            return (Figure)PointNear(position) ?? figures.Where(f => f.Visible && f.DistanceTo(position) <= Figure.Tolerance)
                .OrderBy(f => f.DistanceTo(position)).FirstOrDefault();
        }

        internal void Select(Figure figure)
        {
            foreach (Figure selected in selection)
                selected.Selected = false;
            selection.Clear();
            if (figure != null)
            {
                figure.Selected = true;
                selection.Add(figure);
            }
            RaiseSelectionChanged();
        }

        internal void RaiseSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs { SelectedFigures = selection.ToArray() });
        }

        internal void RaiseConstructionStepComplete(bool complete, Type figureTypeNeeded)
        {
            if (ConstructionStepComplete != null)
                ConstructionStepComplete(this, new ConstructionStepCompleteEventArgs { ConstructionComplete = complete, FigureTypeNeeded = figureTypeNeeded });
        }

        internal void RaiseStatus(string message)
        {
            if (Status != null)
                Status(message);
        }

        internal void RaiseDisplayProperties(object obj)
        {
            if (DisplayProperties != null)
                DisplayProperties(this, new DisplayPropertiesEventArgs { Object = obj });
        }

        void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (behavior != null)
                behavior.MouseDown(this, e.GetPosition(canvas), e.ClickCount);
        }

        /// <summary>
        /// A drawing file dropped on the canvas asks for that document to be opened.
        /// </summary>
        void canvas_Drop(object sender, DragEventArgs e)
        {
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null || files.Length == 0 || DocumentOpenRequested == null)
                return;
            string xml = File.ReadAllText(files[0]);
            if (xml.Contains("<drawing"))
                DocumentOpenRequested(this, new DocumentOpenRequestedEventArgs { DocumentXml = xml });
        }

        #endregion
    }

    #region Figures

    internal abstract class Figure : IFigure
    {
        internal const double Tolerance = 6;
        bool visible = true;
        bool selected;

        [PropertyGridVisible]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; Update(); }
        }

        internal bool Selected
        {
            get { return selected; }
            set { selected = value; Update(); }
        }

        internal abstract FrameworkElement Element { get; }
        internal abstract double DistanceTo(Point position);
        internal abstract XElement ToXml();
        internal abstract void WriteDxf(TextWriter writer);
        protected abstract void UpdateShape();

        protected Brush Stroke { get { return selected ? Brushes.RoyalBlue : Brushes.Black; } }
        protected double StrokeThickness { get { return selected ? 2.5 : 1.5; } }

        protected void Update()
        {
            Element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            UpdateShape();
        }

        protected XElement Xml(string name, params object[] content)
        {
            var element = new XElement(name, content);
            if (!visible)
                element.SetAttributeValue("visible", "false");
            return element;
        }

        protected static XAttribute Attr(string name, double value)
        {
            return new XAttribute(name, value.ToString(CultureInfo.InvariantCulture));
        }

        static double Number(XElement element, string name)
        {
            return double.Parse((string)element.Attribute(name) ?? "0", CultureInfo.InvariantCulture);
        }

        internal static Figure FromXml(XElement e)
        {
            Figure figure;
            switch (e.Name.LocalName)
            {
                case "point": figure = new PointFigure { X = Number(e, "x"), Y = Number(e, "y") }; break;
                case "segment": figure = new SegmentFigure { X1 = Number(e, "x1"), Y1 = Number(e, "y1"), X2 = Number(e, "x2"), Y2 = Number(e, "y2") }; break;
                case "circle": figure = new CircleFigure { X = Number(e, "x"), Y = Number(e, "y"), Radius = Number(e, "r") }; break;
                case "polygon": figure = new PolygonFigure { Points = PolygonFigure.ParsePoints((string)e.Attribute("points")) }; break;
                case "text": figure = new TextFigure { X = Number(e, "x"), Y = Number(e, "y"), Text = e.Value }; break;
                default: return null;
            }
            figure.Visible = (string)e.Attribute("visible") != "false";
            return figure;
        }

        internal static void WriteDxf(TextWriter writer, int code, object value)
        {
            writer.WriteLine(code);
            writer.WriteLine(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        protected static void WriteDxfLine(TextWriter writer, Point a, Point b)
        {
            WriteDxf(writer, 0, "LINE");
            WriteDxf(writer, 8, "0");
            WriteDxf(writer, 10, a.X);
            WriteDxf(writer, 20, -a.Y);
            WriteDxf(writer, 11, b.X);
            WriteDxf(writer, 21, -b.Y);
        }

        protected static double DistanceToSegment(Point p, Point a, Point b)
        {
            Vector ab = b - a;
            double t = ab.LengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, Vector.Multiply(p - a, ab) / ab.LengthSquared));
            return (p - (a + t * ab)).Length;
        }
    }

    internal class PointFigure : Figure, IPoint
    {
        readonly Shapes.Ellipse element = new Shapes.Ellipse { Width = 7, Height = 7 };
        double x, y;

        public PointFigure() { Update(); }

        [PropertyGridVisible] public double X { get { return x; } set { x = value; Update(); } }
        [PropertyGridVisible] public double Y { get { return y; } set { y = value; Update(); } }

        internal override FrameworkElement Element { get { return element; } }
        internal override double DistanceTo(Point position) { return (position - new Point(x, y)).Length; }
        internal override XElement ToXml() { return Xml("point", Attr("x", x), Attr("y", y)); }

        internal override void WriteDxf(TextWriter writer)
        {
            WriteDxf(writer, 0, "POINT");
            WriteDxf(writer, 8, "0");
            WriteDxf(writer, 10, x);
            WriteDxf(writer, 20, -y);
        }

        protected override void UpdateShape()
        {
            element.Fill = Stroke;
            Canvas.SetLeft(element, x - element.Width / 2);
            Canvas.SetTop(element, y - element.Height / 2);
        }
    }

    internal class SegmentFigure : Figure, ILine
    {
        readonly Shapes.Line element = new Shapes.Line();

        public SegmentFigure() { Update(); }

        [PropertyGridVisible] public double X1 { get { return element.X1; } set { element.X1 = value; } }
        [PropertyGridVisible] public double Y1 { get { return element.Y1; } set { element.Y1 = value; } }
        [PropertyGridVisible] public double X2 { get { return element.X2; } set { element.X2 = value; } }
        [PropertyGridVisible] public double Y2 { get { return element.Y2; } set { element.Y2 = value; } }

        Point A { get { return new Point(X1, Y1); } }
        Point B { get { return new Point(X2, Y2); } }

        internal override FrameworkElement Element { get { return element; } }
        internal override double DistanceTo(Point position) { return DistanceToSegment(position, A, B); }
        internal override XElement ToXml() { return Xml("segment", Attr("x1", X1), Attr("y1", Y1), Attr("x2", X2), Attr("y2", Y2)); }
        internal override void WriteDxf(TextWriter writer) { WriteDxfLine(writer, A, B); }

        protected override void UpdateShape()
        {
            element.Stroke = Stroke;
            element.StrokeThickness = StrokeThickness;
        }
    }

    internal class CircleFigure : Figure, ICircle
    {
        readonly Shapes.Ellipse element = new Shapes.Ellipse();
        double x, y, radius;

        public CircleFigure() { Update(); }

        [PropertyGridVisible] public double X { get { return x; } set { x = value; Update(); } }
        [PropertyGridVisible] public double Y { get { return y; } set { y = value; Update(); } }
        [PropertyGridVisible] public double Radius { get { return radius; } set { radius = Math.Abs(value); Update(); } }

        internal override FrameworkElement Element { get { return element; } }
        internal override double DistanceTo(Point position) { return Math.Abs((position - new Point(x, y)).Length - radius); }
        internal override XElement ToXml() { return Xml("circle", Attr("x", x), Attr("y", y), Attr("r", radius)); }

        internal override void WriteDxf(TextWriter writer)
        {
            WriteDxf(writer, 0, "CIRCLE");
            WriteDxf(writer, 8, "0");
            WriteDxf(writer, 10, x);
            WriteDxf(writer, 20, -y);
            WriteDxf(writer, 40, radius);
        }

        protected override void UpdateShape()
        {
            element.Stroke = Stroke;
            element.StrokeThickness = StrokeThickness;
            element.Width = element.Height = 2 * radius;
            Canvas.SetLeft(element, x - radius);
            Canvas.SetTop(element, y - radius);
        }
    }

    internal class PolygonFigure : Figure
    {
        readonly Shapes.Polygon element = new Shapes.Polygon { Fill = new SolidColorBrush(Color.FromArgb(40, 0, 0, 255)) };

        public PolygonFigure() { Update(); }

        internal PointCollection Points { get { return element.Points; } set { element.Points = value; } }

        /// <summary>
        /// The corners as "x,y x,y ...".
        /// </summary>
        [PropertyGridVisible]
        public string Corners
        {
            get { return string.Join(" ", Points.Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture))); }
            set { Points = ParsePoints(value); }
        }

        internal static PointCollection ParsePoints(string text)
        {
            var points = new PointCollection();
            foreach (string pair in (text ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = pair.Split(',');
                points.Add(new Point(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
            }
            return points;
        }

        IEnumerable<Point[]> Edges
        {
            get { return Points.Select((p, i) => new[] { p, Points[(i + 1) % Points.Count] }); }
        }

        internal override FrameworkElement Element { get { return element; } }

        internal override double DistanceTo(Point position)
        {
            return Edges.Select(e => DistanceToSegment(position, e[0], e[1])).DefaultIfEmpty(double.MaxValue).Min();
        }

        internal override XElement ToXml() { return Xml("polygon", new XAttribute("points", Corners)); }

        internal override void WriteDxf(TextWriter writer)
        {
            foreach (Point[] edge in Edges)
                WriteDxfLine(writer, edge[0], edge[1]);
        }

        protected override void UpdateShape()
        {
            element.Stroke = Stroke;
            element.StrokeThickness = StrokeThickness;
        }
    }

    internal class TextFigure : Figure
    {
        readonly TextBlock element = new TextBlock();
        double x, y;

        public TextFigure() { Update(); }

        [PropertyGridVisible] public double X { get { return x; } set { x = value; Update(); } }
        [PropertyGridVisible] public double Y { get { return y; } set { y = value; Update(); } }
        [PropertyGridVisible] public string Text { get { return element.Text; } set { element.Text = value; } }

        internal override FrameworkElement Element { get { return element; } }

        internal override double DistanceTo(Point position)
        {
            var bounds = new Rect(x, y, element.ActualWidth, element.ActualHeight);
            double dx = Math.Max(0, Math.Max(bounds.Left - position.X, position.X - bounds.Right));
            double dy = Math.Max(0, Math.Max(bounds.Top - position.Y, position.Y - bounds.Bottom));
            return Math.Sqrt(dx * dx + dy * dy);
        }

        internal override XElement ToXml() { return Xml("text", Attr("x", x), Attr("y", y), Text); }

        internal override void WriteDxf(TextWriter writer)
        {
            WriteDxf(writer, 0, "TEXT");
            WriteDxf(writer, 8, "0");
            WriteDxf(writer, 10, x);
            WriteDxf(writer, 20, -(y + element.FontSize));
            WriteDxf(writer, 40, element.FontSize);
            WriteDxf(writer, 1, Text);
        }

        protected override void UpdateShape()
        {
            element.Foreground = Stroke;
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
        }
    }

    /// <summary>
    /// Adds (or removes) figures as one undoable step.
    /// </summary>
    internal class FiguresAction : IAction
    {
        readonly Drawing drawing;
        readonly Figure[] figures;
        readonly bool add;

        internal FiguresAction(Drawing drawing, Figure[] figures, bool add)
        {
            this.drawing = drawing;
            this.figures = figures;
            this.add = add;
        }

        public void Execute() { Apply(add); }
        public void UnExecute() { Apply(!add); }

        void Apply(bool adding)
        {
            foreach (Figure figure in figures)
            {
                if (adding)
                    drawing.AddFigure(figure);
                else
                    drawing.RemoveFigure(figure);
            }
        }

        public override string ToString()
        {
            return (add ? "Add " : "Delete ") + string.Join(", ", figures.Select(f => f.ToXml().Name.LocalName));
        }
    }

    /// <summary>
    /// A value set in the property grid, as one undoable step.
    /// </summary>
    internal class SetPropertyAction : IAction
    {
        readonly object target;
        readonly PropertyInfo property;
        readonly object oldValue, newValue;

        internal SetPropertyAction(object target, PropertyInfo property, object newValue)
        {
            this.target = target;
            this.property = property;
            this.oldValue = property.GetValue(target, null);
            this.newValue = newValue;
        }

        public void Execute() { property.SetValue(target, newValue, null); }
        public void UnExecute() { property.SetValue(target, oldValue, null); }

        public override string ToString()
        {
            return "Set " + property.Name + " = " + newValue;
        }
    }

    #endregion

    /// <summary>
    /// Shows the [PropertyGridVisible] properties of an object: a check box for a settable bool,
    /// a text box for a settable text or number (changed on Enter or when it loses the focus),
    /// plain text for the others, and the properties of a nested object when expanded. Each
    /// change is recorded in the action manager when one is given.
    /// </summary>
    public class PropertyGrid : StackPanel
    {
        public object Selection { get; private set; }

        public void Show(object selection, ActionManager actionManager)
        {
            Selection = selection;
            Children.Clear();
            if (selection == null)
                return;

            foreach (PropertyInfo property in selection.GetType().GetProperties())
            {
                if (!property.IsDefined(typeof(PropertyGridVisibleAttribute), true))
                    continue;
                var caption = (PropertyGridNameAttribute)Attribute.GetCustomAttribute(property, typeof(PropertyGridNameAttribute));
                Children.Add(new TextBlock { Text = caption != null ? caption.Name : property.Name, FontWeight = FontWeights.Bold, Margin = new Thickness(2, 4, 2, 0) });
                Children.Add(CreateEditor(selection, property, actionManager));
            }
        }

        static FrameworkElement CreateEditor(object target, PropertyInfo property, ActionManager actionManager)
        {
            object value = property.GetValue(target, null);
            Type type = property.PropertyType;
            bool settable = property.GetSetMethod() != null;

            if (settable && type == typeof(bool))
            {
                var checkBox = new CheckBox { IsChecked = (bool)value, Margin = new Thickness(2) };
                checkBox.Click += (s, e) => SetValue(target, property, checkBox.IsChecked == true, actionManager);
                return checkBox;
            }

            if (settable && (type == typeof(string) || type == typeof(double) || type == typeof(int)))
            {
                var textBox = new TextBox { Text = Convert.ToString(value, CultureInfo.CurrentCulture), MinWidth = 120, MaxWidth = 300, Margin = new Thickness(2) };
                Action commit = () =>
                {
                    string shown = Convert.ToString(property.GetValue(target, null), CultureInfo.CurrentCulture);
                    if (textBox.Text == shown)
                        return;
                    try
                    {
                        SetValue(target, property, Convert.ChangeType(textBox.Text, type, CultureInfo.CurrentCulture), actionManager);
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        textBox.Text = shown;
                    }
                };
                textBox.LostFocus += (s, e) => commit();
                textBox.KeyDown += (s, e) => { if (e.Key == Key.Enter) commit(); };
                return textBox;
            }

            if (value != null && !(value is string) && !type.IsPrimitive)
            {
                var items = value as IEnumerable;
                if (items != null)
                    return ReadOnlyText(string.Join(Environment.NewLine, items.Cast<object>()));

                var expander = new Expander { Header = type.Name, Margin = new Thickness(2) };
                expander.Expanded += (s, e) =>
                {
                    var grid = new PropertyGrid();
                    grid.Show(value, actionManager);
                    expander.Content = grid;
                };
                return expander;
            }

            return ReadOnlyText(Convert.ToString(value, CultureInfo.CurrentCulture));
        }

        static TextBox ReadOnlyText(string text)
        {
            return new TextBox
            {
                Text = text, IsReadOnly = true, MinWidth = 120, MaxWidth = 300, MaxHeight = 200, Margin = new Thickness(2),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto
            };
        }

        static void SetValue(object target, PropertyInfo property, object value, ActionManager actionManager)
        {
            if (actionManager != null)
                actionManager.RecordAction(new SetPropertyAction(target, property, value));
            else
                property.SetValue(target, value, null);
        }
    }
}
