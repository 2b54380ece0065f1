/*
 * Draws a straight joint of two elements as a front view and a left view placed side by side on a
 * canvas, scaled from the joint's dimensions. InstalizeViews creates both views, pins them at
 * fixed canvas offsets that transformView also records, then redraws. Each data context change
 * re-subscribes to Locations and redraws the same way. UpData derives scale factors, may move the
 * second view along X, builds the connector point list and passes everything to both views through
 * SetDate. When AutoScale is on, the final bound-based placement is skipped.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.Controls.Viewers.Logic;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseConnectionModule.Resources;
using Strings = BoltedConnectionModule.Resources.Strings;
using BoltedConnectionModule.Resources;

namespace BoltedConnectionModule.Controls.Viewers
{
    public class Straight2JoinViewer : Base2JoinViewer
    {
        public override void InstalizeViews()
        {
            TextBlockHeaderTableJoin.Text = CommonStrings.TableDesignJoinRow0Col0 + " " + Strings.BoltedConnectionTypeEnumZAKLPROSTE;

            FrontView = new BaseConnectionModule.ViewerElements.Straight2JoinFront();
            LeftView = new BaseConnectionModule.ViewerElements.Straight2JoinLeft();
            gridDynamicView.Children.Add(FrontView);
            gridDynamicView.Children.Add(LeftView);

            transformView = new TransformView();
            transformView.LocalizeBase = new Point();
            // Index 0 of LocalizeElementsFromBase matches FrontView's canvas offset below and
            // index 1 matches LeftView's; UpData later moves only index 1 relative to index 0.
            transformView.LocalizeElementsFromBase.Add(new Point(280, 130));
            transformView.LocalizeElementsFromBase.Add(new Point(500, 130));

            FrontView.SetValue(Canvas.LeftProperty, 280.0);
            FrontView.SetValue(Canvas.BottomProperty, 130.0);

            LeftView.SetValue(Canvas.LeftProperty, 500.0);
            LeftView.SetValue(Canvas.BottomProperty, 130.0);

            // AutoScale chooses Refresh; otherwise UpData computes its own scale.
            if (AutoScale)
                Refresh();
            else
                this.UpData();
        }
        public override void BaseViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewerLogic != null)
                ViewerLogic.DataContextChanged(e.NewValue as ConnectionData);

            if (DrawConnector != DrawConnectorEnum.None && Locations != null)
            {
                // Removing before adding leaves exactly one subscription across repeated data
                // context changes; removing a handler that was never added does nothing.
                Locations.CollectionChanged -= new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
                Locations.CollectionChanged += new NotifyCollectionChangedEventHandler(Locations_CollectionChanged);
            }

            if (AutoScale)
                Refresh();
            else
                this.UpData();
        }
        public override void UpData()
        {
            double a, c, e, k, s, r, w, tAux, width;
            bool beamJoint;
            List<Point> pList;
            bool quota;
            ConnectionData cd;
            double yui, yu;
            Rect bound, boundL;
            bool asAux;
            Point pAux1;

            ExpanderTableJoin.IsExpanded = BaseViewer.tableJoinStatic;
            ExpanderTableVeryfication.IsExpanded = BaseViewer.tableVeificationStatic;

            // Before layout the control has no size, so scaling against zero dimensions is
            // skipped.
            if (ActualHeight <= 0 || ActualWidth <= 0)
                return;

            // With E12Length 100, a is 120 and c is 140; both go to the front view as lengths.
            a = 1.2 * E12Length;
            c = 1.4 * E12Length;

            if (AutoScale)
            {
                e = Scale;
                k = 1;
            }
            else
            {
                FactorsOfScale(50, 140, 160, new Size(700, 300), E1Height, E2Height, out k, out e);

                // A zero factor would collapse the drawing to nothing, so 1 is used instead.
                if (e == 0)
                    e = 1;

                // Since a + c - E12Length is 1.6 × E12Length, s is that length plus 10, scaled;
                // when it exceeds 260, k is reduced by r = 260 / s. Example: E12Length 200 and e·k
                // 1 give s 330, r ≈ 0.79, so k ≈ 0.79.
                s = e * k * (a + c - E12Length + 10);

                r = 1;
                w = 260;
                if (s > w)
                    r = w / s;

                k *= r;

                pAux1 = transformView.LocalizeElementsFromBase[1];
                tAux = pAux1.X - transformView.LocalizeElementsFromBase[0].X;
                // Continuing that example, width ≈ 200 × 0.79 × 0.9 + 60 ≈ 202; the left view is
                // moved only when this differs from the current gap by more than 5.
                width = E12Length * e * k * 0.9 + 60;

                if (Math.Abs(width - tAux) > 5)
                {
                    transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X + width, transformView.LocalizeElementsFromBase[1].Y);
                    moveControls();
                }
            }

            // beamJoint holds when element 1 has one piece, or when both elements have two.
            beamJoint = E1Amount == 1;
            if (E2Amount == 2 && E1Amount == 2)
                beamJoint = true;

            pList = null;
            if (DrawConnector != DrawConnectorEnum.None && Locations != null)
                pList = Locations.Where(p => p.IsActive).Select(p => new Point(p.X, p.Z)).ToList();

            quota = false;
            if (VisibleMinimumArea)
            {
                cd = DataContext as ConnectionData;
                if (cd != null)
                    quota = !cd.Results.Element1.UserDefinedAn;
            }

            if (VisibleDimensionForConnectors && VisibleDimensionAsSymbol)
            {
                // Symbolic dimension mode discards real locations and draws a fixed four-by-three
                // grid of bolts at X ±40 and ±120, Z -85, 0 and 85, with fixed sample dimensions
                // instead of the joint's values.
                pList = new List<Point>();

                pList.Add(new Point(-120, -85));
                pList.Add(new Point(-120, 0));
                pList.Add(new Point(-120, +85));

                pList.Add(new Point(-40, -85));
                pList.Add(new Point(-40, 0));
                pList.Add(new Point(-40, +85));

                pList.Add(new Point(40, -85));
                pList.Add(new Point(40, 0));
                pList.Add(new Point(40, +85));

                pList.Add(new Point(120, -85));
                pList.Add(new Point(120, 0));
                pList.Add(new Point(120, 85));

                (FrontView as BaseConnectionModule.ViewerElements.Straight2JoinFront).SetDateAii(VisibleDimensionForConnectors,
                                        85, 80, 80, 80, 40, 65);

                // yui and yu stand in for e and k in the sample drawing, with a different pair
                // under AutoScale.
                yui = 1.01;
                yu = 0.4;
                if (AutoScale)
                {
                    yui = 0.515;
                    yu = 1;
                }

                (FrontView as BaseConnectionModule.ViewerElements.Straight2JoinFront).SetDate(yui, yu, 400, 480, 250, 1, 560, 300, 1, false, true, true, false, 0, DrawConnectorEnum.Bolt, 10, 85, pList, false, E1_description);
                (LeftView as BaseConnectionModule.ViewerElements.Straight2JoinLeft).SetDate(yui, yu, 250, 16, 2, 300, 50, 1, true, DrawConnectorEnum.Bolt, 10, 85, pList);
            }
            else
            {
                // Connector spacings are passed only when those dimensions are shown.
                if (VisibleDimensionForConnectors)
                    (FrontView as BaseConnectionModule.ViewerElements.Straight2JoinFront).SetDateAii(VisibleDimensionForConnectors,
                                            A11, A22, A31, A32, A41, A42);

                (FrontView as BaseConnectionModule.ViewerElements.Straight2JoinFront).SetDate(e, k, E12Length, a, E1Height, E1Amount, c, E2Height, E2Amount, beamJoint, VisibleDimensionAsSymbol, VisibleDimensionForConnectors, quota, MinimumAreaLocationX, DrawConnector, BoltDiameter, BoltLength, pList, VisibleLoad, E1_description);
                (LeftView as BaseConnectionModule.ViewerElements.Straight2JoinLeft).SetDate(e, k, E1Height, E1Thickness, E1Amount, E2Height, E2Thickness, E2Amount, VisibleDimensionAsSymbol, DrawConnector, BoltDiameter, BoltLength, pList);
            }

            if (AutoScale)
                return;

            bound = (FrontView as BaseConnectionModule.ViewerElements.Straight2JoinFront).GetBounds();
            boundL = (LeftView as BaseConnectionModule.ViewerElements.Straight2JoinLeft).GetBounds();

            // Puts the left view's leftmost content 20 units past the front view's right edge:
            // base X 280, bound.Right 300 and boundL.Left -50 give X 650.
            transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X + bound.Right - boundL.Left + 20, transformView.LocalizeElementsFromBase[1].Y);

            // moveControls runs only when GetActualLocalizeElement reports true through asAux.
            transformView.GetActualLocalizeElement(1, out asAux);
            if (asAux)
                moveControls();
        }
        public Straight2JoinViewer()
        {
        }

    }
}
