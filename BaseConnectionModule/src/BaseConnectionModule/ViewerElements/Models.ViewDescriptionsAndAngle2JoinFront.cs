using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
	public partial class Models
	{
		///<summary>
		/// Создает вид-выноску
		///</summary>
		///<param name="insertPoint">Место вставки выноски</param>
		///<param name="offsetLine">Смещение линии выноски</param>
		///<param name="text">Текст выноски</param>
		///<returns>Возвращает вид вставки</returns>
		public DrawingVisual CreateDescriptionView(Point insertPoint, double offsetLine, string text)
		{
			// создаем вид
			DrawingVisual visual = new DrawingVisual();

			// получаем контекст, чтобы нарисовать
			DrawingContext drawingContext = visual.RenderOpen();

			// Close in the finally block ends the render even if drawing throws, so the visual
			// always gets whatever content was drawn.
			try
			{
				// переводим точку в координатную систему поли эскиза
				insertPoint.Y *= ViewerSettings.convertRealToScreenDirection;

				// создаем текст
				var formText = viewerSettings.TextNormalFormatted(text);

				// точка расположения текста
				double xPointText = insertPoint.X - 4 - formText.Width;

				// рисуем текст над осью
				drawingContext.DrawText(formText, new Point(xPointText, insertPoint.Y - offsetLine + 4));

				// рисуем текст под осью
				drawingContext.DrawText(formText, new Point(xPointText, insertPoint.Y + offsetLine - formText.Height - 4));

				// линия идет вверх
				drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(insertPoint.X, insertPoint.Y - offsetLine), new Point(insertPoint.X, insertPoint.Y - offsetLine + formText.Height + 4));

				// линия идет вниз
				drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(insertPoint.X, insertPoint.Y + offsetLine), new Point(insertPoint.X, insertPoint.Y + offsetLine - formText.Height - 4));

				// рисуем линию под верхним текстом
				drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(insertPoint.X - formText.Width - 6, insertPoint.Y - offsetLine + 2), new Point(insertPoint.X, insertPoint.Y - offsetLine + 2));

				// рисуем линию над нижним текстом
				drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(insertPoint.X - formText.Width - 6, insertPoint.Y + offsetLine - 2), new Point(insertPoint.X, insertPoint.Y + offsetLine - 2));
			}
			finally
			{
				if (drawingContext != null)
					drawingContext.Close();
			}


			// возвращаем вид вставки
			return visual;
		}

		///<summary>
		/// Создать вид-выноску с начальной точкой в виде размерного указателя
		///</summary>
		///<param name="insertPoint">Точка вставки выноски</param>
		///<param name="text">Текст выноски</param>
		///<returns>Возвращает вид вставки</returns>
		public DrawingVisual CreateDescriptionEndView(Point insertPoint, string text)
		{
			// создаем вид
			DrawingVisual visual = new DrawingVisual();

			// получаем контекст, чтобы нарисовать
			DrawingContext drawingContext = visual.RenderOpen();

			// Unlike CreateDescriptionView, this method does not scale insertPoint.Y, so the point
			// is used as given.
			try
			{
				// создаем текст
				var formText = new FormattedText(
					text,
					CultureInfo.CurrentCulture,
					FlowDirection.LeftToRight,
					new Typeface(ViewerSettings.DimTypeface.FontFamily.Source),
					viewerSettings.ElementSize,
					ViewerSettings.TextBrush);

				// выравнивание по тексту
				formText.TextAlignment = TextAlignment.Center;

				// рисуем текст
				drawingContext.DrawText(formText, new Point(insertPoint.X, insertPoint.Y - formText.Height - viewerSettings.TextOffsetHeight));

				// рисуем линию ориентации текста
				drawingContext.DrawLine(viewerSettings.PenThinLine, new Point(insertPoint.X - formText.Width, insertPoint.Y), new Point(insertPoint.X + formText.Width, insertPoint.Y));
			}
			finally
			{
				if (drawingContext != null)
					drawingContext.Close();
			}
			// возвращаем вид вставки
			return visual;
		}

		///<summary>
		/// Создает вид внутреннего угла между двумя стержнями
		///</summary>
		///<param name="e1Height">Высота первого стержня</param>
		///<param name="e1Length">Длина первого стенржня</param>
		///<param name="e2Height">Высота второго стержня</param>
		///<param name="e2Length">Длина второго стержня</param>
		///<param name="isInFront2">Отображать второго на переднем плане</param>
		///<param name="isContinuousE2">Непрерывный стержень на первом плане</param>
		///<param name="insertPoint">Точка вставки вида</param>
		///<param name="radiusInDegree">Угол в радианах</param>
		///<returns>Возвращает вид вставки</returns>
		public DrawingVisual CreateAngle2JoinFrontBar(double e1Height, double e1Length, double e2Height, double e2Length, bool isInFront2, bool isContinuousE2, Point insertPoint, double radiusInDegree)
		{
			// создаем вид
			DrawingVisual visual = new DrawingVisual();

			// рисуем вид
			DrawingContext drawingContext = visual.RenderOpen();

			// Bar 1 is built along +Y and bar 2 along +X around the joint origin. Everything is
			// then moved to insertPoint by one transform.
			try
			{

				// временные поля
				Point
					lb1,
					lt1end,
					rb1,
					rt1end,
					axis1Start,
					axis1End,
					rt1,
					lt1,
					rt2,
					rb2,
					axis2Start,
					axis2End;
				// Left X of the drawn continuation of bar 2 beyond bar 1, set only when
				// isContinuousE2 is true.
				double lb1x;

				// End points of bar 1 and its axis use BothXY rotation, while the base and joint
				// corners use OnlyX rotation.
				var radRotationMode = Mathtom.RotationMode.BothXY;

				// левая нижняя точка стержня 1
				lb1 = new Point(-e1Height / 2, -e2Height / 2);
				lb1 = lb1.RotationPoint(radiusInDegree, Mathtom.RotationMode.OnlyX);

				// левая верхняя точка конца стержня 1
				lt1end = new Point(-e1Height / 2, e1Length - e2Height / 2);
				lt1end = lt1end.RotationPoint(radiusInDegree, radRotationMode);

				// правая нижняя точка стержня 1
				rb1 = new Point(e1Height / 2, -e2Height / 2);
				rb1 = rb1.RotationPoint(radiusInDegree, Mathtom.RotationMode.OnlyX);

				// правая верхняя точка конца стержня 1
				rt1end = new Point(e1Height / 2, e1Length - e2Height / 2);
				rt1end = rt1end.RotationPoint(radiusInDegree, radRotationMode);

				// ось стержня 1
				axis1Start = new Point(0, -e2Height / 2);
				axis1Start = axis1Start.RotationPoint(radiusInDegree, radRotationMode);
				axis1End = new Point(0, e1Length - e2Height / 2);
				axis1End = axis1End.RotationPoint(radiusInDegree, radRotationMode);

				// правая верхняя точка стержня 1
				rt1 = new Point(e1Height / 2, e2Height / 2);
				rt1 = rt1.RotationPoint(radiusInDegree, Mathtom.RotationMode.OnlyX);

				// левая верхняя точка стержня 1
				lt1 = new Point(-e1Height / 2, e2Height / 2);
				lt1 = lt1.RotationPoint(radiusInDegree, Mathtom.RotationMode.OnlyX);

				// правая линяя стержня 2
				rt2 = new Point(e2Length - e1Height / 2, e2Height / 2);
				rb2 = new Point(e2Length - e1Height / 2, -e2Height / 2);

				// ось стержня 2
				axis2Start = new Point(-e1Height / 2, 0);
				axis2Start = axis2Start.RotationPoint(radiusInDegree, Mathtom.RotationMode.OnlyX);
				// The axis end is not rotated, matching rt2 and rb2.
				axis2End = new Point(e2Length - e1Height / 2, 0);

				// переносим в точку вставки
				drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

				// если является непрерывым
				if (isContinuousE2)
				{
					// For a continuous bar 2, the left face of bar 1 is drawn only from the upper
					// joint corner to its end.
					drawingContext.DrawLine(viewerSettings.PenBoldLine, lt1.SignY(), Mathtom.SignY(lt1end));

					// When bar 2 is in front, the left face of bar 1 is drawn through the joint at
					// lt1. Otherwise the SignY form of lb1 is used.
					if (isInFront2)
						drawingContext.DrawLine(viewerSettings.PenBoldLine, lb1.SignY(), lt1.SignY());
					else
						drawingContext.DrawLine(viewerSettings.PenBoldLine, Mathtom.SignY(lb1), lt1.SignY());

					// продолжение стержня 2 за стержень 1
					lb1x = Math.Min(lb1.X, lt1.X);
					lb1x -= e1Height / 2;

					// The upper edge, lower edge and end cap of the continuation of bar 2 to the
					// left of bar 1.
					drawingContext.DrawLine(viewerSettings.PenBoldLine, new Point(lb1x, lt1.Y).SignY(), lt1.SignY());
					drawingContext.DrawLine(viewerSettings.PenBoldLine, new Point(lb1x, lb1.Y).SignY(), lb1.SignY());
					drawingContext.DrawLine(viewerSettings.PenBoldLine, new Point(lb1x, lt1.Y).SignY(), new Point(lb1x, lb1.Y).SignY());

					// удлиненная ось стержня 2
					drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(new Point(lb1x, axis2Start.Y)), axis2Start.SignY());
				}
				else
					drawingContext.DrawLine(viewerSettings.PenNormalLine, lb1.SignY(), lt1end.SignY());

				// правая линяя стержня 1
				drawingContext.DrawLine(viewerSettings.PenBoldLine, rt1.SignY(), rt1end.SignY());

				// если второй на переднем плане, грань видна
				if (isInFront2)
					drawingContext.DrawLine(viewerSettings.PenBoldLine, rt1.SignY(), rb1.SignY());
				else
					drawingContext.DrawLine(viewerSettings.PenNormalLine, rt1.SignY(), rb1.SignY());

				// нижняя линяя стержня 1
				drawingContext.DrawLine(viewerSettings.PenBoldLine, lb1.SignY(), rb1.SignY());

				// ось стержня 1
				drawingContext.DrawLine(viewerSettings.PenThinLine, axis1Start.SignY(), axis1End.SignY());

				// торец стержня 1
				drawingContext.DrawLine(viewerSettings.PenBoldLine, lt1end.SignY(), rt1end.SignY());

				// верхняя линия стыка
				if (isInFront2)
					drawingContext.DrawLine(viewerSettings.PenBoldLine, rt1.SignY(), lt1.SignY());
				else
					drawingContext.DrawLine(viewerSettings.PenBoldLine, rt1.SignY(), Mathtom.SignY(lt1));

				// верхняя линяя стержня 2
				drawingContext.DrawLine(viewerSettings.PenBoldLine, rt2.SignY(), rt1.SignY());

				// нижняя линяя стержня 2
				drawingContext.DrawLine(viewerSettings.PenNormalLine, rb1.SignY(), rb2.SignY());

				// торец стержня 2
				drawingContext.DrawLine(viewerSettings.PenBoldLine, rb2.SignY(), rt2.SignY());

				// ось стержня 2
				drawingContext.DrawLine(viewerSettings.PenThinLine, axis2Start.SignY(), axis2End.SignY());

				// Pop removes the translation pushed above. It runs only if no drawing call
				// throws. Close in the finally block still runs either way.
				drawingContext.Pop();
			}
			finally
			{
				if (drawingContext != null)
				{
					drawingContext.Close();
				}
			}

			// возвращаем вид вставки
			return visual;
		}
	}
}
