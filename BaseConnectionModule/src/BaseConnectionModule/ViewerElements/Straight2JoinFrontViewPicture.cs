/*
 * Draws the front view of two elements joined in a straight overlap, with optional dimensions,
 * labels, connector heads and load arrows. SetDate keeps the raw measurements for dimension text
 * and stores copies multiplied by the container and zoom factors for geometry, then calls RePaint.
 * RePaint clears Visuals and rebuilds every shape from those stored fields, so it draws all-zero
 * geometry until SetDate has run once. Updata only forwards to RePaint, and ExternalRectEntity
 * always hands back a fresh empty rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Class provides front view picture of a straight joint of two elements.
    /// </summary>
    public class Straight2JoinFrontViewPicture : Entity
    {

        #region Fields

        // Dimension
        private double _e12Length, _e1Height, _e2Height;
        /// <summary>
        /// _isInFrontElement1 is passed straight to the bar model, _visibleDimensionAsSymbol
        /// chooses symbolic over numeric dimension text, and _visibleMinimumArea switches the
        /// minimum area marker on.
        /// </summary>
        private bool _isInFrontElement1, _visibleDimensionAsSymbol, _visibleMinimumArea;
        /// <summary>
        /// Unlike the dimension fields above, this location is stored already multiplied by the
        /// scale factors, in drawing units.
        /// </summary>
        private double _minimumAreaLocationX;
        private bool _visibleLoad;
        private Entity.DrawConnectorEnum _drawConnector;

        // Model
        double _e12LengthForModel, _e1Length, _e1HeightForModel, _e2Length, _e2HeightForModel;

        // Connector
        double _boltDiameter, _boltLength;
        /// <summary>
        /// Holds scaled copies of the caller's points; when SetDate skips the connector block, the
        /// list and bolt sizes from an earlier call stay in place.
        /// </summary>
        List<Point> _connectorPoints;

        #endregion

        #region Methods 

        /// <summary>
        /// Method sets measurement values for drawing.
        /// </summary>
        public void SetDate(
            // Scale factors
            double scaleCountainerFactor, double scaleFactor,

            // Dimension
            double _e12Length, double _e1Length, double _e1Height, double _e2Length, double _e2Height, bool _isInFrontElement1,
            bool _visibleDimensionAsSymbol,
            bool _visibleMinimumArea,
            double _minimumAreaLocationX,
            Entity.DrawConnectorEnum _drawConnector,

            // Connectors
            double _boltDiameter, double _boltLength, List<Point> _connectorPoints,
            bool _visibleLoad)
        {
            // From input
            this._e12Length = _e12Length;
            // The unscaled values are kept so that the dimension text shows real measurements
            // rather than drawing units.
            this._e1Height = _e1Height;
            this._e2Height = _e2Height;
            this._isInFrontElement1 = _isInFrontElement1;
            this._visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this._visibleMinimumArea = _visibleMinimumArea;
            this._visibleLoad = _visibleLoad;
            this._drawConnector = _drawConnector;

            // Scale multipler is the multiplication of factors from container and zoom
            double scaleMultipler = (scaleCountainerFactor) * (scaleFactor);
            // For example, a container factor of 0.5 and a zoom of 2 give a multiplier of 1, so an
            // E12 length of 100 stays 100 in the drawing.
            this._e12LengthForModel = scaleMultipler * _e12Length;
            this._e1Length = scaleMultipler * _e1Length;
            this._e1HeightForModel = scaleMultipler * _e1Height;
            this._e2Length = scaleMultipler * _e2Length;
            this._e2HeightForModel = scaleMultipler * _e2Height;
            this._minimumAreaLocationX = scaleMultipler * _minimumAreaLocationX;

            // Scale connectors
            if (_connectorPoints != null && _drawConnector != Entity.DrawConnectorEnum.None)
			{
                this._boltDiameter = scaleMultipler * _boltDiameter;
                this._boltLength = scaleMultipler * _boltLength;
                // Select with ToList builds a new list of scaled Point values, so the stored
                // points are not the caller's list object.
                this._connectorPoints = _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
			}

            // Paint
            RePaint();
		}

        /// <summary>
        /// Method executes repaint all drawings. Before, method ensures to cleaning everything. 
        /// </summary>
        public void RePaint()
		{
            // Clearing first keeps repeated calls from stacking duplicate shapes.
            Visuals.Clear();

            // Scale of the view
            double scale = 1;
            // The view's own ScaleX is handed to Models; without a ScaleTransform the scale stays
            // 1.
            ScaleTransform scaleTransform = RenderTransform as ScaleTransform;
            if (scaleTransform != null)
                scale = scaleTransform.ScaleX;
            Models model = new Models(scale);

            // Proper calculation
            Point insertPoint = new Point();
            // The origin sits at the centre of the overlap, which spans -e12/2 to e12/2. E1 ends
            // at the overlap's right edge and reaches left by its length; E2 starts at the
            // overlap's left edge and reaches right. With e12 100, e1 300 and e2 250, E1 runs from
            // -250 to 50 and E2 from -50 to 200, and both are centred on y 0.
            double leftE1X = -_e1Length + _e12LengthForModel / 2;
            double minusHalfE12Length = -_e12LengthForModel / 2;
            double halfE12Length = _e12LengthForModel / 2;
            double rightE2X = -_e12LengthForModel / 2 + _e2Length;
            double halfE2Height = _e2HeightForModel / 2;
            double halfE1Height = _e1HeightForModel / 2;
            double minusHalfE2Height = -halfE2Height;
            double minusHalfE1Height = -halfE1Height;

            // Points
            Point bottomLeftE1 = new Point(leftE1X, minusHalfE1Height);
            Point bottomRightE1 = new Point(halfE12Length, minusHalfE1Height);
            Point topRightE1 = new Point(halfE12Length, halfE1Height);
            Point topLeftE1 = new Point(leftE1X, halfE1Height);
            Point topMiddleE1 = new Point(0, halfE1Height);
            Point middleLeftE1 = new Point(leftE1X, 0);
            // Mixes E2's left x with E1's bottom y, so the E12 dimension can sit on E1's edge when
            // E2 is taller.
            Point bottomLeftE2AtE1 = new Point(minusHalfE12Length, minusHalfE1Height);
            Point bottomLeftE2 = new Point(minusHalfE12Length, minusHalfE2Height);
            Point bottomRightE2 = new Point(rightE2X, minusHalfE2Height);
            Point topRightE2 = new Point(rightE2X, halfE2Height);
            Point topRightE1AtE2 = new Point(halfE12Length, halfE2Height);
            Point bottomRightE1AtE2 = new Point(halfE12Length, minusHalfE2Height);

            // Add objects to Visuals and show
            Visuals.Add(model.CreateStraight2JoinFrontBar(_e1Length, _e1HeightForModel, _e2HeightForModel, _e2Length, _e12LengthForModel, _isInFrontElement1, insertPoint));

            // Dimension positions depend on which element is higher
            bool isE1Higher = halfE1Height - halfE2Height > 0;
            Point startE12Dimension = bottomLeftE2;
            Point endE12Dimension = bottomRightE1AtE2;
            // The offset grows with the height difference. With E1 height 200 and E2 height 120,
            // the bottoms differ by 40, so offsetE12 is -60 and offsetE2Length is -80.
            double offsetE12 = -Math.Abs(minusHalfE1Height - minusHalfE2Height) - 20;
            double offsetE1Length = 20;
            double offsetE2Length = offsetE12 - 20;
            if (!isE1Higher)
            {
                // When E2 is at least as tall, the E12 dimension runs along E1's bottom edge
                // instead. E1's length offset grows with the height difference: heights 120 and
                // 200 give 100 - 60 + 20 = 60.
                startE12Dimension = bottomLeftE2AtE1;
                endE12Dimension = bottomRightE1;
                offsetE1Length = halfE2Height - halfE1Height + 20;
                offsetE2Length = -40;
            }

            // The numeric branch draws only three dimensions (E12 and both heights); the symbolic
            // branch below also draws both element lengths.
            if (!_visibleDimensionAsSymbol)
            {
                Settings settings = new Settings();
				string dimText;
				// Outside millimetre mode, UnitsHelper converts the value to the unit chosen in
				// Settings; in millimetre mode, the value is formatted with PrecisionMM.
				if (!IsDimensionUnitInMM)
				{
                    // The overlap length uses BookmarkLengthUnit, while the two heights below use
                    // ElementSectionUnit.
                    dimText = (UnitsHelper.GetDisplay(this._e12Length, settings.BookmarkLengthUnit)).ToString();
				}
				else
                    dimText = this._e12Length.ToString(PrecisionMM);
                Visuals.Add(model.CreateDimensionLine(startE12Dimension, endE12Dimension, offsetE12, dimText, null));
				if (!IsDimensionUnitInMM)
				{
                    dimText = (UnitsHelper.GetDisplay(this._e2Height, settings.ElementSectionUnit)).ToString();
				}
				else
                    dimText = this._e2Height.ToString(PrecisionMM);
                // The E2 height sits at E2's right end and the E1 height at E1's left end, with
                // offsets of opposite sign.
                Visuals.Add(model.CreateDimensionLine(bottomRightE2, topRightE2, -20, dimText, null));
				if (!IsDimensionUnitInMM)
				{
                    dimText = (UnitsHelper.GetDisplay(this._e1Height, settings.ElementSectionUnit)).ToString();
				}
				else
                    dimText = this._e1Height.ToString(PrecisionMM);
                Visuals.Add(model.CreateDimensionLine(bottomLeftE1, topLeftE1, 20, dimText, null));
			}
			else
			{
                // Passes name and unit keys in place of values, with the same positions as the
                // numeric branch for E12 and both heights.
                Visuals.Add(model.CreateDimensionLine(startE12Dimension, endE12Dimension, offsetE12, "Dim.E12Length", "Dim.E12LengthUnit"));
                // The length offsets come from the higher-element choice above, and the
                // IndicationLine argument picks the side that is marked.
                Visuals.Add(model.CreateDimensionLine(bottomLeftE2, bottomRightE2, offsetE2Length, "Dim.E2Length", "Dim.E2LengthUnit", Models.IndicationLine.RightLine));
                Visuals.Add(model.CreateDimensionLine(topLeftE1, topRightE1, offsetE1Length, "Dim.E1Length", "Dim.E1LengthUnit", Models.IndicationLine.LeftLine));
                Visuals.Add(model.CreateDimensionLine(bottomRightE2, topRightE2, -20, "Dim.E2Height", "Dim.E2HeightUnit"));
                Visuals.Add(model.CreateDimensionLine(bottomLeftE1, topLeftE1, 20, "Dim.E1Height", "Dim.E1HeightUnit"));
			}

            // Element labels
            Visuals.Add(model.CreateRefText("Label.E1", new Point(topMiddleE1.X - 5, topMiddleE1.Y - 5), new Point(topMiddleE1.X - 30, topMiddleE1.Y + 40), -50));
            Visuals.Add(model.CreateRefText("Label.E2", new Point(topRightE1AtE2.X + 5, topRightE1AtE2.Y - 5), new Point(topRightE1.X + 30, topRightE1.Y + 40), 60));

            // Min area
            if (_visibleMinimumArea)
                Visuals.Add(model.CreateDescriptionView(new Point(_minimumAreaLocationX, middleLeftE1.Y), _e1HeightForModel / 2 + 30, "Label.MinA"));

            // Connectors
            if (_drawConnector != Entity.DrawConnectorEnum.None && _connectorPoints != null)
            {
                // The scaled bolt diameter sets the head size for every connector kind.
                foreach (Point connectorPoint in _connectorPoints)
                {
                    // Only Screw, Nail and Bolt draw anything; any other value adds nothing for
                    // that point.
                    switch (_drawConnector)
                    {
                        case Entity.DrawConnectorEnum.Screw:
                            Visuals.Add(model.CreateHeadScrew(_boltDiameter, connectorPoint));
                            break;
                        case Entity.DrawConnectorEnum.Nail:
                            Visuals.Add(model.CreateHeadNail(_boltDiameter, connectorPoint));
                            break;
                        case Entity.DrawConnectorEnum.Bolt:
                            Visuals.Add(model.CreateHeadBolt(_boltDiameter, connectorPoint));
                            break;
                    }
                }
            }

            // Visible load
            if(_visibleLoad)
            {
                // The arrows and the moment symbol are all anchored at the origin, the centre of
                // the overlap, at angles 0 and 90.
                Visuals.Add(model.CreateForceArrow(40, new Point(0, 0), 0, "Label.McR.R", false));
                Visuals.Add(model.CreateForceArrow(40, new Point(), 90, "Label.MoR.N", false));
                Visuals.Add(model.CreateMomentArrow(new Point(), 15, 120, 200, false, "Label.M"));
			}
		}

        /// <summary>
        /// Overidden method provides the same functionality as RePaint method.
        /// </summary>
        public override void Updata()
        {             
            // Redraws from the stored fields without rescaling them; new scale factors arrive only
            // through SetDate.
            RePaint();
		}

        /// <summary>
        /// Overidden property from Entity to rectangle.
		/// </summary>
		public override RectEntity ExternalRectEntity
        {
            get
            {
                // A new default RectEntity is returned on every read, and the setter ignores any
                // value assigned to it.
                return new RectEntity();
            }
            set
            {
            }
        }

        #endregion
    }
}
