/*
 * Axis-aligned box held as four edges, where Top is the smaller and Bottom the larger Y, grown
 * point by point to enclose a set of points.
 */
using System.Windows;

namespace BaseConnectionModule.ViewerElements
{
    public class RectEntity
    {
        /// <summary>
        /// All edges start at 0, so a box grown from this one keeps the origin inside.
        /// </summary>
        public RectEntity() { }

        public RectEntity(double left, double top, double right, double bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        public double Left { get;set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }


        /// <summary>
        /// Widens this box in place and returns a separate copy; (0,0,0,0) with point (5,-2) gives
        /// L:0,T:-2,R:5,B:0. The else-if checks only one side per axis, which holds while Left ≤
        /// Right and Top ≤ Bottom.
        /// </summary>
        public RectEntity calculateExternalRectEntity(Point checkedPoint)
        {
            if (checkedPoint.X < this.Left)
            {
                this.Left = checkedPoint.X;
            }
            else if (checkedPoint.X > this.Right)
            {
                this.Right = checkedPoint.X;
            }
            if (checkedPoint.Y < this.Top)
            {
                this.Top = checkedPoint.Y;
            }
            else if (checkedPoint.Y > this.Bottom)
            {
                this.Bottom = checkedPoint.Y;
            }
            return new RectEntity(this.Left, this.Top, this.Right, this.Bottom);
        }


        public override string ToString()
        {
            return "L:" + this.Left.ToString() + ",T:" + this.Top.ToString() + ",R:" + this.Right.ToString() + ",B:" + this.Bottom.ToString();
        }
    }
}
