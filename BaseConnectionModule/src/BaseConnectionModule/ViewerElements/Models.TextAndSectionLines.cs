/*
 * Renders dimension-style graphics for a WPF viewer as DrawingVisual objects: text that can carry
 * lower and upper index segments, a blue dashed line and a vertical dimension line with a mid-line
 * arrow marker. Each public method opens the visual's DrawingContext, draws with pens and text
 * formatting taken from viewerSettings, and closes the context in a finally block. The visual is
 * returned only after that close. CreateVerticalPartSectionLine depends on the private DrawArrow
 * helper for its geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BaseConnectionModule.Resources;

namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Třída pro pomocné kreslící funkce (Kóta a texty)
    /// </summary>
    public partial class Models
    {
        /// <summary>
        /// Funkce pro vytvoření textu s veškerými nastaveními stylu
        /// </summary>
        public DrawingVisual CreateTextWithIndexes(string formatedText, out Size sizeText)
        {

            // Returns the drawn visual and reports the text's extent through sizeText, so callers
            // can position it.
            var drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            try
            {
                double step = 0;
                // The index offsets are fractions of the text size. With TextSize 10, a lower
                // index sits 4 units down and an upper index 4 units up.
                double maxHeight = viewerSettings.TextSize;
                double lowerIndexOffset = 0.4 * maxHeight;
                double upperIndexOffset = -0.4 * maxHeight;

                sizeText = new Size();

                if (formatedText != null && formatedText != string.Empty)
                {
                    // Only text that begins with '@' is treated as segmented. For example,
                    // "@TSab@<lower-index>1" splits into an empty first part followed by the
                    // segments. Any other text is drawn whole in the else branch.
                    var textSplitByIndex = formatedText.Split('@');

                    if (textSplitByIndex[0] == string.Empty)
                    {
                        // Segments are laid out left to right: each one is drawn at the current
                        // sizeText.Width, which then grows by that segment's width. A segment that
                        // matches none of the three prefixes draws nothing and adds no width.
                        for (int i = 1; i < textSplitByIndex.Count(); i++)
                        {
                            if (textSplitByIndex[i].StartsWith("TS"))
                            {
                                // The drawn text is the segment with only its first character
                                // removed.
                                string subStr = textSplitByIndex[i].Remove(0, 1);

                                var formatedTextSubStr = viewerSettings.TextNormalFormatted(subStr);

                                drawingContext.DrawText(formatedTextSubStr, new Point(sizeText.Width, step));
                                sizeText.Width += formatedTextSubStr.Width;

                                if (sizeText.Height < formatedTextSubStr.Height)
                                    sizeText.Height = formatedTextSubStr.Height;
                            }
                            else if (textSplitByIndex[i].StartsWith("<lower-index>"))
                            {
                                string indexText = textSplitByIndex[i].Remove(0, 1);
                                FormattedText formatedTextIndex = viewerSettings.TextNormalFormatted(indexText);
                                drawingContext.DrawText(viewerSettings.TextNormalFormatted(indexText), new Point(sizeText.Width, lowerIndexOffset));
                                sizeText.Width += formatedTextIndex.Width;

                                // With TextSize 10, this raises the height to at least 14 (10 +
                                // 4).
                                if (sizeText.Height < maxHeight + lowerIndexOffset)
                                    sizeText.Height = maxHeight + lowerIndexOffset;
                            }
                            else if (textSplitByIndex[i].StartsWith("<upper-index>"))
                            {
                                string indexText = textSplitByIndex[i].Remove(0, 1);
                                FormattedText formatedTextIndex = viewerSettings.TextNormalFormatted(indexText);
                                // Upper index text is shifted one extra unit to the right, but the
                                // running width still grows by the text width alone.
                                drawingContext.DrawText(viewerSettings.TextNormalFormatted(indexText), new Point(sizeText.Width + 1, upperIndexOffset));
                                sizeText.Width += formatedTextIndex.Width;

                                // Because the offset is negative, this bound is 0.6 of the text
                                // size, which is 6 for TextSize 10.
                                if (sizeText.Height < maxHeight + upperIndexOffset)
                                    sizeText.Height = maxHeight + upperIndexOffset;
                            }
                        }
                    }
                    else
                    {
                        var formatedTextWhole = viewerSettings.TextNormalFormatted(formatedText);
                        drawingContext.DrawText(formatedTextWhole, new Point(0, step));
                        sizeText.Width = formatedTextWhole.Width;
                        sizeText.Height = formatedTextWhole.Height;
                    }
                }

                // Two units of padding are always added, so null or empty text yields a size of 0
                // × 2 and an empty visual.
                sizeText.Height += 2;
            }
            finally
            {
                // Closing the context in finally commits the drawing to the visual even if
                // formatting throws.
                drawingContext.Close();
            }
            return drawingVisual;
        }

        /// <summary>
        /// Funkce pro vykreslení "přerušované linie" pro vymodelování a fungování interaktivních sektorů
        /// </summary>
        public DrawingVisual CreateBlueLine(Point fromPoint, Point toPoint)
        {
            // The points are value-type copies, so scaling their Y by convertRealToScreenDirection
            // changes only this method's locals, not the caller's points.
            fromPoint.Y *= ViewerSettings.convertRealToScreenDirection;
            toPoint.Y *= ViewerSettings.convertRealToScreenDirection;

            var drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            try
            {
                // The shared dashed pen is cloned so that setting the blue brush does not alter
                // viewerSettings.PenDashLine for other drawings.
                Pen blueDashedLine = viewerSettings.PenDashLine.Clone();
                blueDashedLine.Brush = new SolidColorBrush(ViewerSettings.connectionColorBlue);

                drawingContext.DrawLine(blueDashedLine, fromPoint, toPoint);
            }
            finally
            {
                drawingContext.Close();
            }
            return drawingVisual;
        }

        /// <summary>
        /// Metoda pro vykreslení šipek kóty
        /// </summary>
        void DrawArrow(double arrowX, double topY, double bottomY, double offsetFromCenterY, DrawingContext drawingContext)
        {
            // halfY is the midpoint of the two Y values, and offsetFromCenterY moves the marker up
            // from it. With topY 0, bottomY 100 and offset 0, P2 is at 47, P3 and P4 are at 50 (x
            // ∓ 4), and P5 is at 53.
            double halfY = (bottomY + topY) / 2;

            double arrowWidth = 8;
            double arrowHeight = 6;

            Point P1 = new Point(arrowX, topY);
            Point P2 = new Point(arrowX, halfY - arrowHeight / 2 - offsetFromCenterY);
            Point P3 = new Point(arrowX - arrowWidth / 2, halfY - offsetFromCenterY);
            Point P4 = new Point(arrowX + arrowWidth / 2, halfY - offsetFromCenterY);
            Point P5 = new Point(arrowX, halfY + arrowHeight / 2 - offsetFromCenterY);
            Point P6 = new Point(arrowX, bottomY);

            // The five segments draw a vertical line from P1 to P2, then the edges P2–P3, P3–P4
            // and P4–P5 of the marker, then the line from P5 to P6. Every point goes through
            // Mathtom.SignY before it is drawn.
            drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(P1), Mathtom.SignY(P2));
            drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(P2), Mathtom.SignY(P3));
            drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(P3), Mathtom.SignY(P4));
            drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(P4), Mathtom.SignY(P5));
            drawingContext.DrawLine(viewerSettings.PenThinLine, Mathtom.SignY(P5), Mathtom.SignY(P6));
        }

        /// <summary>
        /// Metoda pro vykreslení svislé podélné kóty s šipkami
        /// </summary>
        public DrawingVisual CreateVerticalPartSectionLine(double x, double bottomY, double topY, double offsetFromCenterY)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            try
            {
                // bottomY is passed as DrawArrow's topY, so the line starts at bottomY. The
                // midpoint, and therefore the marker position, does not depend on this order.
                DrawArrow(x, bottomY, topY, offsetFromCenterY, drawingContext);
            }
            finally
            {
                drawingContext.Close();
            }
            return drawingVisual;
        }
    }
}
