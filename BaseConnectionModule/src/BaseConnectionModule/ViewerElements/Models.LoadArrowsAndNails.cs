


/*
 * Builds WPF DrawingVisual symbols for a structural viewer: a straight force arrow, a circular-arc
 * moment arrow with an arrowhead, a nail seen end-on and a nail seen from the side. Each method
 * opens a DrawingContext on a new visual and flips the incoming point's Y. The force arrow uses
 * Mathtom.SignY for this, and the other methods multiply by
 * ViewerSettings.convertRealToScreenDirection. Each then pushes transforms to draw in a local
 * frame, pops them, and closes the context in a finally block. Pens, sizes and offsets come from
 * the shared viewerSettings. Arrow labels come from CreateTextWithIndexes or CreateTextWithIndex
 * and are attached as child visuals positioned through their own Transform.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;


namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DrawingVisual CreateForceArrow(double lengthArrow, Point insertPoint, 
            double rotationAngleInDegres, string text, bool isDescriptionRotaton)
        {
            DrawingVisual drawingVisual = new DrawingVisual(), drawingVisualForText;
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            TransformGroup transformGroup;
            Size sizeTextBlock;
            try
            {
                insertPoint = Mathtom.SignY(insertPoint);

                // WPF applies group children in order, so the shaft is first rotated about the
                // local origin and then moved to insertPoint. The angle is negated because a
                // positive RotateTransform turns clockwise on the Y-down screen, so a positive
                // rotationAngleInDegres turns the arrow counterclockwise as seen.
                transformGroup = new TransformGroup();
                transformGroup.Children.Add(new RotateTransform(-rotationAngleInDegres));
                transformGroup.Children.Add(new TranslateTransform(insertPoint.X, insertPoint.Y));
                drawingContext.PushTransform(transformGroup);

                // In the local frame the shaft runs from the origin to the tip at (lengthArrow,
                // 0). The two head strokes go back from the tip by LoadArrowEdgeLength and
                // sideways by ±LoadArrowHeight, forming a V that points along +x.
                drawingContext.DrawLine(viewerSettings.AxisAndLineArrowPen, new Point(), new Point(lengthArrow, 0));
                drawingContext.DrawLine(viewerSettings.AxisAndLineArrowPen, new Point(lengthArrow, 0),
                     new Point(lengthArrow - viewerSettings.LoadArrowEdgeLength, viewerSettings.LoadArrowHeight));
                drawingContext.DrawLine(viewerSettings.AxisAndLineArrowPen, new Point(lengthArrow, 0),
                    new Point(lengthArrow - viewerSettings.LoadArrowEdgeLength, -viewerSettings.LoadArrowHeight));

                sizeTextBlock = new();

                // Only the exact string "F" goes through CreateTextWithIndexes; any other label
                // goes to CreateTextWithIndex with an empty second argument. Both report the label
                // size through sizeTextBlock, which the placement below relies on.
                if (text == "F")
                {
                    drawingVisualForText = CreateTextWithIndexes(text, out sizeTextBlock);
                }
                else
                {
                    drawingVisualForText = CreateTextWithIndex(text, string.Empty, true, out sizeTextBlock);
                }

                if (isDescriptionRotaton)
                {
                    // The label sits at x = lengthArrow and is lifted by TextOffsetHeight plus its
                    // own height, so its bottom edge lies the offset above that line.
                    drawingVisualForText.Transform = new TranslateTransform(lengthArrow, -viewerSettings.TextOffsetHeight - sizeTextBlock.Height);
                    drawingContext.Pop();
                }
                else
                {
                    // Maps the local tip through the full rotate-and-translate matrix to find
                    // where the tip lands in the visual, so the unrotated label can be placed
                    // there.
                    Point pointText = Point.Multiply(new Point(lengthArrow, 0), transformGroup.Value);
                    drawingContext.Pop();

                    // Only non-negative angles lift the label, by |cos a|·TextOffsetHeight +
                    // height, and the label is centred horizontally on the tip. At 0° its bottom
                    // sits TextOffsetHeight above the tip. At 90° the cosine term vanishes and its
                    // bottom touches the tip. For any negative angle the offset is 0, so its top
                    // edge hangs at the tip.
                    double koef = rotationAngleInDegres >= 0 ? 1 : 0;
                    double offsetForText = koef * (Math.Abs(Math.Cos(rotationAngleInDegres * Math.PI / 180)) * viewerSettings.TextOffsetHeight + sizeTextBlock.Height);
                    drawingVisualForText.Transform = new TranslateTransform(pointText.X - sizeTextBlock.Width / 2, pointText.Y - offsetForText);
                }

                drawingVisual.Children.Add(drawingVisualForText);

            }
            finally
            {
                // Closing commits the drawn content to drawingVisual; doing it in finally releases
                // the context even if a label call throws.
                drawingContext?.Close();
            }
            return drawingVisual;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DrawingVisual CreateMomentArrow(Point centerArrowPoint, double radiusArc, double startAngleInDegrees, double angleInDegrees,
            bool isClockwise, string text)
        {
            centerArrowPoint.Y *= ViewerSettings.convertRealToScreenDirection; //левостороняя ск

            double startAngleInRadians = startAngleInDegrees * Math.PI / 180;
            double angleInRadians = angleInDegrees * Math.PI / 180;

            DrawingVisual drawingVisual = new DrawingVisual();

            DrawingContext drawingContext = null;
            try
            {
                PathGeometry pathGeometry = new PathGeometry();
                PathFigure pathFigure = new PathFigure();

                //расчет координат конца дуги
                Point endPointArc = new Point(radiusArc * Math.Cos(startAngleInRadians + angleInRadians), -radiusArc * Math.Sin(startAngleInRadians + angleInRadians));
                // Points on the circle use (r·cos θ, −r·sin θ), so growing angles move
                // counterclockwise on the Y-down screen. For example, r = 10, start 0° and sweep
                // 90° give start (10, 0) and end (0, −10), straight above the centre, before both
                // are shifted by the centre.
                Point startPointArc = new Point(radiusArc * Math.Cos(startAngleInRadians), -radiusArc * Math.Sin(startAngleInRadians));

                startPointArc.X += centerArrowPoint.X;
                startPointArc.Y += centerArrowPoint.Y;
                endPointArc.X += centerArrowPoint.X;
                endPointArc.Y += centerArrowPoint.Y;

                // The context opens only after the geometry math and drawingContext starts as
                // null, so the ?. in finally skips Close if anything before this throws.
                drawingContext = drawingVisual.RenderOpen();

                pathFigure.StartPoint = startPointArc;

                // Sweeps of 180° or more set the large-arc flag so the segment takes the long way
                // between the two points. The counterclockwise sweep matches the −sin used for the
                // points.
                bool isLargeArc = angleInDegrees >= 180 ? true : false;
                ArcSegment arc = new ArcSegment(endPointArc,
                new Size(radiusArc, radiusArc), 0, isLargeArc, SweepDirection.Counterclockwise, true);

                pathFigure.Segments.Add(arc);
                pathGeometry.Figures.Add(pathFigure);

                drawingContext.DrawGeometry(null, viewerSettings.AxisAndLineArrowPen, pathGeometry);

                TransformGroup transformGroup = new();

                DrawingVisual drawingVisualForText;
                Size sizeTextBlock;
                // This is half the angle, in degrees, that an arc of length LoadArrowEdgeLength
                // spans at this radius; for example, edge 10 and radius 20 give 1800 / 125.66 ≈
                // 14.3°. Rotating the head about its tip by this angle tilts it to follow the
                // curve rather than the tangent.
                double RotationAngle = 180 * viewerSettings.LoadArrowEdgeLength / (radiusArc * 2 * Math.PI);

                // The head is drawn at (radiusArc, 0) and then turned about the centre onto the
                // arc. With isClockwise it is flipped an extra 180° and placed at the end angle.
                // Otherwise it is placed at the start angle, since rotating (r, 0) by −start gives
                // exactly startPointArc before translation.
                if (isClockwise)
                {
                    transformGroup.Children.Add(new RotateTransform(RotationAngle + 180, radiusArc, 0));
                    transformGroup.Children.Add(new RotateTransform(-startAngleInDegrees - angleInDegrees));
                }
                else
                {
                    transformGroup.Children.Add(new RotateTransform(-RotationAngle, radiusArc, 0));
                    transformGroup.Children.Add(new RotateTransform(-startAngleInDegrees));
                }
                transformGroup.Children.Add(new TranslateTransform(centerArrowPoint.X, centerArrowPoint.Y));

                drawingContext.PushTransform(transformGroup);

                // Before rotation, the strokes leave the tip sideways by ±LoadArrowHeight and back
                // along −y by LoadArrowEdgeLength, opening along the tangent at angle 0.
                drawingContext.DrawLine(viewerSettings.AxisAndLineArrowPen, new Point(radiusArc, 0),
                    new Point(radiusArc - viewerSettings.LoadArrowHeight, -viewerSettings.LoadArrowEdgeLength));
                drawingContext.DrawLine(viewerSettings.AxisAndLineArrowPen, new Point(radiusArc, 0),
                    new Point(radiusArc + viewerSettings.LoadArrowHeight, -viewerSettings.LoadArrowEdgeLength));

                // Popping here balances the push before the label is attached, since the label is
                // positioned by its own Transform and not by this context.
                drawingContext.Pop();

                double textOffsetHeigh = viewerSettings.MomentTextOffset;
                sizeTextBlock = new();

                if (text == "M")
                {
                    drawingVisualForText = CreateTextWithIndexes(text, out sizeTextBlock);
                }
                else
                {
                    drawingVisualForText = CreateTextWithIndex(text, string.Empty, true, out sizeTextBlock);
                }

                if (isClockwise)// направления вращения по часовой стрелке, конечные точки дуги несколько отличаются
                {
                    // The label's left edge sits at the arc end, lifted by MomentTextOffset,
                    // TextOffsetHeight and its own height.
                    drawingVisualForText.Transform = new TranslateTransform(endPointArc.X,
                        endPointArc.Y - textOffsetHeigh - viewerSettings.TextOffsetHeight - sizeTextBlock.Height);
                }
                else if (startAngleInDegrees > -90 && startAngleInDegrees < 90)
                {
                    // A start angle strictly between −90° and 90° lies on the right half of the
                    // circle, so the label goes 2 units right of the start point with its bottom
                    // on it. Otherwise, for example at 180°, it goes 6 units clear to the left
                    // with its top at the point.
                    drawingVisualForText.Transform = new TranslateTransform(startPointArc.X + 2, startPointArc.Y - sizeTextBlock.Height);
                }
                else
                {
                    drawingVisualForText.Transform = new TranslateTransform(startPointArc.X - sizeTextBlock.Width - 6, startPointArc.Y);
                }

                drawingVisual.Children.Add(drawingVisualForText);
            }
            finally
            {
                drawingContext?.Close();
            }

            return drawingVisual;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DrawingVisual CreateHeadNail(double diameter, Point insertPoint)
        {
            DrawingVisual drawingVisual = new DrawingVisual();

            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection; //левостороняя ск
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            try
            {
                // End view of the nail: a circle of the given diameter centred at insertPoint,
                // crossed by centre lines reaching 4 units past it on each side; diameter 6 gives
                // lines from −7 to 7.
                double radius = diameter / 2;
                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));
                drawingContext.DrawEllipse(null, viewerSettings.AxisAndLineArrowPen, new Point(), radius, radius);
                drawingContext.DrawLine(viewerSettings.PenSymetryLine, new Point(-radius - 4, 0), new Point(radius + 4, 0));
                drawingContext.DrawLine(viewerSettings.PenSymetryLine, new Point(0, -radius - 4), new Point(0, radius + 4));
                drawingContext.Pop();
            }
            finally
            {
                drawingContext?.Close();
            }

            return drawingVisual;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DrawingVisual CreateNail (double diameter, double length, Point insertPoint)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;//левостороняя ск
            DrawingContext drawingContext = null;

            try 
            {
                // The nail lies along +x from insertPoint. The head is 0.7·diameter long and
                // narrows from half-height 2·diameter to the shank half-height diameter, and the
                // tip takes the last 5% of length. For diameter 4 and length 100 the head spans
                // 0–2.8, the shank 2.8–97.8, and the point ends at 102.8.
                double headLength = 0.7 * diameter;
                double shankHalfHeight = diameter;
                double tipStart = headLength + 0.95 * length;
                double headHalfHeight = 2 * diameter;
                double tipEnd = headLength + length;


                drawingContext = drawingVisual.RenderOpen();
                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                PathGeometry pathGeometry = new PathGeometry();
                PathFigure pathFigure = new PathFigure();

                // The closed trapezoid for the head is traced from its wide left edge to the
                // narrow edge where the shank starts.
                pathFigure.StartPoint = new Point(0, headHalfHeight);
                pathFigure.Segments.Add(new LineSegment(new Point(headLength, shankHalfHeight), true));
                pathFigure.Segments.Add(new LineSegment(new Point(headLength, -shankHalfHeight), true));
                pathFigure.Segments.Add(new LineSegment(new Point(0, -headHalfHeight), true));
                pathFigure.IsClosed = true;
                pathGeometry.Figures.Add(pathFigure);

                drawingContext.DrawGeometry(BrushButonUp, viewerSettings.AxisAndLineArrowPen, pathGeometry);

                // The Rect built from two corners spans from the end of the head to tipStart, with
                // the shank half-height above and below the axis.
                drawingContext.DrawRectangle(BrushButonUp, viewerSettings.AxisAndLineArrowPen,
                    new Rect(new Point(headLength, shankHalfHeight), new Point(tipStart, -shankHalfHeight)));

                pathGeometry = new PathGeometry();
                pathFigure = new PathFigure();

                // The triangle for the tip narrows from the shank width to a point on the axis at
                // tipEnd.
                pathFigure.StartPoint = new Point(tipStart, shankHalfHeight);
                pathFigure.Segments.Add(new LineSegment(new Point(tipEnd, 0), true));
                pathFigure.Segments.Add(new LineSegment(new Point(tipStart, -shankHalfHeight), true));
                pathFigure.IsClosed = true;
                pathGeometry.Figures.Add(pathFigure);

                drawingContext.DrawGeometry(BrushButonUp, viewerSettings.AxisAndLineArrowPen, pathGeometry);

                // Drawn last so it stays visible over the filled shapes, the centre line runs from
                // 4 units before the head to length + 4.
                drawingContext.DrawLine(viewerSettings.PenSymetryLine, new Point(-4, 0), new Point(length + 4, 0));

                drawingContext.Pop();
            }
            finally
            {
                drawingContext?.Close();
            }



            return drawingVisual;
        }

    }
}
