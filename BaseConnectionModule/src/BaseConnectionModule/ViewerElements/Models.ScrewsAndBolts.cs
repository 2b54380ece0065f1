/*
 * Builds WPF DrawingVisual symbols for fasteners, plus text with an optional index, using pens and
 * text formatting from the shared viewer settings. Each of the four fastener methods follows one
 * pattern: it flips the insertion point's Y into screen direction, opens a drawing context, pushes
 * a translation to that point so every shape is drawn around a local origin, and draws outlines
 * and symmetry lines scaled from the diameter. It then pops the transform and closes the context
 * in a finally block. The text method draws a main string, optionally followed by a raised or
 * lowered index, and reports the combined size through an out parameter.
 */
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        #region -- Fields --
        /// <summary>
        /// Every drawing method reads its pens and text formatting through this alias, so all of
        /// them use whatever modelViewerDescription holds at the time of the call.
        /// </summary>
        private ViewerSettings viewerSettings { get { return modelViewerDescription; } }
        #endregion

        #region -- Public methods --
        public DrawingVisual CreateHeadScrew(double diameter, Point insertPoint)
        {
            // Point is a struct, so this flip changes only the local copy and the caller's point
            // stays in real coordinates. Only the insertion point is converted; offsets drawn
            // after the translation are in the visual's own y-down space.
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();
            // Declared before the try so the finally block can close it; the null check there
            // covers a failure inside RenderOpen itself.
            DrawingContext drawingContext = null;

            try
            {
                drawingContext = drawingVisual.RenderOpen();

                double r = 0.5 * diameter;
                double d = 0.25 * diameter;
                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                // The ellipse radius is r, so the circle spans the diameter; the axis lines use r
                // and end 4 units beyond it.
                drawingContext.DrawEllipse(null, viewerSettings.PenNormalLine, new Point(), r, r);
                // The diagonal crosses the circle from lower left to upper right and overshoots it
                // by d on each axis. For diameter 12, r is 6, d is 3, and the line runs from (-9,
                // 9) to (9, -9).
                drawingContext.DrawLine(viewerSettings.penOutline,
                new Point(-r - d, r + d),
                new Point(r + d, -r - d));
                drawingContext.DrawLine(viewerSettings.PenSymetryLine,
                    new Point(-r - 4, 0), new Point(r + 4, 0));
                drawingContext.DrawLine(viewerSettings.PenSymetryLine, new Point(0, -r - 4), new Point(0, r + 4));

                // Pop is inside the try, so it runs only when every draw call above has succeeded.
                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null)
                {
                    drawingContext.Close();
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Draws a side view along the x axis, starting at the insertion point and running toward
        /// positive x, with all heights symmetric about y = 0.
        /// </summary>
        public DrawingVisual CreateScrew(double diameter, double length, Point insertPoint)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = null;

            try
            {
                drawingContext = drawingVisual.RenderOpen();

                // For diameter 10 and length 100: r is 7, xLeft is 67, xRightScrew is 102 and the
                // tip xRightTail is 107, so the pointed end lies r beyond length.
                double r = 0.7 * diameter;
                double heightUpperRectangle = 0.7 * diameter;
                double heightRectsUpDown = diameter;
                double heightTail = 2.0 * diameter;
                double xLeft = r + 0.6 * length;
                double xRightTail = r + length;
                double xRightScrew = r + 0.95 * length;

                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                // This closed quadrilateral spans ±2·diameter at x = 0 and narrows to ±diameter at
                // x = r.
                PathGeometry pathGorizontalLineUp = new PathGeometry();
                {
                    PathFigure figure = new PathFigure();
                    figure.StartPoint = new Point(0, heightTail);
                    figure.Segments.Add(new LineSegment(new Point(r, heightRectsUpDown), true));
                    figure.Segments.Add(new LineSegment(new Point(r, -heightRectsUpDown), true));
                    figure.Segments.Add(new LineSegment(new Point(0, -heightTail), true));
                    figure.IsClosed = true;

                    pathGorizontalLineUp.Figures.Add(figure);
                }

                drawingContext.DrawGeometry(Brushes.Transparent, viewerSettings.PenNormalLine, pathGorizontalLineUp);

                // Rect(Point, Point) spans both corners in any order, so passing the upper y
                // before the lower one still gives a positive height.
                drawingContext.DrawRectangle(Brushes.Transparent, viewerSettings.PenNormalLine,
                    new Rect(new Point(r, heightRectsUpDown), new Point(xLeft, -heightRectsUpDown)));

                drawingContext.DrawRectangle(Brushes.Transparent, viewerSettings.penOutline,
                    new Rect(new Point(xLeft, heightUpperRectangle), new Point(xRightScrew, -heightUpperRectangle)));

                // This closed triangle joins both edges of the narrower rectangle at xRightScrew
                // to a single point on the axis at xRightTail.
                PathGeometry pathGorizontalLineDown = new PathGeometry();
                {
                    PathFigure figure = new PathFigure();
                    figure.StartPoint = new Point(xRightScrew, heightUpperRectangle);
                    figure.Segments.Add(new LineSegment(new Point(xRightTail, 0), true));
                    figure.Segments.Add(new LineSegment(new Point(xRightScrew, -heightUpperRectangle), true));
                    figure.IsClosed = true;

                    pathGorizontalLineDown.Figures.Add(figure);
                }

                drawingContext.DrawGeometry(Brushes.Transparent, viewerSettings.penOutline, pathGorizontalLineDown);

                drawingContext.DrawLine(viewerSettings.PenSymetryLine,
                    new Point(-4, 0), new Point(length + 4, 0));

                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null)
                {
                    drawingContext.Close();
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Draws an end view centred on the insertion point, made of an outer circle, a six-sided
        /// outline and an inner circle of the given diameter.
        /// </summary>
        public DrawingVisual CreateHeadBolt(double diameter, Point insertPoint)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = null;

            try
            {
                drawingContext = drawingVisual.RenderOpen();

                // For diameter 12: the outer radius is 13, the top and bottom vertices sit at y =
                // ±11, and the side vertices sit at (±9, ±4.5). Every vertex therefore stays
                // inside the outer circle.
                double r = diameter * 13.0 / 12.0;
                double y = diameter * 11.0 / 12.0;
                double xHeadBold = diameter * 3.0 / 4.0;
                double xHalfHeadBolt = diameter * 3.0 / 8.0;

                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                drawingContext.DrawEllipse(null, viewerSettings.penOutline, new Point(), r, r);

                PathGeometry pathGeometry = new PathGeometry();
                {
                    PathFigure pathFigure = new PathFigure();
                    pathFigure.StartPoint = new Point(xHeadBold, xHalfHeadBolt);
                    pathFigure.Segments.Add(new LineSegment(new Point(0, y), true));
                    pathFigure.Segments.Add(new LineSegment(new Point(-xHeadBold, xHalfHeadBolt), true));
                    pathFigure.Segments.Add(new LineSegment(new Point(-xHeadBold, -xHalfHeadBolt), true));
                    pathFigure.Segments.Add(new LineSegment(new Point(0, -y), true));
                    pathFigure.Segments.Add(new LineSegment(new Point(xHeadBold, -xHalfHeadBolt), true));
                    pathFigure.IsClosed = true;
                    pathGeometry.Figures.Add(pathFigure);
                }

                drawingContext.DrawGeometry(null, viewerSettings.penOutline, pathGeometry);
                drawingContext.DrawEllipse(null, viewerSettings.penOutline, new Point(), diameter / 2, diameter / 2);

                drawingContext.DrawLine(viewerSettings.PenSymetryLine,
                    new Point(-r - 4, 0), new Point(r + 4, 0));
                drawingContext.DrawLine(viewerSettings.PenSymetryLine,
                    new Point(0, -r - 4), new Point(0, r + 4));

                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null)
                {
                    drawingContext.Close();
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Draws a side view with x = 0 at one face of the joint and x = thicknessJointElements at
        /// the other, placing matching pairs of rectangles outside each face.
        /// </summary>
        public DrawingVisual CreateBolt(double diameter, double length, double thicknessJointElements, Point insertPoint)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = null;

            try
            {
                drawingContext = drawingVisual.RenderOpen();

                // r and widthHead both come out as 0.7·diameter, which lets the right-hand tail
                // below start at widthHead although the right-hand block is r wide.
                double r = diameter * 7.0 / 10.0;
                double heightHexagon = diameter * 11.0 / 6.0;
                double heightHexagonFace = diameter * 3.0 / 4.0;
                double widthHead = diameter * 7.0 / 10.0;
                double heightHead = diameter * 3.0;
                double widthPintail = diameter * 3.0 / 10.0;

                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                // The outer pair of rectangles on the left spans x from -(widthHead +
                // widthPintail) to -widthPintail. The taller one is heightHexagon high and the
                // inner one heightHexagonFace high.
                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                    new Rect(-widthHead - widthPintail, -heightHexagon / 2.0, widthHead, heightHexagon));

                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                    new Rect(-widthHead - widthPintail, -heightHexagonFace / 2.0, widthHead, heightHexagonFace));

                // This rectangle has a transparent fill rather than none, so its interior is
                // painted and takes part in hit testing, unlike the other shapes here.
                drawingContext.DrawRectangle(Brushes.Transparent, viewerSettings.penOutline,
                    new Rect(0, -diameter / 2.0, thicknessJointElements, diameter));

                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                    new Rect(-widthPintail, -heightHead / 2.0, widthPintail, heightHead));

                // These mirror the left-hand pair, starting widthPintail past the far face of the
                // joint.
                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                    new Rect(thicknessJointElements + widthPintail, -heightHexagon / 2.0, r, heightHexagon));

                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                     new Rect(thicknessJointElements + widthPintail, -heightHexagonFace / 2.0, r, heightHexagonFace));

                drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                     new Rect(thicknessJointElements, -heightHead / 2.0, widthPintail, heightHead));

                // A cross line across the shank at five sixths of the joint thickness; for a
                // thickness of 12 it sits at x = 10.
                drawingContext.DrawLine(viewerSettings.penOutline,
                    new Point(thicknessJointElements * 5.0 / 6.0, -diameter / 2.0), new Point(thicknessJointElements * 5.0 / 6.0, diameter / 2.0));

                // inLength is the length left over after the joint, the thin rectangle and the
                // right-hand block. For diameter 10, thickness 20 and length 40, it is 40 - 20 - 3
                // - 7 = 10, giving a rectangle from x = 30 to 40. When it is zero or negative, no
                // tail is drawn.
                double inLength = length - thicknessJointElements - widthPintail - r;
                if (inLength > 0)
                {
                    drawingContext.DrawRectangle(null, viewerSettings.penOutline,
                       new Rect(thicknessJointElements + widthPintail + widthHead, -diameter / 2.0, inLength, diameter));
                }

                // The axis starts 4 units left of x = -widthHead and ends 4 units past length.
                drawingContext.DrawLine(viewerSettings.PenSymetryLine, new Point(-widthHead - 4, 0), new Point(length + 4, 0));

                drawingContext.Pop();
            }
            finally
            {
                if (drawingContext != null)
                {
                    drawingContext.Close();
                }
            }
            
            return drawingVisual;
        }

        /// <summary>
        /// Unlike the fastener methods, this applies no Y flip or translation, and the text's
        /// top-left corner sits at the visual's origin.
        /// </summary>
        public DrawingVisual CreateTextWithIndex(string mainText, string index, bool isSuperscript, out Size sizeText)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            // RenderOpen is called before the try, so the finally block can close the context
            // without a null check.
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            try
            {
                FormattedText text = viewerSettings.TextNormalFormatted(mainText);
                // sizeText is assigned on every branch, as an out parameter requires. A null index
                // and an empty index both yield just the main text's size.
                if (index != null)
                {
                    FormattedText superIndex = viewerSettings.TextNormalFormatted(index);
                    if (index.Length > 0)
                    {
                        drawingContext.DrawText(text, new Point());
                        sizeText = new Size(text.Width, text.Height);
                        // WPF y grows downward, so k = -1 moves a superscript up and k = 1 moves a
                        // subscript down. Both shift by 40 percent of the main text's height; for
                        // a height of 20, the index sits at y = -8 or 8.
                        int k = isSuperscript ? -1 : 1;
                        double offset = k * text.Height * 0.4;
                        // Height grows by 40 percent of the index's own height, not by the offset
                        // applied. Width grows by the index width but leaves out the 1-unit gap
                        // placed before the index.
                        sizeText.Height += superIndex.Height * 0.4;
                        drawingContext.DrawText(viewerSettings.TextNormalFormatted(index),
                            new Point(text.Width + 1, offset));
                        sizeText.Width += superIndex.Width;
                    }
                    else
                    {
                        drawingContext.DrawText(text, new Point());
                        sizeText = new Size(text.Width, text.Height);
                    }
                }
                else
                {
                    drawingContext.DrawText(text, new Point());
                    sizeText = new Size(text.Width, text.Height);
                }
            }
            finally
            {
                drawingContext.Close();
            }
            
            return drawingVisual;
        }
        #endregion
    }
}
