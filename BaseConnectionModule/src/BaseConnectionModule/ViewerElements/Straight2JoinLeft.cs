/*
 * Draws a joint preview from up to three rectangular bars: two or three layers of e1 and e2 side
 * by side, left to right. SetDate stores the real sizes, scales them to pixels and then calls
 * RePaint. RePaint rebuilds every visual from those stored fields: the bars with their thickness
 * dimensions, the reference labels, any connectors and the end-view caption. Updata calls RePaint
 * again without rescaling, so the pixel fields must already be set by SetDate.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public class Straight2JoinLeft : Entity
    {
        // Wymiary styków
        double e1Height;
        double e1Thickness;
        double e1Amount;
        double e2Height;
        double e2Thickness;
        double e2Amount;

        // Wyświetlanie wymiaru symbolicznie
        bool visibleDimensionAsSymbol;

        // Rysowanie łączników "Brak", "Śruby", "Gwoździe", "Wkręty"
        Entity.DrawConnectorEnum drawConnector;

        // Rozmiary styków w skali podglądu w pikselach
        double e1HeightInPixel;
        double e1ThicknessInPixel;
        double e2HeightInPixel;
        double e2ThicknessInPixel;

        /// <summary>
        /// Connector sizes and positions are in pixels and are only refreshed by SetDate when
        /// points are supplied and a connector type is chosen.
        /// </summary>
        double boltDiameterInPixel;
        double boltLengthInPixel;
        List<Point> connectorPoints;

        // Czy element e1 jest wyższy od elementu e2
        bool isE1Higher;

        /// <summary>
        /// Zmiana rozmiarów styków
        /// </summary>
        /// <param name="scaleCountainerFactor">Skala kontenera</param>
        /// <param name="scaleFactor">Skala nadawana przez użtkownika</param>
        /// <param name="_e1Height"></param>
        /// <param name="_e1Thickness"></param>
        /// <param name="_e1Amount"></param>
        /// <param name="_e2Height"></param>
        /// <param name="_e2Thickness"></param>
        /// <param name="_e2Amount"></param>
        /// <param name="_visibleDimensionAsSymbol"></param>
        /// <param name="_drawConnector"></param>
        /// <param name="_boltDiameter"></param>
        /// <param name="_boltLength"></param>
        /// <param name="_connectorPoints"></param>
        public void SetDate(double scaleCountainerFactor, double scaleFactor, double _e1Height, double _e1Thickness, double _e1Amount, double _e2Height, double _e2Thickness, double _e2Amount, bool _visibleDimensionAsSymbol, Entity.DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength, List<Point> _connectorPoints)
        {
            e1Height = _e1Height;
            e1Thickness = _e1Thickness;
            e1Amount = _e1Amount;
            e2Height = _e2Height;
            e2Thickness = _e2Thickness;
            e2Amount = _e2Amount;
            isE1Higher = e1Height > e2Height;
            visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            drawConnector = _drawConnector;

            // Both scales multiply together; for example a container scale of 0.5 and a user scale
            // of 2 give 1, so a 200 mm height becomes 200 px.
            double scaleMultipler = (scaleCountainerFactor * scaleFactor);
            e1HeightInPixel = scaleMultipler * _e1Height;
            e1ThicknessInPixel = scaleMultipler * _e1Thickness;
            e2HeightInPixel = scaleMultipler * _e2Height;
            e2ThicknessInPixel = scaleMultipler * _e2Thickness;

            if (_connectorPoints != null && drawConnector != DrawConnectorEnum.None)
            {
                boltDiameterInPixel = scaleMultipler * _boltDiameter;
                boltLengthInPixel = scaleMultipler * _boltLength;
                // Builds a new list of scaled copies, so the caller's list is not altered.
                connectorPoints = _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
            }

            RePaint();
        }

        /// <summary>
        /// Budowanie warstwy z elementami wizualnymi
        /// </summary>
        public void RePaint()
        {
            // Clears first, because each pass adds every visual again.
            Visuals.Clear();

            // Skala podglądu
            double offset = 1d;
            // With a ScaleTransform as the render transform, its ScaleX is passed to Models;
            // without one the factor stays 1.
            ScaleTransform scaleTransform = this.RenderTransform as ScaleTransform;
            if (scaleTransform != null)
                offset = scaleTransform.ScaleX;

            // Model wizualnych elementów
            Models model = new Models(offset);

            // Odległość pomiaru od krawędzi danego elementu
            double offsetDimension = 0d;

            // Połowa wysokości wyższego elementu
            double halfHeightMax = e1HeightInPixel > e2HeightInPixel ? e1HeightInPixel / 2 : e2HeightInPixel / 2;

            // Całkowita grubość połączenia
            double widthJoint = e1Amount * e1ThicknessInPixel + e2Amount * e2ThicknessInPixel;

            // Szerokość boku
            double xStart = 0;

            // Czy rysowany element jest elementem e1
            bool isE1 = false;

            // Rozmiary rysowanego elementu
            double elementHeight;
            double elementThickness;

            // Picks the bar order. When e2Amount is not 2 it runs e1, e2, e1; when e2Amount is 2
            // it runs e2, e1, e2. The third pass is skipped when both amounts are 1.
            for (int i = 1; i <= 3; i++)
            {
                switch (i)
                {
                    case 1:
                        isE1 = e2Amount != 2;
                        break;
                    case 2:
                        isE1 = e2Amount == 2;
                        break;
                    case 3:
                        isE1 = e2Amount != 2;
                        break;
                }

                // Połączenie tylko z dwóch elementów
                if (i == 3 && e2Amount == 1 && e1Amount == 1)
                    break;

                if (isE1)
                {
                    elementHeight = e1HeightInPixel;
                    elementThickness = e1ThicknessInPixel;
                }
                else
                {
                    elementHeight = e2HeightInPixel;
                    elementThickness = e2ThicknessInPixel;
                }

                // Each bar starts where the previous one ended. For example, with e1 at 40 px and
                // e2 at 60 px, the order e1, e2, e1 puts bars at x 0, 40 and 100.
                Visuals.Add(model.CreateLeftBar(elementThickness, elementHeight, 0d, new Point(xStart, 0d)));

                string text = string.Empty;

                // Wymiar symboliczny
                if (visibleDimensionAsSymbol == true)
                {
                    if (isE1)
                        text = ViewerString.Symbol_b1;
                    else
                        text = ViewerString.Symbol_b2;
                }
                // Wymiar
                else
                {
                    Settings settings = new Settings();
                    // The label shows the real thickness, not the pixel one.
                    double thickness = isE1 ? e1Thickness : e2Thickness;

                    // Pokaż w mm
                    if (Entity.IsDimensionUnitInMM == true) text = thickness.ToString(Entity.PrecisionMM);
                    // Pokaż w jednostce użytkownika
                    else text = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(thickness, settings.ElementSectionUnit).ToString();
                }

                Models.IndicationLine moveTextToSide;

                // The first bar never moves its text aside. Later bars let the model decide.
                if (i > 1)
                {
                    moveTextToSide = Models.IndicationLine.AutomaticDetection;
                }
                else
                {
                    moveTextToSide = Models.IndicationLine.None;
                }

                // In a three-layer joint the middle bar also keeps its text in place, so only the
                // third one may move.
                if (i == 2 && (e2Amount == 2 || e1Amount == 2))
                    moveTextToSide = Models.IndicationLine.None;

                // The offset lifts every dimension line to the same level. With heights of 200 px
                // and 120 px, halfHeightMax is 100. The taller bar's edge at -100 plus an offset
                // of -20, and the shorter bar's edge at -60 plus 60 - 100 - 20 = -60, both reach
                // -120.
                Visuals.Add(model.CreateDimensionLine(new Point(xStart, -elementHeight / 2), new Point(xStart + elementThickness, -elementHeight / 2), elementHeight / 2 - halfHeightMax - 20, text, null, moveTextToSide, true));

                // After the loop xStart holds the full joint width, and the bolt drawing uses that
                // width.
                xStart += elementThickness;
            }

            // Punkt wstawienia opisów
            Point labelPoint = new Point(widthJoint + 30, 15 + halfHeightMax + offsetDimension + 15);

            // Tworzenie tekstu informującego o elementach
            if (e1Amount == 1 && e2Amount == 1)
            {
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E1, new Point(e1ThicknessInPixel - 4, e1HeightInPixel / 2 - 4), labelPoint, 20));
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E2, new Point(e1ThicknessInPixel + e2ThicknessInPixel - 4, -e2HeightInPixel / 2 + 4), new Point(labelPoint.X, -labelPoint.Y + 10), 20));
            }
            else if (e1Amount == 2 && e2Amount == 1)
            {
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E1, new Point(e1ThicknessInPixel - 4, e1HeightInPixel / 2 - 4), new Point(e1ThicknessInPixel + e2ThicknessInPixel + e1ThicknessInPixel - 4, e1HeightInPixel / 2 - 4), labelPoint, 20));
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E2, new Point(e1ThicknessInPixel + e2ThicknessInPixel - 4, -e2HeightInPixel / 2 + 4), new Point(labelPoint.X, -labelPoint.Y + 10), 20));
            }
            else if (e1Amount == 1 && e2Amount == 2)
            {
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E1, new Point(e1ThicknessInPixel + e2ThicknessInPixel - 4, e1HeightInPixel / 2 - 4), labelPoint, 20));
                Visuals.Add(model.CreateRefText(ViewerString.Opis_E2, new Point(e2ThicknessInPixel - 4, -e2HeightInPixel / 2 + 4), new Point(2 * e2ThicknessInPixel + e1ThicknessInPixel - 4, -e2HeightInPixel / 2 + 4), new Point(labelPoint.X, -labelPoint.Y + 10), 20));
            }

            // Rysowanie łączników
            if (drawConnector != DrawConnectorEnum.None && connectorPoints != null)
            {
                // Only each point's Y is used; every connector starts at x 0.
                foreach (Point p in connectorPoints)
                    switch (drawConnector)
                    {
                        case DrawConnectorEnum.Bolt:
                            Visuals.Add(model.CreateBolt(boltDiameterInPixel, boltLengthInPixel, xStart, new Point(0, p.Y)));
                            break;
                        case DrawConnectorEnum.Nail:
                            Visuals.Add(model.CreateNail(boltDiameterInPixel, boltLengthInPixel, new Point(0, p.Y)));
                            break;
                        case DrawConnectorEnum.Screw:
                            Visuals.Add(model.CreateScrew(boltDiameterInPixel, boltLengthInPixel, new Point(0, p.Y)));
                            break;
                    }
            }

            // Centred over the joint's total width and placed 40 px beyond half the tallest
            // height.
            Visuals.Add(model.CreateDescriptionEndView(new Point((e2Amount * e2ThicknessInPixel + e1Amount * e1ThicknessInPixel) / 2, -40 - halfHeightMax - offsetDimension), ViewerString.Opis_AA));
        }

        /// <summary>
        /// Aktualizacja nowa (bez odświeżania);
        /// </summary>
        public override void Updata()
        {
            // Redraws from the stored pixel sizes, for example after the render transform changes.
            RePaint();
        }
    }
}
