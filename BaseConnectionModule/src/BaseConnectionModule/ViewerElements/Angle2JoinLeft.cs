/*
 * Draws a cross-section view of a connection as a row of side-by-side bars, with thickness
 * dimensions, optional bolts, reference labels and a caption. SetData stores the raw sizes, scales
 * the drawing sizes by the two scale factors and calls RePaint. Updata also calls RePaint. RePaint
 * rebuilds every visual from the stored fields, so SetData must run before the drawing means
 * anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Поперечное сечение на элементе подсоединённого со смещением относительно линии первого элемента.
    /// </summary>
    public class Angle2JoinLeft : Entity
    {
        /// <summary>
        /// Unscaled source values: the thicknesses feed the dimension text, and the amounts
        /// (compared with 1 and 2) choose the bar order and the labels.
        /// </summary>
        private double e2Height;
        private double e2Thickness;
        private double e2Amount;
        private double e1Height;
        private double e1Thickness;
        private double e1Amount;
        private bool visibleDimensionAsSymbol;
        #region boltData
        private DrawConnectorEnum drawConnector;
        private double boltDiameter;
        private double boltLength;
        private List<Point> connectorPoints; 
        #endregion

        #region Height
        /// <summary>
        /// Scaled copies of the raw sizes, already multiplied in SetData and used only for
        /// geometry.
        /// </summary>
        private double height2;
        private double thickness2;
        private double height1;
        private double thickness1;
        #endregion

        private double unitViewScale;

        public double UnitViewScale
        {
            get { return unitViewScale; }
            set { unitViewScale = value; }
        }

        /// <summary>
        /// Устанавливает данные для объекта перед его отрисовкой.
        /// </summary>
        /// <param name="scaleCountainerFactor">Коэффициент масштабирования Corner в зависимости от типа рамки</param>
        /// <param name="scaleFactor">Коэффициент масштабирования Corner в зависимости от значения выбранного масштаба пользователем</param>        
        /// <param name="_e1Height">Высота первого элемента.</param>
        /// <param name="_e1Thickness">Толщина первого элемента.</param>        
        /// <param name="_e1Amount">Кол-во элементов первого типа.</param>
        /// <param name="_e2Height">Высота присоединённого профиля.</param>
        /// <param name="_e2Thickness">Толщина присоединённого профиля.</param>
        /// <param name="_e2Amount">Кол-во присоединённых профилей</param>
        /// <param name="_visibleDimensionAsSymbol">Использовать обозначения размеров деталей в чертеже.</param>
        /// <param name="_drawConnector">Отрисовывать соединения</param>
        /// <param name="_boltDiameter">Диаметер болта</param>
        /// <param name="_boltLength">Длинна болта</param>
        /// <param name="_connectorPoints">Точки установки соединений</param>
        public void SetData(
            double scaleCountainerFactor,
            double scaleFactor,
            double _e1Height,
            double _e1Thickness,
            double _e1Amount,

            double _e2Height,
            double _e2Thickness,
            double _e2Amount,

            bool _visibleDimensionAsSymbol,

            DrawConnectorEnum _drawConnector,
            double _boltDiameter,
            double _boltLength,
            List<Point> _connectorPoints)
        {
            this.e2Height = _e2Height;
            this.e2Thickness = _e2Thickness;
            this.e2Amount = _e2Amount;
            this.e1Height = _e1Height;
            this.e1Thickness = _e1Thickness;
            this.e1Amount = _e1Amount;
            this.visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this.drawConnector = _drawConnector;

            // For example, a container factor of 2 and a user scale of 0.5 give 1, so a thickness
            // of 10 is drawn 10 units wide.
            double scaleMultipler = scaleCountainerFactor * scaleFactor;
            height2 = scaleMultipler * _e2Height;
            thickness2 = scaleMultipler * _e2Thickness;
            height1 = scaleMultipler * _e1Height;
            thickness1 = scaleMultipler * _e1Thickness;

            // Bolt data is rescaled only when connectors are drawn, so with None the previous bolt
            // values and points stay in the fields. RePaint skips them because it checks
            // drawConnector again.
            if (this.drawConnector != DrawConnectorEnum.None)
            {
                this.boltDiameter = scaleMultipler * _boltDiameter;
                this.boltLength = scaleMultipler * _boltLength;
                // Both coordinates of each point are scaled, but RePaint reads only Y.
                this.connectorPoints =
                    _connectorPoints.Select(s => new Point(scaleMultipler * s.X, scaleMultipler * s.Y)).ToList();
            }

            RePaint();
        }

        #region IObjectView

        /// <summary>
        /// Обновляет представление объекта.
        /// </summary>
        public override void Updata()
        {
            RePaint();
        }

        #endregion

        /// <summary>
        /// Перерисовывает объект.
        /// </summary>
        public void RePaint()
        {
            // Clearing first keeps repeated repaints from stacking duplicate visuals.
            Visuals.Clear();
            double scale = 1d;
            // Only a ScaleTransform supplies the scale. Any other render transform, or none,
            // leaves it at 1.
            var th = (RenderTransform) as ScaleTransform;
            if (th != null)
                scale = th.ScaleX;
            var model = new Models(scale);

            //определим размеры
            double totalsizeY = 0;
            double sizeY = height2;
            double total = 100;
            var totalsizeX = 0d;
            bool isElement2 = false;
            var settings = new Settings();

            // The three passes set the bar order. With e2Amount 2 it is E2, E1, E2. Otherwise it
            // is E1, E2, E1, and the third bar is dropped when both amounts are 1.
            for (int e = 1; e <= 3; e++)
            {
                switch (e)
                {
                    case 1:
                        isElement2 = e2Amount == 2d;
                        break;
                    case 2:
                        isElement2 = e2Amount != 2d;
                        break;
                    case 3:
                        isElement2 = e2Amount == 2d;
                        break;
                }

                // Stops after two bars for the single-single case, so totalsizeX stays at the sum
                // of the two thicknesses.
                if (e == 3 && e1Amount == 1d && e2Amount == 1d)
                    break;

                double offsetDimension = 28d;

                if (isElement2)
                {
                    //второй элемент
                    Visuals.Add(model.CreateLeftBar(thickness2, height2, 0d, new Point(totalsizeX, 0d)));

                    // With symbols on, the numeric text is empty and the E2 symbol is passed to
                    // the dimension instead. Otherwise the raw thickness is formatted in
                    // millimetres or converted to the section unit.
                    var dlina = visibleDimensionAsSymbol
                        ? ""
                        : !IsDimensionUnitInMM
                            ? UnitsHelper.GetDisplay(e2Thickness, settings.ElementSectionUnit).ToString()
                            : e2Thickness.ToString(PrecisionMM);
                    Visuals.Add(model.CreateDimensionLine(new Point(totalsizeX, -sizeY / 2), new Point(totalsizeX + thickness2, -sizeY / 2), -offsetDimension, dlina, visibleDimensionAsSymbol ? CommonStrings.E2Symbol : null));

                    // Each bar starts where the previous one ended. For example, thicknesses 10, 8
                    // and 10 put bars at x 0, 10 and 18 and end at 28.
                    totalsizeX += thickness2;
                }
                else
                {
                    //первый элемент
                    Visuals.Add(model.CreateLeftBar(thickness1, height2, total, new Point(totalsizeX, 0d)));

                    var dlinaPerv = visibleDimensionAsSymbol
                        ? ""
                        : !IsDimensionUnitInMM
                            ? UnitsHelper.GetDisplay(e1Thickness, settings.ElementSectionUnit).ToString()
                            : e1Thickness.ToString(PrecisionMM);
                    Visuals.Add(model.CreateDimensionLine(new Point(totalsizeX, -sizeY / 2), new Point(totalsizeX + thickness1, -sizeY / 2), -offsetDimension, dlinaPerv, visibleDimensionAsSymbol ? CommonStrings.E1Symbol : null));

                    totalsizeX += thickness1;
                }
            }

            // A null points list leaves out the bolts even when drawing is requested.
            if (drawConnector != DrawConnectorEnum.None && connectorPoints != null)
            {
                foreach (var point in connectorPoints)
                {
                    // Each bolt is placed at x 0 at the point's height and receives the full
                    // accumulated width of the bars.
                    Visuals.Add(model.CreateBolt(boltDiameter, boltLength, totalsizeX, new Point(0d, point.Y)));
                }
            }

            //отрисовка обозначения
            if (e2Amount == 2d)
            {
                // When E2 comes first, the E1 label is shifted right by one E2 thickness, and its
                // last argument is reduced by the same amount.
                Visuals.Add(model.CreateRefText(CommonStrings.E1Symbol, new Point(4 + thickness2, total - 10), -40 - thickness2));
                Visuals.Add(model.CreateRefText(CommonStrings.E2Symbol, new Point(4, height2 / 2 - 4), -40));
            }
            else
            {
                Visuals.Add(model.CreateRefText(CommonStrings.E1Symbol, new Point(4, total - 10), -40));
                // The E2 label follows the first E1 bar, so it is shifted by thickness1.
                Visuals.Add(model.CreateRefText(CommonStrings.E2Symbol, new Point(thickness1 + 4, height2 / 2 - 4), -40 - thickness1));
                // The extra, empty label sits after the first two bars, at the start of the
                // trailing E1 bar.
                if (e1Amount == 2d)
                    Visuals.Add(model.CreateRefText("", new Point(thickness1 + thickness2 + 4, total - 10), -(thickness1 + thickness2)));
            }

            // The caption is centred at half of the summed thicknesses weighted by the amounts. It
            // sits 15 plus total above the origin, -115 in total, since totalsizeY stays 0.
            Visuals.Add(model.CreateDescriptionEndView(
                new Point((e1Amount * thickness1 + e2Amount * thickness2) / 2, -15 - total - totalsizeY),
                ViewerString.Opis_AA));
        }
    }
}
