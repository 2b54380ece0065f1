/*
 * Draws a front view of a joint where two tilted members, e1 and e2, meet a straight member, e3,
 * into a WPF DrawingVisual. CreateAngle3JoinFrontView places corner points in a Y-up model frame,
 * tilts them with Mathtom.RotationPoint and finds where the edges of the two tilted members cross.
 * It then draws each segment after flipping Y through MovePoint or Mathtom.SignY. The drawing is
 * shifted by insertPoint, takes its pens from viewerSettings, and isInFrontE3 and isContinuousE3
 * choose the pens and the outline of e3.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media.Imaging;


namespace BaseConnectionModule.ViewerElements
{
    public partial class Models
    {   
        /// <summary>
        /// Brings a point of the drawing into screen direction (the Y axis flips).
        /// </summary>
        private static Point MovePoint(Point point)
        {
            return Mathtom.SignY(point);
        }

        #region CreateAngle3JoinFrontView
        /// <summary>
        /// Angles are in degrees and become the direction 90 + angle, so an angle of 0 gives lines
        /// through E and F that run straight up.
        /// </summary>
        public DrawingVisual CreateAngle3JoinFrontView(double e1Height, double e1Length, double e1RadiusInDegree,
                                                       double e2Height, double e2Length, double e2RadiusInDegree,
                                                       double e3Height, double e3Length, bool isInFrontE3, Point insertPoint, 
                                                       bool isContinuousE3)
        {
            DrawingVisual dv = new DrawingVisual();
            // The context must be closed before the visual keeps its content, so the finally block
            // closes it even when drawing throws.
            DrawingContext ctx = dv.RenderOpen();
            try
            {
                double theta1InRad = Math.PI * (90 + e1RadiusInDegree) / 180;
                double theta2InRad = Math.PI * (90 + e2RadiusInDegree) / 180;

                // E.X is half of e2Height divided by the cosine of the e2 angle, which is where an
                // e2 edge crosses y = 0; for example, e2Height 200 at 60 degrees gives 100 / 0.5 =
                // 200.
                Point E = new Point(e2Height / 2 / Math.Sin(theta2InRad), 0);
                Point F = new Point(e1Height / 2 / Math.Sin(theta1InRad), 0);
                // If both angles are equal, the denominator is zero and k becomes infinite or NaN,
                // not an exception, and so do A and B.
                double k = Math.Sin(theta2InRad) * Math.Cos(theta1InRad) / Math.Sin(theta1InRad - theta2InRad);
                // A lies on the line through F at theta1 and on the line through (-E.X, 0) at
                // theta2, because k equals tan(theta2) / (tan(theta1) - tan(theta2)).
                Point A = new Point(F.X + k * (E.X + F.X), Math.Tan(theta1InRad) * k * (E.X + F.X));
                // B is the crossing of the same line through F with the line through (E.X, 0) at
                // theta2.
                Point B = new Point(F.X + k * (-E.X + F.X), Math.Tan(theta1InRad) * k * (-E.X + F.X));

                // Untilted points use C7 at the origin as their base, and e3 spans from y 0 to
                // e3Height.
                Point C3 = new Point(e2Height / 2, e3Height);
                Point D3 = new Point(-e2Height / 2, e3Height);
                Point C1 = new Point(e1Height / 2, e3Height);
                Point D4 = new Point(-e1Height / 2, e1Length);
                Point D5 = new Point(0, e1Length);
                Point C4 = new Point(e1Height / 2, e1Length);
                Point D1 = new Point(-e1Height / 2, e3Height);
                Point C2 = new Point(e1Height / 2, e3Height);
                Point C7 = new Point(0, 0);
                Point E4 = new Point(e1Height / 2, 0);
                Point B5 = new Point(-e1Height / 2, 0);
                Point B3 = new Point(-e2Height / 2, e2Length);
                Point A3 = new Point(e2Height / 2, e2Length);
                Point A4 = new Point(0, e2Length);
                Point H2 = new Point(-e1Length / 2, e3Height);
                Point G1 = new Point(-e1Length / 2, e3Height / 2);
                Point G3 = new Point(-e1Length / 2, 0);
                Point F2 = new Point(e3Length - e1Height / 2, 0);
                Point F1 = new Point(e3Length - e1Height / 2, e3Height / 2);
                Point J1 = new Point(e3Length - e1Height / 2, e3Height);

                #region Rotation
                // The far-end points of e1 and e2 use BothXY and the rest use OnlyX; the e3 points
                // and C7 are not tilted.
                C3 = C3.RotationPoint(e2RadiusInDegree, Mathtom.RotationMode.OnlyX);
                D3 = D3.RotationPoint(e2RadiusInDegree, Mathtom.RotationMode.OnlyX);
                C1 = C1.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
                D4 = D4.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.BothXY);
                D5 = D5.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.BothXY);
                C4 = C4.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.BothXY);
                D1 = D1.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
                C2 = C2.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
                E4 = E4.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
                B5 = B5.RotationPoint(e1RadiusInDegree, Mathtom.RotationMode.OnlyX);
                B3 = B3.RotationPoint(e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                A3 = A3.RotationPoint(e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                A4 = A4.RotationPoint(e2RadiusInDegree, Mathtom.RotationMode.BothXY);
                #endregion

                // The crossing A is used as a corner only when it lies at or above C1; otherwise
                // D3 takes its place, and B1 falls back to E when B is below the base.
                Point A1 = A.Y >= C1.Y ? A : D3;
                Point B1 = B.Y >= 0 ? B : E;

                Pen pen = null;
                // When e3 lies in front, the e1 and e2 edges inside the joint use PenRebar instead
                // of PenLine.
                if (isInFrontE3)
                    pen = viewerSettings.PenRebar;
                else
                    pen = viewerSettings.PenLine;

                // Points are flipped before they are drawn, so this offset acts in screen
                // coordinates; Pop at the end of the try block removes it.
                ctx.PushTransform(new TranslateTransform(insertPoint.X, insertPoint.Y));

                #region rotatedAngleObject
                ctx.DrawLine(viewerSettings.PenRebar, MovePoint(D4), MovePoint(C4));
                ctx.DrawLine(viewerSettings.PenLine, MovePoint(D4), MovePoint(D1));
                ctx.DrawLine(pen, MovePoint(D1), MovePoint(B5));
                ctx.DrawLine(viewerSettings.PenLine, MovePoint(C4), MovePoint(C2));
                ctx.DrawLine(pen, MovePoint(C2), MovePoint(E4));
                ctx.DrawLine(viewerSettings.PenSymetryLine, MovePoint(D5), MovePoint(C7));

                // Mathtom.SignY gives the same point as MovePoint.
                ctx.DrawLine(viewerSettings.PenRebar, MovePoint(B3), Mathtom.SignY(A3));
                ctx.DrawLine(viewerSettings.PenLine, MovePoint(B3), MovePoint(A1));
                ctx.DrawLine(pen, MovePoint(A1), MovePoint(A));
                ctx.DrawLine(viewerSettings.PenLine, MovePoint(A3), MovePoint(C3));
                ctx.DrawLine(pen, MovePoint(C3), MovePoint(B1));
                ctx.DrawLine(viewerSettings.PenSymetryLine, Mathtom.SignY(A4), MovePoint(C7));
                #endregion

                #region E3Object
                if (isInFrontE3)
                {
                    ctx.DrawLine(viewerSettings.PenLine, MovePoint(D1), Mathtom.SignY(J1));
                }
                else
                {
                    ctx.DrawLine(viewerSettings.PenRebar, MovePoint(D1), MovePoint(J1));
                    // Exact equality, so the extra edge appears only when A1 lies exactly at the
                    // e3 top height.
                    if (A1.Y == H2.Y)
                        ctx.DrawLine(viewerSettings.PenLine, Mathtom.SignY(C2), MovePoint(A1));
                    ctx.DrawLine(viewerSettings.PenLine, Mathtom.SignY(C3), MovePoint(J1));
                }
                // The right end of e3 is at x = e3Length - e1Height / 2.
                ctx.DrawLine(viewerSettings.PenRebar, MovePoint(F2), MovePoint(J1));

                if (isContinuousE3)
                {
                    // For example, with D1.X -60, B5.X -50 and e1Height 100, deltaX is -110, so H2
                    // and G3 move 110 to the right.
                    double deltaX = Math.Min(D1.X, B5.X);
                    deltaX -= e1Height / 2;
                    H2.X = H2.X - deltaX;
                    G3.X = G3.X - deltaX;
                    ctx.DrawLine(viewerSettings.PenRebar, MovePoint(G3), MovePoint(H2));
                    ctx.DrawLine(viewerSettings.PenSymetryLine, MovePoint(G1), MovePoint(F1));
                    ctx.DrawLine(viewerSettings.PenLine, MovePoint(G3), MovePoint(F2));
                    ctx.DrawLine(viewerSettings.PenLine, MovePoint(H2), MovePoint(D1));
                }
                else
                {
                    ctx.DrawLine(viewerSettings.PenLine, MovePoint(D1), MovePoint(B5));
                    // Without a continuous e3, the centre line starts at B5's x at half of
                    // e3Height.
                    ctx.DrawLine(viewerSettings.PenSymetryLine, MovePoint(new Point(B5.X, G1.Y)), MovePoint(F1));
                    ctx.DrawLine(viewerSettings.PenLine, MovePoint(B5), MovePoint(F2));
                }
                #endregion

                ctx.Pop();
            }
            finally
            {
                ctx.Close();
            }
            return dv;
        }
        #endregion

    }
}
