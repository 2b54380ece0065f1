/*
 * Draws a front view of a joint where member E1 meets member E2 at 90 degrees plus a rotation,
 * with its dimensions, labels, bolts, load arrows and a minimum-area line. SetData stores the raw
 * sizes for dimension text and the scaled sizes for geometry, then calls RePaint. RePaint clears
 * the visuals and rebuilds each one through a Models factory, placing E1-related points with
 * Mathtom rotations. SetDateAii stores the unscaled bolt spacing values a11 to a42 without
 * repainting, so they only show on the next RePaint, from SetData or Updata. Both SetData and
 * RePaint do nothing when the MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL check returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// An Entity whose Visuals collection is emptied and refilled on every repaint from the state
    /// kept in the fields below.
    /// </summary>
    public class Angle2JoinFront : Entity
    {
        /// <summary>
        /// The two scale factors whose product turns model sizes into drawing units, used in
        /// SetData and again in RePaint for the a values.
        /// </summary>
        double scaleContainerFactor;
        double scaleFactor;
        /// <summary>
        /// Unscaled member heights, kept only to format the h1 and h2 dimension text; the geometry
        /// uses the scaled copies.
        /// </summary>
        double e2Height;
        double e1Height;
        /// <summary>
        /// Rotation of E1 in degrees; the angle shown on the arc is 90 plus this value.
        /// </summary>
        double rotationInDegree;
        bool isInFrontE2;
        bool isContinuousE2;
        bool visibleDimensionAsSymbol;
        bool visibleMinimumArea;
        double scaledMinimumAreaLocationZ;
        bool visibleLoad;
        DrawConnectorEnum drawConnector;
        /// <summary>
        /// Sizes multiplied by scaleContainerFactor * scaleFactor; for example 0.5 * 0.4 = 0.2, so
        /// an E1 length of 500 becomes 100.
        /// </summary>
        double scaledE2Height;
        double scaledE2Length;
        double scaledE1Height;
        double scaledE1Length;
        double scaledBoltDiameter;
        double scaledBoltLength;
        /// <summary>
        /// Bolt centres already scaled by SetData; set only when drawConnector is not None, so
        /// otherwise it keeps the list from the previous call, or null.
        /// </summary>
        List<Point> connectorPoints;
        bool visibleDimensionForConnectors;
        /// <summary>
        /// Unscaled bolt spacings set by SetDateAii; RePaint scales them with the factors stored by
        /// SetData, which are zero until SetData has been called.
        /// </summary>
        double a11;
        double a21;
        double a31;
        double a41;
        double a12;
        double a22;
        double a32;
        double a42;

        /// <summary>
        /// Refreshes the drawing from the stored state without changing any data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Updata()
        {
            RePaint();
        }

        /// <summary>
        /// Stores the connector dimension flag and the eight spacing values but does not repaint.
        /// SetData also writes visibleDimensionForConnectors, so whichever method runs last decides
        /// that flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDateAii(bool visibleDimensionForConnectors,
                             double a11, double a21, double a31, double a41,
                             double a12, double a22, double a32, double a42)
        {
            this.visibleDimensionForConnectors = visibleDimensionForConnectors;
            this.a11 = a11;
            this.a21 = a21;
            this.a31 = a31;
            this.a41 = a41;
            this.a12 = a12;
            this.a22 = a22;
            this.a32 = a32;
            this.a42 = a42;
        }

        /// <summary>
        /// Copies the inputs, scales the geometric ones by the product of the two scale factors and
        /// repaints. Heights are kept both raw and scaled because RePaint formats text from the raw
        /// values and draws from the scaled ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(double scaleCountainerFactor, double scaleFactor,
                            double _e1Height, double _e1Length, double _e2Height, double _e2Length,
                            double _rotationInDegree, bool _isInFrontE2, bool _isContinuousE2,
                            bool _visibleDimensionAsSymbol, bool _visibleDimensionForConnectors,
                            bool _visibleMinimumArea, double _minimumAreaLocationZ,
                            DrawConnectorEnum _drawConnector, double _boltDiameter,
                            double _boltLength, List<Point> _connectorPoints,
                            bool _visibleLoad)
        {
            // When this check returns true for 828, nothing is stored and no repaint happens, so
            // earlier state stays in place.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(828))
            {
            }
            else
            {
                scaleContainerFactor = scaleCountainerFactor;
                this.scaleFactor = scaleFactor;
                e2Height = _e2Height;
                e1Height = _e1Height;
                rotationInDegree = _rotationInDegree;
                isInFrontE2 = _isInFrontE2;
                isContinuousE2 = _isContinuousE2;
                visibleMinimumArea = _visibleMinimumArea;
                visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
                visibleDimensionForConnectors = _visibleDimensionForConnectors;
                visibleLoad = _visibleLoad;
                drawConnector = _drawConnector;

                // One multiplier is applied to every length and point so the whole drawing scales
                // uniformly; for example factors 2 and 1.5 turn an E2 height of 100 into 300.
                var scaleMultipler = scaleCountainerFactor * scaleFactor;

                scaledMinimumAreaLocationZ = scaleMultipler * _minimumAreaLocationZ;
                scaledE2Height = scaleMultipler * _e2Height;
                scaledE2Length = scaleMultipler * _e2Length;
                scaledE1Height = scaleMultipler * _e1Height;
                scaledE1Length = scaleMultipler * _e1Length;
                // Bolt sizes and points are scaled only when connectors are drawn; in that case
                // _connectorPoints must not be null, because Select throws on a null source.
                if (drawConnector != DrawConnectorEnum.None)
                {
                    scaledBoltDiameter = scaleMultipler * _boltDiameter;
                    scaledBoltLength = scaleMultipler * _boltLength;
                    connectorPoints = _connectorPoints.
                        Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
                }

                // Repaints only after every field is set, since RePaint reads all of them.
                RePaint();
            }
        }

        /// <summary>
        /// Rebuilds every visual in a fixed order: bar, member dimensions, angle arc, labels,
        /// description, connector dimensions, bolts, loads and the minimum-area line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RePaint()
        {
            // When this check returns true for 832, the current visuals are left untouched.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(832))
            {
                return;
            }

            // Clearing first makes each repaint replace the drawing instead of adding a second
            // copy on top of it.
            Visuals.Clear();
            // The factory gets the X scale of a ScaleTransform set as RenderTransform; with any
            // other transform or none, the as-cast yields null and the scale stays 1.
            double scale = 1d;
            ScaleTransform trans = RenderTransform as ScaleTransform;
            if (trans != null)
            {
                scale = trans.ScaleX;
            }
            Models m = new Models(scale);
            Settings set = new Settings();
            Visuals.Add(m.CreateAngle2JoinFrontBar(scaledE1Height, scaledE1Length, scaledE2Height, scaledE2Length,
                isInFrontE2, isContinuousE2, default(Point), rotationInDegree));

            // The same offset is passed to both the h1 and h2 dimension lines, 60 when load arrows
            // are shown and 20 otherwise.
            double dim = visibleLoad ? 60 : 20;

            // The h1 dimension spans E1's width at its far end, at scaledE1Length minus half of
            // E2's height, and is rotated with E1.
            Point e1Start = new Point(-scaledE1Height / 2, scaledE1Length - scaledE2Height / 2);
            e1Start = Mathtom.RotationPoint(e1Start, rotationInDegree, Mathtom.RotationMode.BothXY);
            Point e1End = new Point(scaledE1Height / 2, scaledE1Length - scaledE2Height / 2);
            e1End = Mathtom.RotationPoint(e1End, rotationInDegree, Mathtom.RotationMode.BothXY);
            // Symbol text wins over numbers; otherwise millimetres use PrecisionMM and any other
            // unit goes through UnitsHelper with the section unit.
            string text = visibleDimensionAsSymbol
                ? BaseConnectionModule.Resources.CommonStrings.h1Symbol
                : IsDimensionUnitInMM
                    ? e1Height.ToString(PrecisionMM)
                    : UnitsHelper.GetDisplay(e1Height, set.ElementSectionUnit).ToString();
            Visuals.Add(m.CreateDimensionLine(e1Start, e1End, dim, text, null));

            // The h2 dimension spans E2's height at its end, shifted back by half of E1's height,
            // and is not rotated because E2 lies along the X axis.
            Point e2Start = new Point(scaledE2Length - scaledE1Height / 2, scaledE2Height / 2);
            Point e2End = new Point(scaledE2Length - scaledE1Height / 2, -scaledE2Height / 2);
            text = visibleDimensionAsSymbol
                ? BaseConnectionModule.Resources.CommonStrings.h2Symbol
                : IsDimensionUnitInMM
                    ? e2Height.ToString(PrecisionMM)
                    : UnitsHelper.GetDisplay(e2Height, set.ElementSectionUnit).ToString();
            Visuals.Add(m.CreateDimensionLine(e2Start, e2End, dim, text, null));

            // The angle arc is centred on the corner at half E1 height and half E2 height, with
            // only the X rotation mode applied.
            Point arcCenter = new Point(scaledE1Height / 2, scaledE2Height / 2);
            arcCenter = Mathtom.RotationPoint(arcCenter, rotationInDegree, Mathtom.RotationMode.OnlyX);
            // Degrees are turned into radians before unit display; for example a rotation of 0
            // gives (90 + 0) * π / 180 ≈ 1.571 rad, shown in the angle unit from Settings.
            text = visibleDimensionAsSymbol
                ? string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(49670), new object[0])
                : UnitsHelper.GetDisplay((90 + rotationInDegree) * Math.PI / 180, set.AngleUnit).ToString();
            Visuals.Add(m.CreateDimensionArc(arcCenter, 60, 0, 90 + rotationInDegree, text));

            // The E2 label sits 15 units inside E2's end and 10 units above its lower edge, with a
            // leader to a point 10 right and 38 lower.
            Point e2LabelPoint = new Point(scaledE2Length - scaledE1Height / 2 - 15, -scaledE2Height / 2 + 10);
            Visuals.Add(m.CreateRefText(BaseConnectionModule.Resources.CommonStrings.E2Symbol, e2LabelPoint,
                new Point(e2LabelPoint.X + 10, e2LabelPoint.Y - 38), 25));

            // The E1 label starts just inside E1's end corner and is rotated with E1, then drawn
            // at -60.
            Point e1LabelPoint = new Point(-scaledE1Height / 2 + 4, scaledE1Length - scaledE2Height / 2 - 10);
            e1LabelPoint = Mathtom.RotationPoint(e1LabelPoint, rotationInDegree, Mathtom.RotationMode.BothXY);
            Visuals.Add(m.CreateRefText(BaseConnectionModule.Resources.CommonStrings.E1Symbol, e1LabelPoint, -60));

            // The description box is placed from the mirrored arc centre; a continuous E2 moves it
            // a further half E1 height to the left.
            Point descriptionPoint = new Point(-arcCenter.X - 20, 100 - arcCenter.Y - 30);
            if (isContinuousE2)
            {
                descriptionPoint.X -= scaledE1Height / 2;
            }
            Visuals.Add(m.CreateDescriptionView(descriptionPoint, 100, BaseConnectionModule.Resources.ViewerString.Opis_A));

            // Connector dimensions are drawn only when enabled, connectors are drawn and at least
            // one bolt point exists.
            if (visibleDimensionForConnectors && drawConnector != DrawConnectorEnum.None &&
                connectorPoints != null && connectorPoints.Count > 0)
            {
                double textOffset = 28;
                // The bolt pattern is symmetric about the origin: the first bolt is a41 inside the
                // left edge, the last is its mirror, and the bolt rows sit a42 inside E2's top and
                // bottom edges.
                double leftX = -scaledE1Height / 2;
                double firstBoltX = leftX + a41 * scaleContainerFactor * scaleFactor;
                double lastBoltX = -firstBoltX;
                double rightX = -leftX;
                double halfHeight = scaledE2Height / 2;
                double boltRowY = halfHeight - a42 * scaleContainerFactor * scaleFactor;
                double lowerBoltY = -boltRowY;
                double bottomY = -halfHeight;

                Point leftLowerPoint = Mathtom.RotationPoint(new Point(leftX, lowerBoltY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point firstLowerBolt = Mathtom.RotationPoint(new Point(firstBoltX, lowerBoltY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point lastLowerBolt = Mathtom.RotationPoint(new Point(lastBoltX, lowerBoltY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point lastUpperBolt = Mathtom.RotationPoint(new Point(lastBoltX, boltRowY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point firstBottomPoint = Mathtom.RotationPoint(new Point(firstBoltX, bottomY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point firstUpperBolt = Mathtom.RotationPoint(new Point(firstBoltX, boltRowY), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point leftTopPoint = Mathtom.RotationPoint(new Point(leftX, halfHeight), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point rightTopPoint = Mathtom.RotationPoint(new Point(rightX, halfHeight), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point rightAxisPoint = Mathtom.RotationPoint(new Point(rightX, 0), rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point leftEdgeOffset = Mathtom.RotationPoint(new Point(leftX - firstBoltX, 0), rotationInDegree, Mathtom.RotationMode.BothXY);
                Point rightEdgeOffset = Mathtom.RotationPoint(new Point(rightX - lastBoltX, 0), rotationInDegree, Mathtom.RotationMode.BothXY);

                // Number of gaps between the first and last bolt; for example a scaled E1 height
                // of 300, a41 of 50 and a21 of 100 give first X -100 and last X 100, so 200 / 100
                // = 2.
                double horizontalCount = Math.Round((lastBoltX - firstBoltX) / (scaleContainerFactor * scaleFactor * a21));
                // Number of gaps between the bolt rows; for example a scaled E2 height of 300, a42
                // of 50 and a22 of 100 give rows at ±100, so -(-200) / 100 = 2.
                double verticalCount = -Math.Round((lowerBoltY - boltRowY) / (scaleContainerFactor * scaleFactor * a22));

                string a11Text, a21Text, a31Text, a41Text, a12Text, a22Text, a32Text, a42Text;
                if (visibleDimensionAsSymbol)
                {
                    a11Text = BaseConnectionModule.Resources.ViewerString.Symbol_expression_na11;
                    a21Text = BaseConnectionModule.Resources.ViewerString.Symbol_expression_na21;
                    a31Text = BaseConnectionModule.Resources.ViewerString.Symbol_a31;
                    a41Text = BaseConnectionModule.Resources.ViewerString.Symbol_a41;
                    a12Text = BaseConnectionModule.Resources.ViewerString.Symbol_expression_na12;
                    a22Text = BaseConnectionModule.Resources.ViewerString.Symbol_expression_na22;
                    a32Text = BaseConnectionModule.Resources.ViewerString.Symbol_a32;
                    a42Text = BaseConnectionModule.Resources.ViewerString.Symbol_a42;
                }
                else
                {
                    a31Text = IsDimensionUnitInMM ? a31.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a31, set.ElementSectionUnit).ToString();
                    a41Text = IsDimensionUnitInMM ? a41.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a41, set.ElementSectionUnit).ToString();
                    a32Text = IsDimensionUnitInMM ? a32.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a32, set.ElementSectionUnit).ToString();
                    a42Text = IsDimensionUnitInMM ? a42.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a42, set.ElementSectionUnit).ToString();

                    // Below two gaps the prefix is empty and only the spacing is shown; from two
                    // gaps on, the formatted count and a separator come before the spacing value.
                    string countPrefix = horizontalCount < 2
                        ? string.Empty
                        : horizontalCount.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(49676))
                          + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(49684);
                    // The horizontal count prefixes both a12 and a21, and the vertical count below
                    // prefixes both a11 and a22.
                    a12Text = countPrefix + (IsDimensionUnitInMM ? a12.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a12, set.ElementSectionUnit).ToString());
                    a21Text = countPrefix + (IsDimensionUnitInMM ? a21.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a21, set.ElementSectionUnit).ToString());

                    countPrefix = verticalCount < 2
                        ? string.Empty
                        : verticalCount.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(49690))
                          + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(49698);
                    a11Text = countPrefix + (IsDimensionUnitInMM ? a11.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a11, set.ElementSectionUnit).ToString());
                    a22Text = countPrefix + (IsDimensionUnitInMM ? a22.ToString(PrecisionMM) : UnitsHelper.GetDisplay(a22, set.ElementSectionUnit).ToString());
                }

                // Lower horizontal chain: the edge distance a32 and the total bolt span a12, all
                // at one offset below the rotated lower-left point.
                double horizontalOffset = 0.5 * scaledE2Height + leftLowerPoint.Y + textOffset;
                // With a continuous E2 the left edge distance is not dimensioned.
                if (!isContinuousE2)
                {
                    Visuals.Add(m.CreateDimensionLine(leftLowerPoint, firstLowerBolt, -horizontalOffset, a32Text, null,
                        Models.IndicationLine.LeftLine, true));
                }
                // A zero or negative a12 skips the span dimension.
                if (a12 > 0)
                {
                    Visuals.Add(m.CreateDimensionLine(firstLowerBolt, lastLowerBolt, -horizontalOffset, a12Text, null,
                        Models.IndicationLine.None, true));
                }

                // Vertical chain beside the last bolts: a42 to the bottom, a22 between the rows
                // and a42 to the top, offset past the rotated right edge.
                double verticalOffset = -(rightAxisPoint.X + Math.Abs(rightTopPoint.X - rightAxisPoint.X) + textOffset);
                bool isNegativeRotation = rotationInDegree < 0;
                Visuals.Add(m.CreateDimensionLine(new Point(lastLowerBolt.X, bottomY), lastLowerBolt,
                    verticalOffset + lastLowerBolt.X, a42Text, null, Models.IndicationLine.LeftLine, true));
                if (a22 > 0)
                {
                    // For a negative rotation the a22 line uses the upper bolt's X instead of the
                    // lower one.
                    double a22LineX = isNegativeRotation ? lastUpperBolt.X : lastLowerBolt.X;
                    Visuals.Add(m.CreateDimensionLine(new Point(a22LineX, lowerBoltY), new Point(a22LineX, boltRowY),
                        verticalOffset + a22LineX, a22Text, null, Models.IndicationLine.None, true));
                }
                Visuals.Add(m.CreateDimensionLine(lastUpperBolt, new Point(lastUpperBolt.X, halfHeight),
                    verticalOffset + lastUpperBolt.X, a42Text, null, Models.IndicationLine.RightLine, true));

                // The a31 and a11 chain along the first bolt column is offset by the bottom point
                // measured in a system rotated by the E1 rotation.
                Point rotatedBottomPoint = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(firstBottomPoint, rotationInDegree * Math.PI / 180);
                double a31Offset = 0.5 * scaledE1Height + rotatedBottomPoint.X + textOffset;
                Visuals.Add(m.CreateDimensionLine(firstBottomPoint, firstLowerBolt, a31Offset, a31Text, null,
                    Models.IndicationLine.LeftLine, true));
                if (a11 > 0)
                {
                    Visuals.Add(m.CreateDimensionLine(firstLowerBolt, firstUpperBolt, a31Offset, a11Text, null,
                        Models.IndicationLine.RightLine, true));
                }

                // Top chain: the a41 edge distances and the a21 spacing, measured in a system
                // rotated by 90 plus the E1 rotation so the offsets follow E1's direction.
                double angleInRad = (90 + rotationInDegree) * Math.PI / 180;
                Point rotatedRightTop = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(rightTopPoint, angleInRad);
                Point rotatedLeftTop = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(leftTopPoint, angleInRad);
                Point rotatedLastUpper = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(lastUpperBolt, angleInRad);
                Point rotatedFirstUpper = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(firstUpperBolt, angleInRad);

                // The base offset starts from the rotated right top corner for a negative rotation
                // and from the left top corner otherwise.
                double edgeOffset = (isNegativeRotation ? rotatedRightTop.X : rotatedLeftTop.X) + textOffset;
                Visuals.Add(m.CreateDimensionLine(
                    new Point(firstUpperBolt.X + leftEdgeOffset.X, firstUpperBolt.Y + leftEdgeOffset.Y), firstUpperBolt,
                    edgeOffset - rotatedFirstUpper.X, a41Text, null, Models.IndicationLine.LeftLine, true));
                if (a21 > 0)
                {
                    // The arc dimension starts at whichever upper bolt lies further along the
                    // rotated X axis, and its radius is the distance between the two upper bolts
                    // across that axis.
                    bool isLastBoltAhead = rotatedLastUpper.X > rotatedFirstUpper.X;
                    Point arcStart = isLastBoltAhead ? lastUpperBolt : firstUpperBolt;
                    double arcOffset = isLastBoltAhead ? rotatedLastUpper.X : rotatedFirstUpper.X;
                    arcOffset = edgeOffset - arcOffset;
                    double arcRadius = Math.Abs(rotatedFirstUpper.Y - rotatedLastUpper.Y);
                    Visuals.Add(m.CreateDimensionLineByArc(arcStart, !isLastBoltAhead, arcRadius, Math.PI / 2 - angleInRad,
                        arcOffset, a21Text, null, Models.IndicationLine.None, Models.IndicationLine.None, true));
                }
                Visuals.Add(m.CreateDimensionLine(lastUpperBolt,
                    new Point(lastUpperBolt.X + rightEdgeOffset.X, lastUpperBolt.Y + rightEdgeOffset.Y),
                    edgeOffset - rotatedLastUpper.X, a41Text, null, Models.IndicationLine.RightLine, true));
            }

            // Each scaled bolt point is drawn as a bolt head of the scaled diameter, after the
            // dimensions.
            if (drawConnector != DrawConnectorEnum.None && connectorPoints != null)
            {
                foreach (Point point in connectorPoints)
                {
                    Visuals.Add(m.CreateHeadBolt(scaledBoltDiameter, point));
                }
            }

            // Normal and shear arrows, 35 units long, sit on E2's end axis and on E1's rotated
            // end, with a moment arrow at E1's end.
            if (visibleLoad)
            {
                double arrowLength = 35;
                Point e2LoadPoint = new Point(scaledE2Length - scaledE1Height / 2, 0);
                Visuals.Add(m.CreateForceArrow(arrowLength, e2LoadPoint, 0, BaseConnectionModule.Resources.CommonStrings.ForceN2Symbol, false));
                Visuals.Add(m.CreateForceArrow(arrowLength, e2LoadPoint, -90, BaseConnectionModule.Resources.CommonStrings.ForceVz2Symbol, false));

                Point e1LoadPoint = new Point(0, scaledE1Length - scaledE2Height / 2);
                e1LoadPoint = Mathtom.RotationPoint(e1LoadPoint, rotationInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(m.CreateForceArrow(arrowLength, e1LoadPoint, 90 + rotationInDegree, BaseConnectionModule.Resources.CommonStrings.ForceN1Symbol, false));
                Visuals.Add(m.CreateForceArrow(arrowLength, e1LoadPoint, rotationInDegree, BaseConnectionModule.Resources.CommonStrings.ForceVz1Symbol, false));
                Visuals.Add(m.CreateMomentArrow(e1LoadPoint, 15, 240 + rotationInDegree, 180, false, BaseConnectionModule.Resources.CommonStrings.MomentMy1Symbol));

                // A continuous E2 gets a third pair of arrows on the far side: the X is the
                // smaller of the two rotated left corners, moved out by another half E1 height.
                if (isContinuousE2)
                {
                    Point lowerCorner = new Point(-scaledE1Height / 2, -scaledE2Height / 2);
                    lowerCorner = Mathtom.RotationPoint(lowerCorner, rotationInDegree, Mathtom.RotationMode.OnlyX);
                    Point upperCorner = new Point(-scaledE1Height / 2, scaledE2Height / 2);
                    upperCorner = Mathtom.RotationPoint(upperCorner, rotationInDegree, Mathtom.RotationMode.OnlyX);
                    double e3X = lowerCorner.X < upperCorner.X ? lowerCorner.X : upperCorner.X;
                    e3X -= scaledE1Height / 2;
                    Point e3LoadPoint = new Point(e3X, 0);
                    Visuals.Add(m.CreateForceArrow(arrowLength, e3LoadPoint, 180, BaseConnectionModule.Resources.CommonStrings.ForceN3Symbol, false));
                    Visuals.Add(m.CreateForceArrow(arrowLength, e3LoadPoint, -90, BaseConnectionModule.Resources.CommonStrings.ForceVz3Symbol, false));
                }
            }

            // The minimum-area line crosses E1's full width at the scaled Z position and is
            // rotated with E1.
            if (visibleMinimumArea)
            {
                Point minimumAreaStart = new Point(-scaledE1Height / 2, scaledMinimumAreaLocationZ);
                minimumAreaStart = Mathtom.RotationPoint(minimumAreaStart, rotationInDegree, Mathtom.RotationMode.BothXY);
                Point minimumAreaEnd = new Point(scaledE1Height / 2, scaledMinimumAreaLocationZ);
                minimumAreaEnd = Mathtom.RotationPoint(minimumAreaEnd, rotationInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(m.CreateBlueLine(minimumAreaStart, minimumAreaEnd));
            }
        }
    }
}
