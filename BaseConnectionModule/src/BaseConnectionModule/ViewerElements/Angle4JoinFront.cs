/*
 * Draws the front view of a four-leg angle joint as WPF visuals: the model outline, a dimension
 * line and angle arc for each leg, leg tags, a title, optional connector dimensions, bolt heads,
 * load arrows and a minimum-area line. SetData keeps each leg's raw size for label text and a copy
 * multiplied by both scale factors for geometry, then calls RePaint. RePaint clears Visuals and
 * rebuilds everything from those fields. SetDateAii only stores the connector flag and the eight
 * connector dimension values without redrawing, so it should run before SetData or be followed by
 * Updata. FormatLength and FormatAngle turn raw values into label text using the current unit
 * settings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using System.Collections.Generic;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.Resources;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Entity subclass whose state is the fields filled by SetData and SetDateAii; its whole
    /// drawing lives in the Visuals collection that RePaint rebuilds.
    /// </summary>
    public class Angle4JoinFront : Entity
    {
        #region Fields Data
        /// <summary>
        /// Both scale factors are stored as given, but only their product is used, and only inside
        /// SetData, so changing either one takes effect only through another SetData call.
        /// </summary>
        double scaleCountainerFactor;
        double scaleFactor;
        /// <summary>
        /// The ...HeightValue fields keep the unscaled leg sizes passed to SetData and feed only
        /// the label text. The ...Height and ...Length fields further down hold the scaled drawing
        /// sizes.
        /// </summary>
        double e1HeightValue;//bok L1
        /// <summary>
        /// Angles are kept in degrees and are never scaled; RePaint uses them both to place points
        /// and as label values.
        /// </summary>
        double e1RadiusInDegree;//kat między osią L1 i L2
        double e2HeightValue;//bok L2
        double e2RadiusInDegree;//kat między osią L2 i L3
        double e3HeightValue;//bok L3
        double e3RadiusInDegree;//kat między osią L3 i L4
        double e4HeightValue;//bok L4
        bool isInFrontE4; //ustawienie przed lub za bokiem L4
        bool isContinuousE4;//jeżeli za bokiem L4 jest taki sam, w przeciwnym razie zmniejszony
        bool visibleDimensionAsSymbol = false;//Tryb wyświetlania wymiarów (Symbole lub Wartości)
        bool visibleMinimumArea = false;
        /// <summary>
        /// Stored already multiplied by the scale product, so it is in the same drawing units as
        /// the leg lengths.
        /// </summary>
        double minimumAreaLocationZ = 0;
        bool visibleLoad = false;//Wyświetlanie strzałek oznaczających siły
        Entity.DrawConnectorEnum drawConnector = Entity.DrawConnectorEnum.None; //konstrukcja elementu z łącznikami udzech lub z obydwu linii
        /// <summary>
        /// Drawing-space sizes: each is the raw value times scaleCountainerFactor times
        /// scaleFactor, computed in SetData.
        /// </summary>
        double e1Height;//bok L1
        double e1Length;//bok L1
        double e2Height;//bok L2
        double e2Length;//bok L2
        double e3Height;//bok L3
        double e3Length;//bok L3
        double e4Height;//bok L4
        double e4Length;//bok L4
        /// <summary>
        /// Bolt size and connectorPoints are refreshed only when SetData gets a connector mode
        /// other than None. Otherwise they keep whatever an earlier call left, and connectorPoints
        /// stays null if no such call has happened.
        /// </summary>
        double boltDiameter = 0;
        double boltLength = 0;
        List<Point> connectorPoints;
        bool visibleDimensionForConnectors = false;//Wyświetlanie wymiarów dla łączników
        /// <summary>
        /// Raw connector dimension values set by SetDateAii; they are formatted for labels and
        /// never scaled.
        /// </summary>
        double a11;
        double a21;
        double a31;
        double a41;
        double a12;
        double a22;
        double a32;
        double a42;
        string descriptionText;
        #endregion Fields Data

        #region Methods
        /// <summary>
        /// Override method AbsractModel Entity
        /// </summary>
        public override void Updata()
        {
            // Redraws from the stored fields only and does not recompute scaled sizes, so it picks
            // up changes made through SetDateAii or to the render transform.
            this.RePaint();
        }

        /// <summary>
        /// Stores the connector-dimension flag and values without repainting. SetData also writes
        /// visibleDimensionForConnectors, so whichever of the two runs last decides the flag.
        /// </summary>
        public void SetDateAii(bool visibleDimensionForConnectors,
            double a11, double a21, double a31, double a41, double a12, double a22, double a32, double a42)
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
        /// Set new value for class members and refresxh
        /// </summary>
        /// <param name="scaleCountainerFactor">scateCountiner</param>
        /// <param name="scaleFactor">scateFicdted</param>
        public void SetData(double scaleCountainerFactor, double scaleFactor, 
            double _e1Height, double _e1Length, double _e1RadiusInDegree,
            double _e2Height, double _e2Length, double _e2RadiusInDegree,
            double _e3Height, double _e3Length, double _e3RadiusInDegree,
            double _e4Height, double _e4Length,
            bool _isInFrontE4, bool _isContinuousE4, 
            bool _visibleDimensionAsSymbol, bool _visibleDimensionForConnectors, bool _visibleMinimumArea, 
            double _minimumAreaLocationZ, 
            Entity.DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength,
            List<Point> _connectorPoints, bool _visibleLoad)
        {
            this.scaleCountainerFactor = scaleCountainerFactor;
            this.scaleFactor = scaleFactor;
            // Raw values are kept for the label text, and the angles are stored unchanged.
            this.e1HeightValue = _e1Height;
            this.e1RadiusInDegree = _e1RadiusInDegree;
            this.e2HeightValue = _e2Height;
            this.e2RadiusInDegree = _e2RadiusInDegree;
            this.e3HeightValue = _e3Height;
            this.e3RadiusInDegree = _e3RadiusInDegree;
            this.e4HeightValue = _e4Height;
            this.isInFrontE4 = _isInFrontE4;
            this.isContinuousE4 = _isContinuousE4;
            this.visibleMinimumArea = _visibleMinimumArea;
            this.visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this.visibleDimensionForConnectors = _visibleDimensionForConnectors;
            this.visibleLoad = _visibleLoad;

            this.drawConnector = _drawConnector;
            // Worked example: scaleCountainerFactor 0.8 and scaleFactor 0.5 give 0.4, so an
            // _e1Height of 200 is stored as e1HeightValue 200 for the label and as e1Height 80 for
            // the geometry.
            double scaleMultipler = scaleCountainerFactor * scaleFactor;

            this.minimumAreaLocationZ = scaleMultipler * _minimumAreaLocationZ;

            this.e1Height = scaleMultipler * _e1Height;
            this.e1Length = scaleMultipler * _e1Length;
            this.e2Height = scaleMultipler * _e2Height;
            this.e2Length = scaleMultipler * _e2Length;
            this.e3Height = scaleMultipler * _e3Height;
            this.e3Length = scaleMultipler * _e3Length;
            this.e4Height = scaleMultipler * _e4Height;
            this.e4Length = scaleMultipler * _e4Length;

            // _connectorPoints is read only in this branch and must not be null here, because
            // Select on a null source throws ArgumentNullException.
            if (this.drawConnector != Entity.DrawConnectorEnum.None)
            {
                this.boltDiameter = scaleMultipler * _boltDiameter;
                this.boltLength = scaleMultipler * _boltLength;
                // A new list of new points is built, so later changes to the caller's list do not
                // reach the drawing.
                this.connectorPoints = new List<Point>(_connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)));
            }
            // Repainting last makes the view match every field set above.
            this.RePaint();
        }

        /// <summary>
        /// Maluj 
        /// </summary>
        public void RePaint()
        {
            // Each repaint starts from an empty Visuals collection, so every element below is
            // rebuilt rather than added a second time.
            this.Visuals.Clear();

            double scale = 1;
            // Only a plain ScaleTransform is read, and only its ScaleX. Any other transform, or
            // none, leaves scale at 1 when Models is built.
            ScaleTransform scaleTransform = this.RenderTransform as ScaleTransform;
            if (scaleTransform != null)
                scale = scaleTransform.ScaleX;

            Models displayElement = new Models(scale);

            // A fresh Settings instance on each repaint supplies the unit choices that
            // FormatLength and FormatAngle use.
            Settings settings = new Settings();

            #region display model element
            // The outline is drawn at the origin, and all later points are placed in the same
            // coordinates around it.
            Visuals.Add(displayElement.CreateAngle4JoinFrontView(this.e1Height, this.e1Length, this.e1RadiusInDegree,
                this.e2Height, this.e2Length, this.e2RadiusInDegree,
                this.e3Height, this.e3Length, this.e3RadiusInDegree,
                this.e4Height, this.e4Length,
                this.isInFrontE4, new Point(0, 0), this.isContinuousE4));
            #endregion

            // Leg dimension lines sit 50 away instead of 20 when load arrows are drawn at the same
            // leg ends.
            double dimensionOffset = this.visibleLoad ? 50 : 20;

            #region display E1, E2, E3, E4 lenght
            #region display E1 length section
            // The two ends span the leg width at its full length, from -e1Height/2 to +e1Height/2.
            // They are placed through Mathtom.RotationPoint with the leg's angle, so the dimension
            // follows the inclined leg.
            Point beginSection1 = Mathtom.RotationPoint(new Point(-this.e1Height / 2, this.e1Length), this.e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point endSection1 = Mathtom.RotationPoint(new Point(this.e1Height / 2, this.e1Length), this.e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            // Symbol mode shows the h1 symbol. Otherwise the label is the unscaled e1HeightValue,
            // so the drawing scale never changes the printed number.
            string A1Sting = (visibleDimensionAsSymbol) ? CommonStrings.h1Symbol : FormatLength(this.e1HeightValue, settings);
            Visuals.Add(displayElement.CreateDimensionLine(beginSection1, endSection1, dimensionOffset, A1Sting, null));
            #endregion

            #region display E2 length section
            Point beginSection2 = Mathtom.RotationPoint(new Point(-this.e2Height / 2, this.e2Length), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point endSection2 = Mathtom.RotationPoint(new Point(this.e2Height / 2, this.e2Length), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            string A2Sting = (visibleDimensionAsSymbol) ? CommonStrings.h2Symbol : FormatLength(this.e2HeightValue, settings);
            Visuals.Add(displayElement.CreateDimensionLine(beginSection2, endSection2, dimensionOffset, A2Sting, null));
            #endregion

            #region display E3 length section
            Point beginSection3 = Mathtom.RotationPoint(new Point(-this.e3Height / 2, this.e3Length), this.e3RadiusInDegree, Mathtom.RotationMode.BothXY);
            Point endSection3 = Mathtom.RotationPoint(new Point(this.e3Height / 2, this.e3Length), this.e3RadiusInDegree, Mathtom.RotationMode.BothXY);
            string A3Sting = (visibleDimensionAsSymbol) ? CommonStrings.h3Symbol : FormatLength(this.e3HeightValue, settings);
            Visuals.Add(displayElement.CreateDimensionLine(beginSection3, endSection3, dimensionOffset, A3Sting, null));
            #endregion

            #region display E4 length section
            // Leg E4 is drawn without an angle: its dimension is a vertical line at x =
            // e4Length/2, from y = e4Height down to 0.
            Point beginSection4 = new Point(this.e4Length / 2, this.e4Height);
            Point endSection4 = new Point(this.e4Length / 2, 0);
            string A4Sting = (visibleDimensionAsSymbol) ? CommonStrings.h4Symbol : FormatLength(this.e4HeightValue, settings);
            Visuals.Add(displayElement.CreateDimensionLine(beginSection4, endSection4, dimensionOffset, A4Sting, null));
            #endregion
            #endregion

            #region Arc display
            // The first arc is centred at the left edge of leg E1 at height e4Height, placed with
            // OnlyX mode, and has radius 40.
            Point arcCenter = Mathtom.RotationPoint(new Point(-this.e1Height / 2, this.e4Height), this.e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
            // The label is 180 - (90 + e1), which equals 90 - e1. For e1RadiusInDegree 30 it reads
            // 60 degrees, expressed in the chosen angle unit.
            string arcText = (visibleDimensionAsSymbol) ? CommonStrings.Symbol_alfa1 :
                FormatAngle(180 - (90 + this.e1RadiusInDegree), settings);
            Visuals.Add(
                displayElement.CreateDimensionArc(arcCenter, 40, 90 + e1RadiusInDegree, 90 - e1RadiusInDegree, arcText));

            arcCenter = Mathtom.RotationPoint(new Point(this.e2Height / 2, this.e4Height), this.e2RadiusInDegree, Mathtom.RotationMode.OnlyX);
            // Legs E2 and E3 show 90 plus their angle, and their arcs run from 0 to that value.
            // For e2RadiusInDegree 20 the label is 110 degrees.
            arcText = (visibleDimensionAsSymbol) ? CommonStrings.Symbol_alfa2 : FormatAngle(90 + this.e2RadiusInDegree, settings);
            Visuals.Add(
                displayElement.CreateDimensionArc(arcCenter, 40, 0, 90 + e2RadiusInDegree, arcText));

            arcCenter = Mathtom.RotationPoint(new Point(this.e3Height / 2, this.e4Height), this.e3RadiusInDegree, Mathtom.RotationMode.OnlyX);
            arcText = (visibleDimensionAsSymbol) ? CommonStrings.Symbol_alfa3 : FormatAngle(90 + this.e3RadiusInDegree, settings);
            Visuals.Add(
                displayElement.CreateDimensionArc(arcCenter, 40, 0, 90 + e3RadiusInDegree, arcText));
            #endregion

            #region display E1, E2, E3, E4 refference
            // Each leg tag is anchored slightly inside its leg, 4 in from the edge and 10 below
            // the given height, then placed with that leg's angle.
            Point E1Vertex = Mathtom.RotationPoint(new Point(-this.e1Height / 2 + 4, this.e2Length - 10), this.e1RadiusInDegree, Mathtom.RotationMode.BothXY);
            Visuals.Add(displayElement.CreateRefText(CommonStrings.E1Symbol, E1Vertex, -60));

            Point E2Vertex = Mathtom.RotationPoint(new Point(-this.e2Height / 2 + 4, this.e2Length - 10), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
            Visuals.Add(displayElement.CreateRefText(CommonStrings.E2Symbol, E2Vertex, -50));

            Point E3Vertex = Mathtom.RotationPoint(new Point(this.e3Height / 2 - 4, this.e2Length - 10), this.e3RadiusInDegree, Mathtom.RotationMode.BothXY);
            Visuals.Add(displayElement.CreateRefText(CommonStrings.E3Symbol, E3Vertex, 60));

            // E4's tag uses the overload that takes an explicit second point, offset by +10 in X
            // and -30 in Y from the anchor.
            Point E4Vertex = new Point(this.e4Length / 2 - 10, 10);
            Visuals.Add(displayElement.CreateRefText(CommonStrings.E4Symbol, E4Vertex, new Point(E4Vertex.X + 10, E4Vertex.Y - 30), 25));
            #endregion

            #region display angle headtitle text
            // The title is placed to the left of leg E1, 20 beyond its scaled length.
            Visuals.Add(displayElement.CreateDescriptionView(new Point(-this.e1Length - 20, 88), 108, ViewerString.Opis_A));
            #endregion

            #region display AII dimension text
            // If any condition fails, only the connector dimensions are skipped; the bolt heads
            // further down have their own, looser check.
            if (this.visibleDimensionForConnectors == true
                && this.drawConnector != Entity.DrawConnectorEnum.None
                && this.connectorPoints != null
                && this.connectorPoints.Count >= 9)
            {
                double connectorDimensionOffset = 20;
                // Indexing reaches connectorPoints[8], so this block needs at least nine connector
                // points.
                double point2Y = this.connectorPoints[2].Y;
                double point3Y = this.connectorPoints[3].Y;
                double lowerY = 10;
                double point4Y = this.connectorPoints[4].Y;
                double point0Y = this.connectorPoints[0].Y;
                double point5X = this.connectorPoints[5].X;
                double halfE2Height = this.e2Height / 2;
                double point8X = this.connectorPoints[8].X;
                double point7X = this.connectorPoints[7].X;
                // The hook values shape the slanted segments. Multiplied by hookRatio they give
                // offsets of about 10.90 in X and 9.15 in Y from point 7; unmultiplied, 25.35 and
                // 21.27 give the opposite hook segment.
                double hookHeight = 21.27;
                double hookWidth = 25.35;
                double hookRatio = 0.43;

                // All labels start empty so every one has a value in both modes.
                string A11TEXT = string.Empty;
                string A21TEXT = string.Empty;
                string A31TEXT = string.Empty;
                string A41TEXT = string.Empty;
                string A12TEXT = string.Empty;
                string A22TEXT = string.Empty;
                string A32TEXT = string.Empty;
                string A42TEXT = string.Empty;
                string A13TEXT = string.Empty;
                string A23TEXT = string.Empty;
                string A33TEXT = string.Empty;
                string A43TEXT = string.Empty;

                // Symbol mode gives each of the twelve labels its own symbol.
                if (visibleDimensionAsSymbol)
                {
                    A11TEXT = ViewerString.Symbol_a11;
                    A21TEXT = ViewerString.Symbol_a21;
                    A31TEXT = ViewerString.Symbol_a31;
                    A41TEXT = ViewerString.Symbol_a41;
                    A12TEXT = ViewerString.Symbol_a12;
                    A22TEXT = ViewerString.Symbol_a22;
                    A32TEXT = ViewerString.Symbol_a32;
                    A42TEXT = ViewerString.Symbol_a42;
                    A13TEXT = ViewerString.Symbol_a13;
                    A23TEXT = ViewerString.Symbol_a23;
                    A33TEXT = ViewerString.Symbol_a33;
                    A43TEXT = ViewerString.Symbol_a43;
                }
                else
                {
                    // Value mode formats the eight raw values and reuses a11, a21, a31 and a41 for
                    // the right-hand copies, so the mirrored side always prints the same numbers
                    // as the left.
                    A31TEXT = FormatLength(this.a31, settings);
                    A41TEXT = FormatLength(this.a41, settings);
                    A32TEXT = FormatLength(this.a32, settings);
                    A42TEXT = FormatLength(this.a42, settings);
                    A12TEXT = FormatLength(this.a12, settings);
                    A11TEXT = FormatLength(this.a11, settings);
                    A21TEXT = FormatLength(this.a21, settings);
                    A22TEXT = FormatLength(this.a22, settings);
                    A13TEXT = A11TEXT;
                    A23TEXT = A21TEXT;
                    A33TEXT = A31TEXT;
                    A43TEXT = A41TEXT;
                }

                // Left-side dimensions use negated X from the connector points. The sign of the
                // offset decides which side of each line its text is placed on.
                double A11TextVerticalPosition = 8 + connectorDimensionOffset;
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-point7X, point0Y),
                    new Point(-point8X, point2Y), -A11TextVerticalPosition, A11TEXT, null, Models.IndicationLine.None, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-point8X, point2Y),
                    new Point(-halfE2Height, lowerY), -A11TextVerticalPosition, A31TEXT, null, Models.IndicationLine.None, false));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-point7X - hookWidth * hookRatio, point0Y - hookHeight * hookRatio),
                    new Point(-point7X, point0Y), A11TextVerticalPosition, A41TEXT, null, Models.IndicationLine.LeftLine, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-point7X, point0Y),
                    new Point(-point7X + hookWidth, point0Y + hookHeight), A11TextVerticalPosition, A21TEXT, null, Models.IndicationLine.None, false));

                // The width row lies at connector point 3's height and is split into edge, middle
                // and edge parts. Both edge parts show a42, and the text is offset by point3Y +
                // 20.
                double A21TextVerticalPosition = point3Y + connectorDimensionOffset;
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-halfE2Height, point3Y),
                    new Point(-point5X, point3Y), -A21TextVerticalPosition, A42TEXT, null, Models.IndicationLine.LeftLine, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(-point5X, point3Y),
                    new Point(point5X, point3Y), -A21TextVerticalPosition, A22TEXT, null, Models.IndicationLine.None, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point5X, point3Y),
                    new Point(halfE2Height, point3Y), -A21TextVerticalPosition, A42TEXT, null, Models.IndicationLine.RightLine, true));

                // The vertical pair at x = point5X runs from 0 up to point 3, then on to point 4,
                // with a fixed text offset of 15.
                double A31TextVerticalPosition = connectorDimensionOffset - 5;
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point5X, 0),
                    new Point(point5X, point3Y), -A31TextVerticalPosition, A32TEXT, null, Models.IndicationLine.None, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point5X, point3Y),
                    new Point(point5X, point4Y), -A31TextVerticalPosition, A12TEXT, null, Models.IndicationLine.RightLine, true));

                // These four mirror the first four left-side lines by using positive X. They pair
                // a13 with a11, a33 with a31, a43 with a41 and a23 with a21.
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point8X, point2Y),
                    new Point(point7X, point0Y), -A11TextVerticalPosition, A13TEXT, null, Models.IndicationLine.None, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(halfE2Height, lowerY),
                    new Point(point8X, point2Y), -A11TextVerticalPosition, A33TEXT, null, Models.IndicationLine.None, false));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point7X + hookWidth * hookRatio, point0Y - hookHeight * hookRatio),
                    new Point(point7X, point0Y), -A11TextVerticalPosition, A43TEXT, null, Models.IndicationLine.RightLine, true));
                Visuals.Add(displayElement.CreateDimensionLine(new Point(point7X, point0Y),
                    new Point(point7X - hookWidth, point0Y + hookHeight), -A11TextVerticalPosition, A23TEXT, null, Models.IndicationLine.None, false));
            }
            #endregion

            #region display connector bolts
            // Bolt heads need only a connector mode and a non-null list, not the nine-point
            // minimum or the dimension flag. One head is drawn per point at the scaled bolt
            // diameter.
            if (this.drawConnector != Entity.DrawConnectorEnum.None && this.connectorPoints != null)
            {
                foreach (var hole in this.connectorPoints)
                {
                    Visuals.Add(displayElement.CreateHeadBolt(this.boltDiameter, hole));
                }
            }
            #endregion

            #region display loads
            // Each inclined leg gets an arrow at the centre of its end, pointing at 90 plus its
            // angle. Leg E4 gets a left arrow at 180 and a right arrow at 0, both at half its
            // height. All arrows have length 25.
            if (this.visibleLoad == true)
            {
                double lengthArrow = 25;

                Point e1LoadPoint = Mathtom.RotationPoint(new Point(0, this.e1Length), this.e1RadiusInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(displayElement.CreateForceArrow(lengthArrow, e1LoadPoint, 90 + this.e1RadiusInDegree, CommonStrings.ForceN1Symbol, false));

                Point e2LoadPoint = Mathtom.RotationPoint(new Point(0, this.e2Length), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(displayElement.CreateForceArrow(lengthArrow, e2LoadPoint, 90 + this.e2RadiusInDegree, CommonStrings.ForceN2Symbol, false));

                Point e3LoadPoint = Mathtom.RotationPoint(new Point(0, this.e3Length), this.e3RadiusInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(displayElement.CreateForceArrow(lengthArrow, e3LoadPoint, 90 + this.e3RadiusInDegree, CommonStrings.ForceN3Symbol, false));

                Point e4LeftLoadPoint = new Point(-this.e4Length / 2, this.e4Height / 2);
                Visuals.Add(displayElement.CreateForceArrow(lengthArrow, e4LeftLoadPoint, 180, CommonStrings.ForceN5Symbol, false));

                Point e4RightLoadPoint = new Point(this.e4Length / 2, this.e4Height / 2);
                Visuals.Add(displayElement.CreateForceArrow(lengthArrow, e4RightLoadPoint, 0, CommonStrings.ForceN4Symbol, false));
            }
            #endregion

            #region display MID if boolean flag is visible
            if (this.visibleMinimumArea == true)
            {
                // The minimum-area line spans leg E2's width at the scaled minimumAreaLocationZ
                // and is placed with E2's angle.
                Point beginMinimumArea = Mathtom.RotationPoint(new Point(-this.e2Height / 2, this.minimumAreaLocationZ), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                Point endMinimumArea = Mathtom.RotationPoint(new Point(this.e2Height / 2, this.minimumAreaLocationZ), this.e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                Visuals.Add(displayElement.CreateBlueLine(beginMinimumArea, endMinimumArea));
            }
            #endregion
        }

        private static string FormatLength(double value, Settings settings)
        {
            // In millimetre mode the raw value is formatted with the PrecisionMM format string;
            // otherwise UnitsHelper converts it to ElementSectionUnit. Callers pass unscaled
            // values, so labels show real sizes.
            return Entity.IsDimensionUnitInMM ? value.ToString(Entity.PrecisionMM) :
                UnitsHelper.GetDisplay(value, settings.ElementSectionUnit).ToString();
        }

        private static string FormatAngle(double angleInDegree, Settings settings)
        {
            // Degrees are converted to radians before the call to UnitsHelper, so 90 is passed as
            // about 1.5708 and then displayed in the chosen AngleUnit.
            return UnitsHelper.GetDisplay(angleInDegree * Math.PI / 180, settings.AngleUnit).ToString();
        }

        #endregion Methods
    }
}
