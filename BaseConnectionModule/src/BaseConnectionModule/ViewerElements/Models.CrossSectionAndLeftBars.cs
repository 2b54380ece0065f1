/*
 * Builds WPF DrawingVisual objects for a connection drawing: leader labels with circled reference
 * points, hatched and rotated cross-section bars, plain or cut-open bars, and rotated section
 * captions with a bold line. Each method opens a new DrawingContext, draws with pens and text size
 * from the instance's viewerSettings, and lets the using block close the context before returning
 * the visual. Most methods first multiply incoming Y values, and where used the rotation, by
 * ViewerSettings.convertRealToScreenDirection. CreateLeftBarSimple does no such flip, so its
 * insert point is used as given. The methods share only those settings and need no call order.
 */
namespace BaseConnectionModule.ViewerElements
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Model to represent the different visual elements
    /// </summary>
    public partial class Models
    {
        /// <summary>
        /// Draws a circle at each insert point, a thin leader from each circle to labelPoint, and a
        /// horizontal tail of length from labelPoint to point1. A negative length makes the tail
        /// run left. Text is drawn only when refText is non-empty.
        /// </summary>
        public System.Windows.Media.DrawingVisual CreateRefText(string refText, System.Windows.Point insertPoint1, System.Windows.Point insertPoint2, System.Windows.Point labelPoint, double length)
        {
            // Point is a struct, so flipping Y here changes only the method's own copies of the
            // arguments.
            insertPoint1.Y *= ViewerSettings.convertRealToScreenDirection;
            insertPoint2.Y *= ViewerSettings.convertRealToScreenDirection;
            labelPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                Point point1 = new Point(labelPoint.X + length, labelPoint.Y);

                // Both circle radii are twice polyLineLineLength, so the marks stay round.
                drawingContext.DrawEllipse(null, this.viewerSettings.PenNormalLine, insertPoint1, this.viewerSettings.polyLineLineLength * 2, this.viewerSettings.polyLineLineLength * 2);
                drawingContext.DrawLine(this.viewerSettings.PenThinLine, insertPoint1, labelPoint);
                drawingContext.DrawEllipse(null, this.viewerSettings.PenNormalLine, insertPoint2, this.viewerSettings.polyLineLineLength * 2, this.viewerSettings.polyLineLineLength * 2);
                drawingContext.DrawLine(this.viewerSettings.PenThinLine, insertPoint2, labelPoint);
                drawingContext.DrawLine(this.viewerSettings.PenThinLine, labelPoint, point1);

                if (refText != string.Empty)
                {
                    FormattedText formattedText = new FormattedText(refText, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), this.viewerSettings.TextSize, ViewerSettings.TextBrush);

                    // With no maximum width the alignment is taken against point1.X. Right
                    // alignment for a rightward tail and left alignment for a leftward one make
                    // the text sit over the tail in both cases.
                    formattedText.TextAlignment = length > 0 ? TextAlignment.Right : TextAlignment.Left;

                    // The text's top is placed TextSize plus its own height above the tail,
                    // leaving a gap of TextSize below the text. With TextSize 10, a text height of
                    // 13 and the tail at Y 100, the text spans Y 77 to 90.
                    drawingContext.DrawText(formattedText, new Point(point1.X, point1.Y - this.viewerSettings.TextSize - formattedText.Height));
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Fills a width by height rectangle with diagonal hatching. It is built at the local
        /// origin, then rotated and moved so that its corner lands on insertPoint.
        /// </summary>
        public System.Windows.Media.DrawingVisual CreateCrossSectionBar(double width, double height, System.Windows.Point insertPoint, double rotationInDegrees, bool isHatchMirror)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
            rotationInDegrees *= ViewerSettings.convertRealToScreenDirection;
            _ = this.viewerSettings.DimOffsetSupportLine;

            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                double hatchWidth = 20;
                GeometryDrawing geometryDrawing;

                // The mirrored tile runs its diagonal from top-right to bottom-left instead of
                // top-left to bottom-right, which reverses the hatch direction.
                if (isHatchMirror)
                {
                    geometryDrawing = new GeometryDrawing(null, this.viewerSettings.PenThinLine, new LineGeometry(new Point(hatchWidth, 0), new Point(0, hatchWidth)));
                }
                else
                {
                    geometryDrawing = new GeometryDrawing(null, this.viewerSettings.PenThinLine, new LineGeometry(new Point(0, 0), new Point(hatchWidth, hatchWidth)));
                }

                DrawingBrush drawingBrush = new DrawingBrush(geometryDrawing);
                // The viewport is relative to the rectangle's bounds, so dividing by width and
                // height gives square tiles of hatchWidth. For width 200 and height 50 the
                // viewport is 0.1 by 0.4, which is 20 by 20 units each.
                drawingBrush.Viewport = new Rect(0, 0, hatchWidth / width, hatchWidth / height);
                drawingBrush.TileMode = TileMode.Tile;

                // Rotation is added before translation, so the rectangle turns about its own
                // corner and only then moves to insertPoint.
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(new RotateTransform(rotationInDegrees));
                transformGroup.Children.Add(new TranslateTransform(insertPoint.X, insertPoint.Y));

                drawingContext.PushTransform(transformGroup);
                drawingContext.DrawRectangle(drawingBrush, this.viewerSettings.PenNormalLine, new Rect(new Point(default, default), new Size(width, height)));
                drawingContext.Pop();
            }

            return drawingVisual;
        }

        /// <summary>
        /// Moves the local origin so that the bar's lower edge sits offsetHeight above
        /// insertPoint.Y. For insertPoint.Y 100, height 30 and offsetHeight 5, the bar spans Y 65
        /// to 95.
        /// </summary>
        public System.Windows.Media.DrawingVisual CreateLeftBarSimple(double width, double height, double offsetHeight, System.Windows.Point insertPoint, bool isDownCut)
        {
            _ = this.viewerSettings.DimOffsetSupportLine;

            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y - height - offsetHeight));

                // For a down cut, the edge at local Y height is drawn with the thin pen and the
                // other three sides with the normal pen.
                if (isDownCut)
                {
                    Point point1 = new Point(0, 0);
                    Point point2 = new Point(0, height);
                    Point point3 = new Point(width, height);
                    Point point4 = new Point(width, 0);

                    drawingContext.DrawLine(this.viewerSettings.PenThinLine, point2, point3);
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, point3, point4);
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, point4, point1);
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, point1, point2);
                }
                else
                {
                    Point rectOrigin = new Point();
                    Size rectSize = new Size(width, height);
                    drawingContext.DrawRectangle(null, this.viewerSettings.PenNormalLine, new Rect(rectOrigin, rectSize));
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Draws a bar centred vertically on insertPoint. It is a closed rectangle unless
        /// cutOutLength exceeds half the height.
        /// </summary>
        public System.Windows.Media.DrawingVisual CreateLeftBar(double width, double height, double cutOutLength, System.Windows.Point insertPoint)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
            _ = this.viewerSettings.DimOffsetSupportLine;

            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // When cutOutLength equals exactly half the height, the plain rectangle branch is
                // taken.
                if (cutOutLength > (height / 2))
                {
                    // The sides run from cutOutLength above insertPoint to half the height below
                    // it. For height 40 and cutOutLength 30 they span Y-30 to Y+20, which is 50
                    // units instead of 40. The bottom edge is normal and the cut edge at the top
                    // is thin.
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, new Point(insertPoint.X, insertPoint.Y - cutOutLength), new Point(insertPoint.X, insertPoint.Y + (height / 2)));
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, new Point(insertPoint.X + width, insertPoint.Y - cutOutLength), new Point(insertPoint.X + width, insertPoint.Y + (height / 2)));
                    drawingContext.DrawLine(this.viewerSettings.PenNormalLine, new Point(insertPoint.X, insertPoint.Y + (height / 2)), new Point(insertPoint.X + width, insertPoint.Y + (height / 2)));
                    drawingContext.DrawLine(this.viewerSettings.PenThinLine, new Point(insertPoint.X, insertPoint.Y - cutOutLength), new Point(insertPoint.X + width, insertPoint.Y - cutOutLength));
                }
                else
                {
                    Point rectangleOrigin = new Point(insertPoint.X, insertPoint.Y - (height / 2));
                    Size rectangleSize = new Size(width, height);
                    drawingContext.DrawRectangle(null, this.viewerSettings.PenNormalLine, new Rect(rectangleOrigin, rectangleSize));
                }
            }

            return drawingVisual;
        }

        /// <summary>
        /// Draws a bold line centred on the local origin with centred text offset by TextSize from
        /// it. Unlike CreateCrossSectionBar, the rotation and placement go on
        /// drawingVisual.Transform and are not pushed inside the context.
        /// </summary>
        public System.Windows.Media.DrawingVisual CreateDescriptionCrossSection(System.Windows.Point insertPoint, double lineLength, double rotationInDegrees, string text, bool isTextMirror)
        {
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;
            rotationInDegrees *= ViewerSettings.convertRealToScreenDirection;

            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawLine(this.viewerSettings.PenBoldLine, new Point(-lineLength / 2, default), new Point(lineLength / 2, default));

                FormattedText formattedText = new FormattedText(text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), this.viewerSettings.TextSize, ViewerSettings.TextBrush);
                formattedText.TextAlignment = TextAlignment.Center;

                if (isTextMirror)
                {
                    // Turning 180 degrees about the local origin moves the text to the opposite
                    // side of the line and flips it within the visual's own frame.
                    drawingContext.PushTransform(new RotateTransform(180));
                    drawingContext.DrawText(formattedText, new Point(default, this.viewerSettings.TextSize));
                    drawingContext.Pop();
                }
                else
                {
                    drawingContext.DrawText(formattedText, new Point(default, this.viewerSettings.TextSize));
                }
            }

            // Rotation comes before translation, so the caption turns about the line's midpoint
            // and then moves to insertPoint.
            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(new RotateTransform(rotationInDegrees));
            transformGroup.Children.Add(new TranslateTransform(insertPoint.X, insertPoint.Y));

            drawingVisual.Transform = transformGroup;

            return drawingVisual;
        }
    }
}
