using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Freza.Helper
{
    /// <summary>
    /// Холст для рисования.
    /// </summary>
    public class DrawingCanvas : Panel
    {
        private List<Visual> visuals = new List<Visual>();
        private List<DrawingVisual> visualsBuffer = new List<DrawingVisual>();

        /// <summary>
        /// The visuals list is the only source of children, so AddVisual and DeleteVisual must keep
        /// it and the visual tree in step.
        /// </summary>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        public void AddVisual(Visual visual)
        {
            visuals.Add(visual);
            this.AddVisualChild(visual);
            this.AddLogicalChild(visual);
        }

        public void DeleteVisual(Visual visual)
        {
            visuals.Remove(visual);
            this.RemoveVisualChild(visual);
            this.RemoveLogicalChild(visual);
        }

        public DrawingVisual GetVisual(Point point)
        {
            // HitTest returns null when nothing is at the point, and so does this method then.
            HitTestResult result = VisualTreeHelper.HitTest(this, point);
            return result?.VisualHit as DrawingVisual;
        }

        /// <summary>
        /// Получение объектов, попавших в выбранную геометрию
        /// </summary>
        public List<DrawingVisual> GetVisuals(Geometry geomatry)
        {
            // The same buffer is cleared and returned on every call, so a list from an earlier
            // call is emptied by the next one.
            visualsBuffer.Clear();
            GeometryHitTestParameters geomatryHitTestParameters = new GeometryHitTestParameters(geomatry);
            HitTestResultCallback area = new HitTestResultCallback(Area);
            VisualTreeHelper.HitTest(this, null, area, geomatryHitTestParameters);
            return visualsBuffer;
        }

        /// <summary>
        /// Проверка визуального объекта на вхождение в выбранную геометрию
        /// </summary>
        private HitTestResultBehavior Area(HitTestResult result)
        {
             /* Если геометрии пересекаются полностью, то добавляем в буфер визуальный объект */
            GeometryHitTestResult geomatryHitTestResult = (GeometryHitTestResult)result;
            DrawingVisual visual = result.VisualHit as DrawingVisual;

            // Only drawings lying wholly inside the geometry are taken; partly overlapping ones
            // are skipped.
            if (visual != null &&
                geomatryHitTestResult.IntersectionDetail == IntersectionDetail.FullyInside)
            {
                visualsBuffer.Add(visual);
            }

            // Continue keeps the hit test going so every matching visual is gathered, not just the
            // first.
            return HitTestResultBehavior.Continue;
        }
    }
}
