/*
 * Builds the WPF drawing visuals for a structural viewer: angle dimension arcs with arrows and a
 * rotated label, thick-line bars, solid or dashed circles, and reference labels made of an anchor
 * circle, a leader line and text. Every method multiplies the input Y coordinate by
 * ViewerSettings.convertRealToScreenDirection, takes its pens, sizes and offsets from
 * viewerSettings, and records into a new DrawingVisual. Each opens the visual's DrawingContext
 * inside try and closes it in finally, so the context is released even when drawing throws. Points
 * are structs passed by value, so changing their Y never reaches the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        public DrawingVisual CreateDimensionArc(Point centerArcPoint, double radiusArc, double startAngleInDegrees, double angleInDegrees, string text, bool isMirror)
        {
            double rad = 0;
            Point endArcPoint = new Point();
            double labelOffset = 0;
            DrawingVisual drawingVisual = null;
            DrawingContext drawingContext = null;
            PathGeometry geomArc;
            PathFigure figureArc;
            ArcSegment arcPath;

            try
            {
                // Only the centre's Y is mapped to screen direction; the start and sweep angles
                // are used as given.
                centerArcPoint.Y *= ViewerSettings.convertRealToScreenDirection;
                {
                    // End of the arc in a local frame centred on the arc centre with 0° along +X,
                    // before any transform. Y is negated because screen Y points down, so positive
                    // angles go counterclockwise on screen; for radius 10 and 90° the end is (0,
                    // -10).
                    rad = angleInDegrees * Math.PI / 180;
                    endArcPoint = new Point(radiusArc * Math.Cos(rad), -radiusArc * Math.Sin(rad));
                }
                labelOffset = viewerSettings.AutoDimIndent;

                drawingVisual = new DrawingVisual();
                drawingContext = drawingVisual.RenderOpen();
                TransformGroup transformGroupArc = new TransformGroup();
                // WPF rotates clockwise for positive angles, so -startAngle turns the local +X
                // axis counterclockwise to the start direction. The rotation comes before the
                // translation, so it pivots about the arc centre.
                transformGroupArc.Children.Add(new RotateTransform(-startAngleInDegrees));
                transformGroupArc.Children.Add(new TranslateTransform(centerArcPoint.X, centerArcPoint.Y));
                drawingContext.PushTransform(transformGroupArc);

                geomArc = new PathGeometry();
                figureArc = new PathFigure();
                figureArc.StartPoint = new Point(radiusArc, 0);
                // Sweeps of 180° or more need the large-arc flag, because start point, end point
                // and radius alone match two possible arcs.
                bool isLargeArc = (angleInDegrees >= 180) ? true : false;
                arcPath = new ArcSegment(endArcPoint, new Size(radiusArc, radiusArc), 0, isLargeArc, SweepDirection.Counterclockwise, true);

                figureArc.Segments.Add(arcPath);
                geomArc.Figures.Add(figureArc);

                drawingContext.DrawGeometry(null, viewerSettings.PenThinLine, geomArc);
                // Extension line from the centre past the arc by AutoDimIndent, then two arms
                // meeting at (radiusArc, 0) that form the arrowhead on the start line. The arms go
                // toward -Y, the way the arc sweeps, so the tip points at the extension line.
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(0, 0), new Point(radiusArc + labelOffset, 0));
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(radiusArc, 0), new Point(radiusArc - viewerSettings.ArrowLength, -viewerSettings.TextSize));
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(radiusArc, 0), new Point(radiusArc + viewerSettings.ArrowLength, -viewerSettings.TextSize));
                drawingContext.Pop();

                TransformGroup transformGroupCenter = new TransformGroup();
                // Same pattern turned to the end direction (start plus sweep). Its arms go toward
                // +Y, back along the arc, so this arrowhead points at the end extension line.
                transformGroupCenter.Children.Add(new RotateTransform(-startAngleInDegrees - angleInDegrees));
                transformGroupCenter.Children.Add(new TranslateTransform(centerArcPoint.X, centerArcPoint.Y));
                drawingContext.PushTransform(transformGroupCenter);
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(0, 0), new Point(radiusArc + labelOffset, 0));
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(radiusArc, 0), new Point(radiusArc - viewerSettings.ArrowLength, viewerSettings.TextSize));
                drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(radiusArc, 0), new Point(radiusArc + viewerSettings.ArrowLength, viewerSettings.TextSize));
                drawingContext.Pop();

                Size textSize;
                var arcText = CreateTextWithIndexes(text, out textSize);

                TransformGroup transformgroupText = new TransformGroup();
                // Centres the text horizontally on the local Y axis and puts its bottom edge at
                // -radiusArc, so it sits just outside the arc at the local top (90°).
                transformgroupText.Children.Add(new TranslateTransform(-textSize.Width / 2, -radiusArc - textSize.Height));
                if (isMirror)
                {
                    // Turns the label half a turn about its anchor on the arc, so it lies flipped
                    // inside the arc rather than outside it.
                    transformgroupText.Children.Add(new RotateTransform(180, 0, -radiusArc));
                }
                // Carries the label from 90° to the middle of the arc. For start 0 and sweep 60
                // the middle is 30°, so the label turns 60° clockwise.
                transformgroupText.Children.Add(new RotateTransform(90 - (startAngleInDegrees + angleInDegrees / 2)));
                transformgroupText.Children.Add(new TranslateTransform(centerArcPoint.X, centerArcPoint.Y));
                drawingContext.PushTransform(transformgroupText);
                drawingContext.DrawDrawing(arcText.Drawing);
                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null) drawingContext.Close();
            }

            return drawingVisual;
        }

        public DrawingVisual CreateBar(double width, double height, Point insertPoint, double rotationInDegrees)
        {
            DrawingVisual drawingVisual = null;
            DrawingContext drawingContext = null;

            try
            {
                // The rotation angle is multiplied by the same factor as the Y coordinate.
                rotationInDegrees *= ViewerSettings.convertRealToScreenDirection;
                insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
                drawingVisual = new DrawingVisual();
                drawingContext = drawingVisual.RenderOpen();
                TransformGroup transformGroup = new TransformGroup();
                // The rectangle starts at the local origin, so it grows from insertPoint by width
                // and height and turns about insertPoint, not about its centre.
                transformGroup.Children.Add(new RotateTransform(rotationInDegrees));
                transformGroup.Children.Add(new TranslateTransform(insertPoint.X, insertPoint.Y));
                drawingContext.PushTransform(transformGroup);
                // Outline only; a null brush leaves the bar unfilled.
                drawingContext.DrawRectangle(null, viewerSettings.PenThickLine, new Rect(new Point(), new Size(width, height)));
                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null) drawingContext.Close();
            }

            return drawingVisual;
        }

        public DrawingVisual CreateCircle(double radius, Point insertPoint, bool isDashLine)
        {
            DrawingVisual drawingVisual = null;
            DrawingContext drawingContext = null;

            try
            {
                // insertPoint is the circle's centre, and one radius is used for both axes.
                insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
                drawingVisual = new DrawingVisual();
                drawingContext = drawingVisual.RenderOpen();
                // The choice of pen is the only difference between the solid and dashed circle.
                if (isDashLine == false)
                {
                    drawingContext.DrawEllipse(null, viewerSettings.PenThickLine, insertPoint, radius, radius);
                }
                else
                {
                    drawingContext.DrawEllipse(null, viewerSettings.PenDashLine, insertPoint, radius, radius);
                }
            }
            finally
            {
                if (drawingContext != null) drawingContext.Close();
            }

            return drawingVisual;
        }

        public DrawingVisual CreateRefText(string refText, Point insertPoint, double length)
        {
            DrawingVisual drawingVisual = null;
            DrawingContext drawingContext = null;
            FormattedText textString;

            try
            {
                insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
                drawingVisual = new DrawingVisual();
                drawingContext = drawingVisual.RenderOpen();
                // The leader ends length units along X from the anchor. A negative length draws it
                // to the left.
                Point endtext = new Point(insertPoint.X + length, insertPoint.Y);
                // The anchor circle's radius is twice AnchorSize.
                drawingContext.DrawEllipse(null, viewerSettings.PenThickLine, insertPoint, viewerSettings.AnchorSize * 2, viewerSettings.AnchorSize * 2);
                drawingContext.DrawLine(viewerSettings.PenThinLine, insertPoint, endtext);
                // Text is drawn only for a non-empty label. The call is made on refText itself, so
                // it must not be null.
                if (!refText.Equals(String.Empty))
                {
                    textString = new FormattedText(
                     refText,
                     System.Globalization.CultureInfo.CurrentCulture,
                     FlowDirection.LeftToRight,
                     new Typeface(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(50262)),
                     viewerSettings.TextSize,
                     ViewerSettings.TextBrush);

                    // When a FormattedText has no width limit, right alignment makes it end at the
                    // draw origin. With a positive length the text runs back to the left from the
                    // leader's end; with a negative one it runs right from it. Either way it lies
                    // over the leader.
                    textString.TextAlignment = length > 0 ? TextAlignment.Right : TextAlignment.Left;

                    // The text's bottom edge sits TextOffset above the leader line.
                    drawingContext.DrawText(textString, new Point(endtext.X, endtext.Y - viewerSettings.TextOffset - textString.Height));
                }
            }
            finally
            {
                if (drawingContext != null) drawingContext.Close();
            }

            return drawingVisual;
        }

        public DrawingVisual CreateRefText(string refText, Point insertPoint, Point labelPoint, double length)
        {
            DrawingVisual drawingVisual = null;
            DrawingContext drawingContext = null;
            FormattedText textString;

            try
            {
                // Both the anchor and the bend point of the leader are mapped to screen direction.
                insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
                labelPoint.Y *= ViewerSettings.convertRealToScreenDirection;

                drawingVisual = new DrawingVisual();
                drawingContext = drawingVisual.RenderOpen();
                //liniia
                Point endtext = new Point(labelPoint.X + length, labelPoint.Y);

                //krujocek
                drawingContext.DrawEllipse(null, viewerSettings.PenThickLine, insertPoint, viewerSettings.AnchorSize * 2, viewerSettings.AnchorSize * 2);

                //liniia v storonu
                drawingContext.DrawLine(viewerSettings.PenThinLine, insertPoint, labelPoint);
                // Horizontal shelf from the bend point; length sets its size and side, as in the
                // other overload.
                drawingContext.DrawLine(viewerSettings.PenThinLine, labelPoint, endtext);

                //text
                if (!refText.Equals(String.Empty))
                {
                    // This overload sizes the label with HeadTextSize instead of TextSize.
                    textString = new FormattedText(
                     refText,
                     System.Globalization.CultureInfo.CurrentCulture,
                     FlowDirection.LeftToRight,
                     new Typeface(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(50276)),
                     viewerSettings.HeadTextSize,
                     ViewerSettings.TextBrush);

                    // Uses the same alignment rule as the first overload, so the text ends at the
                    // shelf's end or starts from it, depending on the sign of length.
                    textString.TextAlignment = length > 0 ? TextAlignment.Right : TextAlignment.Left;

                    // Places the text TextOffset above the shelf at its free end.
                    drawingContext.DrawText(textString, new Point(endtext.X, endtext.Y - viewerSettings.TextOffset - textString.Height));
                }
            }
            finally
            {
                // Closing the context stores everything drawn so far into the visual before it is
                // returned.
                if (drawingContext != null) drawingContext.Close();
            }

            return drawingVisual;
        }
    }
}
