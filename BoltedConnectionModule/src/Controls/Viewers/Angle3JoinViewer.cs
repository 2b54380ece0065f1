/*
 * Draws a front view and a left view of a joint between elements E1, E2 and E3 and places them
 * side by side on a canvas. The geometry comes from the dependency properties declared here, and
 * the connector positions come from the E1 and E2 location collections. When the DataContext
 * changes, the viewer passes the new data to ViewerLogic and re-subscribes to the location
 * collections. It then redraws through Refresh or UpData, depending on AutoScale. UpData works out
 * scale, drawing extent and connector points and pushes them into both views through SetData. It
 * then shifts the left view clear of the front view using the transformView offsets, which
 * InstalizeViews must have set up first.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.ViewerElements;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Viewers
{
    public class Angle3JoinViewer : BaseViewer
    {
        /// <summary>
        /// Holds the E1 description copied from ViewerLogic each time the DataContext changes while
        /// ViewerLogic is set.
        /// </summary>
        private string e1_description;

        /// <summary>
        /// Creates both views, adds them to the dynamic grid and anchors them from the bottom-left
        /// at (200, 30) and (520, 30). The same two offsets go into transformView, so index 0 is
        /// the front view and index 1 the left view. UpData relies on that order when it moves the
        /// left view.
        /// </summary>
        public override void InstalizeViews()
        {
            FrontView = new Angle3JoinFront();
            LeftView = new Angle3JoinLeft();
            gridDynamicView.Children.Add(FrontView);
            gridDynamicView.Children.Add(LeftView);
            // transformView is rebuilt here, so any offsets computed by an earlier UpData are
            // discarded and reset to the two defaults below.
            transformView = new TransformView();
            transformView.LocalizeBase = new Point();
            transformView.LocalizeElementsFromBase.Add(new Point(200, 30));
            transformView.LocalizeElementsFromBase.Add(new Point(520, 30));
            Canvas.SetLeft(FrontView, 200);
            Canvas.SetBottom(FrontView, 30);
            Canvas.SetLeft(LeftView, 520);
            Canvas.SetBottom(LeftView, 30);
            // AutoScale chooses the redraw path. Refresh is used when scaling is automatic, and
            // UpData is called directly otherwise.
            if (AutoScale == true)
            {
                Refresh();
            }
            else
            {
                UpData();
            }
        }


        /// <summary>
        /// Reacts to a new DataContext in three steps: it updates ViewerLogic, rewires the
        /// connector collection events, and then redraws. If ViewerLogic is null, only the event
        /// rewiring and the redraw run.
        /// </summary>
        public override void BaseViewer_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (ViewerLogic != null)
            {
                // The cast uses as, so a DataContext that is not ConnectionData reaches
                // ViewerLogic as null.
                ViewerLogic.DataContextChanged(e.NewValue as ConnectionData);
                e1_description = (string)ViewerLogic.E1_description;

                int joinAii_length = TableJoinHeader.Length;
                // Builds a copy of the table header with a <br> after each "</ins> ", and assigns
                // it back only when the length comparison below holds.
                String joinAii = TableJoinHeader.Replace("</ins> ", "</ins> <br>");
                if (joinAii_length > joinAii.Length)
                {
                    TableJoinHeader = joinAii;
                }
            }

            #region Event notification

            // Collection events are wired only when connectors are drawn. With DrawConnector set
            // to None, editing a location list does not trigger a redraw through this handler.
            if (DrawConnector != Entity.DrawConnectorEnum.None)
            {
                if (this.E1Locations != null)
                {
                    // Removing the handler before adding it keeps exactly one subscription per
                    // collection when the DataContext changes repeatedly. Removing a handler that
                    // was never attached does nothing.
                    this.E1Locations.CollectionChanged -= Locations_CollectionChanged;
                    this.E1Locations.CollectionChanged += Locations_CollectionChanged;
                }
                if (this.E2Locations != null)
                {
                    this.E2Locations.CollectionChanged -= Locations_CollectionChanged;
                    this.E2Locations.CollectionChanged += Locations_CollectionChanged;
                }
            }

            #endregion

            if (AutoScale == true)
            {
                Refresh();
            }
            else
            {
                UpData();
            }
        }

        /// <summary>
        /// Shearing wood with wood element height [mm].
        /// </summary>
        public double E1Height
        {
            // Height of element E1 in mm, default 80. Like most properties here, it is registered
            // with OnNotParameterChanged, so setting it runs that callback.
            get { return (double)this.GetValue(E1HeightProperty); }
            set { this.SetValue(E1HeightProperty, value); }
        }
        public static readonly DependencyProperty E1HeightProperty =
            DependencyProperty.Register("E1Height", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(80.0, OnNotParameterChanged));

        /// <summary>
        /// Shearing wood with wood element rotation angle - in rad.
        /// </summary>
        public double E1RotationInRad
        {
            // Rotation of E1 in radians, default 0.7. UpData turns it into degrees minus 90 for
            // the front view, so 0.7 rad ≈ 40.1° becomes about -49.9°.
            get { return (double)this.GetValue(E1RotationInRadProperty); }
            set { this.SetValue(E1RotationInRadProperty, value); }
        }
        public static readonly DependencyProperty E1RotationInRadProperty =
            DependencyProperty.Register("E1RotationInRad", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(0.7, OnNotParameterChanged));


        /// <summary>
        /// Shearing element E2 height [mm]
        /// </summary>
        public double E2Height
        {
            get { return (double)this.GetValue(E2HeightProperty); }
            set { this.SetValue(E2HeightProperty, value); }
        }
        public static readonly DependencyProperty E2HeightProperty =
            DependencyProperty.Register("E2Height", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(80.0, OnNotParameterChanged));

        /// <summary>
        /// Shearing element E2 rotation in rad.
        /// </summary>
        public double E2RotationInRad
        {
            // Rotation of E2 in radians, default 0.7, the same as E1. UpData draws nothing while
            // the two rotations are equal, so at least one of them must be changed before anything
            // appears.
            get { return (double)this.GetValue(E2RotationInRadProperty); }
            set { this.SetValue(E2RotationInRadProperty, value); }
        }
        public static readonly DependencyProperty E2RotationInRadProperty =
            DependencyProperty.Register("E2RotationInRad", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(0.7, OnNotParameterChanged));


        /// <summary>
        /// Metal strip height or wood thickness [mm]
        /// </summary>
        public double E3Height
        {
            // Height of E3 in mm. It also sets the vertical offset of the connector points, which
            // sit at half of this height.
            get { return (double)this.GetValue(E3HeightProperty); }
            set { this.SetValue(E3HeightProperty, value); }
        }
        public static readonly DependencyProperty E3HeightProperty =
            DependencyProperty.Register("E3Height", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(80.0, OnNotParameterChanged));

        /// <summary>
        /// Metal strip or wood thickness [mm]
        /// </summary>
        public double E3Thickness
        {
            // Thickness of E3 in mm, default 100. Only the left view uses it.
            get { return (double)this.GetValue(E3ThicknessProperty); }
            set { this.SetValue(E3ThicknessProperty, value); }
        }
        public static readonly DependencyProperty E3ThicknessProperty =
            DependencyProperty.Register("E3Thickness", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(100.0, OnNotParameterChanged));



        /// <summary>
        /// Amount of the shearing E1E2 elements
        /// </summary>
        public int E12Amount
        {
            // Number of E1/E2 elements, default 1. A value of 1 makes the front view draw E1/E2 as
            // continuous.
            get { return (int)this.GetValue(E12AmountProperty); }
            set { this.SetValue(E12AmountProperty, value); }
        }
        public static readonly DependencyProperty E12AmountProperty =
            DependencyProperty.Register("E12Amount", typeof(int), typeof(Angle3JoinViewer), new PropertyMetadata(1, OnNotParameterChanged));

        /// <summary>
        /// Thickness of the E1/E2 elements in mm, default 40. Only the left view uses it, together
        /// with E12Amount.
        /// </summary>
        public double E12Thickness
        {
            get { return (double)this.GetValue(E12ThicknessProperty); }
            set { this.SetValue(E12ThicknessProperty, value); }
        }
        public static readonly DependencyProperty E12ThicknessProperty =
            DependencyProperty.Register("E12Thickness", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(40.0, OnNotParameterChanged));

        /// <summary>
        /// Amount of the shearing E3 elements
        /// </summary>
        public int E3Amount
        {
            // Number of E3 elements, default 1. Together with E12Amount it also decides the
            // continuity flag for E1/E2.
            get { return (int)this.GetValue(E3AmountProperty); }
            set { this.SetValue(E3AmountProperty, value); }
        }
        public static readonly DependencyProperty E3AmountProperty =
            DependencyProperty.Register("E3Amount", typeof(int), typeof(Angle3JoinViewer), new PropertyMetadata(1, OnNotParameterChanged));


        /// <summary>
        /// Determines whether the E3 are solid  element
        /// </summary>
        public bool IsContinuousE3
        {
            get { return (bool)this.GetValue(IsContinuousE3Property); }
            set { this.SetValue(IsContinuousE3Property, value); }
        }
        public static readonly DependencyProperty IsContinuousE3Property =
            DependencyProperty.Register("IsContinuousE3", typeof(bool), typeof(Angle3JoinViewer), new PropertyMetadata(true, OnNotParameterChanged));


        /// <summary>
        /// Connector locations on E1, in the element's own X/Z coordinates. The metadata gives only
        /// a callback, so the default value is null, and UpData skips E1 connectors until a
        /// collection is set.
        /// </summary>
        public ConnectorLocationsCollection E1Locations
        {
            get { return (ConnectorLocationsCollection)this.GetValue(E1LocationsProperty); }
            set { this.SetValue(E1LocationsProperty, value); }
        }
        public static readonly DependencyProperty E1LocationsProperty =
            DependencyProperty.Register("E1Locations", typeof(ConnectorLocationsCollection), typeof(Angle3JoinViewer), new PropertyMetadata(OnNotParameterChanged));

        /// <summary>
        /// Connector locations on E2, null by default. UpData adds these points after the E1 points
        /// in the same list.
        /// </summary>
        public ConnectorLocationsCollection E2Locations
        {
            get { return (ConnectorLocationsCollection)this.GetValue(E2LocationsProperty); }
            set { this.SetValue(E2LocationsProperty, value); }
        }
        public static readonly DependencyProperty E2LocationsProperty =
            DependencyProperty.Register("E2Locations", typeof(ConnectorLocationsCollection), typeof(Angle3JoinViewer), new PropertyMetadata(OnNotParameterChanged));

        /// <summary>
        /// This property is registered without a change callback, so setting it alone does not go
        /// through OnNotParameterChanged. It affects the drawing on the next UpData.
        /// </summary>
        public bool VisibleMinimumArea
        {
            get { return (bool)this.GetValue(VisibleMinimumAreaProperty); }
            set { this.SetValue(VisibleMinimumAreaProperty, value); }
        }

        public static readonly DependencyProperty VisibleMinimumAreaProperty =
            DependencyProperty.Register("VisibleMinimumArea", typeof(bool), typeof(Angle3JoinViewer), new UIPropertyMetadata(false));

        /// <summary>
        /// Z position of the minimum area, default 0. It is passed to the front view unchanged.
        /// </summary>
        public double MinimumAreaLocationZ
        {
            get { return (double)this.GetValue(MinimumAreaLocationZProperty); }
            set { this.SetValue(MinimumAreaLocationZProperty, value); }
        }

        public static readonly DependencyProperty MinimumAreaLocationZProperty =
            DependencyProperty.Register("MinimumAreaLocationZ", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)(0)), OnNotParameterChanged));





        //----------

        public double A11
        {
            // A11 through A42 are the eight connector dimension values, each defaulting to 10.
            // They are passed to the front view by SetDateAii only when
            // VisibleDimensionForConnectors is true and the symbol mode is off.
            get { return (double)this.GetValue(A11Property); }
            set { this.SetValue(A11Property, value); }
        }

        public static readonly DependencyProperty A11Property =
            DependencyProperty.Register("A11", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //----------

        public double A21
        {
            get { return (double)this.GetValue(A21Property); }
            set { this.SetValue(A21Property, value); }
        }

        public static readonly DependencyProperty A21Property =
         DependencyProperty.Register("A21", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //----------

        public double A31
        {
            get { return (double)this.GetValue(A31Property); }
            set { this.SetValue(A31Property, value); }
        }

        public static readonly DependencyProperty A31Property =
         DependencyProperty.Register("A31", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //-----------

        public double A41
        {
            get { return (double)this.GetValue(A41Property); }
            set { this.SetValue(A41Property, value); }
        }

        public static readonly DependencyProperty A41Property =
         DependencyProperty.Register("A41", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //----------

        public double A12
        {
            get { return (double)this.GetValue(A12Property); }
            set { this.SetValue(A12Property, value); }
        }

        public static readonly DependencyProperty A12Property =
         DependencyProperty.Register("A12", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //----------

        public double A22
        {
            get { return (double)this.GetValue(A22Property); }
            set { this.SetValue(A22Property, value); }
        }
        

        public static readonly DependencyProperty A22Property =
         DependencyProperty.Register("A22", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //----------

        public double A32
        {
            get { return (double)this.GetValue(A32Property); }
            set { this.SetValue(A32Property, value); }
        }

        public static readonly DependencyProperty A32Property =
         DependencyProperty.Register("A32", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        //------------

        public double A42
        {
            get { return (double)this.GetValue(A42Property); }
            set { this.SetValue(A42Property, value); }
        }

        public static readonly DependencyProperty A42Property =
         DependencyProperty.Register("A42", typeof(double), typeof(Angle3JoinViewer), new PropertyMetadata(((double)10), OnNotParameterChanged));

        /// <summary>
        /// Converts degrees to radians. For example, 90 gives 90 * π / 180 ≈ 1.571.
        /// </summary>
        private double ConvertDegreeToRad(double a)
        {
            return a * Math.PI / 180;
        }

        /// <summary>
        /// Redraws both views from the current property values. The steps run in order: restore the
        /// expander states, bail out on zero size or equal rotations, choose scale and extent,
        /// collect connector points, send data to the views, then reposition the left view.
        /// </summary>
        public override void UpData()
        {
            // The expander states are restored before the size check, so they are applied even
            // when the control has not been measured yet.
            ExpanderTableJoin.IsExpanded = tableJoinStatic;
            ExpanderTableVeryfication.IsExpanded = tableVeificationStatic;

            // Before layout, ActualHeight or ActualWidth is 0. A NaN size also fails the > 0 test,
            // so nothing is drawn until the control has a real size.
            if (!(ActualHeight > 0) || !(ActualWidth > 0))
            {
                return;
            }

            // Equal rotations make sin(E1 - E2) zero. The extent formula below would then divide
            // by zero, so the method returns with the views unchanged.
            if (E1RotationInRad == E2RotationInRad)
            {
                return;
            }

            double scale;
            double factor;
            // With AutoScale the viewer's own Scale is used with a factor of 1. Otherwise
            // FactorsOfScale derives both from a 800 x 400 area and the E3 and E1 heights.
            if (AutoScale == true)
            {
                scale = Scale;
                factor = 1;
            }
            else
            {
                FactorsOfScale(50, 65, 80, new Size(800, 400), E3Height, E1Height, out factor, out scale);
            }

            double xs = Math.Max(E1Height, E2Height);
            xs = Math.Max(xs, E3Height);
            double minSin = Math.Min(Math.Sin(E1RotationInRad), Math.Sin(E2RotationInRad));
            minSin = Math.Min(minSin, Math.Abs(Math.Sin(E1RotationInRad - E2RotationInRad)));
            // The drawing extent comes from the largest member height, widened by the sharpest
            // angle in the joint. For example, heights of 80 and angles of 0.7 and 1.4 rad give a
            // smallest sine of |sin(-0.7)| ≈ 0.644 and an extent of 1.1 * 80 * (1.5 + 1.553) ≈
            // 268.7. The sign of E1 - E2 does not matter, so 1.4 and 0.7 give the same extent.
            xs = 1.1 * xs * (1.5 + 1 / minSin);

            // E1/E2 count as continuous for a single element, or when there are two E3 and two
            // E1/E2 elements. For example, E12Amount 2 with E3Amount 1 gives false.
            bool isContinuousE12 = E12Amount == 1;
            if (E3Amount == 2 && E12Amount == 2)
            {
                isContinuousE12 = true;
            }

            List<Point> connectorPoints = new List<Point>();
            if (DrawConnector != Entity.DrawConnectorEnum.None)
            {
                if (E1Locations != null)
                {
                    foreach (ConnectorLocation loc in E1Locations)
                    {
                        // Inactive locations are skipped, so they are neither drawn nor
                        // dimensioned.
                        if (!loc.IsActive) continue;
                        Point actualElementPt = new Point(loc.X, loc.Z);
                        // Each E1 point is rotated by the negative E1 angle and then shifted. The
                        // shifted point lies on the line through the origin at the E1 angle, at
                        // half of E3Height. With E3Height 80 and 0.7 rad the shift is (40 / tan
                        // 0.7, 40) ≈ (47.5, 40).
                        actualElementPt = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(actualElementPt, -E1RotationInRad);
                        actualElementPt.X += 0.5 * E3Height / Math.Tan(E1RotationInRad);
                        actualElementPt.Y += 0.5 * E3Height;
                        connectorPoints.Add(actualElementPt);
                    }
                }
                if (E2Locations != null)
                {
                    // The E2 offset is computed once before the loop by rotating (0, E3Height / 2)
                    // through Mathtom.RotationPoint. Every active E2 point then receives the same
                    // shift.
                    Point bt = new Point(0, E3Height / 2);
                    bt = Mathtom.RotationPoint(bt, E2RotationInRad, false, Mathtom.RotationMode.BothXY, Mathtom.RotationDirectionMode.ClockwiseFromY);
                    foreach (ConnectorLocation loc in E2Locations)
                    {
                        if (!loc.IsActive) continue;
                        Point actualElementPt = new Point(loc.X, loc.Z);
                        actualElementPt = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(actualElementPt, -E2RotationInRad);
                        actualElementPt.X += bt.X;
                        actualElementPt.Y += bt.Y;
                        connectorPoints.Add(actualElementPt);
                    }
                }
            }

            // The minimum area is shown only when VisibleMinimumArea is set, the DataContext is
            // TimberTimberData, and its results are not marked as a user-defined An.
            bool visibleMinimumAreaAn = false;
            if (VisibleMinimumArea)
            {
                TimberTimberData data = DataContext as TimberTimberData;
                if (data != null)
                {
                    visibleMinimumAreaAn = !((ObsoleteResults)data.ConnectionResults).UserDefinedAn;
                }
            }

            // In dimension-symbol mode the bound geometry is ignored. The collected connector
            // points are replaced by seven fixed sample points, and both views get fixed sample
            // sizes and angles instead of the properties.
            if (VisibleDimensionForConnectors == true && VisibleDimensionAsSymbol == true)
            {
                connectorPoints = new List<Point>();
                connectorPoints.Add(new Point(-48, 70));
                connectorPoints.Add(new Point(-48, 210));
                connectorPoints.Add(new Point(48, 70));
                connectorPoints.Add(new Point(48, 210));
                connectorPoints.Add(new Point(410.75, 258));
                connectorPoints.Add(new Point(222, 258));
                connectorPoints.Add(new Point(222, 70));

                Angle3JoinFront frontView = (Angle3JoinFront)FrontView;
                frontView.SetDateAii(VisibleDimensionForConnectors,
               128.13,
               90.6,
               84.00,
               59.4,
               128.13,
               90.6,
               84.00,
               59.4);

                // The sample scale and factor depend on AutoScale, matching the two scaling paths
                // of the normal drawing branch.
                double sampleScale = 0.7827;
                double sampleFactor = 0.216666;
                if (AutoScale == true)
                {
                    sampleScale = 0.24;
                    sampleFactor = 1;
                }
                double sampleSize = 300;
                double sampleXs = 961.7;

                ((Angle3JoinFront)FrontView).SetData(
                      sampleScale,
                      sampleFactor,
                      sampleSize,
                      0.85 * sampleXs,
                      0,
                      sampleSize,
                      sampleXs,
                      -45,
                      sampleSize,
                      sampleXs,
                      true, false, true, true, false, 0,
                      Entity.DrawConnectorEnum.Bolt,
                      14,
                      220,
                      connectorPoints, false);

                ((Angle3JoinLeft)LeftView).SetData
                        (
                        sampleScale,
                        sampleFactor,
                        sampleSize,
                        75,
                        1,
                        sampleSize,
                        60,
                        2,
                        true,
                        Entity.DrawConnectorEnum.Bolt,
                        14,
                        220,
                        connectorPoints
                        );
            }
            else
            {
                // The front view gets connector dimensions only when they are visible; otherwise
                // SetDateAii is not called in this branch.
                if (VisibleDimensionForConnectors == true)
                {
                    ((Angle3JoinFront)FrontView).SetDateAii(VisibleDimensionForConnectors, A11, A21, A31, A41, A12, A22, A32, A42);
                }

                ((Angle3JoinFront)FrontView).SetData(
                      scale,
                      factor,
                      E1Height,
                      0.85 * xs,
                      E1RotationInRad * 180 / Math.PI - 90,
                      E2Height,
                      xs,
                      E2RotationInRad * 180 / Math.PI - 90,
                      E3Height,
                      xs,
                      isContinuousE12,
                      IsContinuousE3,
                      VisibleDimensionAsSymbol,
                      false,
                      visibleMinimumAreaAn,
                      MinimumAreaLocationZ,
                      DrawConnector,
                      BoltDiameter,
                      BoltLength,
                      connectorPoints,
                      VisibleLoad);

                ((Angle3JoinLeft)LeftView).SetData(
                      scale,
                      factor,
                      E1Height,
                      E12Thickness,
                      E12Amount,
                      E3Height,
                      E3Thickness,
                      E3Amount,
                      VisibleDimensionAsSymbol,
                      DrawConnector,
                      BoltDiameter,
                      BoltLength,
                      connectorPoints);
            }

            // With manual scaling, the left view is placed 40 units right of the front view's
            // right edge. For example, a base X of 200, frontBounds.Right of 300 and
            // leftBounds.Left of 0 give 200 + 300 - 0 + 40 = 540.
            if (AutoScale == false)
            {
                Rect frontBounds = FrontView.GetBounds();
                Rect leftBounds = LeftView.GetBounds();
                transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X + frontBounds.Right - leftBounds.Left + 40, transformView.LocalizeElementsFromBase[1].Y);

                // The canvas position is applied only when GetActualLocalizeElement reports
                // success; otherwise the left view keeps its previous place.
                bool isLocalized;
                Point leftLocation = transformView.GetActualLocalizeElement(1, out isLocalized);
                if (isLocalized)
                {
                    Canvas.SetLeft(LeftView, leftLocation.X);
                    Canvas.SetBottom(LeftView, leftLocation.Y);
                }
            }
        }
    }
}
