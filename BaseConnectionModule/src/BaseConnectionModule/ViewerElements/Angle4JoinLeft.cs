/*
 * Draws a left end view of an angle joint as a stack of bars with thickness dimensions, bolts,
 * reference labels and a caption, all added to the inherited Visuals collection. SetData stores
 * the raw sizes, scales them into drawing units and triggers RePaint; Updata also repaints from
 * the stored values. RePaint lays the bars out left to right with a running offset, and the bolts
 * and the caption are then placed from that accumulated total thickness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using BaseConnectionModule.ViewerElements;
using BaseConnectionModule.Resources;
using BaseConnectionModule.BusinessObjects;
using System.Runtime.CompilerServices;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.ViewerElements
{
    public class Angle4JoinLeft : Entity
    {
        double AngleE4Height = 0;

        double AngleE4Thickness = 0;

        double AngleE123Height = 0;

        double AngleE123Thickness = 0;

        double AngleE4Amount = 0;

        double AngleE123Amount = 0;

        /// <summary>
        /// Scaled sizes: the width fields come from the heights passed in and the height fields
        /// from the thicknesses, so they are the drawn bar length and bar thickness.
        /// </summary>
        double realWidthE4 = 0;

        /// <summary>
        /// When true, dimension and label texts show symbols instead of measured values.
        /// </summary>
        bool visibleDimensionAsSymbol;
        DrawConnectorEnum drawConnector;

        double realHeightE4 = 0;

        double realWidthE123 = 0;

        double realHeightE123 = 0;

        double realBoltDiameter = 0;

        double realBoltLength = 0;

        /// <summary>
        /// Connector points already multiplied by the same factor as the sizes; set only when a
        /// connector is drawn.
        /// </summary>
        List<Point> RenderingConnectorPoints;
        /// <summary>
        /// Switches the labels to the three-element symbol set.
        /// </summary>
        public bool isThreeElements = false;
        public double UnitViewScale { get; set; }

        /// <summary>
        /// Stores the inputs and redraws at once, so no separate repaint call is needed after it.
        /// When drawConnector is not None, _connectorPoints must be non-null because it is
        /// projected directly.
        /// </summary>
        public void SetData(double scaleCountainerFactor, double scaleFactor, double _e123Height, double _e123Thickness, double _e123Amount, double _e4Height, double _e4Thickness, double _E4Amount, bool _visibleDimensionAsSymbol, DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength, List<Point> _connectorPoints)
        {
            AngleE4Height = _e4Height;
            AngleE4Thickness = _e4Thickness;
            AngleE4Amount = _E4Amount;
            AngleE123Height = _e123Height;
            AngleE123Thickness = _e123Thickness;
            AngleE123Amount = _e123Amount;

            visibleDimensionAsSymbol = _visibleDimensionAsSymbol;

            drawConnector = _drawConnector;
            // Both factors are multiplied, e.g. container 2 and scale 0.5 give 1, so a height of
            // 100 draws as 100 units.
            double scaleMultipler = scaleCountainerFactor * scaleFactor;
            realWidthE4 = scaleMultipler * _e4Height;
            realHeightE4 = scaleMultipler * _e4Thickness;
            realWidthE123 = scaleMultipler * _e123Height;
            realHeightE123 = scaleMultipler * _e123Thickness;

            // With no connector the previous bolt sizes and points are left unchanged, but RePaint
            // does not draw them.
            if (drawConnector != DrawConnectorEnum.None)
            {
                realBoltDiameter = scaleMultipler * _boltDiameter;
                realBoltLength = scaleMultipler * _boltLength;
                RenderingConnectorPoints = _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
            }
            RePaint();
        }

        public override void Updata()
        {
            RePaint();
        }

        public void RePaint()
        {
            // Visuals is rebuilt from scratch, so repeated calls do not stack duplicate shapes.
            Visuals.Clear();

            double scale = 1;
            // Only ScaleX of a ScaleTransform is used; any other transform leaves the scale at 1.
            ScaleTransform scaleTransform = RenderTransform as ScaleTransform;
            if (scaleTransform != null)
                scale = scaleTransform.ScaleX;

            Models m = new Models(scale);
            // Vertical anchor used for the E123 bars and their labels, 100 units beyond half the
            // E4 bar length.
            double X = 100 + realWidthE4 / 2;

            double dimOfset = 0;

            bool needETwoPoint = false;

            Settings settings = new Settings();

            // Picks which piece each of up to three slots holds: with two E4 pieces the order is
            // E4, E123, E4; otherwise it is E123, E4, E123.
            for (int i = 1; i <= 3; i++)
            {
                switch (i)
                {
                    case 1:
                        needETwoPoint = AngleE4Amount == 2;
                        break;
                    case 2:
                        needETwoPoint = AngleE4Amount != 2;
                        break;
                    case 3:
                        needETwoPoint = AngleE4Amount == 2;
                        break;
                }

                // With one piece of each kind only two bars are drawn, e.g. E123 then E4, for a
                // total thickness of E123 plus E4.
                if (i == 3 && AngleE123Amount == 1 && AngleE4Amount == 1)
                    break;

                if (needETwoPoint)
                {
                    Visuals.Add(m.CreateLeftBar(realHeightE4, realWidthE4, 0, new Point(dimOfset, realWidthE4 / 2)));

                    String text;
                    if (visibleDimensionAsSymbol)
                    {
                        if (isThreeElements)
                            text = CommonStrings.Symbol_b3;
                        else
                            text = CommonStrings.Symbol_b4;
                    }
                    else if (IsDimensionUnitInMM)
                        text = AngleE4Thickness.ToString(PrecisionMM);
                    else
                        text = UnitsHelper.GetDisplay(AngleE4Thickness, settings.ElementSectionUnit).ToString();

                    Visuals.Add(m.CreateDimensionLine(new Point(dimOfset, 0), new Point(dimOfset + realHeightE4, 0), -20, text, null));

                    // Advances the running offset so the next bar and its dimension start at this
                    // bar's right edge.
                    dimOfset += realHeightE4;
                }
                else
                {
                    Visuals.Add(m.CreateLeftBar(realHeightE123, realWidthE4, X, new Point(dimOfset, realWidthE4 / 2)));

                    String text;
                    if (visibleDimensionAsSymbol)
                        text = ViewerString.Symbol_b1;
                    else if (IsDimensionUnitInMM)
                        text = AngleE123Thickness.ToString(PrecisionMM);
                    else
                        text = UnitsHelper.GetDisplay(AngleE123Thickness, settings.ElementSectionUnit).ToString();

                    Visuals.Add(m.CreateDimensionLine(new Point(dimOfset, 0), new Point(dimOfset + realHeightE123, 0), -20, text, null));

                    dimOfset += realHeightE123;
                }
            }

            // The points list is checked too, because it stays null until SetData has run with a
            // connector.
            if (drawConnector != DrawConnectorEnum.None && RenderingConnectorPoints != null)
            {
                foreach (Point rcp in RenderingConnectorPoints)
                {
                    // Each bolt spans the full stacked thickness in dimOfset and uses only the Y
                    // of its point.
                    Visuals.Add(m.CreateBolt(realBoltDiameter, realBoltLength, dimOfset, new Point(0, rcp.Y)));
                }
            }

            // Label positions depend on the stacking order chosen in the loop, so they branch on
            // the same E4 count.
            if (AngleE4Amount == 2)
            {
                String text;
                if (isThreeElements)
                    text = CommonStrings.E12Symbol;
                else
                    text = CommonStrings.E123Symbol;
                Visuals.Add(m.CreateRefText(text, new Point(4 + realHeightE4, X - 10), -40 - realHeightE4));

                if (isThreeElements)
                    text = CommonStrings.E3Symbol;
                else
                    text = CommonStrings.E4Symbol;
                Visuals.Add(m.CreateRefText(text, new Point(4, realWidthE4 / 2 - 4), -40));
            }
            else
            {
                String text;
                if (isThreeElements)
                    text = CommonStrings.E12Symbol;
                else
                    text = CommonStrings.E123Symbol;
                Visuals.Add(m.CreateRefText(text, new Point(4, X - 10), -40));

                if (isThreeElements)
                    text = CommonStrings.E3Symbol;
                else
                    text = CommonStrings.E4Symbol;
                Visuals.Add(m.CreateRefText(text, new Point(realHeightE123 + 4, realWidthE4 / 2 - 4), -40 - realHeightE123));

                if (AngleE123Amount == 2)
                {
                    // Marks the third bar, which sits after one E123 and one E4 thickness, with an
                    // empty text.
                    Visuals.Add(m.CreateRefText("", new Point(realHeightE123 + realHeightE4 + 4, X - 10), -(realHeightE123 + realHeightE4)));
                }
            }

            // Centers the caption over the total thickness, e.g. E4 amount 2 and E123 amount 1
            // give the middle of two E4 thicknesses plus one E123.
            Visuals.Add(m.CreateDescriptionEndView(new Point((AngleE123Amount * realHeightE123 + AngleE4Amount * realHeightE4) / 2, -10 - X - realWidthE4 / 2), ViewerString.Opis_AA));
        }
    }

}
