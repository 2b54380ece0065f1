/*
 * Builds a DrawingVisual of line segments for two rectangular bars joined at a corner. The first
 * bar is e1Height wide and runs e1Length along Y. The second bar is e2Height tall and runs
 * e2Length along X, starting at the first bar's left edge. Points are set in local coordinates
 * around the origin, some passed through RotationPoint, then each is mapped by SignY and drawn
 * under a translation to insertPoint. The two flags choose the pen for the crossing edges and
 * whether a closed stub is added to the left.
 */
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DrawingVisual CreateAngleCircle2JoinFrontBar(double e1Height, double e1Length, double e2Height, double e2Length,
                                                     bool isInFront2, bool isContinuousE2, Point insertPoint, double rotationInDegree)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext dC = drawingVisual.RenderOpen();
            // The finally block closes the context even if drawing throws, and the visual's
            // content is committed only when Close runs.
            try
            {
                // Most points use the BothXY mode held here, but p1, p3, p7, p8 and p11 use OnlyX,
                // and the second bar's far-end points p9, p10 and p12 are not rotated.
                Mathtom.RotationMode rotationMode = Mathtom.RotationMode.BothXY;
                // Example with e1Height 10, e2Height 20 and e1Length 100: p1 is (-5, -10) and p2
                // is (-5, 90).
                Point p1 = new Point(-e1Height / 2, -e2Height / 2);
                p1 = p1.RotationPoint(rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point p2 = new Point(-e1Height / 2, e1Length - e2Height / 2);
                p2 = p2.RotationPoint(rotationInDegree, rotationMode);
                Point p3 = new Point(e1Height / 2, -e2Height / 2);
                p3 = p3.RotationPoint(rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point p4 = new Point(e1Height / 2, e1Length - e2Height / 2);
                p4 = p4.RotationPoint(rotationInDegree, rotationMode);
                Point p5 = new Point(0, -e2Height / 2);
                p5 = p5.RotationPoint(rotationInDegree, rotationMode);
                Point p6 = new Point(0, e1Length - e2Height / 2);
                p6 = p6.RotationPoint(rotationInDegree, rotationMode);
                Point p7 = new Point(e1Height / 2, e2Height / 2);
                p7 = p7.RotationPoint(rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point p8 = new Point(-e1Height / 2, e2Height / 2);
                p8 = p8.RotationPoint(rotationInDegree, Mathtom.RotationMode.OnlyX);
                // With e1Height 10 and e2Length 50, p9 is (45, 10), so the second bar ends
                // e2Length from the first bar's left edge.
                Point p9 = new Point(e2Length - e1Height / 2, e2Height / 2);
                Point p10 = new Point(e2Length - e1Height / 2, -e2Height / 2);
                Point p11 = new Point(-e1Height / 2, 0);
                p11 = p11.RotationPoint(rotationInDegree, Mathtom.RotationMode.OnlyX);
                Point p12 = new Point(e2Length - e1Height / 2, 0);

                // The translation applies after SignY, so insertPoint is used as given; Pop below
                // removes it before Close.
                dC.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));
                if (isContinuousE2)
                {
                    dC.DrawLine(viewerSettings.normalLine, p8.SignY(), p2.SignY());
                    // When the second bar is in front, the first bar's edges inside its band are
                    // drawn hidden.
                    if (isInFront2) dC.DrawLine(viewerSettings.hiddenLine, p1.SignY(), p8.SignY());
                    else dC.DrawLine(viewerSettings.normalLine, p1.SignY(), p8.SignY());
                    // The stub's outer end lies half a bar width beyond the leftmost of p1 and p8;
                    // unrotated with e1Height 10, that is -5 - 5 = -10.
                    double x = (p1.X < p8.X) ? p1.X : p8.X; x -= e1Height / 2;
                    dC.DrawLine(viewerSettings.normalLine, new Point(x, p8.Y).SignY(), p8.SignY());
                    dC.DrawLine(viewerSettings.normalLine, new Point(x, p1.Y).SignY(), p1.SignY());
                    dC.DrawLine(viewerSettings.PenDashLine, new Point(x, p8.Y).SignY(), new Point(x, p1.Y).SignY());
                    dC.DrawLine(viewerSettings.centerLine, new Point(x, p11.Y).SignY(), p11.SignY());
                }
                else
                {
                    dC.DrawLine(viewerSettings.normalLine, p1.SignY(), p2.SignY());
                }
                dC.DrawLine(viewerSettings.normalLine, p7.SignY(), p4.SignY());
                if (isInFront2) dC.DrawLine(viewerSettings.hiddenLine, p7.SignY(), p3.SignY());
                else dC.DrawLine(viewerSettings.normalLine, p7.SignY(), p3.SignY());
                dC.DrawLine(viewerSettings.normalLine, p1.SignY(), p3.SignY());
                dC.DrawLine(viewerSettings.centerLine, p5.SignY(), p6.SignY());
                // The first bar's far end p2 to p4 is always hidden, as is the second bar's far
                // end p10 to p9.
                dC.DrawLine(viewerSettings.hiddenLine, p2.SignY(), p4.SignY());
                // This edge across the first bar takes the opposite pen to the crossing edges
                // drawn above.
                if (isInFront2) dC.DrawLine(viewerSettings.normalLine, p7.SignY(), p8.SignY());
                else dC.DrawLine(viewerSettings.hiddenLine, p7.SignY(), p8.SignY());
                dC.DrawLine(viewerSettings.normalLine, p9.SignY(), p7.SignY());
                dC.DrawLine(viewerSettings.normalLine, p3.SignY(), p10.SignY());
                dC.DrawLine(viewerSettings.hiddenLine, p10.SignY(), p9.SignY());
                dC.DrawLine(viewerSettings.centerLine, p11.SignY(), p12.SignY());
                dC.Pop();
            }
            finally { if (dC != null) dC.Close(); }
            return drawingVisual;
        }
    }
}
