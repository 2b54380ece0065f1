/*
 * Entity is a WPF element that renders the visuals held in its own collection. It gives WPF those
 * children through VisualChildrenCount and GetVisualChild. GetBounds combines the bounds of each
 * DrawingVisual child into one rectangle, using GetFirstBounds for the child at index 0. Two
 * static fields hold a unit flag and a number format string.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public class Entity : FrameworkElement
    {
        public enum DrawConnectorEnum
        {
            Nail,
            Bolt,
            Screw,
            None,

        }
        /// <summary>
        /// Created with this element as visual parent, so visuals added here are the ones WPF
        /// renders through the two overrides below.
        /// </summary>
        protected VisualCollection Visuals;
        /// <summary>
        /// The outer rectangle that the entity sets when it draws; null until then.
        /// </summary>
        public virtual RectEntity ExternalRectEntity
        {
            get;
            set;
        }

        //这里只修改尺寸标注的格式，图形大小由各个标准包自己实现
        public static bool IsDimensionUnitInMM = true;
        //修改小数点格式，总精度可自行定义即可
        public static string PrecisionMM = "0.00";

        public Entity()
        {
            //对象必须始终作像素转换
            this.SnapsToDevicePixels = true;
            Visuals = new VisualCollection(this);
            UpdateLayout();
            this.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
        }
       

        protected void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
           
        }

        protected override int VisualChildrenCount
        {
            get { return Visuals.Count; }
        }

        /// <summary>
        /// The index must be within 0 to Count-1, or the VisualCollection indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return Visuals[index];
        }

        
        public virtual void Updata()
        { 

        }
        /// <summary>
        /// 获取entity的xy尺寸
        /// </summary>
        /// <returns></returns>
        public Rect GetBounds()
        {
            Rect descendantBounds = new Rect();
            // The extremes start inverted so the first measured rectangle replaces them: a child
            // at (10,20) sized 30x40 sets xmin 10, ymin 20, xmax 40, ymax 60.
            double xmin = double.MaxValue;
            double ymin = double.MaxValue;
            double xmax = double.MinValue;
            double ymax = double.MinValue;
            DrawingVisual drawingVisual = null;
            bool emptyFigure = true;

            VisualCollection.Enumerator enumerator = Visuals.GetEnumerator();
            while(enumerator.MoveNext())
            {
                Visual visual = enumerator.Current;
                drawingVisual = visual as DrawingVisual;

                if(drawingVisual == null)
                {
                    continue;
                }
                if (emptyFigure)
                {
                    // Only the child at index 0 goes through GetFirstBounds; if index 0 is not a
                    // DrawingVisual, the first DrawingVisual found uses its plain
                    // DescendantBounds.
                    descendantBounds = ReferenceEquals(drawingVisual, Visuals[0]) ? GetFirstBounds() : drawingVisual.DescendantBounds;
                    emptyFigure = false;
                }
                else
                {
                    descendantBounds = drawingVisual.DescendantBounds;
                }
                // A child with nothing drawn reports Rect.Empty, whose infinite Left, Top, Right
                // and Bottom never pass these comparisons, so it leaves the extremes unchanged.
                if(descendantBounds.Left < xmin)
                {
                    xmin = descendantBounds.Left;
                }
                if(descendantBounds.Top < ymin)
                {
                    ymin = descendantBounds.Top;
                }
                if(descendantBounds.Right > xmax)
                {
                    xmax = descendantBounds.Right;
                }
                if(descendantBounds.Bottom > ymax)
                {
                    ymax = descendantBounds.Bottom;
                }
            }
            // The extremes keep their starting values when no child was measured.
            if(xmin == double.MaxValue)
            {
                return new Rect(0, 0, 0, 0); 
            }
            if(ymin == double.MaxValue)
            {
                return new Rect(0, 0, 0, 0);
            }
            if(xmax == double.MinValue)
            {
                return new Rect(0, 0, 0, 0);
            }
            if(ymax == double.MinValue)
            {
                return new Rect(0, 0, 0, 0);
            }
            // Children spanning (0,0) to (10,5) and (5,2) to (20,8) give Rect(0,0,20,8).
            return new Rect(xmin, ymin, Math.Abs(xmax - xmin), Math.Abs(ymax - ymin));
        }

        public Rect GetFirstBounds()
        {
            Rect descendantBounds = new Rect();

            DrawingVisual drawingVisual = null;

            // With no children, or a first child that is not a DrawingVisual, the default zero
            // Rect is returned.
            if (Visuals.Count > 0)
            {

                drawingVisual = Visuals[0] as DrawingVisual;


                if (drawingVisual != null)
                {
                    RotateTransform rotateTransform = (drawingVisual.Transform as RotateTransform);
                    if (rotateTransform == null)
                    {
                        descendantBounds = drawingVisual.DescendantBounds;
                    }
                    else
                    {
                        Rect rect = drawingVisual.DescendantBounds;
                        // Any RotateTransform takes this branch, whatever its angle: X comes from
                        // the bottom edge, Y from the left edge, and width and height swap. Bounds
                        // (2,3) sized 10x4 become Rect(7,2,4,10).
                        descendantBounds = new Rect(rect.BottomLeft.Y, rect.BottomLeft.X, rect.Height, rect.Width);
                    }
                }
            }
            return descendantBounds;


        }
    }
}
