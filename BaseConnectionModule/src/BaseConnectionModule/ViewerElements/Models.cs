using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
	/// <summary>
	/// Методы для описания примитивов из которых будет заполняться конструкция
	/// </summary>
	public partial class Models
	{
		/// <summary>
		/// Настройки просмотра модели.
		/// </summary>
		private ViewerSettings modelViewerDescription;


		/// <summary>
		/// Базовый класс для отображения примитивов во Viewer
		/// </summary>
		/// <param name="unitsScale"></param>
		public Models(double unitsScale)
		{
			// The units scale drives every size read from the settings: tick size, pen thickness
			// and text gaps.
			modelViewerDescription = new ViewerSettings(unitsScale);
		}

		/// <summary>
		/// Описание типа линии симвоализирующую дистанцию
		/// </summary>
		/// <param name="startPoint">Начало линии</param>
		/// <param name="endPoint">Конец линии</param>
		/// <param name="offsetDimension">Сколько смещать линию отображения</param>
		/// <param name="textMain">Основной текст</param>
		/// <param name="textIndex">Текст под индексом</param>
		/// <param name="lineAsDash">Определяет какая вертикальная линия индикации будет выводиться как штриховая</param>
		/// <returns>Отдает описание линии отображения в DrawingVisual</returns>
		public DrawingVisual CreateDimensionLine(Point startPoint, Point endPoint, double offsetDimension, string textMain, string textIndex, IndicationLine lineAsDash)
		{
			 return CreateDL(startPoint, endPoint, offsetDimension, textMain, textIndex, lineAsDash, IndicationLine.None, false);
		}


		/// <summary>
		/// Описание типа линии симвоализирующую дистанцию
		/// </summary>
		/// <param name="startPoint">Начало линии</param>
		/// <param name="endPoint">Конец линии</param>
		/// <param name="offsetDimension">Сколько смещать линию отображения</param>
		/// <param name="textMain">Основной текст</param>
		/// <param name="textIndex">Текст под индексом</param>
		/// <returns>Отдает описание линии отображения в DrawingVisual</returns>
		public DrawingVisual CreateDimensionLine(Point startPoint, Point endPoint, double offsetDimension, string textMain, string textIndex)
		{
			IndicationLine supportLineAsDash = IndicationLine.None;
			return CreateDL(startPoint, endPoint, offsetDimension, textMain, textIndex, supportLineAsDash, IndicationLine.None, false);
		}


		/// <summary>
		/// Описание типа линии симвоализирующую дистанцию
		/// </summary>
		/// <param name="startPoint">Начало линии</param>
		/// <param name="endPoint">Конец линии</param>
		/// <param name="offsetDimension">Сколько смещать линию отображения</param>
		/// <param name="textMain">Основной текст</param>
		/// <param name="textIndex">Текст под индексом</param>
		/// <param name="moveTextToSide">По умолчанию "Нет".Указывает куда будет смещен текст.</param>
		/// <param name="isAutomaticAlignmentText">Задает необходимость автоматического отображения текста по центру размерной линии</param>
		/// <returns>Отдает описание линии отображения в DrawingVisual</returns>
		public DrawingVisual CreateDimensionLine(Point startPoint, Point endPoint, double offsetDimension, string textMain, string textIndex, IndicationLine moveTextToSide, bool isAutomaticAlignmentText)
		{
			IndicationLine supportLineAsDash = IndicationLine.None;
			return CreateDL(startPoint, endPoint, offsetDimension, textMain, textIndex, supportLineAsDash, moveTextToSide, isAutomaticAlignmentText);
		}


		#region Области видимости методов
		/// <summary>
		/// Описание типа линии симвоализирующую дистанцию
		/// </summary>
		/// <param name="startPoint">Начало линии</param>
		/// <param name="endPoint">Конец линии</param>
		/// <param name="offsetDimension">Сколько смещать линию отображения</param>
		/// <param name="textMain">Основной текст</param>
		/// <param name="textIndex">Текст под индексом</param>
		/// <param name="supportLineAsDash">Определяет какая вертикальная линия индикации будет выводиться как штриховая</param>
		/// <param name="moveTextToSide">Указывает куда будет смещен текст</param>
		/// <param name="isAutomaticAlignmentText">Задает необходимость автоматического отображения текста по центру размерной линии</param>
		/// <returns>Отдает описание линии отображения в DrawingVisual</returns>
		DrawingVisual CreateDL(Point startPoint, Point endPoint, double offsetDimension, string textMain, string textIndex, IndicationLine supportLineAsDash, IndicationLine moveTextToSide, bool isAutomaticAlignmentText)
		{
			//дополнительные линии
			startPoint.Y *= ViewerSettings.convertRealToScreenDirection;
			// Y is flipped into screen direction before the direction vector and angle are taken,
			// so the angle below is measured on screen, not in model space.
			endPoint.Y *= ViewerSettings.convertRealToScreenDirection;
			double extension = modelViewerDescription.TextLineOffsetValue;
			double serif = modelViewerDescription.SerifSize;
			Vector direction = endPoint - startPoint;
			double length = direction.Length;
			Vector axisX = new Vector(1, 0);
			// AngleBetween returns degrees in the range -180..180, which is what the label flip
			// test below relies on.
			double angle = Vector.AngleBetween(axisX, endPoint - startPoint);
			double halfThickness = modelViewerDescription.PenThinThickness / 2;
			double textOffset = modelViewerDescription.TextOffsetHeight;
			Size textSize;
			// A main text of exactly "0" switches to the single-argument text builder and drops
			// textIndex; any other value, including an empty string, keeps the index.
			DrawingVisual text = (textMain != "0"?
				CreateTextWithIndex(textMain, textIndex, true, out textSize)
				: CreateTextWithIndexes(textMain, out textSize)
			);
			// The label is built before any drawing and reused only as a Drawing; it is placed in
			// the rotated frame, so its own coordinates stay horizontal.
			DrawingVisual ddd = new DrawingVisual();
			using(DrawingContext dc = ddd.RenderOpen())
			{
				//транспонирующая группа для основного чертежа
				TransformGroup tg = new TransformGroup();
				// Translate then rotate about the same start point makes local X run along the
				// measured segment and local Y across it, so every coordinate below is in that
				// frame.
				tg.Children.Add(new TranslateTransform(startPoint.X, startPoint.Y));
				tg.Children.Add(new RotateTransform(angle, startPoint.X, startPoint.Y));
				dc.PushTransform(tg);
				// The extension lines run from the measured point past the dimension line by one
				// extension in the offset direction, e.g. offset -10 and extension 2 give an end
				// at 12, offset 10 gives -12.
				double supportEnd = offsetDimension < 0 ? -offsetDimension + extension : -offsetDimension - extension;
				//Вертикальные линии
				if (supportLineAsDash == IndicationLine.LeftLine)
					dc.DrawLine(modelViewerDescription.PenDashLine, new Point(0, 0), new Point(0, supportEnd));
				else
					dc.DrawLine(modelViewerDescription.PenThinLine, new Point(0, 0), new Point(0, supportEnd));
				// Only one extension line can be dashed at a time, since supportLineAsDash holds a
				// single value.
				if (supportLineAsDash == IndicationLine.RightLine)
					dc.DrawLine(modelViewerDescription.PenDashLine, new Point(length, 0), new Point(length, supportEnd));
				else
					dc.DrawLine(modelViewerDescription.PenThinLine, new Point(length, 0), new Point(length, supportEnd));

				// Automatic alignment overrides the requested side only when the label fits
				// between the ends; a label as wide as the segment or wider keeps the side
				// placement.
				if (isAutomaticAlignmentText && textSize.Width < length)
					moveTextToSide = IndicationLine.None;
				else if (moveTextToSide == IndicationLine.AutomaticDetection)
					moveTextToSide = IndicationLine.RightLine;
				double lineStart = 0;
				double lineEnd = 0;
				// When the label is moved out, the dimension line is lengthened on that side by
				// the label width plus its gap so the label still sits on the line.
				if (moveTextToSide == IndicationLine.LeftLine)
					lineStart = -textOffset - textSize.Width;
				else if (moveTextToSide == IndicationLine.RightLine)
					lineEnd = textOffset + textSize.Width;
				//Размерная (основная) линия
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(lineStart - extension, -offsetDimension), new Point(lineEnd + length + extension, -offsetDimension));
				//линии засечки 
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(serif - halfThickness, -offsetDimension - serif), new Point(-serif - halfThickness, -offsetDimension + serif));
				// Both ticks are shifted back by half the pen thickness so they cross the line
				// centred on the extension line.
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(serif + length - halfThickness, -offsetDimension - serif), new Point(-serif + length - halfThickness, -offsetDimension + serif));
				//задать соответствующее смещение текста
				TransformGroup transformGroupTextLine = new TransformGroup();
				// Centred label: e.g. length 100 and text width 30 give textX = 35.
				double textX = (length - textSize.Width) / 2;
				if (moveTextToSide != IndicationLine.None)
				{
					if (moveTextToSide == IndicationLine.LeftLine)
						textX = -textOffset - textSize.Width;
					else
						textX = length + textOffset;
				}
				// The label is lifted by its own height so it sits above the dimension line rather
				// than crossing it.
				transformGroupTextLine.Children.Add(new TranslateTransform(textX, -offsetDimension - textSize.Height));
				// For angles in (60, 90] or (-180, -135] the label would read upside down or
				// steeply, so it is turned 180 degrees about the middle of the dimension line;
				// other angles keep it as is.
				if ((angle > 60 && angle <= 90) || (angle > -180 && angle <= -135))
					transformGroupTextLine.Children.Add(new RotateTransform(180, length / 2, -offsetDimension));
				dc.PushTransform(transformGroupTextLine);
				dc.DrawDrawing(text.Drawing);
				// Pops only the label transform; the outer frame transform is closed together with
				// the context.
				dc.Pop();
			}
			return ddd;
		}


		/// <summary>
		/// Описывает в DrawingVisual размерную линию по радиусу дуге/окружности
		/// </summary>
		/// <param name="startPoint">Начало размерной линии</param>
		/// <param name="isLeftPoint"></param>
		/// <param name="lengthLineDimension"></param>
		/// <param name="angleInRad">Величина угла, который образует линия отрисовки(или дуга) с горизонтальной линией</param>
		/// <param name="offsetDimension">Величина смещения</param>
		/// <param name="textMain">Основной текст</param>
		/// <param name="textIndex">Текст-степень</param>
		/// <param name="supportLineAsDash">Описывает как будет отображаться вертикальная линия размера</param>
		/// <param name="moveTextToSide">Описывает куда текст будет смещен</param>
		/// <param name="isAutomaticAlignmentText"></param>
		/// <returns></returns>
		public DrawingVisual CreateDimensionLineByArc(Point startPoint, bool isLeftPoint, double lengthLineDimension, double angleInRad, double offsetDimension, string textMain, string textIndex, IndicationLine supportLineAsDash, IndicationLine moveTextToSide, bool isAutomaticAlignmentText)
		{
			// Only Y of the start point is flipped; the angle is used as given, so the caller
			// supplies it already in screen orientation.
			startPoint.Y *= ViewerSettings.convertRealToScreenDirection;
			double length = lengthLineDimension;
			double angleInDegress = angleInRad * 180 / Math.PI;
			double extension = modelViewerDescription.TextLineOffsetValue;
			double serif = modelViewerDescription.SerifSize;
			double halfThickness = modelViewerDescription.PenThinThickness / 2;
			double textOffset = modelViewerDescription.TextOffsetHeight;
			Size textSize;
			DrawingVisual text = (textMain != "0" ?
				CreateTextWithIndex(textMain, textIndex, true, out textSize)
				: CreateTextWithIndexes(textMain, out textSize)
			);

			DrawingVisual ddd = new DrawingVisual();
			using (DrawingContext dc = ddd.RenderOpen())
			{
				// Order matters: the optional shift moves the segment so that the start point
				// becomes its right end, then rotation happens about the origin, and only then is
				// everything moved to the start point.
				TransformGroup tg = new TransformGroup();
				// With isLeftPoint false the start point is treated as the far end, so the segment
				// of lengthLineDimension is drawn back towards the other side.
				if (!isLeftPoint)
					tg.Children.Add(new TranslateTransform(-lengthLineDimension, 0));
				// RotateTransform takes degrees, hence the conversion from the radian argument
				// above.
				tg.Children.Add(new RotateTransform(angleInDegress));
				tg.Children.Add(new TranslateTransform(startPoint.X, startPoint.Y));
				dc.PushTransform(tg);

				// Same rule as the straight dimension: the extension line overshoots the dimension
				// line by one extension on the offset side.
				double supportEnd;
				if (offsetDimension < 0)
					supportEnd = -offsetDimension + extension;
				else
					supportEnd = -offsetDimension - extension;

				//Линия отображения
				if (supportLineAsDash == IndicationLine.LeftLine)
				{
					dc.DrawLine(modelViewerDescription.PenDashLine, new Point(0, 0), new Point(0, supportEnd));
				}
				else
				{
					dc.DrawLine(modelViewerDescription.PenThinLine, new Point(0, 0), new Point(0, supportEnd));
				}
				//Вертикальная линия
				if (supportLineAsDash == IndicationLine.RightLine)
				{
					dc.DrawLine(modelViewerDescription.PenDashLine, new Point(length, 0), new Point(length, supportEnd));
				}
				else
				{
					dc.DrawLine(modelViewerDescription.PenThinLine, new Point(length, 0), new Point(length, supportEnd));
				}

				// As in the straight dimension, automatic alignment returns the label to the
				// centre only when it fits inside the length.
				if (isAutomaticAlignmentText && textSize.Width < length)
					moveTextToSide = IndicationLine.None;
				double lineStart = 0;
				double lineEnd = 0;
				if (moveTextToSide == IndicationLine.LeftLine)
					lineStart = -textOffset - textSize.Width;
				else if (moveTextToSide == IndicationLine.RightLine)
					lineEnd = textOffset + textSize.Width;

				//основная линия
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(lineStart - extension, -offsetDimension), new Point(lineEnd + length + extension, -offsetDimension));
				//Крайние линии размера
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(serif - halfThickness, -offsetDimension - serif), new Point(-serif - halfThickness, -offsetDimension + serif));
				dc.DrawLine(modelViewerDescription.PenThinLine, new Point(serif + length - halfThickness, -offsetDimension - serif), new Point(-serif + length - halfThickness, -offsetDimension + serif));

				TransformGroup ttt = new TransformGroup();
				// r is the label X: centred, or placed past the chosen end with the text gap.
				double r = (length - textSize.Width) / 2;
				if (moveTextToSide != IndicationLine.None)
				{
					if (moveTextToSide == IndicationLine.LeftLine)
						r = -textOffset - textSize.Width;
					else
						r = length + textOffset;
				}
				ttt.Children.Add(new TranslateTransform(r, -offsetDimension - textSize.Height));
				// The flip test compares the converted degrees, so an angle given outside
				// -180..180 radians equivalent will not trigger the flip even if it looks the same
				// on screen.
				if ((angleInDegress > 60 && angleInDegress <= 90) || (angleInDegress > -180 && angleInDegress <= -135))
				{
					ttt.Children.Add(new RotateTransform(180, length / 2, -offsetDimension));
				}
				dc.PushTransform(ttt);
				dc.DrawDrawing(text.Drawing);

				dc.Pop();
			}
			return ddd;
		}


		/// <summary>
		/// Описывате в DrawingVisual радиус отображения
		/// </summary>
		/// <param name="centerArcPoint">Координаты центра дуги/окружности</param>
		/// <param name="radiusArc">Её радиус</param>
		/// <param name="startAngleInDegrees"></param>
		/// <param name="angleInDegrees">Величина создаваемого угла</param>
		/// <param name="text">Добавляемый текст</param>
		/// <returns></returns>
		public DrawingVisual CreateDimensionArc(Point centerArcPoint, double radiusArc, double startAngleInDegrees, double angleInDegrees, string text)
		{
			// This overload always keeps the text in its default place.
			bool textMove = false;
			return CreateDimensionArc(centerArcPoint, radiusArc, startAngleInDegrees, angleInDegrees, text, textMove);
		}
		#endregion
	}
}
