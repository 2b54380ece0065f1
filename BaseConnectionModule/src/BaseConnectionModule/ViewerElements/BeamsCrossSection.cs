/*
 * Draws a section of three rectangular bars side by side, with dimension lines and a centred label
 * for the middle bar. Four double dependency properties supply the sizes. Updata reads them once,
 * clears Visuals and rebuilds every visual from them, then sets ExternalRectEntity to a rectangle
 * spanning the drawing. The two outer bars share one thickness and height, the middle bar takes
 * the other pair, and only the middle bar is created with the last flag true.
 */
using System.Windows;
using System.Windows.Media;


namespace BaseConnectionModule.ViewerElements
{
    /// <inheritdoc />
    /// <summary>
    /// Отображение сечения прямоугольной балки
    /// </summary>
    public class BeamsCrossSection : Entity
    {
        /// <summary>
        /// Свойство, исключающее вращение обьекта, задающее ширину сечения.
        /// </summary>
        public static readonly DependencyProperty ThicknessElementFixProperty;

        /// <summary>
        /// Свойство, исключающее вращение обьекта, задающее высоту сечения.
        /// </summary>
        public static readonly DependencyProperty HeightElementFixProperty;

        /// <summary>
        /// Свойство, допускающее вращение обьекта, задающее ширину сечения.
        /// </summary>
        public static readonly DependencyProperty ThicknessElementRotableProperty;

        /// <summary>
        /// Свойство, допускающее вращение обьекта, задающее высоту сечения.
        /// </summary>
        public static readonly DependencyProperty HeightElementRotableProperty;

        /// <summary>
        /// Регистрация свойств зависимости.
        /// </summary>
        static BeamsCrossSection()
        {
            // Only a default value is registered, with no change or validation callback, so any
            // double, including zero or a negative value, is accepted. The defaults give outer
            // bars of 30 by 70 and a middle bar of 40 by 70.
            ThicknessElementFixProperty = DependencyProperty.Register(
                nameof(ThicknessElementFix), 
                typeof(double), 
                typeof(BeamsCrossSection),
                new UIPropertyMetadata(30.0));

            HeightElementFixProperty = DependencyProperty.Register(
                nameof(HeightElementFix),
                typeof(double),
                typeof(BeamsCrossSection),
                new UIPropertyMetadata(70.0));

            ThicknessElementRotableProperty = DependencyProperty.Register(
                nameof(ThicknessElementRotable),
                typeof(double),
                typeof(BeamsCrossSection),
                new UIPropertyMetadata(40.0));

            HeightElementRotableProperty = DependencyProperty.Register(
                nameof(HeightElementRotable),
                typeof(double),
                typeof(BeamsCrossSection),
                new UIPropertyMetadata(70.0));
        }

        /// <summary>
        /// Ширина с видом "не вращать"
        /// </summary>
        public double ThicknessElementFix
        {
            // The cast cannot fail because the property is registered with type double.
            get => (double)GetValue(ThicknessElementFixProperty);
            set => SetValue(ThicknessElementFixProperty, value);
        }

        /// <summary>
        /// Высота с видом "не вращать"
        /// </summary>
        public double HeightElementFix
        {
            get => (double)GetValue(HeightElementFixProperty);
            set => SetValue(HeightElementFixProperty, value);
        }

        /// <summary>
        /// Ширина с видом "вращать"
        /// </summary>
        public double ThicknessElementRotable
        {
            get => (double)GetValue(ThicknessElementRotableProperty);
            set => SetValue(ThicknessElementRotableProperty, value);
        }

        /// <summary>
        /// Высота с видом "вращать"
        /// </summary>
        public double HeightElementRotable
        {
            get => (double)GetValue(HeightElementRotableProperty);
            set => SetValue(HeightElementRotableProperty, value);
        }

