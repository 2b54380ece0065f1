/*
 * Draws a two-element angled joint as a front view and a left view on a canvas grid, fed from the
 * viewer's dependency properties. When the data context changes, the class updates the header
 * text, hooks connector location changes and redraws through Refresh or UpData. UpData picks the
 * scale factors, works out a drawing length from the larger element height and the rotation,
 * rotates the active connector locations into the drawing frame and passes everything to both
 * views. When both dimension flags are set, it draws a fixed sample layout instead of the data. In
 * fixed-scale mode it then moves the left view so it sits just right of the front view's bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using BaseConnectionModule.ViewerElements;
using BoltedConnectionModule.Resources;
using Strings = BoltedConnectionModule.Resources.Strings;

namespace BoltedConnectionModule.Controls.Viewers
{
    public class Angle2JoinViewer : Base2JoinViewer
    {
        /// <summary>
        /// Defaults to true, and changing it calls OnNotParameterChanged, as RotationInRad does
        /// with its 0.7 default.
        /// </summary>
        public static readonly DependencyProperty IsContinuousE2Property =
            DependencyProperty.Register("IsContinuousE2", typeof(bool), typeof(Angle2JoinViewer), new PropertyMetadata(true, OnNotParameterChanged));
        public static readonly DependencyProperty RotationInRadProperty =
            DependencyProperty.Register("RotationInRad", typeof(double), typeof(Angle2JoinViewer), new PropertyMetadata(0.7, OnNotParameterChanged));

        public override void InstalizeViews()
        {
            // In the designer no views are built, so the rest of the viewer has nothing to draw
            // into.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            FrontView = new Angle2JoinFront();
            LeftView = new Angle2JoinLeft();
            gridDynamicView.Children.Add(FrontView);
            gridDynamicView.Children.Add(LeftView);
            transformView = new TransformView();

            // Index 0 of the offsets belongs to the front view and index 1 to the left view; the
            // canvas positions set below use the same numbers, and UpData later rewrites index 1.
            transformView.LocalizeBase = new Point(0, 0);
            transformView.LocalizeElementsFromBase.Add(new Point(260, 70));
            transformView.LocalizeElementsFromBase.Add(new Point(540, 70));

            FrontView.SetValue(Canvas.LeftProperty, 260.0);
            ((Angle2JoinFront) FrontView).SetValue(Canvas.BottomProperty, 70.0);
            ((Angle2JoinLeft) LeftView).SetValue(Canvas.LeftProperty, 540.0);
            ((Angle2JoinLeft)LeftView).SetValue(Canvas.BottomProperty,70.0);

            if (AutoScale)
                Refresh();
            else
                UpData();
        }

        /// <summary>
        /// Redraws for the new context; the header and E1_description are updated only when
        /// ViewerLogic exists.
        /// </summary>
        public override void BaseViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            if (ViewerLogic != null)
            {
                ViewerLogic.DataContextChanged(e.NewValue as ConnectionData);

                E1_description = ViewerLogic.E1_description;
                string type = IsContinuousE2
                    ? Strings.BoltedConnectionTypeEnumZAKLUKOSNECIAGLE
                    : Strings.BoltedConnectionTypeEnumZAKLUKOSNE;
                TextBlockHeaderTableJoin.Text = string.Concat(
                    CommonStrings.TableDesignJoinRow0Col0,
                    ": ", type);
            }

            if (DrawConnector != Entity.DrawConnectorEnum.None && Locations != null)
            {
                // Removing the handler before adding it keeps repeated context changes from
                // subscribing the same handler more than once.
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
            get { return (bool)GetValue(IsContinuousE2Property); }
            set { SetValue(IsContinuousE2Property, value); }
        }
        public double RotationInRad
        {
            get { return (double)GetValue(RotationInRadProperty); }
            set { SetValue(RotationInRadProperty, value); }
        }

        public override void UpData()
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            ExpanderTableJoin.IsExpanded = BaseViewer.tableJoinStatic;
            ExpanderTableVeryfication.IsExpanded = BaseViewer.tableVeificationStatic;

            // Drawing waits until layout has given the control a positive size; the negated
            // comparison also stops on NaN.
            if (!(ActualHeight > 0) || !(ActualWidth > 0))
                return;

            double scaleLUG_angle, sizeLUG_angle;
            if (AutoScale)
            {
                scaleLUG_angle = Scale;
                sizeLUG_angle = 1.0;
            }
            else
            {
                // Fixed-scale mode gets both factors from FactorsOfScale, using the element
                // heights and an 800 by 400 area, while auto-scale uses Scale with a size factor
                // of 1.
                FactorsOfScale(50, 70, 100, new Size(800, 400), E2Height, E1Height, out sizeLUG_angle, out scaleLUG_angle);
            }

            // The drawing length is the larger height times (1.5 + 1/sin rotation). For heights
            // 100 and 80 at 0.7 rad, sin ≈ 0.644, so the length is 100 × 3.05 ≈ 305. The rotation
            // must keep sin nonzero, or the length becomes infinite.
            double size = E1Height;
            if (E2Height > E1Height)
                size = E2Height;
            size *= 1.5 + 1.0 / Math.Sin(RotationInRad);

            // b2 is true for a single E1 element, or when both elements come in pairs.
            bool b2 = (E1Amount == 1);
            if (E1Amount == 2 && E2Amount == 2)
                b2 = true;

            // newPoints stays null when no connectors are drawn; the views receive that null as
            // is.
            List<Point> newPoints = null;
            if (DrawConnector != Entity.DrawConnectorEnum.None && Locations != null)
            {
                newPoints = new List<Point>();
                foreach (var location in Locations)
                {
                    // Inactive locations are left out of the drawing, but the Z check further down
                    // still reads every location.
                    if (!location.IsActive)
                        continue;
                    Point p = new Point(location.X, location.Z);
                    // Each location's X and Z are turned by the negative rotation, so the points
                    // line up with the rotated front view.
                    p = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(p, -RotationInRad);
                    newPoints.Add(p);
                }
            }

            // The minimum area is shown only when the flag is set, the context is
            // TimberTimberData, and UserDefinedAn is false.
            bool visibleMinimumArea = false;
            if (VisibleMinimumArea)
            {
                TimberTimberData timberTimberData = DataContext as TimberTimberData;
                if (timberTimberData != null)
                    visibleMinimumArea = !timberTimberData.ConnectionResults.UserDefinedAn;
            }

            // Sample mode replaces the connector points, spacings, heights and length with fixed
            // values, so the drawing ignores the bound data; only the scale pair changes with
            // AutoScale.
            if (VisibleDimensionForConnectors && VisibleDimensionAsSymbol)
            {
                newPoints = new List<Point>();
                newPoints.Add(new Point(-218.74, -90.6));
                newPoints.Add(new Point(-128.13, 0));
                newPoints.Add(new Point(-37.53, 90.6));
                newPoints.Add(new Point(-90.6, -90.6));
                newPoints.Add(new Point(0,0));
                newPoints.Add(new Point(90.6, 90.6));
                newPoints.Add(new Point(37.53, -90.6));
                newPoints.Add(new Point(128.13, 0));
                newPoints.Add(new Point(218.74, 90.6));
                ((Angle2JoinFront)FrontView).SetDateAii(VisibleDimensionForConnectors, 128.13, 90.6, 84, 59.4, 128.13, 90.6, 84, 59.4);

                double schemaScale = 0.8184;
                double schemaSize = 0.2333333;
                if (AutoScale)
                {
                    schemaScale = 0.27848;
                    schemaSize = 1.0;
                }
                double schemaHeight = 300;
                size = 874.264;

                ((Angle2JoinFront) FrontView).SetData(schemaScale, schemaSize, schemaHeight, size, schemaHeight, size, -45, true, IsContinuousE2, true, true, false, 0,
                    Entity.DrawConnectorEnum.Bolt,
                    12, 195, newPoints, false);
                ((Angle2JoinLeft)LeftView).SetData(schemaScale, schemaSize, schemaHeight, 75, 1, schemaHeight, 50, 2,
                    true, Entity.DrawConnectorEnum.Bolt, 12, 195, newPoints);
            }
            else
            {
                if (VisibleDimensionForConnectors)
                {
                    double a11 = A11;
                    double a22 = A22;
                    double a12 = A12;
                    double a21 = A21;
                    double a31 = A31;
                    double a32 = A32;
                    double a41 = A41;
                    double a42 = A42;
                    if (DrawConnector != Entity.DrawConnectorEnum.None && Locations != null && Locations.Count > 0)
                    {
                        // When every rotated point has the same Y, a42 and a31 come from half of
                        // E2Height and a11 and a22 become 0. For example, E2Height 100 at 0.7 rad
                        // gives a31 ≈ 50 / 0.644 ≈ 77.6.
                        if (newPoints.Count > 0 && newPoints.Min(p => p.Y) == newPoints.Max(p => p.Y))
                        {
                            a42 = 0.5 * E2Height;
                            a31 = 0.5 * E2Height / Math.Sin(RotationInRad);
                            a11 = 0;
                            a22 = 0;
                        }
                        // This uses the unrotated Z of all locations: if they share one Z, the
                        // matching values come from half of E1Height instead.
                        if (Locations.Min(loc => loc.Z) == Locations.Max(loc => loc.Z))
                        {
                            a41 = 0.5 * E1Height;
                            a32 = 0.5 * E1Height / Math.Sin(RotationInRad);
                            a12 = 0;
                            a21 = 0;
                        }
                    }
                    ((Angle2JoinFront)FrontView).SetDateAii(VisibleDimensionForConnectors, a11, a21, a31, a41, a12, a22, a32, a42);
                }

                ((Angle2JoinFront)FrontView).SetData(scaleLUG_angle, sizeLUG_angle,
                    E1Height, size, E2Height, size,
                    RotationInRad*180/Math.PI - 90,
                    b2, IsContinuousE2, VisibleDimensionAsSymbol, VisibleDimensionForConnectors, visibleMinimumArea, MinimumAreaLocationZ,
                    DrawConnector, BoltDiameter, BoltLength, newPoints, VisibleLoad);
                ((Angle2JoinLeft)LeftView).SetData(scaleLUG_angle, sizeLUG_angle, E1Height, E1Thickness, E1Amount,
                    E2Height, E2Thickness, E2Amount,
                    VisibleDimensionAsSymbol, DrawConnector, BoltDiameter, BoltLength, newPoints);
            }

            // Auto-scale leaves the views at their fixed canvas positions; only fixed-scale mode
            // moves the left view.
            if (AutoScale)
                return;

            Rect frontBounds = (FrontView as Angle2JoinFront).GetBounds();
            Angle2JoinLeft leftView = (Angle2JoinLeft)LeftView;
            Rect leftBounds = leftView.GetBounds();
            // list is the transform's own list, so writing list[1] changes the offset used by
            // GetActualLocalizeElement.
            List<Point> list = transformView.LocalizeElementsFromBase;
            Point localizeElement1 = transformView.LocalizeElementsFromBase[0];
            // The left view starts 20 units past the front view's right edge. For example, with
            // the front offset at 260, Right 300 and left Left −10, the result is 260 + 300 + 10 +
            // 20 = 590.
            var left = localizeElement1.X +  frontBounds.Right - leftBounds.Left + 20;
            Point localizeElement2 = transformView.LocalizeElementsFromBase[1];
            list[1] = new Point(left, localizeElement2.Y);

            bool ok;
            Point leftLocation = transformView.GetActualLocalizeElement(1, out ok);
            // If the transform cannot give a location, the left view stays where it was.
            if (!ok)
                return;
            leftView.SetValue(Canvas.LeftProperty, leftLocation.X);
            leftView.SetValue(Canvas.BottomProperty, leftLocation.Y);
        }
    }
}
