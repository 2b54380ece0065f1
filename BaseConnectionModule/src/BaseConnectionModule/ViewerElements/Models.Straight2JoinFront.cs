/*
 * Builds a front-view line drawing of two straight bar elements that are joined end to end with an
 * overlapping zone, and returns it as a WPF DrawingVisual placed at a given insert point. The
 * single method first lays out a set of named points. The taller element decides which outline is
 * drawn as one continuous shape, and the front/back flag swaps solid and dashed pens on the edges
 * of the overlap rectangle. It then calls DoTranslations at both outer ends and draws a hidden
 * centre line. Pens come from the shared viewerSettings field, and every point passes through
 * Mathtom.SignY before it is drawn.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;



namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        #region STRAIGHT 2 ELEMENTS

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. Element 1 spans
        /// e1Length and ends at the right edge of the overlap. Element 2 spans e2Length and starts
        /// at the left edge of the overlap. e12Length is the width of the overlap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DrawingVisual CreateStraight2JoinFrontBar(double e1Length, double e1Height, double e2Height,
                                                 double e2Length, double e12Length, bool isInFrontElement1, Point insertPoint)
        {

            DrawingVisual drawingVisual = new DrawingVisual();

            //Retrieve the DrawingContext in order to create new drawing content.
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Everything below is drawn relative to the insert point.
                drawingContext.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                double g_e1Length = e1Length;
                double g_e2Length = e2Length;
                double g_e12Length = e12Length;
                double g_e1Height = e1Height;
                double g_e2Height = e2Height;

                // Left end of element 1. With e1Length 1000 and e12Length 200, offset is -900, so
                // element 1 runs from -900 to 100: exactly e1Length long and ending at x_Middle.
                double offset = -g_e1Length + g_e12Length / 2;

                #region LocationPoints

                // The overlap is centred on x = 0. With e12Length 200 it runs from -100 to 100,
                // and with e2Length 800 element 2 ends at x_End = 700.
                double x_Start = -g_e12Length / 2;
                double x_Middle = g_e12Length / 2;
                double x_End = -g_e12Length / 2 + g_e2Length;

                // Both elements are centred vertically on y = 0, so each top is half its height
                // and each bottom is the negated half.
                double y_insertTop = g_e2Height / 2;
                double y_e1Top = g_e1Height / 2;

                double y_insertBelow = -y_insertTop;
                double y_e1_below = -y_e1Top;

                Point startPoint = new Point(offset, y_e1_below);
                Point middlePoint = new Point(x_Middle, y_e1_below);
                Point e1Top_MiddlePoint = new Point(x_Middle, y_e1Top);
                Point e1_TopStart = new Point(offset, y_e1Top);

                Point e1Top_Axis = new Point(0, y_e1Top);
                Point e1_AxisStart = new Point(offset, 0);
                Point e1Below_Axis = new Point(0, y_e1_below);

                Point e1Top_InsertStart = new Point(x_Start, y_e1Top);
                Point e1Below_InsertStart = new Point(x_Start, y_e1_below);

                Point insertBelow_Start = new Point(x_Start, y_insertBelow);
                Point insertBelow_End = new Point(x_End, y_insertBelow);
                Point insert_End = new Point(x_End, y_insertTop);
                Point insertTop_Start = new Point(x_Start, y_insertTop);

                Point axis_End = new Point(x_End, 0);
                Point insertTop_Axis = new Point(0, y_insertTop);
                Point insertBelow_Axis = new Point(0, y_insertBelow);

                Point insert_Middle = new Point(x_Middle, y_insertTop);
                Point insertBelow_Middle = new Point(x_Middle, y_insertBelow);

                #endregion

                // This branch runs when element 1 is taller than element 2. Equal heights fall to
                // the else branch, where element 2's outline is the continuous one.
                if (y_e1Top - y_insertTop > 0)
                {
                    // The same four segments of the overlap rectangle, at element 2's heights, are
                    // drawn in both cases; only solid and dashed pens swap with the flag.
                    if (isInFrontElement1)
                    {
                        #region E1 In Front

                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertBelow_Start), Mathtom.SignY(insertBelow_Middle));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(insertBelow_Middle), Mathtom.SignY(insert_Middle));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insert_Middle), Mathtom.SignY(insertTop_Start));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertTop_Start), Mathtom.SignY(insertBelow_Start));

                        #endregion
                    }
                    else
                    {
                        #region E1 Back

                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(insertBelow_Start), Mathtom.SignY(insertBelow_Middle));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertBelow_Middle), Mathtom.SignY(insert_Middle));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(insert_Middle), Mathtom.SignY(insertTop_Start));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(insertTop_Start), Mathtom.SignY(insertBelow_Start));

                        #endregion
                    }

                    // Element 2 beyond the overlap: its top and bottom edges from x_Middle to
                    // x_End.
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertBelow_Middle), Mathtom.SignY(insertBelow_End));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insert_End), Mathtom.SignY(insert_Middle));

                    // Element 1's outline: the bottom edge, then the right end face split at
                    // element 2's edges, because the stretch between them is already drawn by the
                    // overlap segments above.
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(startPoint), Mathtom.SignY(middlePoint));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(middlePoint), Mathtom.SignY(insertBelow_Middle));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insert_Middle), Mathtom.SignY(e1Top_MiddlePoint));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(e1Top_MiddlePoint), Mathtom.SignY(e1_TopStart));

                    // Hidden vertical line at x = 0, the centre of the overlap, spanning element
                    // 1's height.
                    drawingContext.DrawLine(viewerSettings.PenHiddenLine, Mathtom.SignY(e1Below_Axis), Mathtom.SignY(e1Top_Axis));
                }
                else
                {
                    if (isInFrontElement1)
                    {
                        #region E1 In Front

                        // In this branch the overlap rectangle uses element 1's heights between
                        // x_Start and x_Middle, again with pens swapped by the flag.
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(e1Top_InsertStart), Mathtom.SignY(e1Below_InsertStart));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(e1Top_InsertStart), Mathtom.SignY(e1Top_MiddlePoint));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(e1Below_InsertStart), Mathtom.SignY(middlePoint));
                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(middlePoint), Mathtom.SignY(e1Top_MiddlePoint));

                        #endregion
                    }
                    else
                    {
                        #region E1 Back

                        drawingContext.DrawLine(viewerSettings.PenNormalDashedLine, Mathtom.SignY(e1Top_InsertStart), Mathtom.SignY(e1Below_InsertStart));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(e1Top_InsertStart), Mathtom.SignY(e1Top_MiddlePoint));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(e1Below_InsertStart), Mathtom.SignY(middlePoint));
                        drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(middlePoint), Mathtom.SignY(e1Top_MiddlePoint));

                        #endregion
                    }

                    // Element 2's top and bottom run its full length. Its left end face at x_Start
                    // is drawn only from its own edges to element 1's edges, since the overlap
                    // rectangle supplies the middle stretch.
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertTop_Start), Mathtom.SignY(insert_End));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertBelow_Start), Mathtom.SignY(insertBelow_End));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertTop_Start), Mathtom.SignY(e1Top_InsertStart));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(insertBelow_Start), Mathtom.SignY(e1Below_InsertStart));

                    // Element 1 outside the overlap: its top and bottom edges from its left end to
                    // x_Start.
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(e1_TopStart), Mathtom.SignY(e1Top_InsertStart));
                    drawingContext.DrawLine(viewerSettings.PenNormalLine, Mathtom.SignY(startPoint), Mathtom.SignY(e1Below_InsertStart));

                    // Hidden vertical line at x = 0 spanning element 2's height.
                    drawingContext.DrawLine(viewerSettings.PenHiddenLine, Mathtom.SignY(insertTop_Axis), Mathtom.SignY(insertBelow_Axis));
                }

                #region Dimensions
                // DoTranslations is given the right end of element 2 with its bottom and top, then
                // the left end of element 1 with its bottom and top, each time with 0 as the last
                // argument and the same drawing context.
                DoTranslations(insertBelow_End.X, insertBelow_End.Y, insert_End.Y, 0, drawingContext);
                DoTranslations(e1_TopStart.X, startPoint.Y, e1_TopStart.Y, 0, drawingContext);

                // Hidden horizontal centre line at y = 0, from element 1's left end to element 2's
                // right end.
                drawingContext.DrawLine(viewerSettings.PenHiddenLine, Mathtom.SignY(e1_AxisStart), Mathtom.SignY(axis_End));

                // Pops the insert-point translation pushed at the start, keeping the push and pop
                // paired within this context.
                drawingContext.Pop();
                #endregion

                // Close ends the drawing content; the using block also disposes the context when
                // it exits.
                drawingContext.Close();
            }
            return drawingVisual;
        }

        #endregion
    }
}
