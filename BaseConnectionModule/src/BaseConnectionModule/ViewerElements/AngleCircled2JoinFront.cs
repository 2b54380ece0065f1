/*
 * Builds a scaled 2D drawing of two bars joined at an angle, with dimension lines, labels, an
 * angle arc and, depending on flags, a connector circle with bolt heads, load arrows and a
 * minimum-area line. SetData stores raw sizes, multiplies them by the container and scale factors
 * into the *Scl fields, then calls RePaint. RePaint clears Visuals and rebuilds everything from
 * those fields. Points on the first bar's side are rotated by _rotationInDegree with Mathtom and
 * then quarter-turned by _rotationPoint. SetDateAii only stores values, so a RePaint or Updata is
 * needed afterwards; a later SetData call overwrites its connector-dimension flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Keeps the last values it was given and redraws from them alone, so RePaint can run again at
    /// any time, for example after a render-scale change.
    /// </summary>
    public class AngleCircled2JoinFront : Entity
    {
        #region Private fields
        /// <summary>
        /// Multiplied by _scaleFactor in SetData to give the factor applied to every *Scl field.
        /// </summary>
        private double _scaleCountainerFactor;
        private double _scaleFactor;
        /// <summary>
        /// Raw, unscaled heights; they are used only for label text, while geometry uses the *Scl
        /// copies.
        /// </summary>
        private double _e1Height;
        private double _e2Height;
        /// <summary>
        /// Raw radius: used for the radius label and as the "&gt; 0" test for drawing the connector
        /// circle; its scaled copy is _a1RadiusScl.
        /// </summary>
        private double _radius;
        private double _a11;
        private double _a21;
        private double _a31;
        private double _a41;
        private double _a12;
        private double _a22;
        private double _a32;
        private double _a42;
        private bool _isInFrontE2;
        private bool _isContinuousE2;
        private Entity.DrawConnectorEnum _drawConnector;
        /// <summary>
        /// These three are rescaled only when connectors are drawn; otherwise they keep whatever an
        /// earlier SetData call left.
        /// </summary>
        private double _boltDiameter;
        private double _boltLength;
        private System.Collections.Generic.List<System.Windows.Point> _connectorPoints;
        private bool _visibleDimensionForConnectors;
        private bool _visibleMinimumArea;
        private bool _visibleDimensionAsSymbol;
        private bool _visibleLoad;
        /// <summary>
        /// Each *Scl value is the raw value times scaleContainerFactor * scaleFactor, e.g. 0.5 * 2
        /// = 1, so an e1Height of 200 stays 200.
        /// </summary>
        private double _minimumAreaLocationZScl;
        private double _e2HeightScl;
        private double _e2LengthScl;
        private double _e1HeightScl;
        private double _e1LengthScl;
        private double _a1RadiusScl;
        private double _rotationAllConnectorsInRad;
        /// <summary>
        /// Rotation applied to the first bar's points; the second bar's dimension and label points
        /// are only quarter-turned.
        /// </summary>
        private double _rotationInDegree;
        private string _columnText;
        #endregion

        #region Update
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Updata()
        {
            RePaint();
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDateAii(bool visibleDimensionForConnectors, double a11, double a21, double a31, double a41, double a12, double a22, double a32, double a42)
        {
            this._visibleDimensionForConnectors = visibleDimensionForConnectors;
            this._a11 = a11;
            this._a21 = a21;
            this._a31 = a31;
            this._a41 = a41;
            this._a12 = a12;
            this._a22 = a22;
            this._a32 = a32;
            this._a42 = a42;
        }

        #region SetData
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetData(double scaleCountainerFactor, double scaleFactor, double _e1Height, double _e1Length, double _e2Height, double _e2Length, double _rotationInDegree, double _radius, bool _isInFrontE2, bool _isContinuousE2, bool _visibleDimensionAsSymbol, bool _visibleDimensionForConnectors, bool _visibleMinimumArea, double _minimumAreaLocationZ, Entity.DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength, System.Collections.Generic.List<System.Windows.Point> _connectorPoints, bool _visibleLoad, double rotationAllConnectorsInRad)
        {
            _scaleCountainerFactor = scaleCountainerFactor;
            _scaleFactor = scaleFactor;
            this._e2Height = _e2Height;
            this._e1Height = _e1Height;
            this._rotationInDegree = _rotationInDegree;
            this._radius = _radius;
            this._isInFrontE2 = _isInFrontE2;
            this._isContinuousE2 = _isContinuousE2;
            this._visibleMinimumArea = _visibleMinimumArea;
            this._visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this._visibleDimensionForConnectors = _visibleDimensionForConnectors;
            this._visibleLoad = _visibleLoad;
            this._drawConnector = _drawConnector;

            // Example: container factor 0.5, scale factor 4 gives 2, so an e2Length of 150 becomes
            // 300 drawing units.
            double scaleMultipler = scaleCountainerFactor * scaleFactor;
            this._minimumAreaLocationZScl = scaleMultipler * _minimumAreaLocationZ;
            this._e2HeightScl = scaleMultipler * _e2Height;
            this._e2LengthScl = scaleMultipler * _e2Length;
            this._e1HeightScl = scaleMultipler * _e1Height;
            this._e1LengthScl = scaleMultipler * _e1Length;
            this._a1RadiusScl = scaleMultipler * this._radius;
            // With DrawConnectorEnum.None the connector list is not touched; when connectors are
            // drawn, the list must be non-null, since Select throws on a null source.
            if (this._drawConnector != Entity.DrawConnectorEnum.None)
            {
                this._boltDiameter = scaleMultipler * _boltDiameter;
                this._boltLength = scaleMultipler * _boltLength;
                // Builds a new list of scaled points, so later changes to the caller's list are
                // not seen here.
                this._connectorPoints = _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
            }
            this._rotationAllConnectorsInRad = rotationAllConnectorsInRad;

            RePaint();
        }
        #endregion

        #region Repaint
        #region private helpers
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _rotationPoint(ref Point point)
        {
            point = new Point(point.Y, -point.X);
        }
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RePaint()
        {
            //other
            double offsetDirection = -1;
            double scale = 1;

            // Clearing first makes each repaint replace the drawing instead of adding a second
            // copy.
            Visuals.Clear();
            // The render scale is read only when RenderTransform is a ScaleTransform; otherwise
            // Models gets 1.
            ScaleTransform scaleCountainer = this.RenderTransform as ScaleTransform;
            if (scaleCountainer != null)
                scale = scaleCountainer.ScaleX;

            // create model
            Models m = new Models(scale);

            //insert point
            Point ip = new Point(0, 0);
            Settings settings = new Settings();

            DrawingVisual bar = m.CreateAngleCircle2JoinFrontBar(_e1HeightScl, _e1LengthScl, _e2HeightScl, _e2LengthScl,
                                                    _isInFrontE2, _isContinuousE2, ip, _rotationInDegree);
            // The bar is built in unturned coordinates and turned here as a visual transform,
            // while every annotation point below is turned by hand.
            bar.Transform = new RotateTransform(90);
            Visuals.Add(bar);

            // Dimension lines sit further out (60 instead of 20) when load arrows are also drawn.
            double offsetDimension = _visibleLoad ? 60 : 20;

            #region Dimensions for 1 profile
            // Dimension across the first bar's height at its far end; with e1HeightScl 100,
            // e1LengthScl 300 and e2HeightScl 80 the ends start at (-50, 260) and (50, 260) before
            // both rotations.
            Point startPointOfDimension = new Point(-_e1HeightScl / 2, _e1LengthScl - _e2HeightScl / 2);
            startPointOfDimension = Mathtom.RotationPoint(startPointOfDimension, _rotationInDegree, Mathtom.RotationMode.BothXY);
            _rotationPoint(ref startPointOfDimension);
            Point endPointOFDimension = new Point(_e1HeightScl / 2, _e1LengthScl - _e2HeightScl / 2);
            endPointOFDimension = Mathtom.RotationPoint(endPointOFDimension, _rotationInDegree, Mathtom.RotationMode.BothXY);
            _rotationPoint(ref endPointOFDimension);

            string textDimension;
            if (_visibleDimensionAsSymbol)
                textDimension = CommonStrings.h1Symbol;
            else
                textDimension = Entity.IsDimensionUnitInMM ? _e1Height.ToString(PrecisionMM) :
                    UnitsHelper.GetDisplay(_e1Height, settings.ElementSectionUnit).ToString();
            Visuals.Add(m.CreateDimensionLine(endPointOFDimension, startPointOfDimension, offsetDirection * offsetDimension, textDimension, null));
            #endregion

            #region Dimensions for 2 profile
            // The second bar's height dimension sits at x = e2Length - e1Height/2 and is not
            // rotated by _rotationInDegree.
            endPointOFDimension = new Point(_e2LengthScl - _e1HeightScl / 2, _e2HeightScl / 2);
            _rotationPoint(ref endPointOFDimension);
            startPointOfDimension = new Point(_e2LengthScl - _e1HeightScl / 2, -_e2HeightScl / 2);
            _rotationPoint(ref startPointOfDimension);

            if (_visibleDimensionAsSymbol)
                textDimension = CommonStrings.h2Symbol;
            else
                textDimension = Entity.IsDimensionUnitInMM ? _e2Height.ToString(PrecisionMM) :
                    UnitsHelper.GetDisplay(_e2Height, settings.ElementSectionUnit).ToString();
            Visuals.Add(m.CreateDimensionLine(startPointOfDimension, endPointOFDimension, offsetDirection * offsetDimension, textDimension, null));
            #endregion

            #region Angle Description
            // The arc centre is the inner corner (e1H/2, e2H/2), rotated with RotationMode.OnlyX
            // before the quarter turn.
            Point centerArcPoint = new Point(_e1HeightScl / 2, _e2HeightScl / 2);
            centerArcPoint = Mathtom.RotationPoint(centerArcPoint, _rotationInDegree, Mathtom.RotationMode.OnlyX);
            _rotationPoint(ref centerArcPoint);
            // The angle is converted to radians before display; a rotation of 30 gives 120
            // degrees, about 2.094 rad.
            string textMoment = _visibleDimensionAsSymbol ? string.Format(CommonStrings.MomentMy1Symbol) :
                UnitsHelper.GetDisplay((90 + _rotationInDegree) * Math.PI / 180, settings.AngleUnit).ToString();
            Visuals.Add(m.CreateDimensionArc(centerArcPoint,
                                              40, -90, 90 + _rotationInDegree, textMoment, true));
            #endregion

            #region Description
            //description e2
            Point descriptionPosition = new Point(_e2LengthScl - _e1HeightScl / 2 - 20,
                -_e2HeightScl / 2 + 4);
            _rotationPoint(ref descriptionPosition);
            Visuals.Add(m.CreateDescriptionView(descriptionPosition, -34, CommonStrings.E2Symbol));

            //description e1
            descriptionPosition = new Point(-_e1HeightScl / 2 + 4, _e1LengthScl - _e2HeightScl / 2 - 10);
            descriptionPosition = Mathtom.RotationPoint(descriptionPosition, _rotationInDegree, Mathtom.RotationMode.BothXY);
            _rotationPoint(ref descriptionPosition);
            Visuals.Add(m.CreateRefText(CommonStrings.E1Symbol, descriptionPosition, 60));

            // This label position is used unrotated, with no quarter turn.
            descriptionPosition = new Point(-_e2HeightScl / 2 - 34, (_e1HeightScl - _e2LengthScl) / 2 + 5);
            Visuals.Add(m.CreateDescriptionView(descriptionPosition, _e2LengthScl / 2 + 5, ViewerString.Opis_A));
            #endregion

            #region Dimensions for connectors
            if (_visibleDimensionForConnectors)
            {
                // The arc is drawn only when the flag is set, connectors are drawn, at least one
                // point exists and symbol mode is on.
                if (_drawConnector != Entity.DrawConnectorEnum.None && _connectorPoints != null && _connectorPoints.Count > 0
                    && _visibleDimensionAsSymbol)
                {
                    // The label value is the radius times _scaleFactor alone, without the
                    // container factor.
                    var text = _visibleDimensionAsSymbol ? string.Format(CommonStrings.Symbol_SingleForceN, (_radius * _scaleFactor).ToString(PrecisionMM)) :
                        UnitsHelper.GetDisplay((90 + _rotationInDegree) * Math.PI / 180, settings.AngleUnit).ToString();
                    Visuals.Add(m.CreateDimensionArc(new Point(), _e2HeightScl * 0.7 + 10, 50.0, 40.0, text, false));
                }
            }
            #endregion

            #region Bolts dimensions on connectors
            // Both a connector type and a positive radius are needed; the circle is centred on the
            // origin.
            if (_drawConnector != Entity.DrawConnectorEnum.None && _radius > 0)
            {
                Visuals.Add(m.CreateCircle(_a1RadiusScl, new Point(), true));
                textDimension = _visibleDimensionAsSymbol ? ViewerString.Symbol_DiameterR :
                    UnitsHelper.GetDisplay(_radius, settings.ElementSectionUnit).ToString();
                // Dividing by 1.414 (about the square root of 2) gives the 45-degree point on the
                // circle: radius 100 gives (-70.7, 70.7).
                double radiusOffset = _a1RadiusScl / 1.414;
                // Example: e2HeightScl 80 and radiusOffset 70.7 give 40 - 70.7 + 30 = -0.7, which
                // is then negated.
                double textOffset = _e2HeightScl / 2 - radiusOffset + 30;
                Visuals.Add(m.CreateRefText(textDimension,
                             new Point(),
                             new Point(-radiusOffset, radiusOffset), -textOffset));

                #region boltconnectors
                // Bolt heads use the stored scaled points as they are, without either rotation.
                if (_connectorPoints != null)
                    if (_connectorPoints.Count > 0)
                        foreach (Point connectorPoint in _connectorPoints)
                            Visuals.Add(m.CreateHeadBolt(_boltDiameter, connectorPoint));
                #endregion
            }
            #endregion

            #region Load
            if (_visibleLoad)
            {
                double lengthArrow = 25;
                // Load point at the second bar's end on its axis; its two arrows point at -90 and
                // 180 and do not follow _rotationInDegree.
                Point forceArrowPoint = new Point(_e2LengthScl - _e1HeightScl / 2, 0);
                _rotationPoint(ref forceArrowPoint);
                Visuals.Add(m.CreateForceArrow(lengthArrow, forceArrowPoint, -90,
                    CommonStrings.ForceN2Symbol, false));
                Visuals.Add(m.CreateForceArrow(lengthArrow, forceArrowPoint, 180,
                    CommonStrings.ForceVz2Symbol, false));

                // Load point at the first bar's end; its arrows and moment add _rotationInDegree
                // so they turn with that bar.
                forceArrowPoint = new Point(0, _e1LengthScl - _e2HeightScl / 2);
                forceArrowPoint = Mathtom.RotationPoint(forceArrowPoint, _rotationInDegree, Mathtom.RotationMode.BothXY);
                _rotationPoint(ref forceArrowPoint);

                #region Forces
                Visuals.Add(m.CreateForceArrow(lengthArrow, forceArrowPoint, 0 + _rotationInDegree,
                    CommonStrings.ForceN1Symbol, false));
                Visuals.Add(m.CreateForceArrow(lengthArrow, forceArrowPoint, -90 + _rotationInDegree,
                    CommonStrings.ForceVz1Symbol, false));
                #endregion

                #region Moment
                // Moment arrow of radius 15 around the same load point, starting at 150 plus the
                // rotation.
                Visuals.Add(m.CreateMomentArrow(forceArrowPoint, 15.0, 150 + _rotationInDegree, 180, false, CommonStrings.MomentMy1Symbol));
                #endregion
            }
            #endregion

            #region Sketch
            if (_visibleMinimumArea)
            {
                Point bluelinePoint1, bluelinePoint2;
                // The minimum-area line spans the first bar's full height at the scaled location
                // along its length, rotated like the other first-bar points.
                bluelinePoint1 = new Point(-_e1HeightScl / 2, _minimumAreaLocationZScl);
                bluelinePoint1 = Mathtom.RotationPoint(bluelinePoint1, _rotationInDegree, Mathtom.RotationMode.BothXY);
                _rotationPoint(ref bluelinePoint1);
                bluelinePoint2 = new Point(_e1HeightScl / 2, _minimumAreaLocationZScl);
                // Like the other points, the minimum-area line ends are passed through
                // _rotationPoint, so they follow the quarter turn.
                bluelinePoint2 = Mathtom.RotationPoint(bluelinePoint2, _rotationInDegree, Mathtom.RotationMode.BothXY);
                _rotationPoint(ref bluelinePoint2);
                Visuals.Add(m.CreateBlueLine(bluelinePoint1, bluelinePoint2));
            }
            #endregion
        }
        #endregion
    }
}
