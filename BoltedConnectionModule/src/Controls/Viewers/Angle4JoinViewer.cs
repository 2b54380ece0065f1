/*
 * A WPF viewer that draws two child views, a front view and a left view, of a joint between
 * members E1 to E4 from dependency properties. Those properties hold heights, rotations in
 * radians, thicknesses, amounts, connector location collections and the dimension values A11 to
 * A42. InstalizeViews must run before UpData, because UpData casts FrontView and LeftView to their
 * concrete types and writes transformView.LocalizeElementsFromBase[1]. UpData works out a scale, a
 * drawing thickness and a list of connector points, passes them to both views' SetData, and then
 * moves the left view beside the front view. A data context change passes the new data to
 * ViewerLogic, hooks the location collections' change events and redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System.Collections.Specialized;
using static BaseConnectionModule.ViewerElements.Entity;
using BaseConnectionModule.ViewerElements;

namespace BoltedConnectionModule.Controls.Viewers {
    /// <summary>
    /// Most properties register OnNotParameterChanged as their change callback, so setting them
    /// goes through the handling BaseViewer defines for that callback.
    /// </summary>
    public class Angle4JoinViewer : BaseViewer {
        
        /// <summary>
        /// Holds the E1_description that ViewerLogic has after each data context change is
        /// forwarded to it.
        /// </summary>
        private string E1_description;

        public int E123Amount {
            get { return (int)GetValue(E123AmountProperty); }
            set { SetValue(E123AmountProperty, value); }
        }   //angleAmount
        /// <summary>
        /// The default of 1 for E123Amount counts toward the uniform case in UpData, where
        /// E123Amount == 1 alone makes isUniformAmount true.
        /// </summary>
        public static readonly DependencyProperty E123AmountProperty =
            DependencyProperty.Register("E123AmountProperty", typeof(int), typeof(Angle4JoinViewer),
            new PropertyMetadata(1, OnNotParameterChanged));

        public double E123Thickness {
            get { return (double)GetValue(E123ThicknessProperty); }
            set { SetValue(E123ThicknessProperty, value); }
        }
        public static readonly DependencyProperty E123ThicknessProperty =
            DependencyProperty.Register("E123ThicknessProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(40.0, OnNotParameterChanged));

        public double E1Height {
            get { return (double)GetValue(E1HeightProperty); }
            set { SetValue(E1HeightProperty, value); }
        }
        public static readonly DependencyProperty E1HeightProperty =
            DependencyProperty.Register("E1HeightProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(80.0, OnNotParameterChanged));

        /// <summary>
        /// All three rotations default to 0.7 rad, so UpData returns before drawing until at least
        /// two of them are made different.
        /// </summary>
        public double E1RotationInRad {
            get { return (double)GetValue(E1RotationInRadProperty); }
            set { SetValue(E1RotationInRadProperty, value); }
        }
        public static readonly DependencyProperty E1RotationInRadProperty =
            DependencyProperty.Register("E1RotationInRadProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(0.7, OnNotParameterChanged));

        public double E2Height {
            get { return (double)GetValue(E2HeightProperty); }
            set { SetValue(E2HeightProperty, value); }
        }
        public static readonly DependencyProperty E2HeightProperty = DependencyProperty.Register("E2HeightProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(80.0, OnNotParameterChanged));

        public double E2RotationInRad {
            get { return (double)GetValue(E2RotationInRadProperty); }
            set { SetValue(E2RotationInRadProperty, value); }
        }
        public static readonly DependencyProperty E2RotationInRadProperty =
            DependencyProperty.Register("E2RotationInRadProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(0.7, OnNotParameterChanged));

        public double E3Height {
            get { return (double)GetValue(E3HeightProperty); }
            set { SetValue(E3HeightProperty, value); }
        }
        public static readonly DependencyProperty E3HeightProperty =
            DependencyProperty.Register("E3HeightProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(80.0, OnNotParameterChanged));

        public double E3RotationInRad {
            get { return (double)GetValue(E3RotationInRadProperty); }
            set { SetValue(E3RotationInRadProperty, value); }
        }
        public static readonly DependencyProperty E3RotationInRadProperty =
            DependencyProperty.Register("E3RotationInRadProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(0.7, OnNotParameterChanged));

        public double E4Height {
            get { return (double)GetValue(E4HeightProperty); }
            set { SetValue(E4HeightProperty, value); }
        }
        public static readonly DependencyProperty E4HeightProperty = DependencyProperty.Register("E4HeightProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(80.0, OnNotParameterChanged));

        public double E4Thickness {
            get { return (double)GetValue(E4ThicknessProperty); }
            set { SetValue(E4ThicknessProperty, value); }
        }
        public static readonly DependencyProperty E4ThicknessProperty =
            DependencyProperty.Register("E4ThicknessProperty", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(100.0, OnNotParameterChanged));

        public int E4Amount {
            get { return (int)GetValue(E4AmountProperty); }
            set { SetValue(E4AmountProperty, value); }
        }
        public static readonly DependencyProperty E4AmountProperty =
            DependencyProperty.Register("E4AmountProperty", typeof(int), typeof(Angle4JoinViewer),
            new PropertyMetadata(1, OnNotParameterChanged));

        /// <summary>
        /// Forwarded unchanged as a flag to the front view's SetData in the non-symbol branch of
        /// UpData.
        /// </summary>
        public bool IsContinuousE4 {
            get { return (bool)GetValue(IsContinuousE4Property); }
            set { SetValue(IsContinuousE4Property, value); }
        }
        public static readonly DependencyProperty IsContinuousE4Property =
            DependencyProperty.Register("IsContinuousE4Property", typeof(bool), typeof(Angle4JoinViewer), new PropertyMetadata(true,
            OnNotParameterChanged));

        /// <summary>
        /// E1Locations to E3Locations are read only when DrawConnector is not None, and a null
        /// collection is simply skipped.
        /// </summary>
        public ConnectorLocationsCollection E1Locations {
            get { return (ConnectorLocationsCollection)GetValue(E1LocationsProperty); }
            set { SetValue(E1LocationsProperty, value); }
        }
        public static readonly DependencyProperty E1LocationsProperty = DependencyProperty.Register("E2LocationsProperty", typeof(ConnectorLocationsCollection), typeof(Angle4JoinViewer),
            new PropertyMetadata(OnNotParameterChanged));

        public ConnectorLocationsCollection E2Locations {
            get { return (ConnectorLocationsCollection)GetValue(E2LocationsProperty); }
            set { SetValue(E2LocationsProperty, value); }
        }
        public static readonly DependencyProperty E2LocationsProperty = DependencyProperty.Register("E1LocationsProperty", typeof(ConnectorLocationsCollection), typeof(Angle4JoinViewer),
            new PropertyMetadata(OnNotParameterChanged));

        public ConnectorLocationsCollection E3Locations {
            get { return (ConnectorLocationsCollection)GetValue(E3LocationsProperty); }
            set { SetValue(E3LocationsProperty, value); }
        }
        public static readonly DependencyProperty E3LocationsProperty =
            DependencyProperty.Register("E3LocationsProperty", typeof(ConnectorLocationsCollection), typeof(Angle4JoinViewer),
            new PropertyMetadata(OnNotParameterChanged));

        public bool VisibleMinimumArea {
            get { return (bool)GetValue(VisibleMinimumAreaProperty); }
            set { SetValue(VisibleMinimumAreaProperty, value); }
        }
        /// <summary>
        /// VisibleMinimumArea is registered without a change callback, so changing it alone does
        /// not run OnNotParameterChanged, and it takes effect on the next UpData.
        /// </summary>
        public static readonly DependencyProperty VisibleMinimumAreaProperty =
            DependencyProperty.Register("VisibleMinimumAreaProperty", typeof(bool), typeof(Angle4JoinViewer), new UIPropertyMetadata(false));

        /// <summary>
        /// Passed to the front view as the minimum area position, and it matters only when
        /// wasMinimumAreaVisible turns out true.
        /// </summary>
        public double MinimumAreaLocationZ {
            get { return (double)GetValue(MinimumAreaLocationZProperty); }
            set { SetValue(MinimumAreaLocationZProperty, value); }
        }
        public static readonly DependencyProperty MinimumAreaLocationZProperty =
            DependencyProperty.Register("MinimumAreaLocationZProperty", typeof(double), typeof(Angle4JoinViewer), new PropertyMetadata(0.0, OnNotParameterChanged));

        /// <summary>
        /// A11 to A42 all default to 10.0 and reach the front view through SetDateAii only in the
        /// non-symbol branch, when VisibleDimensionForConnectors is set.
        /// </summary>
        public double A11 {
            get { return (double)GetValue(A11Property); }
            set { SetValue(A11Property, value); }
        }
        public static readonly DependencyProperty A11Property =
            DependencyProperty.Register("A11Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A21 {
            get { return (double)GetValue(A21Property); }
            set { SetValue(A21Property, value); }
        }
        public static readonly DependencyProperty A21Property =
            DependencyProperty.Register("A21Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A31 {
            get { return (double)GetValue(A31Property); }
            set { SetValue(A31Property, value); }
        }
        public static readonly DependencyProperty A31Property =
            DependencyProperty.Register("A31Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A41 {
            get { return (double)GetValue(A41Property); }
            set { SetValue(A41Property, value); }
        }
        public static readonly DependencyProperty A41Property =
            DependencyProperty.Register("A41Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A12 {
            get { return (double)GetValue(A12Property); }
            set { SetValue(A12Property, value); }
        }
        public static readonly DependencyProperty A12Property =
            DependencyProperty.Register("A12Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A22 {
            get { return (double)GetValue(A22Property); }
            set { SetValue(A22Property, value); }
        }
        public static readonly DependencyProperty A22Property =
            DependencyProperty.Register("A22Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A32 {
            get { return (double)GetValue(A32Property); }
            set { SetValue(A32Property, value); }
        }
        public static readonly DependencyProperty A32Property =
            DependencyProperty.Register("A32Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        public double A42 {
            get { return (double)GetValue(A42Property); }
            set { SetValue(A42Property, value); }
        }
        public static readonly DependencyProperty A42Property =
            DependencyProperty.Register("A42Property", typeof(double), typeof(Angle4JoinViewer),
            new PropertyMetadata(10.0, OnNotParameterChanged));

        /// <summary>
        /// Builds the two child views, places them on the canvas and then draws once.
        /// </summary>
        public override void InstalizeViews() {

            FrontView = new BaseConnectionModule.ViewerElements.Angle4JoinFront();
            LeftView = new BaseConnectionModule.ViewerElements.Angle4JoinLeft();

            // Both views are added to gridDynamicView before any positioning, so the Canvas
            // attached properties set below apply to views already in the tree.
            gridDynamicView.Children.Add(FrontView);
            gridDynamicView.Children.Add(LeftView);

            // Index 0 of LocalizeElementsFromBase is the front view's offset and index 1 the left
            // view's. UpData rewrites index 1 and reads index 0, so both entries must exist before
            // UpData runs.
            transformView = new TransformView();
            transformView.LocalizeBase = new Point();

            transformView.LocalizeElementsFromBase.Add(new Point(280, 30));
            transformView.LocalizeElementsFromBase.Add(new Point(600, 30));

            // The starting canvas positions match the offsets stored above, (280, 30) and (600,
            // 30), so the views sit there before the first layout pass.
            Canvas.SetLeft(FrontView, 280);
            Canvas.SetBottom(FrontView, 30);
            Canvas.SetLeft(LeftView, 600);
            Canvas.SetBottom(LeftView, 30);
            
            // With AutoScale set, Refresh is called instead of UpData, just as at the end of
            // BaseViewer_DataContextChanged.
            if (!AutoScale) {
                UpData();
            }
            else {
                Refresh();
            }
        }

        /// <summary>
        /// Converts degrees to radians by multiplying by pi/180, so for example 90 becomes about
        /// 1.5708.
        /// </summary>
        private double ToRad(double inputToTrans) {
            return inputToTrans * Math.PI / 180;
        }

        /// <summary>
        /// Redraws both views from the current property values. Steps run in order: scale,
        /// thickness, connector points, minimum area flag, front and left SetData, and finally
        /// placing the left view.
        /// </summary>
        public override void UpData() {
            // The expanders are synced from BaseViewer's static flags before the size check, so
            // they update even when nothing is drawn.
            ExpanderTableJoin.IsExpanded = BaseViewer.tableJoinStatic;
            ExpanderTableVeryfication.IsExpanded = BaseViewer.tableVeificationStatic;

            // Written as !(x > 0) so that a zero size, before layout, and a NaN size both stop the
            // redraw.
            if (!(ActualHeight > 0) || !(ActualWidth > 0)) { return; }

            // Equal rotations, as with the defaults, make members parallel, so the joint is not
            // drawn.
            if (E1RotationInRad == E2RotationInRad || E1RotationInRad == E3RotationInRad || E2RotationInRad == E3RotationInRad) {
                return;
            }

            #region Air
            // scaleE1Air and scaleToScreen become the first two arguments of both views' SetData
            // in the non-symbol branch.
            double scaleE1Air, scaleToScreen, localThickness;
            List<Point> airPoints;
            if (!AutoScale) {
                // Without AutoScale, FactorsOfScale fills both scales from fixed values, an 800 by
                // 400 size, E4Height and E2Height.
                FactorsOfScale(50, 70, 100, new Size(800, 400), E4Height, E2Height, out scaleToScreen, out scaleE1Air);
            }
            else {
                // With AutoScale, the viewer's Scale is used directly and the screen factor is 1.
                scaleE1Air = Scale;
                scaleToScreen = 1;
            }

            // The drawn thickness starts from the larger of E2Height and E4Height.
            localThickness = Math.Max(E2Height, E4Height);

            double sinOfRotation;
            // Takes the smaller sine of the E1 and E3 rotations, which gives the larger 1/sin term
            // in the next step.
            if (Math.Sin(E1RotationInRad) < Math.Sin(E3RotationInRad)) { sinOfRotation = Math.Sin(E1RotationInRad); }
            else { sinOfRotation = Math.Sin(E3RotationInRad); }
            // Example with E2Height = E4Height = 80 and sin(0.7) ≈ 0.6442: 1/0.6442 ≈ 1.552, then
            // 1.5 + 1.552 = 3.052, then 0.9 × 80 × 3.052 ≈ 219.8. E1, E2 and E3 each get this
            // thickness and E4 gets twice it.
            localThickness = 0.9 * localThickness * (1.5 + 1 / sinOfRotation);

            // True when E123Amount is 1, or when E123Amount and E4Amount are both 2. For example,
            // E123Amount = 2 with E4Amount = 1 gives false.
            bool isUniformAmount = E123Amount == 1 || (E4Amount == 2 && E123Amount == 2);

            airPoints = new List<Point>();

            #endregion
            #region Connectors Drawn
            // airPoints stays empty when DrawConnector is None, and the views then receive an
            // empty list.
            if (DrawConnector != DrawConnectorEnum.None) {
                #region E1
                if (E1Locations != null) {
                    foreach (var E1L in E1Locations) {
                        if (E1L.IsActive) {
                            // Each active location's (X, Z) is turned through the negated member
                            // rotation and then shifted. Inactive locations add no point.
                            Point cpos = new Point(E1L.X, E1L.Z);
                            cpos = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(cpos, -E1RotationInRad);
                            // The shift for E1 is (0.5·E4Height/tan(rot), 0.5·E4Height). With
                            // E4Height = 80 and rot = 0.7, tan ≈ 0.8423, so the shift is about
                            // (47.5, 40).
                            cpos.X += 0.5 * E4Height / Math.Tan(E1RotationInRad);
                            cpos.Y += 0.5 * E4Height;
                            airPoints.Add(cpos);
                        }
                    }
                }
                #endregion
                #region E2
                if (E2Locations != null) {
                    // The E2 shift, (0, E4Height/2) rotated by E2RotationInRad, is the same for
                    // every point, so it is computed once before the loop.
                    Point shiftE2 = new Point(0, E4Height / 2);
                    shiftE2 = Mathtom.RotationPoint(shiftE2, E2RotationInRad, false, Mathtom.RotationMode.BothXY, Mathtom.RotationDirectionMode.ClockwiseFromY);

                    foreach (var E2L in E2Locations) {
                        if (E2L.IsActive) {
                            Point cpos = new Point(E2L.X, E2L.Z);
                            cpos = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(cpos, -E2RotationInRad);
                            cpos.X += shiftE2.X;
                            cpos.Y += shiftE2.Y;
                            airPoints.Add(cpos);
                        }
                    }
                }
                #endregion
                #region E3
                if (E3Locations != null) {
                    foreach (var E3L in E3Locations) {
                        if (E3L.IsActive) {
                            Point cpos = new Point(E3L.X, E3L.Z);
                            cpos = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(cpos, -E3RotationInRad);
                            // Same shift form as E1, but using the E3 rotation.
                            cpos.X += 0.5 * E4Height / Math.Tan(E3RotationInRad);
                            cpos.Y += 0.5 * E4Height;
                            airPoints.Add(cpos);
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region Min. Area
            // True only when VisibleMinimumArea is set, the DataContext is a TimberTimberData, and
            // its ConnectionResults.UserDefinedAn is false.
            bool wasMinimumAreaVisible = false;

            if (VisibleMinimumArea) {
                TimberTimberData timberData = DataContext as TimberTimberData;
                if (timberData != null) {
                    wasMinimumAreaVisible = !timberData.ConnectionResults.UserDefinedAn;
                }
            }
            #endregion

            #region Front

            // This flag stays false and is passed as false to the front view in the non-symbol
            // branch.
            bool wasAdditional = false;
            // Symbol mode draws with fixed geometry and ignores the member properties. airPoints
            // is replaced by ten fixed points even when connectors were collected above.
            if (VisibleDimensionForConnectors && VisibleDimensionAsSymbol) {
                airPoints = new List<Point> { new Point(-380, 312), new Point(-200, 312), new Point(-200, 100), new Point(-42, 120), new Point(-42, 250), new Point(42, 120), new Point(42, 250), new Point(380, 312), new Point(200, 312), new Point(200, 100) };

                ((Angle4JoinFront)FrontView).SetDateAii(VisibleDimensionForConnectors, 128.13, 90.6, 84, 59.4, 128.13, 90.6, 84, 59.4);

                // The fixed summary height and symbol scale differ between the manual and
                // AutoScale paths.
                double heightSummaryLeftRight = 0.7827;
                double scaleSymbol = 0.2333333;
                if (AutoScale) {
                    heightSummaryLeftRight = 0.23;
                    scaleSymbol = 1;
                }
                // In symbol mode both views get these fixed sizes, a Bolt connector with the
                // values 16 and 370, and front rotations of 40, 0 and -40.
                double symbolHeight = 300;
                double symbolThickness = 909;

                ((Angle4JoinFront)FrontView).SetData(heightSummaryLeftRight, scaleSymbol, symbolHeight, symbolThickness, 40, symbolHeight, symbolThickness, 0, symbolHeight, symbolThickness, -40, symbolHeight + 60, 2 * symbolThickness, true, true, true, true, false, 0, DrawConnectorEnum.Bolt, 16, 370, airPoints, false);
                ((Angle4JoinLeft)LeftView).SetData(heightSummaryLeftRight, scaleSymbol, symbolHeight, 100, 1, symbolHeight + 60, 120, 2, true, DrawConnectorEnum.Bolt, 16, 370, airPoints);
            }
            else {
                // The rotations are passed to the front view in degrees minus 90. For example, 0.7
                // rad ≈ 40.11°, which becomes about -49.89. The left view gets E2Height as the
                // height of the E1 to E3 group, plus E123Thickness and E123Amount.
                if (VisibleDimensionForConnectors) {
                    ((Angle4JoinFront)FrontView).SetDateAii(VisibleDimensionForConnectors, A11, A21, A31, A41, A12, A22, A32, A42);
                }

                ((Angle4JoinFront)FrontView).SetData(scaleE1Air, scaleToScreen, E1Height,
                    localThickness, E1RotationInRad * 180 / Math.PI - 90,
                    E2Height, localThickness, E2RotationInRad * 180 / Math.PI - 90, E3Height, localThickness,
                    E3RotationInRad * 180 / Math.PI - 90, E4Height, 2 * localThickness,
                    isUniformAmount, IsContinuousE4, VisibleDimensionAsSymbol, wasAdditional, wasMinimumAreaVisible,
                    MinimumAreaLocationZ, DrawConnector, BoltDiameter,
                    BoltLength, airPoints, VisibleLoad);

                ((Angle4JoinLeft)LeftView).SetData(scaleE1Air, scaleToScreen, E2Height, E123Thickness, E123Amount, E4Height,
                    E4Thickness, E4Amount, VisibleDimensionAsSymbol, DrawConnector, BoltDiameter, BoltLength, airPoints);
            }
            #endregion

            #region Left

            // The left view is repositioned only without AutoScale. With AutoScale it keeps its
            // canvas position.
            if (!AutoScale) {
                Rect bigrect_front = FrontView.GetBounds();
                Rect bigrect_left = LeftView.GetBounds();

                // Puts the left view's offset 40 units past the front view's right edge and keeps
                // its Y. For example, offset 280, front Right 300 and left Left 10 give 280 + 300
                // − 10 + 40 = 610.
                transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X + bigrect_front.Right - bigrect_left.Left + 40, transformView.LocalizeElementsFromBase[1].Y);

                bool isLocalized;
                // The canvas position changes only when the transform reports the element as
                // localized.
                Point leftLocation = transformView.GetActualLocalizeElement(1, out isLocalized);
                if (isLocalized) {
                    Canvas.SetLeft(LeftView, leftLocation.X);
                    Canvas.SetBottom(LeftView, leftLocation.Y);
                }
            }

            #endregion
        }

        /// <summary>
        /// Runs when the DataContext changes. It updates ViewerLogic and the header, re-hooks the
        /// location collections and redraws.
        /// </summary>
        public override void BaseViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {

            if (ViewerLogic != null)
            {
                // A DataContext that is not a ConnectionData reaches ViewerLogic as null.
                ViewerLogic.DataContextChanged(e.NewValue as ConnectionData);
                E1_description = ViewerLogic.E1_description;

                // "[Join]" has six characters and "[Ver]" has five, so a shorter result means at
                // least one replacement happened. Only then is the header reassigned.
                string replacedHeader = TableJoinHeader.Replace("[Join]", "[Ver]");
                if (TableJoinHeader.Length > replacedHeader.Length) {
                    TableJoinHeader = replacedHeader;
                }
            }

            // The handlers are hooked only when connectors are drawn, and only on the collections
            // currently set.
            if (DrawConnector != DrawConnectorEnum.None) {
                if (E1Locations != null) {
                    // Removing the handler before adding it keeps one subscription per collection
                    // when this method runs repeatedly. Removing a handler that was never added
                    // has no effect.
                    E1Locations.CollectionChanged -= new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                    E1Locations.CollectionChanged += new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                }
                if (E2Locations != null) {
                    E2Locations.CollectionChanged -= new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                    E2Locations.CollectionChanged += new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                }
                if (E3Locations != null) {
                    E3Locations.CollectionChanged -= new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                    E3Locations.CollectionChanged += new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                }
            }

            // Redraws through the same AutoScale choice as InstalizeViews.
            if (!AutoScale) { UpData(); }
            else { Refresh(); }
        }
    }
}
