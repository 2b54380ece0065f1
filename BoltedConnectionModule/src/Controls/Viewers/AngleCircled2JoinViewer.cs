/*
 * Draws a two-element joint with a rotated, circular bolt pattern as a front view and a left view
 * side by side on a canvas. Changes to its rotation, radius and continuity properties all go
 * through OnNotParameterChanged. InstalizeViews creates and places both views, and data-context
 * changes forward the new ConnectionData to ViewerLogic and rewire the location subscription; both
 * then end in Refresh or UpData. UpData works out the scale, the auxiliary line length and the
 * rotated bolt positions, passes them to each view's SetData and, unless AutoScale is on, moves
 * the left view to sit just right of the front view's bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.ViewerElements;
using DrawConnectorEnum = BaseConnectionModule.ViewerElements.Entity.DrawConnectorEnum;

namespace BoltedConnectionModule.Controls.Viewers
{
    public class AngleCircled2JoinViewer: Base2JoinViewer
    {
        /// <summary>
        /// Defaults to true and reaches the front view as its second continuity flag, next to the
        /// continuity UpData derives from the element amounts.
        /// </summary>
        public static readonly DependencyProperty IsContinuousE2Property = DependencyProperty.Register(
            "IsContinuousE2",
            typeof(Boolean),
            typeof(AngleCircled2JoinViewer),
            new PropertyMetadata(true, OnNotParameterChanged));
        /// <summary>
        /// Defaults to 0.7 rad, about 40 degrees. UpData divides by its sine, so a value whose sine
        /// is zero makes the auxiliary line length infinite.
        /// </summary>
        public static readonly DependencyProperty RotationInRadProperty = DependencyProperty.Register(
            "RotationInRad",
            typeof(double),
            typeof(AngleCircled2JoinViewer),
            new PropertyMetadata(0.7, OnNotParameterChanged));

        /// <summary>
        /// Defaults to 0 and is passed unchanged as the last argument of the front view's SetData.
        /// </summary>
        public static readonly DependencyProperty RotationAllConnectorsInRadProperty = DependencyProperty.Register(
            "RotationAllConnectorsInRad",
            typeof(double),
            typeof(AngleCircled2JoinViewer),
            new PropertyMetadata(default(double), OnNotParameterChanged));

        /// <summary>
        /// Defaults to 1.0 and is passed to the front view as the circle radius when the view is
        /// not in symbol mode.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(
            "Radius",
            typeof(double),
            typeof(AngleCircled2JoinViewer),
            new PropertyMetadata(1.0, OnNotParameterChanged));

        /// <summary>
        /// Must run before UpData, because UpData casts FrontView and LeftView to the concrete view
        /// types and reads both transformView entries.
        /// </summary>
        public override void InstalizeViews()
        {
            FrontView = new AngleCircled2JoinFront();
            LeftView = new AngleCircled2JoinLeft();
            gridDynamicView.Children.Add(FrontView);
            gridDynamicView.Children.Add(LeftView);

            transformView = new TransformView();
            transformView.LocalizeBase = new Point(0, 0);
            // Entry 0 matches the front view's canvas offset and entry 1 the left view's; UpData
            // keeps entry 0 and overwrites entry 1.
            transformView.LocalizeElementsFromBase.Add(new Point(260, 160));
            transformView.LocalizeElementsFromBase.Add(new Point(540,160));

            Canvas.SetLeft(FrontView, 260);
            Canvas.SetBottom(FrontView, 160);

            Canvas.SetLeft(LeftView, 540);
            Canvas.SetBottom(LeftView, 160);

            if (AutoScale)
                Refresh();
            else
                UpData();
        }

        /// <summary>
        /// Runs the viewer logic for the new context, then redraws using the same AutoScale choice
        /// as InstalizeViews.
        /// </summary>
        public override void BaseViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewerLogic != null)
            {
                ViewerLogic.DataContextChanged(e.NewValue as ConnectionData);

                E1_description = ViewerLogic.E1_description;
                int headerLength = TableJoinHeader.Length;
                string header = TableJoinHeader.Replace("??", "?");
                // The header is assigned only when collapsing "??" to "?" made it shorter, e.g.
                // "A??B" (4 chars) becomes "A?B" (3 chars).
                if (headerLength > header.Length)
                    TableJoinHeader = header;
            }

            if (DrawConnector != DrawConnectorEnum.None && Locations != null)
            {
                // Removing the handler before adding it keeps one subscription, even when the
                // context changes more than once.
                Locations.CollectionChanged -= Locations_CollectionChanged;
                Locations.CollectionChanged += Locations_CollectionChanged;
            }

            if (AutoScale)
                Refresh();
            else
                UpData();
        }

        public bool IsContinuousE2
        {
            get { return (Boolean)GetValue(IsContinuousE2Property); }
            set { SetValue(IsContinuousE2Property, value); }
        }
        public double RotationInRad
        {
            get { return (double)GetValue(RotationInRadProperty); }
            set { this.SetValue(RotationInRadProperty, value); }
        }
        public double RotationAllConnectorsInRad
        {
            get { return (double)GetValue(RotationAllConnectorsInRadProperty); }
            set { SetValue(RotationAllConnectorsInRadProperty, value); }
        }
        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { this.SetValue(RadiusProperty, value); }
        }

        public override void UpData()
        {
            double scale;
            double E1HeightMex;
            double auxiliaryLineLengthTop;
            double widthAll = 300;

            ExpanderTableJoin.IsExpanded = BaseViewer.tableJoinStatic;
            ExpanderTableVeryfication.IsExpanded = BaseViewer.tableVeificationStatic;

            // Returns early until layout has given the control a positive size; the expander
            // states are still applied.
            if (!(ActualHeight > 0) || !(ActualWidth > 0))
                return;

            // AutoScale takes Scale directly; otherwise FactorsOfScale fits E1Height and E2Height
            // into an 800x400 area and returns both factors.
            if (AutoScale)
            {
                scale = Scale;
                E1HeightMex = 1;
            }
            else
                FactorsOfScale(50, 70, 100, new Size(800, 400), E2Height, E1Height, out E1HeightMex, out scale);

            auxiliaryLineLengthTop = (E2Height > E1Height) ? E2Height : E1Height;
            // Example: heights 120 and 100 with rotation 0.7 give 120 × (1.5 + 1/0.644) ≈ 366.
            auxiliaryLineLengthTop *= 1.5 + 1 / Math.Sin(RotationInRad);

            // E2 counts as continuous when there is one E1 element, or when both elements come in
            // pairs.
            bool continuousE2 = E1Amount == 1;
            if (E1Amount == 2 && E2Amount == 2)
                continuousE2 = true;

            List<Point> bolts = null;
            if (DrawConnector != DrawConnectorEnum.None && Locations != null)
            {
                bolts = new List<Point>();
                foreach (var location in Locations)
                    if (location.IsActive)
                    {
                        // Only active locations are drawn; each one maps (Z, −X) into the drawing
                        // plane and is then rotated back by the joint angle.
                        Point position = new Point(location.Z, -location.X);
                        position = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(position, -RotationInRad);
                        bolts.Add(position);
                    }
            }

            bool visibleBoltsInPairs = false;
            // Bolts are drawn in pairs only when the context is TimberTimberData and its An value
            // is not user-defined.
            if (VisibleMinimumArea)
            {
                TimberTimberData timberTimberData = DataContext as TimberTimberData;
                if (timberTimberData != null)
                    visibleBoltsInPairs = !timberTimberData.ConnectionResults.UserDefinedAn;
            }

            // Symbol mode draws a fixed sample joint that ignores the bound data. The six points
            // lie on a circle of radius about 72.3 (√(46.48² + 55.40²)), which matches the radius
            // passed below.
            if (VisibleDimensionForConnectors && VisibleDimensionAsSymbol)
            {
                bolts = new List<Point>();
                bolts.Add(new Point(46.48, 55.40));
                bolts.Add(new Point(-24.73, 67.95));
                bolts.Add(new Point(-71.21, 12.56));
                bolts.Add(new Point(-46.48, -55.40));
                bolts.Add(new Point(24.73, -67.92));
                bolts.Add(new Point(71.22, -12.56));

                ((AngleCircled2JoinFront)FrontView).SetDateAii(
                    VisibleDimensionForConnectors,
                    128.13, 90.6, 84, 59.4,
                    128.13, 90.6, 84, 59.4);

                // These fixed factors replace whatever scale was computed above, so the sample
                // always has the same size.
                scale = 0.783;
                E1HeightMex = 0.2333333;
                if (AutoScale)
                {
                    scale = 0.27;
                    E1HeightMex = 1;
                }
                auxiliaryLineLengthTop = 755;

                ((AngleCircled2JoinFront)FrontView).SetData(
                    scale, E1HeightMex,
                    widthAll, auxiliaryLineLengthTop,
                    widthAll, auxiliaryLineLengthTop,
                    10, 72.3156,
                    true, false,
                    true, true,
                    false, 0,
                    DrawConnectorEnum.Bolt, 10,
                    340, bolts, false, 0.69813
                );

                ((AngleCircled2JoinLeft)LeftView).SetData(
                    scale, E1HeightMex, 357.53, 125.86,
                    120, 1, 783.39,
                    100, 2, 0,
                    true, DrawConnectorEnum.Bolt, 10, 340,
                    bolts);
            }
            else
            {
                // The A dimensions are sent only when connector dimensions are visible; otherwise
                // the front view keeps its previous ones.
                if (VisibleDimensionForConnectors)
                    ((AngleCircled2JoinFront)FrontView).SetDateAii(
                        VisibleDimensionForConnectors,
                        A11, A21, A31, A41,
                        A12, A22, A32, A42);

                ((AngleCircled2JoinFront)FrontView).SetData(
                    scale, E1HeightMex,
                    E1Height, auxiliaryLineLengthTop,
                    E2Height, auxiliaryLineLengthTop,
                    RotationInRad * 180 / Math.PI - 90, Radius,
                    continuousE2, IsContinuousE2,
                    VisibleDimensionAsSymbol, VisibleDimensionForConnectors,
                    visibleBoltsInPairs, MinimumAreaLocationZ,
                    DrawConnector, BoltDiameter,
                    BoltLength, bolts, VisibleLoad, RotationAllConnectorsInRad
                );

                // This is the same angle given to the front view. For example, 0.7 rad gives 40.1°
                // − 90 = −49.9°.
                double simpleRotationAngleInDeg = (RotationInRad * 180 / Math.PI) - 90;
                double shift = 0;

                // The product sign × angle is always −|angle|, so the corner point turns the same
                // way whatever the angle's sign.
                int sign = (simpleRotationAngleInDeg < 0) ? 1 : -1;
                Point rotatedP1 = Mathtom.RotationPoint(new Point(E1Height, E2Height), sign * simpleRotationAngleInDeg, Mathtom.RotationMode.BothXY);
                // The left view's width is the X extent of the rotated E1Height × E2Height corner.
                double width = rotatedP1.X;

                Point centerPoint = Mathtom.RotationPoint(new Point(sign * E1Height / 2, -E2Height / 2),
                    simpleRotationAngleInDeg, Mathtom.RotationMode.BothXY);
                // The offset is the negated X of the rotated half-size point, which centres the
                // left view on the rotated section.
                double centerOffset = -centerPoint.X;

                ((AngleCircled2JoinLeft)LeftView).SetData(
                    scale, E1HeightMex, width, centerOffset,
                    E1Thickness, E1Amount, auxiliaryLineLengthTop + (width - E1Height) / 2,
                    E2Thickness, E2Amount, shift,
                    VisibleDimensionAsSymbol, DrawConnector, BoltDiameter, BoltLength,
                    bolts);
            }

            // With AutoScale on, the left view is not repositioned here.
            if (AutoScale)
                return;

            Rect bounds = ((AngleCircled2JoinFront)FrontView).GetBounds();
            AngleCircled2JoinLeft leftView = (AngleCircled2JoinLeft)LeftView;
            Rect leftBounds = leftView.GetBounds();
            Point baseElement = transformView.LocalizeElementsFromBase[0];
            Point forlocalizeElement = transformView.LocalizeElementsFromBase[1];
            // Puts the left view's left bound 20 units past the front view's right bound. For
            // example, base X 260, Right 200 and Left −50 give 260 + 200 + 50 + 20 = 530.
            transformView.LocalizeElementsFromBase[1] = new Point(baseElement.X + bounds.Right - leftBounds.Left + 20, forlocalizeElement.Y);

            bool isActive;
            Point theForlocalizeElement = transformView.GetActualLocalizeElement(1, out isActive);
            // The canvas position changes only when the transform reports entry 1 as active.
            if (isActive)
            {
                Canvas.SetLeft(leftView, theForlocalizeElement.X);
                Canvas.SetBottom(leftView, theForlocalizeElement.Y);
            }
        }
    }
}
