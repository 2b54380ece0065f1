/*
 * Draws the front view of a joint where three members, E1, E2 and E3, meet at angles, as visuals
 * in the entity's Visuals collection. SetData stores the raw inputs, multiplies lengths, bolt
 * sizes and connector coordinates by the product of the two scale factors, and then calls RePaint.
 * SetDateAii only stores the connector dimensions and does not redraw, so its values appear on the
 * next SetData, Updata or RePaint. RePaint clears the collection and rebuilds it in a fixed order:
 * the outline, member dimensions, angle arcs, labels, view description, optional connector
 * dimensions, bolts and force arrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Widok z przodu połączenia trzech elementów (E1, E2, E3) schodzących się pod kątem.
    /// </summary>
    public class Angle3JoinFront : Entity
    {
        // Dane do obliczeń
        private double scaleCountainerFactor;
        /// <summary>
        /// Raw values, kept unscaled so dimension texts show real sizes rather than drawing sizes.
        /// The two angles are in degrees, since RePaint adds 90 to them and converts the sum to
        /// radians.
        /// </summary>
        private double scaleFactor;
        private double e1Height;
        private double e1RadiusInDegree;
        private double e2Height;
        private double e2RadiusInDegree;
        private double e3Height;
        private bool isInFrontE3;
        private bool isContinuousE3;
        private bool visibleDimensionAsSymbol;
        private bool visibleMinimumArea;
        private double minimumAreaLocationZ;
        private bool visibleLoad;
        private Entity.DrawConnectorEnum drawConnector;

        // Dane wstępnie obrobione
        private double e1HeightForDrawing;
        /// <summary>
        /// Drawing-space values, each equal to the raw input times scaleCountainerFactor *
        /// scaleFactor. SetData fills them and RePaint reads them.
        /// </summary>
        private double e1LengthForDrawing;
        private double e2HeightForDrawing;
        private double e2LengthForDrawing;
        private double e3HeightForDrawing;
        private double e3LengthForDrawing;
        private double diameterBoltForDrawing;
        private double lengthBoltForDrawing;
        /// <summary>
        /// Replaced only when SetData gets a connector mode other than None. Otherwise it keeps the
        /// list from an earlier call, or stays null.
        /// </summary>
        private List<Point> connectorPoints;

        // Wymiary pomocnicze złączy
        private bool visibleDimensionForConnectors;
        /// <summary>
        /// Connector dimensions set by SetDateAii and read only in step 6 of RePaint.
        /// </summary>
        private double dimensionA11;
        private double dimensionA21;
        private double dimensionA31;
        private double dimensionA41;
        private double dimensionA12;
        private double dimensionA22;
        private double dimensionA32;
        private double dimensionA42;

        /// <summary>
        /// Wyczyszczenie i odtworzenie okładu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Updata()
        {
            // Redraws from the state already stored and takes no new input.
            RePaint();
        }

        /// <summary>
        /// Ustawia wymiary pomocnicze złączy (a11 - a42) oraz ich widoczność.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDateAii(bool visibleDimensionForConnectors, double a11, double a21, double a31, double a41, double a12, double a22, double a32, double a42)
        {
            // Only stores the values. SetData later overwrites visibleDimensionForConnectors with
            // its own argument, so the value from the last of the two calls wins.
            this.visibleDimensionForConnectors = visibleDimensionForConnectors;
            this.dimensionA11 = a11;
            this.dimensionA21 = a21;
            this.dimensionA31 = a31;
            this.dimensionA41 = a41;
            this.dimensionA12 = a12;
            this.dimensionA22 = a22;
            this.dimensionA32 = a32;
            this.dimensionA42 = a42;
        }

        /// <summary>
        /// Ustawiamy dane do rysowania i przerysowujemy okład.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(
            double scaleCountainerFactor,
            double scaleFactor,
            double _e1Height,
            double _e1Length,
            double _e1RadiusInDegree,
            double _e2Height,
            double _e2Length,
            double _e2RadiusInDegree,
            double _e3Height,
            double _e3Length,
            bool _isInFrontE3,
            bool _isContinuousE3,
            bool _visibleDimensionAsSymbol,
            bool _visibleDimensionForConnectors,
            bool _visibleMinimumArea,
            double _minimumAreaLocationZ,
            Entity.DrawConnectorEnum _drawConnector,
            double _boltDiameter,
            double _boltLength,
            List<Point> _connectorPoints,
            bool _visibleLoad)
        {
            // Ustalamy nowe parametry
            this.scaleCountainerFactor = scaleCountainerFactor;
            // The flags and angles are stored as given because they are not lengths and need no
            // scaling.
            this.scaleFactor = scaleFactor;
            this.e1Height = _e1Height;
            this.e1RadiusInDegree = _e1RadiusInDegree;
            this.e2Height = _e2Height;
            this.e2RadiusInDegree = _e2RadiusInDegree;
            this.e3Height = _e3Height;
            this.isInFrontE3 = _isInFrontE3;
            this.isContinuousE3 = _isContinuousE3;
            this.visibleMinimumArea = _visibleMinimumArea;
            this.visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this.visibleDimensionForConnectors = _visibleDimensionForConnectors;
            this.visibleLoad = _visibleLoad;
            this.drawConnector = _drawConnector;

            // Example: scaleCountainerFactor 0.1 and scaleFactor 2 give generalScale 0.2, so an E1
            // height of 300 becomes 60 drawing units.
            double generalScale = scaleCountainerFactor * scaleFactor;

            this.minimumAreaLocationZ = generalScale * _minimumAreaLocationZ;
            this.e1HeightForDrawing = generalScale * _e1Height;
            this.e1LengthForDrawing = generalScale * _e1Length;
            this.e2HeightForDrawing = generalScale * _e2Height;
            this.e2LengthForDrawing = generalScale * _e2Length;
            this.e3HeightForDrawing = generalScale * _e3Height;
            this.e3LengthForDrawing = generalScale * _e3Length;
            // Bolt sizes and points are scaled only when connectors are drawn. In that case
            // _connectorPoints must not be null, because Select on a null source throws
            // ArgumentNullException.
            if (drawConnector != Entity.DrawConnectorEnum.None)
            {
                this.diameterBoltForDrawing = generalScale * _boltDiameter;
                this.lengthBoltForDrawing = generalScale * _boltLength;
                // A new list is built, so later changes to the caller's list do not affect the
                // drawing.
                this.connectorPoints = _connectorPoints.Select(s => new Point(generalScale * s.X, generalScale * s.Y)).ToList();
            }

            // Przerysuj okład
            this.RePaint();
        }

        /// <summary>
        /// Metoda rysująca okład na podstawie wymaganego przez API zestawu "VisualCollection".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RePaint()
        {
            // 0. Wyczyszczenie okładu
            this.Visuals.Clear();

            // Skalowanie
            double scale = 1.0;
            // The render scale is taken from ScaleX when RenderTransform is a ScaleTransform and
            // stays 1.0 otherwise. It is passed to Models for every visual created below.
            ScaleTransform scaleCountainerAndFactorTransform = this.RenderTransform as ScaleTransform;
            if (scaleCountainerAndFactorTransform != null)
            {
                // Skala
                scale = scaleCountainerAndFactorTransform.ScaleX;
            }

            // Inne pomocnicze
            Models modelView = new Models(scale);
            // The default Point is (0,0), so the outline is drawn at the origin and every point
            // computed below is relative to it.
            Point insertPoint = new Point();
            Settings settings = new Settings();
            string text;

            // 1. Widok
            this.Visuals.Add(modelView.CreateAngle3JoinFrontView(this.e1HeightForDrawing, this.e1LengthForDrawing, this.e1RadiusInDegree, this.e2HeightForDrawing, this.e2LengthForDrawing, this.e2RadiusInDegree, this.e3HeightForDrawing, this.e3LengthForDrawing, this.isInFrontE3, insertPoint, this.isContinuousE3));

            // Odsunięcie wymiarów - większe gdy rysowane są siły
            double offsetDimension = visibleLoad ? 50 : 20;

            // Punkty charakterystyczne elementu E1
            Point e1Start = Mathtom.RotationPoint(new Point(-e1HeightForDrawing / 2.0, e1LengthForDrawing), e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            // Each E1 point lies at the member's far end (y = length) and across its width (x =
            // ±height/2), then is rotated by the E1 angle. The middle point later anchors the N1
            // arrow. The arc centre instead uses E3's height as y and only the OnlyX mode.
            Point e1Middle = Mathtom.RotationPoint(new Point(0.0, e1LengthForDrawing), e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point e1End = Mathtom.RotationPoint(new Point(e1HeightForDrawing / 2.0, e1LengthForDrawing), e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point e1ArcCenter = Mathtom.RotationPoint(new Point(e1HeightForDrawing / 2.0, e3HeightForDrawing), e1RadiusInDegree, Mathtom.RotationMode.OnlyX);

            // Punkty charakterystyczne elementu E2
            Point e2Start = Mathtom.RotationPoint(new Point(-e2HeightForDrawing / 2.0, e2LengthForDrawing), e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            // Same construction as for E1, using E2's height, length and angle.
            Point e2Middle = Mathtom.RotationPoint(new Point(0.0, e2LengthForDrawing), e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point e2End = Mathtom.RotationPoint(new Point(e2HeightForDrawing / 2.0, e2LengthForDrawing), e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point e2ArcCenter = Mathtom.RotationPoint(new Point(e2HeightForDrawing / 2.0, e3HeightForDrawing), e2RadiusInDegree, Mathtom.RotationMode.OnlyX);

            // Punkty charakterystyczne elementu E3
            double e3X = e3LengthForDrawing - e1HeightForDrawing / 2.0;
            // E3 is not rotated. Its points lie on the vertical x = e3X from y = 0 to E3's height.
            // Example: an E3 length of 100 and an E1 height of 60 give e3X = 70.
            Point e3Start = new Point(e3X, 0.0);
            Point e3Middle = new Point(e3X, e3HeightForDrawing / 2.0);
            Point e3End = new Point(e3X, e3HeightForDrawing);

            // 2. Wymiary elementów
            text = visibleDimensionAsSymbol ? CommonStrings.h1Symbol : FormatDimension(e1Height, settings);
            // The text is either the symbol or the raw height formatted by FormatDimension.
            this.Visuals.Add(modelView.CreateDimensionLine(e1Start, e1End, offsetDimension, text, null));

            text = visibleDimensionAsSymbol ? CommonStrings.h2Symbol : FormatDimension(e2Height, settings);
            this.Visuals.Add(modelView.CreateDimensionLine(e2Start, e2End, offsetDimension, text, null));

            text = visibleDimensionAsSymbol ? CommonStrings.h3Symbol : FormatDimension(e3Height, settings);
            // The negative offset places E3's dimension line on the side opposite to those of E1
            // and E2.
            this.Visuals.Add(modelView.CreateDimensionLine(e3Start, e3End, -offsetDimension, text, null));

            // 3. Wymiary kątów
            double radiusArc = 40;
            // The displayed angle is 90 plus the member angle, converted to radians for
            // UnitsHelper. Example: 30 becomes 120 degrees, about 2.094 rad, and the arc below
            // spans 0 to 120 degrees with radius 40.
            text = visibleDimensionAsSymbol ? CommonStrings.Symbol_alfa1 : UnitsHelper.GetDisplay((90.0 + e1RadiusInDegree) * Math.PI / 180.0, (XElement)settings.AngleUnit).ToString();
            this.Visuals.Add(modelView.CreateDimensionArc(e1ArcCenter, radiusArc, 0.0, 90.0 + e1RadiusInDegree, text));

            text = visibleDimensionAsSymbol ? CommonStrings.Symbol_alfa2 : UnitsHelper.GetDisplay((90.0 + e2RadiusInDegree) * Math.PI / 180.0, (XElement)settings.AngleUnit).ToString();
            // Same as for E1, using E2's angle and arc centre.
            this.Visuals.Add(modelView.CreateDimensionArc(e2ArcCenter, radiusArc, 0.0, 90.0 + e2RadiusInDegree, text));

            // 4. Opisy elementów E1, E2, E3
            double labelOffsetY = 10;
            double labelOffsetX = 4;
            // Each label is set 4 units in from the member edge and 10 units back from its end,
            // then rotated with the member so it follows the member's direction.
            Point e1Label = Mathtom.RotationPoint(new Point(-e1HeightForDrawing / 2.0 + labelOffsetX, e1LengthForDrawing - labelOffsetY), e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            this.Visuals.Add(modelView.CreateRefText(CommonStrings.E1Symbol, e1Label, -50.0));

            Point e2Label = Mathtom.RotationPoint(new Point(e2HeightForDrawing / 2.0 - labelOffsetX, e2LengthForDrawing - labelOffsetY), e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            this.Visuals.Add(modelView.CreateRefText(CommonStrings.E2Symbol, e2Label, 60.0));

            Point e3Label = new Point(e3X - labelOffsetY, 10.0);
            // E3's label uses the overload with an extra point built 10 and 30 units from the
            // label position.
            this.Visuals.Add(modelView.CreateRefText(CommonStrings.E3Symbol, e3Label, new Point(e3Label.X + 10.0, e3Label.Y - 30.0), 25.0));

            // 5. Opis widoku
            this.Visuals.Add(modelView.CreateDescriptionView(new Point(-e1HeightForDrawing / 2.0 - 60.0, 88.0), 108, ViewerString.Opis_A));

            // 6. Wymiary pomocnicze złączy
            if (visibleDimensionForConnectors && drawConnector != Entity.DrawConnectorEnum.None && connectorPoints != null && connectorPoints.Count >= 6)
            {
                // The connector branch reads indices 0, 1, 3, 4 and 5, so it needs at least six
                // points.
                double extension = 20;
                // The points are read by fixed index. Points 0 and 1 give the two row heights,
                // point 3 the inner x, point 4 the bend x and point 5 the outer position.
                // Left-side points reuse the same values with x negated.
                double firstRowY = connectorPoints[0].Y;
                double secondRowY = connectorPoints[1].Y;
                double innerX = connectorPoints[3].X;
                double halfE1 = e1HeightForDrawing / 2.0;
                double outerX = connectorPoints[5].X;
                double outerY = connectorPoints[5].Y;
                double bendX = connectorPoints[4].X;
                double baseY = -0.28;

                // A31 and A41 are assigned in both branches and need no initial value. In value
                // mode only those two get text, and the other labels stay empty.
                string textA11 = string.Empty;
                string textA21 = string.Empty;
                string textA31;
                string textA41;
                string textA12 = string.Empty;
                string textA22 = string.Empty;
                string textA32 = string.Empty;
                string textA42 = string.Empty;

                if (visibleDimensionAsSymbol)
                {
                    textA11 = ViewerString.Symbol_a11;
                    textA21 = ViewerString.Symbol_a21;
                    textA31 = ViewerString.Symbol_a31;
                    textA41 = ViewerString.Symbol_a41;
                    textA12 = ViewerString.Symbol_a12;
                    textA22 = ViewerString.Symbol_a22;
                    textA32 = ViewerString.Symbol_a32;
                    textA42 = ViewerString.Symbol_a42;
                }
                else
                {
                    textA31 = FormatDimension(dimensionA31, settings);
                    textA41 = FormatDimension(dimensionA41, settings);
                }

                // Example: halfE1 30, innerX 15 and extension 20 give a vertical offset of 35. A
                // firstRowY of 40 gives a horizontal offset of 60.
                double offsetVertical = halfE1 - innerX + extension;
                double offsetHorizontal = firstRowY + extension;

                // The left-side chain is measured along x = -innerX: A11 between the rows and A31
                // from y = 0 to the first row.
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(-innerX, firstRowY), new Point(-innerX, secondRowY), offsetVertical, textA11, null, Models.IndicationLine.None, true));
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(-innerX, 0.0), new Point(-innerX, firstRowY), offsetVertical, textA31, null, Models.IndicationLine.None, false));
                // A41 labels both edge-to-bolt distances, left and right, while A21 spans the
                // bolts between -innerX and innerX on the first row.
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(-halfE1, firstRowY), new Point(-innerX, firstRowY), -offsetHorizontal, textA41, null, Models.IndicationLine.LeftLine, true));
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(-innerX, firstRowY), new Point(innerX, firstRowY), -offsetHorizontal, textA21, null, Models.IndicationLine.None, false));
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(innerX, firstRowY), new Point(halfE1, firstRowY), -offsetHorizontal, textA41, null, Models.IndicationLine.LeftLine, true));
                // On the right side, A12 runs from the outer point to the bend and A32 from the
                // member edge to the outer point.
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(outerX, firstRowY), new Point(bendX, outerY), -offsetVertical, textA12, null, Models.IndicationLine.None, true));
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(halfE1, baseY), new Point(outerX, firstRowY), -offsetVertical, textA32, null, Models.IndicationLine.None, false));

                double diagonal = 25;
                // Short diagonal legs leave the bend point: 7.5 units each way for A42 and 25 each
                // way, in the opposite direction, for A22.
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(bendX, outerY), new Point(bendX + 7.5, outerY - 7.5), offsetVertical, textA42, null, Models.IndicationLine.RightLine, true));
                this.Visuals.Add(modelView.CreateDimensionLine(new Point(bendX, outerY), new Point(bendX - diagonal, outerY + diagonal), -offsetVertical, textA22, null, Models.IndicationLine.None, false));
            }

            // 7. Złącza
            if (drawConnector != Entity.DrawConnectorEnum.None && this.connectorPoints != null)
            {
                // Each scaled point gets one bolt head with the scaled diameter. This step does
                // not need the six-point minimum required by the dimensions above.
                foreach (Point p in this.connectorPoints) this.Visuals.Add(modelView.CreateHeadBolt(diameterBoltForDrawing, p));
            }

            // 8. Siły N1, N2, N3
            if (visibleLoad)
            {
                // Arrows start at the member midpoints. N1 and N2 follow their members' directions
                // (90 plus the angle), and N3 uses angle 0.
                double lengthArrow = 25;
                this.Visuals.Add(modelView.CreateForceArrow(lengthArrow, e1Middle, 90.0 + e1RadiusInDegree, CommonStrings.ForceN1Symbol, false));
                this.Visuals.Add(modelView.CreateForceArrow(lengthArrow, e2Middle, 90.0 + e2RadiusInDegree, CommonStrings.ForceN2Symbol, false));
                this.Visuals.Add(modelView.CreateForceArrow(lengthArrow, e3Middle, 0.0, CommonStrings.ForceN3Symbol, false));
            }
        }

        /// <summary>
        /// Zwraca wartość wymiaru w milimetrach lub w jednostce przekroju z ustawień.
        /// </summary>
        private static string FormatDimension(double value, Settings settings)
        {
            // In millimetre mode the value is formatted with the PrecisionMM format string.
            // Otherwise it is converted through UnitsHelper using the section unit from the
            // settings.
            if (Entity.IsDimensionUnitInMM) return value.ToString(Entity.PrecisionMM);
            return UnitsHelper.GetDisplay(value, (XElement)settings.ElementSectionUnit).ToString();
        }
    }
}