        /// <summary>
        /// Обновление балки сечения.
        /// </summary>
        public override void Updata()
        {
            // Clearing first makes each call a full rebuild rather than adding to the visuals left
            // by an earlier call.
            Visuals.Clear();

            var models = new Models(1);
            // c and b describe both outer bars, and e and d describe the middle bar.
            double c = ThicknessElementFix,
                e = ThicknessElementRotable,
                b = HeightElementFix,
                d = HeightElementRotable;

            // Every bar is placed at y = b/2 and the dimension lines sit at y = -b/2, so only the
            // outer height b sets vertical placement. d changes the middle bar alone, not the
            // dimension lines or the bounds. With the defaults this gives 35, bars at x 0, 30 and
            // 70, and horizontal dimensions spanning 0–30, 30–70 and 70–100.
            double centerHeightElement = b / 2;

            // Левая балка
            Visuals.Add(models.CreateCrossSectionBar(c, b, new Point(0, centerHeightElement), 0, false));

            // Средний элемент
            Visuals.Add(models.CreateCrossSectionBar(e, d, new Point(c, centerHeightElement), 0, true));

            // Правая балка
            Visuals.Add(models.CreateCrossSectionBar(c, b, new Point(c + e, centerHeightElement), 0, false));

            // вертикальная размерная линия
            Visuals.Add(models.CreateDimensionLine(
                new Point(0, centerHeightElement),
                new Point(0, -b + centerHeightElement),
                -25,
                BaseConnectionModule.Resources.ViewerString.verticalDimention,
                BaseConnectionModule.Resources.ViewerString.verticalDimention));

            // горизонтальная размерная линия левого элемента
            Visuals.Add(models.CreateDimensionLine(
                new Point(0, -b + centerHeightElement),
                new Point(c, -b + centerHeightElement),
                -25,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention));

            // горизонтальная размерная линия среднего элемента
            Visuals.Add(models.CreateDimensionLine(
                new Point(c, -b + centerHeightElement),
                new Point(c + e, -b + centerHeightElement),
                -25,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention));

            // горизонтальная размерная линия правого элемента
            Visuals.Add(models.CreateDimensionLine(
                new Point(c + e, -b + centerHeightElement),
                new Point(2 * c + e, -b + centerHeightElement),
                -25,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention,
                BaseConnectionModule.Resources.ViewerString.horizontalDimention));

            // Supplies the text size, text offset and pen for the hand-drawn label below.
            var viewSetting = new ViewerSettings(1);

            // горизонтальная размерная линия для ворачиваемого элемента
            DrawingVisual textVisualHorizontal = new DrawingVisual();
            // Disposing the context at the end of the using block closes it and commits the
            // drawing, and only after that is the visual added to Visuals.
            using (DrawingContext dc = textVisualHorizontal.RenderOpen())
            {
                // The text is measured here so that its Height and Width can position the label
                // and size the line drawn under it.
                var text = new FormattedText(
                    BaseConnectionModule.Resources.ViewerString.horizontalDimention,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface("Calibri"),
                    viewSetting.TextSize,
                    ViewerSettings.TextBrush);

                // для расположения текста по центру блока
                text.TextAlignment = TextAlignment.Center;

                // вывод размера
                dc.DrawText(
                    text,
                    new Point(c + e / 2,
                        -text.Height - viewSetting.TextOffsetHeight - 20 - centerHeightElement));

                // With the defaults this is 30 + 40/2 = 50, the middle of the middle bar. The line
                // runs from center minus the text width to center plus it, so it is twice as wide
                // as the text. It sits at y = -20 - b/2 (-55 with the defaults), and the text,
                // centred on the same x, ends TextOffsetHeight above it.
                double center = c + e / 2;

                // линия
                dc.DrawLine(viewSetting.PenBoldLine,
                    new Point(center - text.Width, -20 - centerHeightElement),
                    new Point(center + text.Width, -20 - centerHeightElement));
            }

            Visuals.Add(textVisualHorizontal);

            // The width 2c + e equals the combined width of the three bars, 100 with the defaults,
            // and the height is b. The x origin of -25 matches the offset given to the vertical
            // dimension line.
            ExternalRectEntity = new RectEntity(
                -25,
                -40,
                c * 2 + e,
                b);
        }
    }
}
