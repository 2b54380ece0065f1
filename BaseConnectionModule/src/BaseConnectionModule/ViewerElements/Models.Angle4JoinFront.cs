using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        /// <summary>
        /// Draws a vertical dimension line at x from y1 to y2 (model coordinates) into the given
        /// context, labelled with its length.
        /// </summary>
        private void DoTranslations(double x, double y1, double y2, double offsetDimension, DrawingContext drawingContext)
        {
            string text = Math.Abs(y2 - y1).ToString("0", CultureInfo.CurrentCulture);
            drawingContext.DrawDrawing(CreateDimensionLine(new Point(x, y1), new Point(x, y2), offsetDimension, text, null).Drawing);
        }

        /// <summary>
        /// Front view of a joint of four members: members 1 to 3 leave the joint at their angles
        /// (measured from the vertical, as in CreateAngle3JoinFrontView) and member 4 runs along the
        /// base line under the joint, through it when it is continuous.
        /// </summary>
        public DrawingVisual CreateAngle4JoinFrontView(double e1Height, double e1Length, double e1RadiusInDegree,
                                                       double e2Height, double e2Length, double e2RadiusInDegree,
                                                       double e3Height, double e3Length, double e3RadiusInDegree,
                                                       double e4Height, double e4Length, bool isInFrontE4, Point insertPoint,
                                                       bool isContinuousE4)
        {
            DrawingVisual dv = new DrawingVisual();
            DrawingContext ctx = dv.RenderOpen();
            try
            {
                double e4Start = isContinuousE4 ? -e4Length / 2 : 0;
                Drawing e4 = CreateBar(e4Length, e4Height, new Point(insertPoint.X + e4Start, insertPoint.Y), 0).Drawing;

                // The member in front is drawn last, over the others.
                if (!isInFrontE4)
                    ctx.DrawDrawing(e4);
                DrawAngledMember(ctx, e1Height, e1Length, e1RadiusInDegree, insertPoint);
                DrawAngledMember(ctx, e2Height, e2Length, e2RadiusInDegree, insertPoint);
                DrawAngledMember(ctx, e3Height, e3Length, e3RadiusInDegree, insertPoint);
                if (isInFrontE4)
                    ctx.DrawDrawing(e4);
            }
            finally
            {
                ctx.Close();
            }
            return dv;
        }

        /// <summary>
        /// Fill of the nail drawings: opaque white, so a nail covers the lines behind it.
        /// </summary>
        private static Brush BrushButonUp
        {
            get { return Brushes.White; }
        }

        private void DrawAngledMember(DrawingContext ctx, double height, double length, double radiusInDegree, Point insertPoint)
        {
            double theta = Math.PI * (90 + radiusInDegree) / 180;
            // The bar's axis runs from the joint point; its corner lies half the height to the side.
            Point corner = new Point(insertPoint.X - height / 2 * Math.Sin(theta), insertPoint.Y + height / 2 * Math.Cos(theta));
            ctx.DrawDrawing(CreateBar(length, height, corner, 90 + radiusInDegree).Drawing);
        }
    }
}
