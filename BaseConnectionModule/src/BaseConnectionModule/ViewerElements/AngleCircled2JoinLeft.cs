/*
 * Draws a left end view of a joint made of stacked bars of two kinds, e1 and e2, with thickness
 * dimensions, reference labels and optional bolts. SetData keeps the raw sizes for dimension text,
 * stores scaled copies for geometry, then calls RePaint; Updata also calls RePaint. RePaint clears
 * Visuals and rebuilds them from the stored fields, so SetData must run before a repaint shows
 * anything useful. The scale passed to the drawing helpers comes from the element's
 * RenderTransform when it is a ScaleTransform.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters.Units;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace BaseConnectionModule.ViewerElements
{
    public class AngleCircled2JoinLeft : Entity
    {
        /// <summary>
        /// Unscaled sizes and counts as passed to SetData; the thicknesses feed the dimension text
        /// and the counts choose the stacking order.
        /// </summary>
        private double _e2Height = 0;
        private double _e2Thickness = 0;
        private double _e2Amount = 0;
        private double _e1Height = 0;
        private double _e1Thickness = 0;
        private double _e1Amount = 0;
        private bool _visibleDimensionAsSymbol = false;
        private DrawConnectorEnum _drawConnector = DrawConnectorEnum.None;
        /// <summary>
        /// Scaled copies used only for geometry, each equal to the raw value times
        /// scaleCountainerFactor times scaleFactor.
        /// </summary>
        private double e2Height = 0;
        private double e2Thickness = 0;
        private double e1Height = 0;
        private double _e1HeightLine = 0;
        private double e1Thickness = 0;
        private double _offsetCenterEHeight = 0;
        private double _boltDiameter = 0;
        private double _boltLength = 0;
        /// <summary>
        /// Already scaled connector points; null until SetData runs with a connector type other
        /// than None, which RePaint checks before drawing bolts.
        /// </summary>
        private List<Point> connectorPoints;
        private double _unitViewScale;
        public double UnitViewScale { get => _unitViewScale; set { _unitViewScale = value; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void SetData(double scaleCountainerFactor, double scaleFactor, double _e1Height, double _e1HeightLine, double _e1Thickness, double _e1Amount, double _e2Height, double _e2Thickness, double _e2Amount, double _offsetCenterEHeight,
            bool _visibleDimensionAsSymbol, DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength, List<Point> _connectorPoints)
        {
            this._e2Height = _e2Height;
            this._e2Thickness = _e2Thickness;
            this._e2Amount = _e2Amount;
            this._e1Height = _e1Height;
            this._e1Thickness = _e1Thickness;
            this._e1Amount = _e1Amount;

            this._visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this._drawConnector = _drawConnector;


            // Example: factors 2 and 3 give 6, so an e2 thickness of 10 is drawn 60 wide while its
            // dimension text still reads 10.
            double scaleMultipler = scaleCountainerFactor * scaleFactor;
            e2Height = scaleMultipler * _e2Height;
            e2Thickness = scaleMultipler * _e2Thickness;
            e1Height = scaleMultipler * _e1Height;

            this._e1HeightLine = scaleMultipler * _e1HeightLine;
            this.e1Thickness = scaleMultipler * _e1Thickness;
            this._offsetCenterEHeight = scaleMultipler * _offsetCenterEHeight;

            // Bolt sizes and points are rescaled only when a connector is drawn; otherwise the
            // earlier values stay and RePaint skips the bolts.
            if (_drawConnector != DrawConnectorEnum.None)
            {
                this._boltDiameter = scaleMultipler * _boltDiameter;
                this._boltLength = scaleMultipler * _boltLength;
                this.connectorPoints = _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
            }
            RePaint();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
public override void Updata()
        {
            RePaint();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
public void RePaint()
        {
            Visuals.Clear();

            // The element's own horizontal scale is handed to Models; without a ScaleTransform, 1
            // is used.
            ScaleTransform scale = this.RenderTransform as ScaleTransform;
            double scaleMultipler = 1;
            if (scale != null)
            {
                scaleMultipler = scale.ScaleX;
            }


            Models model = new Models(scaleMultipler);

            double middleHeight = e1Height / 2 + _offsetCenterEHeight;
            string dimensionLeftText;
            // Every dimension line shares this baseline, derived from the scaled heights.
            double posY = -e2Height + e1Height / 2;
            double insertPositionWidthLeft = 0;
            int i = 1;
            bool visibleLinesLeftAndRefertLines = i == 3;
            Settings settings = new Settings();

            string dimensionG;

            // Up to three bars are stacked left to right. When e2Amount is 2 the order is e2, e1,
            // e2; otherwise it is e1, e2, e1.
            for (i = 1; i <= 3; i++)
            {
                int typeInsert = i;
                switch (typeInsert)
                {
                    case 1:
                        visibleLinesLeftAndRefertLines = this._e2Amount == 2;
                        break;
                    case 2:
                        visibleLinesLeftAndRefertLines = this._e2Amount != 2;
                        break;
                    case 3:
                        visibleLinesLeftAndRefertLines = this._e2Amount == 2;
                        break;
                }
                // With one of each, stopping here leaves only e1 then e2, and
                // insertPositionWidthLeft ends at their summed width.
                if (i == 3 && this._e1Amount == 1 && this._e2Amount == 1)
                {
                    break;
                }
                if (visibleLinesLeftAndRefertLines)
                {
                    // The bar goes at the current x offset and its dimension spans exactly its
                    // scaled thickness; advancing the offset afterwards keeps the next bar flush
                    // against it.
                    Visuals.Add(model.CreateLeftBarSimple(e2Thickness, e2Height, -e2Height + e1Height / 2 + _offsetCenterEHeight, new Point(insertPositionWidthLeft, 0), true));
                    if (_visibleDimensionAsSymbol)
                    {
                        dimensionLeftText = ViewerString.Symbol_b2;
                    }
                    else
                    {
                        // Shows the raw thickness, formatted with PrecisionMM in millimetres or
                        // converted to the section unit from settings.
                        dimensionLeftText = Entity.IsDimensionUnitInMM ? this._e2Thickness.ToString(Entity.PrecisionMM) : UnitsHelper.GetDisplay(_e2Thickness, settings.ElementSectionUnit).ToString();
                    }
                    Visuals.Add(model.CreateDimensionLine(new Point(insertPositionWidthLeft, posY), new Point(insertPositionWidthLeft + e2Thickness, posY), -20, dimensionLeftText, null));
                    insertPositionWidthLeft += e2Thickness;
                }
                else
                {
                    // An e1 bar adds two shapes: the bar placed about the offset centre height and
                    // a zero-height one placed at _e1HeightLine.
                    Visuals.Add(model.CreateLeftBarSimple(e1Thickness, e1Height, -e1Height / 2 + _offsetCenterEHeight, new Point(insertPositionWidthLeft, 0), false));
                    Visuals.Add(model.CreateLeftBarSimple(e1Thickness, 0, _e1HeightLine, new Point(insertPositionWidthLeft, 0), false));
                    if (_visibleDimensionAsSymbol)
                    {
                        dimensionG = ViewerString.Symbol_b1;
                    }
                    else
                    {
                        dimensionG = Entity.IsDimensionUnitInMM ? this._e1Thickness.ToString(Entity.PrecisionMM) : UnitsHelper.GetDisplay(_e1Thickness, settings.ElementSectionUnit).ToString();
                    }
                    Visuals.Add(model.CreateDimensionLine(new Point(insertPositionWidthLeft, posY), new Point(insertPositionWidthLeft + e1Thickness, posY), -20, dimensionG, null));
                    insertPositionWidthLeft += e1Thickness;
                }
            }

            if (this._drawConnector != DrawConnectorEnum.None && connectorPoints != null)
            {
                foreach (var item in connectorPoints)
                {
                    // Only points at or left of x = 0 get a bolt, drawn at x 0 with the point's
                    // own y; the total stacked width is passed in as well.
                    if (item.X <= 0)
                    {
                        Visuals.Add(model.CreateBolt(this._boltDiameter, this._boltLength, insertPositionWidthLeft, new Point(0, item.Y)));
                    }
                }
            }

            // Labels follow the stacking order so each sits over its first bar; with e2 first, the
            // E1 label shifts right by e2Thickness and its leader grows by the same amount.
            if (this._e2Amount == 2)
            {
                Visuals.Add(model.CreateRefText(CommonStrings.E1Symbol, new Point(4 + e2Thickness, middleHeight - 4), -40 - e2Thickness));
                Visuals.Add(model.CreateRefText(CommonStrings.E2Symbol, new Point(4, middleHeight - 22), -40));
            }
            else
            {
                Visuals.Add(model.CreateRefText(CommonStrings.E1Symbol, new Point(4, middleHeight - 4), -40));
                Visuals.Add(model.CreateRefText(CommonStrings.E2Symbol, new Point(e1Thickness + 4, middleHeight - 22), -40 - e1Thickness));
                if (this._e1Amount == 2)
                {
                    // A label with empty text placed after the first two bars when e1 appears
                    // twice.
                    Visuals.Add(model.CreateRefText("", new Point(e1Thickness + e2Thickness + 2, middleHeight - 4), -(e1Thickness + e2Thickness)));
                }
            }
            // Centres the caption over the width implied by the counts, e.g. e1Amount 2 at 60 and
            // e2Amount 1 at 40 gives (120 + 40) / 2 = 80.
            Visuals.Add(model.CreateDescriptionEndView(new Point((this._e1Amount * e1Thickness + this._e2Amount * e2Thickness) / 2, -middleHeight - 16), ViewerString.Opis_AA));
        }
    }
}
