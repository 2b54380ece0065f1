/*
 * Computes, on demand, a set of corner points for a connection drawn in a plane from member
 * depths, rotation angles and offset dimensions, plus several line equations built on those
 * points. Every input setter stores its value and raises a dirty flag. Every derived getter and
 * each equation method first runs Recalculate while that flag is set, so the results are rebuilt
 * once after any batch of changes. Recalculate mirrors the two angles when needed and derives a
 * shift and an effective height. It then places the seven points, five of them by rotating local
 * coordinates through Mathtom.RotationPoint.
 */
using System;
using System.Windows;
using BaseConnectionModule.ViewerElements;
using System.Runtime.CompilerServices;

namespace TrussConnectionModule.BusinessObjects.Calculations
{
    public class TrussGeometryUtilDataObject
    {
        #region properties and variables
        /// <summary>
        /// Raised by the constructor and by every input setter, cleared at the start of
        /// Recalculate; it alone decides whether a derived read rebuilds the results.
        /// </summary>
        bool isDirty = false;

        double n3;
        double n2;
        double e2Height;
        double e3Height;
        double e4Height;
        double e2RotationInRad;
        double e3RotationInRad;
        double a14;
        double a24;
        double a23;
        double a33;
        double a43;
        double a44;
        /// <summary>
        /// Working angles after the optional mirroring in Recalculate; all geometry and equations
        /// use these, not the raw rotations.
        /// </summary>
        double e2RotInRadChanged;
        double e3RotInRadChanged;
        /// <summary>
        /// Holds 1 when the angles are used as given and -1 when Recalculate mirrored them, stored
        /// as a double.
        /// </summary>
        double isRightSide;
        //extreme points
        Point pointA3 = new Point();
        Point pointB3 = new Point();
        Point pointC3 = new Point();
        Point pointD3 = new Point();
        Point pointE3 = new Point();
        Point pointF3 = new Point();
        Point pointG3 = new Point();
        /// <summary>
        /// Effective height for the A3/B3 row: the larger of A44 and the height reached by A33
        /// along the E3 working angle.
        /// </summary>
        double a44B;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrussGeometryUtilDataObject()
        {
            // Starting dirty makes the first derived read run Recalculate even if no setter is
            // ever called.
            this.isDirty = true;
        }

