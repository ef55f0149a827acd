using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace DynamicGeometry
{
    public interface IFigure {
        bool Visible { get; set; }
    }
    public interface IPoint : IFigure { }
    public interface ILinearFigure : IFigure { }
    public interface ILine : ILinearFigure { }
    public interface ICircle : ILinearFigure { }
    [AttributeUsage(AttributeTargets.All)] public class PropertyGridVisibleAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class PropertyGridNameAttribute : Attribute { public PropertyGridNameAttribute(string name) { } }
    public static class Extensions
    {
        public static bool HasInterface<T>(this Type type) { return false; }
        public static bool IsEmpty(this string s) { return string.IsNullOrEmpty(s); }
    }
    public abstract class Behavior
    {
        public static IEnumerable<Behavior> Singletons { get { return null; } }
        public virtual string Name { get { return null; } }
        public virtual string HintText { get { return null; } }
        public virtual object PropertyBag { get { return null; } }
        public virtual Color ToolButtonColor { get { return default(Color); } }
        public virtual FrameworkElement CreateIcon() { return null; }
    }
    public class SegmentCreator : Behavior { }
    public class CircleCreator : Behavior { }
    public class MidpointCreator : Behavior { }
    public class PolygonCreator : Behavior { }
    public class CoordinatesMeasurementCreator : Behavior { }
    public class CoordinateGrid {
        public bool Visible { get; set; }
    }
    public class StyleManager { }
    public class Drawing
    {
        public Drawing(Canvas canvas) { }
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
        public GuiLabs.Undo.ActionManager ActionManager { get { return null; } }
        public Canvas Canvas { get; set; }
        public Behavior Behavior { get; set; }
        public StyleManager StyleManager { get; set; }
        public CoordinateGrid CoordinateGrid { get { return null; } }
        public void SetDefaultBehavior() { }
        public static Drawing Load(Canvas canvas, string xml, string name) { return null; }
        public static Drawing Load(string fileName, Canvas canvas) { return null; }
        public void Delete() { }
        public void Save(string path, bool flag) { }
        public string SaveAsText() { return null; }
        public void AddFromXml(XElement element) { }
        public IEnumerable<IFigure> GetSelectedFigures() { return null; }
    }
    public class PropertyGrid : StackPanel
    {
        public object Selection { get; set; }
        public void Show(object selection, GuiLabs.Undo.ActionManager actionManager) { }
    }
}