        /// <summary>
        /// Input properties: reading returns the stored value without recalculating, and writing
        /// always marks the object dirty, even when the value is unchanged.
        /// </summary>
        public double N3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.n3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.n3 = value; this.isDirty = true; }
        }
        public double N2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.n2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.n2 = value; this.isDirty = true; }
        }
        public double E2Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.e2Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.e2Height = value; this.isDirty = true; }
        }
        public double E3Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.e3Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.e3Height = value; this.isDirty = true; }
        }
        public double E4Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.e4Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.e4Height = value; this.isDirty = true; }
        }
       
        public double E2RotationInRad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.e2RotationInRad; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.e2RotationInRad = value; this.isDirty = true; }
        }
        public double E3RotationInRad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.e3RotationInRad; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.e3RotationInRad = value; this.isDirty = true; }
        }
        public double A14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a14 = value; this.isDirty = true; }
        }
        public double A24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a24 = value; this.isDirty = true; }
        }
        public double A23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a23 = value; this.isDirty = true; }
        }
        public double A33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a33; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a33 = value; this.isDirty = true; }
        }
        public double A43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a43; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a43 = value; this.isDirty = true; }
        }
        public double A44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.a44; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.a44 = value; this.isDirty = true; }
        }

        /// <summary>
        /// Derived values: each read first brings the cache up to date, so inputs may be set in any
        /// order before reading.
        /// </summary>
        public double E2RotInRadChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureUpdated(); return this.e2RotInRadChanged; }
        }
        public double E3RotInRadChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureUpdated(); return this.e3RotInRadChanged; }
        }
        public double IsRightSide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureUpdated(); return this.isRightSide; }
        }

        //extreme points
        public Point pA3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointA3); }
        }
        public Point pB3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointB3); }
        }
        public Point pC3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointC3); }
        }
        public Point pD3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointD3); }
        }
        public Point pE3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointE3); }
        }
        public Point pF3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointF3); }
        }
        public Point pG3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.pointG3); }
        }

        public double A44B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetUpdated(ref this.a44B); }
        }
        #endregion

        /// <summary>
        /// The field is passed by reference so the value returned is read after Recalculate has
        /// overwritten it; a by-value parameter would hold the copy taken before the rebuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Point GetUpdated(ref Point value)
        {
            if (this.isDirty)
                Recalculate();
            return value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        double GetUpdated(ref double value)
        {
            if (this.isDirty)
                Recalculate();
            return value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void EnsureUpdated()
        {
            if (this.isDirty)
                Recalculate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Recalculate()
        {
            // Cleared before any field is rewritten; the next setter call raises it again.
            this.isDirty = false;
            this.e2RotInRadChanged = this.e2RotationInRad;
            this.e3RotInRadChanged = this.e3RotationInRad;
            this.isRightSide = 1;
            // When E3's angle exceeds E2's, both are replaced by their supplements, which swaps
            // their order: 60° and 120° become 120° and 60°. Afterwards the E2 working angle is
            // never below the E3 one. The formulas below divide by the sine of their difference,
            // so equal angles make C3 and D3 non-finite.
            if (this.e3RotationInRad > this.e2RotationInRad)//RightSide?
            {
                this.e2RotInRadChanged = Math.PI - this.e2RotationInRad;
                this.e3RotInRadChanged = Math.PI - this.e3RotationInRad;
                this.isRightSide = -1;
            }

            double shift;
            // At a right angle both branches agree, since sin(90° − e3) / sin 90° = cos e3; the
            // exact comparison only catches E2 at precisely π/2. Example: A33 = 100, E2 = 120°, E3
            // = 60° gives shift = 100 · sin 60° / sin 120° = 100.
            if (this.e2RotInRadChanged == Math.PI / 2)
                shift = this.a33 * Cos(this.e3RotInRadChanged);
            else
                shift = this.a33 * Sin(this.e2RotInRadChanged - this.e3RotInRadChanged) / Sin(this.e2RotInRadChanged);
            // Vertical reach of A33 along E3: with A33 = 100 and E3 = 60° this is about 86.6, so
            // an A44 of 50 makes A44B about 86.6.
            double height = this.a33 * Sin(this.e3RotInRadChanged);

            this.a44B = this.a44 > height ? this.a44 : height;
            //pA3
            this.pointA3 = new Point(0.5 * this.e3Height - this.a43, this.a44B);
            // A3 starts in E3's local frame, half the depth less A43 across and A44B up, and is
            // then turned through the E3 working angle.
            this.pointA3 = RotatePoint(this.pointA3, this.e3RotInRadChanged, false, Mathtom.RotationMode.OnlyX, Mathtom.RotationDirectionMode.ConterClockwiseFromX);

            //pB3
            this.pointB3 = new Point(0.5 * this.e2Height, this.a44B);
            this.pointB3 = RotatePoint(this.pointB3, this.e2RotInRadChanged, false, Mathtom.RotationMode.OnlyX, Mathtom.RotationDirectionMode.ConterClockwiseFromX);
            // Only the points built from E2 (B3 and G3) get the shift added, and it is applied
            // after rotation.
            this.pointB3.X += shift;

            // Half-depths divided by the sine of each angle: with E2Height = 200 at 90° e2Offset
            // is 100, and at 30° it would be 200.
            double e3Offset = (0.5 * this.e3Height - this.a43) / Sin(this.e3RotInRadChanged);
            double e2Offset = 0.5 * this.e2Height / Math.Sin(this.e2RotInRadChanged);

            //pC3
            double lengthC = (e3Offset + e2Offset + shift) * Sin(this.e2RotInRadChanged) / Sin(this.e2RotInRadChanged - this.e3RotInRadChanged);
            // C3 and D3 lie on lines that start at x = −e3Offset and x = +e3Offset and run in the
            // E3 direction. Their distances come from the sine rule over the angle between the
            // members, and the two differ only in the sign of e3Offset.
            this.pointC3 = new Point(lengthC * Cos(this.e3RotInRadChanged) - e3Offset, lengthC * Sin(this.e3RotInRadChanged));

            //pD3
            double lengthD = (-e3Offset + e2Offset + shift) * Sin(this.e2RotInRadChanged) / Sin(this.e2RotInRadChanged - this.e3RotInRadChanged);
            this.pointD3 = new Point(lengthD * Cos(this.e3RotInRadChanged) + e3Offset, lengthD * Sin(this.e3RotInRadChanged));

            //pE3
            this.pointE3 = new Point(0.5 * this.e3Height - this.a43, this.e4Height - this.a44);
            this.pointE3 = RotatePoint(this.pointE3, this.e3RotInRadChanged, false, Mathtom.RotationMode.OnlyX, Mathtom.RotationDirectionMode.ConterClockwiseFromX);

            //pF3
            this.pointF3 = new Point(-0.5 * this.e3Height + this.a43, this.e4Height - this.a44);
            // E3 and F3 are mirror images across E3's local axis at height E4Height − A44 before
            // the same rotation.
            this.pointF3 = RotatePoint(this.pointF3, this.e3RotInRadChanged, false, Mathtom.RotationMode.OnlyX, Mathtom.RotationDirectionMode.ConterClockwiseFromX);

            //pG3
            this.pointG3 = new Point(0.5 * this.e2Height, this.e4Height - this.a44);
            // G3 uses E2's half-depth at the same height as E3 and F3, rotated by the E2 angle and
            // then shifted like B3.
            this.pointG3 = RotatePoint(this.pointG3, this.e2RotInRadChanged, false, Mathtom.RotationMode.OnlyX, Mathtom.RotationDirectionMode.ConterClockwiseFromX);
            this.pointG3.X += shift;
        }

        #region support equations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Equation_R1(double y)//(horizontal line)
        {
            EnsureUpdated();
            // The difference of the two cotangents times the height above A44B; at y = A44B the
            // result is just A3.X − B3.X. The point fields are read directly, so EnsureUpdated
            // must run first.
            double x = (1 / Tan(this.e3RotInRadChanged) - 1 / Tan(this.e2RotInRadChanged)) * (y - this.a44B);
            return x + this.pointA3.X - this.pointB3.X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Equation_R2()
        {
            EnsureUpdated();
            // Equals twice the e3Offset used in Recalculate: E3Height 200, A43 20 and E3 at 90°
            // give 160.
            double y = (this.e3Height - 2 * this.a43) / Math.Sin((this.e3RotInRadChanged));
            return y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Equation_R3(double y)//upper horizontal line
        {
            EnsureUpdated();
            // X on the line through B3 at the E2 angle, so y = A44B returns B3.X. At E2 = π/2, Tan
            // is huge but finite in double arithmetic, so the slope term nearly vanishes.
            double x = (y - this.a44B) / Tan(this.e2RotInRadChanged) + this.pointB3.X;
            return x;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Equation_1S(double x)//(for the diagonal line going downwards)
        {
            EnsureUpdated();
            // Tan(−e3) makes the first cotangent negative, so the slope is −(cot e3 + cot(e2 −
            // e3)). The intercept combines E4Height − A44 over sin e3, E2's half-depth over the
            // sine of the angle between the members, and A33.
            double y = x * (1 / Tan(-this.e3RotInRadChanged) - 1 / Tan(this.e2RotInRadChanged - this.e3RotInRadChanged)) +
                (this.e4Height - this.a44) / Sin(this.e3RotInRadChanged) - 0.5 * this.e2Height / Sin(this.e2RotInRadChanged - this.e3RotInRadChanged) - this.a33;
            return y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Equation_2S(double x)//for the line that connect pG3 to point2
        {
            EnsureUpdated();
            // The gap between E4Height − A44 and A44B scaled by 1/sin e3: 300 − 50 − 86.6 at 60°
            // gives about 188.7.
            double y = (this.e4Height - this.a44 - this.a44B) / Math.Sin((this.e3RotInRadChanged));
            return y;
        }
        #endregion

        #region external functions
        /// <summary>
        /// Static pass-throughs used by the formulas above; they add no handling of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Sin(double angle)
        {
            return Math.Sin(angle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Cos(double angle)
        {
            return Math.Cos(angle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point RotatePoint(Point point, double angle, bool flag, Mathtom.RotationMode rotationMode, Mathtom.RotationDirectionMode directionMode)
        {
            // The flag and both modes are forwarded unchanged; Recalculate always passes false,
            // OnlyX and ConterClockwiseFromX.
            return Mathtom.RotationPoint(point, angle, flag, rotationMode, directionMode);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Tan(double angle)
        {
            return Math.Tan(angle);
        }
        #endregion
    }
}
