/*
 * Shows two drawn views, FrontView and LeftView, side by side, and keeps them scaled, spaced and
 * pannable inside this control. Dependency properties carry the connection data, and changing most
 * of them calls the virtual UpData redraw hook and then re-spaces LeftView beside FrontView.
 * Refresh fits both views to the control's size by redrawing and measuring their bounds three
 * times, then writes base points into the shared TransformView. moveControls turns those base
 * points into Canvas positions. The mouse wheel, drag and double-click handlers change the zoom
 * and pan held in the same TransformView and reposition the views, while derived viewers fill in
 * InstalizeViews, UpData and the data-context hook.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System;
using BaseConnectionModule.Enums;
using BaseConnectionModule.CommonControls;
using BaseConnectionModule.ViewerElements;
using BoltedConnectionModule.Controls.Viewers.Logic;
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Collections.Specialized;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Logger;
using BIMCommonUtils;

#pragma warning disable 1591

namespace BoltedConnectionModule.Controls.Viewers
{
    /// <summary>
    /// Interaction logic for BaseViewer.xaml
    /// </summary>
    public partial class BaseViewer : IFrameworkElementGetable
    {
        public ViewerLogic ViewerLogic { get; set; }
        /// <summary>
        /// Multiplier that Refresh rewrites on every fit, starting from its current value; it
        /// starts at 1.
        /// </summary>
        public double Scale { get; set; }
        /// <summary>
        /// When true, loading, resizing, collection changes and view resets run the full Refresh
        /// fit; when false they only call UpData.
        /// </summary>
        public bool AutoScale { get; set; }
        /// <summary>
        /// Holds the zoom, pan offset and per-view base points, with index 0 used for FrontView and
        /// index 1 for LeftView.
        /// </summary>
        protected TransformView transformView;

        public BaseViewer()
        {
            Scale = 1;
            AutoScale = true;
            // transformView is created before InitializeComponent, so property-changed callbacks
            // that reach it while the XAML loads already find it set.
            InitializeTransformView();
            InitializeComponent();

            imageResult.Source = LoggerImagesSources.AppliactionErrorImage;
            ImageShowParameterAsNumber.Source = CommonImagesSources.ShowParametersAsNumber;
            ImageShowParameterAsSymbol.Source = CommonImagesSources.ShowParametersAsSymbol;

            // Both icons share one handler, which tells them apart by comparing the sender with
            // ImageShowParameterAsNumber.
            ImageShowParameterAsNumber.MouseDown += new MouseButtonEventHandler(ImageShowParameterAsSymbol_MouseDown);
            ImageShowParameterAsSymbol.MouseDown += new MouseButtonEventHandler(ImageShowParameterAsSymbol_MouseDown);

            // Reads the property's value at construction only; later changes to
            // VisibleDimensionAsSymbol go through OnNotParameterChanged, which does not swap these
            // icons.
            if (VisibleDimensionAsSymbol)
            {
                ImageShowParameterAsNumber.Visibility = System.Windows.Visibility.Collapsed;
                ImageShowParameterAsSymbol.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ImageShowParameterAsNumber.Visibility = System.Windows.Visibility.Visible;
                ImageShowParameterAsSymbol.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Loading and resizing both refit the views when AutoScale is set, so the drawing
            // follows the control's real size.
            this.Loaded += new RoutedEventHandler(BaseViewer_Loaded);
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(BaseViewer_DataContextChanged);
            this.SizeChanged += new SizeChangedEventHandler(BaseControl_SizeChanged);

            // Both Expanded and Collapsed go to the same handler, which copies each expander's
            // state into static fields shared by every BaseViewer instance.
            ExpanderTableJoin.Expanded += new RoutedEventHandler(Expander_Loaded);
            ExpanderTableJoin.Collapsed += new RoutedEventHandler(Expander_Loaded);
            ExpanderTableVeryfication.Expanded += new RoutedEventHandler(Expander_Loaded);
            ExpanderTableVeryfication.Collapsed += new RoutedEventHandler(Expander_Loaded);

            TextBlockHeaderTableJoin.Text = CommonStrings.TableDesignJoinRow0Col0 + ":";
            TableJoin.Row0Col0 = CommonStrings.TableDesignJoinRow1Col0;
            TableJoin.Row1Col0 = CommonStrings.TableDesignJoinRow2Col0;
            TextBlockHeaderTableVeryfication.Text = ":" + CommonStrings.TableDesignVeryficationRow1Col0;
            TableVeryfication.Row0Col0 = CommonStrings.TableDesignVeryficationRow0Col0;
            TableVeryfication.Row1Col0 = CommonStrings.TableDesignVeryficationRow2Col0;

            // Only the true case is handled here and in OnVisibleMenuChenged, so a false value
            // leaves borderMenu at its XAML visibility.
            if (VisibleMenu)
            {
                borderMenu.Visibility = Visibility.Visible;
            }

            // Wheel zooms, a left or middle button drag pans, a left double click resets, and
            // releasing any button ends the drag.
            this.MouseWheel += new MouseWheelEventHandler(BaseViewer_MouseWheel);
            this.MouseDown += new MouseButtonEventHandler(ParameterControlView_MouseDown);
            this.MouseMove += new MouseEventHandler(BaseViewer_MouseMove);
            this.MouseUp += new MouseButtonEventHandler(BaseViewer_MouseUp);

            // A virtual call from the base constructor, so a derived override runs before the
            // derived class's own constructor body.
            InstalizeViews();
        }

        public virtual void InstalizeViews()
        {
        }

        private void InitializeTransformView()
        {
            transformView = new TransformView();
        }


        #region DataContext



        /// <summary>
        /// Virtual hook for derived viewers; the base class does nothing when the data context
        /// changes.
        /// </summary>
        public virtual void BaseViewer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Derived viewers can attach this to a locations collection so that item changes refit or
        /// redraw, since replacing the whole Locations value only triggers OnNotParameterChanged.
        /// </summary>
        protected void Locations_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (AutoScale)
            {
                Refresh();
            }
            else
            {
                UpData();
            }
        }

        #region Dependence properties
        /// <summary>
        /// Static, so the last expand state of either table is shared across all viewer instances
        /// and kept for viewers created later.
        /// </summary>
        protected static bool tableJoinStatic = true;
        protected static bool tableVeificationStatic = true;

        /// <summary>
        /// No change callback, yet ResetViews, moveControls, MakeSpaceBeetwenViews, Refresh and the
        /// wheel handler call members on FrontView and LeftView directly, so both views must be
        /// assigned before those run.
        /// </summary>
        public static readonly DependencyProperty FrontViewProperty =
        DependencyProperty.Register("FrontView", typeof(Entity), typeof(BaseViewer), new UIPropertyMetadata(null));

        public Entity FrontView
        {
            get { return (Entity)GetValue(FrontViewProperty); }
            set { SetValue(FrontViewProperty, value); }
        }

        public static readonly DependencyProperty LeftViewProperty =
        System.Windows.DependencyProperty.Register("LeftView", typeof(Entity), typeof(BaseViewer), new UIPropertyMetadata(null));

        public Entity LeftView
        {
            get { return (Entity)GetValue(LeftViewProperty); }
            set { SetValue(LeftViewProperty, value); }
        }



        /// <summary>
        /// DrawConnector, BoltDiameter, BoltLength, Locations, the two dimension flags and two
        /// verification cells all share OnNotParameterChanged, so any of them changing redraws and
        /// re-spaces the views.
        /// </summary>
        public static readonly DependencyProperty DrawConnectorProperty =
        DependencyProperty.Register("DrawConnector", typeof(Entity.DrawConnectorEnum), typeof(BaseViewer), new PropertyMetadata(Entity.DrawConnectorEnum.Bolt, OnNotParameterChanged));

        public Entity.DrawConnectorEnum DrawConnector
        {
            get { return (Entity.DrawConnectorEnum)GetValue(DrawConnectorProperty); }
            set { SetValue(DrawConnectorProperty, value); }
        }

        /// <summary>
        /// The default must be the double literal 10.0; an int default would fail WPF's type check
        /// when the property is registered.
        /// </summary>
        public static readonly DependencyProperty BoltDiameterProperty =
        DependencyProperty.Register("BoltDiameter", typeof(Double), typeof(BaseViewer), new PropertyMetadata(10.0, OnNotParameterChanged));

        public double BoltDiameter
        {
            get { return (double)GetValue(BoltDiameterProperty); }
            set { SetValue(BoltDiameterProperty, value); }
        }

        public static readonly DependencyProperty BoltLengthProperty =
         DependencyProperty.Register("BoltLength", typeof(Double), typeof(BaseViewer), new PropertyMetadata(90.0, OnNotParameterChanged));

        public double BoltLength
        {
            get { return (double)GetValue(BoltLengthProperty); }
            set { SetValue(BoltLengthProperty, value); }
        }

        /// <summary>
        /// No default is given, so Locations starts as null.
        /// </summary>
        public static readonly DependencyProperty LocationsProperty =
              DependencyProperty.Register("Locations", typeof(ConnectorLocationsCollection), typeof(BaseViewer),
                      new PropertyMetadata(OnNotParameterChanged));

        public ConnectorLocationsCollection Locations
        {
            get
            {
                return (ConnectorLocationsCollection)GetValue(LocationsProperty);
            }
            set
            {
                SetValue(LocationsProperty, value);

            }
        }

        public static readonly DependencyProperty VisibleMenuProperty =
            DependencyProperty.Register("VisibleMenu", typeof(bool), typeof(BaseViewer),
                    new PropertyMetadata(false, OnVisibleMenuChenged));

        public bool VisibleMenu
        {
            get { return (bool)GetValue(VisibleMenuProperty); }
            set { SetValue(VisibleMenuProperty, value); }
        }

        /// <summary>
        /// Defaults to true, and WPF does not call the callback for the default value, so the
        /// initial table visibility comes from the XAML.
        /// </summary>
        public static readonly DependencyProperty VisibleTablesProperty =
            DependencyProperty.Register("VisibleTables", typeof(bool), typeof(BaseViewer),
                    new PropertyMetadata(true, OnVisibleTablesChenged));

        public bool VisibleTables
        {
            get { return (bool)GetValue(VisibleTablesProperty); }
            set { SetValue(VisibleTablesProperty, value); }
        }

        /// <summary>
        /// No change callback; setting it has no effect within this class.
        /// </summary>
        public static readonly DependencyProperty VisibleLoadProperty =
            DependencyProperty.Register("VisibleLoad", typeof(bool), typeof(BaseViewer),
                    new UIPropertyMetadata(false));

        public bool VisibleLoad
        {
            get { return (bool)GetValue(VisibleLoadProperty); }
            set { SetValue(VisibleLoadProperty, value); }
        }

        public static readonly DependencyProperty VisibleDimensionAsSymbolProperty =
            DependencyProperty.Register("VisibleDimensionAsSymbol", typeof(bool), typeof(BaseViewer),
                    new PropertyMetadata(false, OnNotParameterChanged));

        public bool VisibleDimensionAsSymbol
        {
            get { return (bool)GetValue(VisibleDimensionAsSymbolProperty); }
            set { SetValue(VisibleDimensionAsSymbolProperty, value); }
        }

        public static readonly DependencyProperty VisibleDimensionForConnectorsProperty =
            DependencyProperty.Register("VisibleDimensionForConnectors", typeof(bool), typeof(BaseViewer),
                    new PropertyMetadata(false, OnNotParameterChanged));

        public bool VisibleDimensionForConnectors
        {
            get { return (bool)GetValue(VisibleDimensionForConnectorsProperty); }
            set { SetValue(VisibleDimensionForConnectorsProperty, value); }
        }

        /// <summary>
        /// UpData runs first so that the views' bounds reflect the new value before
        /// MakeSpaceBeetwenViews measures them; the overall scale is not recomputed here.
        /// </summary>
        protected static void OnNotParameterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            BaseViewer obj = (BaseViewer)sender;
            obj.UpData();
            obj.MakeSpaceBeetwenViews();
        }

        protected static void OnVisibleMenuChenged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {


            BaseViewer obj = (BaseViewer)sender;
            if (obj.VisibleMenu)
            {
                obj.borderMenu.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// One value drives both expanders and their border together: false collapses all three,
        /// true shows all three.
        /// </summary>
        protected static void OnVisibleTablesChenged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

            BaseViewer obj = (BaseViewer)sender;
            Visibility itsVisible = (bool)e.NewValue == false ? Visibility.Collapsed : Visibility.Visible;

            obj.ExpanderTableJoin.Visibility = itsVisible;
            obj.ExpanderTableVeryfication.Visibility = itsVisible;

            obj.borderExpander.Visibility = itsVisible;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Matches expanders by their XAML name, so any other expander routed here is ignored.
        /// </summary>
        private void Expander_Loaded(object a, RoutedEventArgs c)
        {
            Expander expander = a as Expander;
            if (expander != null)
            {
                if (expander.Name == "ExpanderTableJoin")
                {
                    tableJoinStatic = ExpanderTableJoin.IsExpanded;
                }
                else
                {
                    if (expander.Name == "ExpanderTableVeryfication")
                    {
                        tableVeificationStatic = ExpanderTableVeryfication.IsExpanded;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles between numeric and symbolic dimension display; clicking the number icon selects
        /// symbols, and clicking the symbol icon selects numbers.
        /// </summary>
        private void ImageShowParameterAsSymbol_MouseDown(object a, MouseButtonEventArgs c)
        {
            Image imageClick = a as Image;
            if (imageClick == null)
            {
                return;
            }

            if (ImageShowParameterAsNumber.Source != null && ImageShowParameterAsSymbol != null)
            {
                bool visibleAsSymbol = imageClick == ImageShowParameterAsNumber;

                // When imageJoinDimension has a picture, the toggle only swaps the dynamic grid
                // for the static grid, the static grid being shown in symbol mode, and
                // VisibleDimensionAsSymbol is left unchanged.
                if (imageJoinDimension.Source != null)
                {
                    gridDynamicView.Visibility = visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
                    gridStaticView.Visibility = !visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
                }
                else
                {
                    // Setting this property goes through OnNotParameterChanged, so the drawing is
                    // redrawn and re-spaced before the background and tables change.
                    VisibleDimensionAsSymbol = visibleAsSymbol;

                    if (visibleAsSymbol)
                    {
                        gridDynamicView.Background = new SolidColorBrush(Colors.LightGray);
                    }
                    else
                    {
                        gridDynamicView.Background = new SolidColorBrush(Colors.White);
                    }

                    TableJoin.Visibility = visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
                    TableVeryfication.Visibility = visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
                }

                // Leaves visible the icon that matches the new mode, the same pairing the
                // constructor uses.
                if (!visibleAsSymbol)
                {
                    ImageShowParameterAsNumber.Visibility = Visibility.Visible;
                    ImageShowParameterAsSymbol.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ImageShowParameterAsNumber.Visibility = Visibility.Collapsed;
                    ImageShowParameterAsSymbol.Visibility = Visibility.Visible;
                }

                if (AutoScale)
                {
                    ResetViews();
                }
            }
        }

        /// <summary>
        /// Picks a drawing scale from element heights and a container fit factor from the control's
        /// size.
        /// </summary>
        protected void FactorsOfScale(double minHeight, double optimumHeight, double maxHeight, Size drawSize, double elementOneHeight, double elementTwoHeight, out double scaleFactor, out double scaleCountainerFactor)
        {
            // Because scaleFactor starts at 0, the first test holds whenever minHeight is
            // positive, so the smaller height always sets the first value: minHeight 50,
            // optimumHeight 100, maxHeight 200 and heights 20 and 80 give 100 / 20 = 5.
            scaleFactor = 0;

            double elementsHeight = Math.Min(elementOneHeight, elementTwoHeight);
            if (elementsHeight * scaleFactor < minHeight)
            {
                scaleFactor = optimumHeight / elementsHeight;
            }

            // With the numbers above, 80 * 5 = 400 exceeds 200, so the factor becomes 100 / 80 =
            // 1.25; a zero element height gives an infinite factor under double arithmetic.
            elementsHeight = Math.Max(elementOneHeight, elementTwoHeight);
            if (elementsHeight * scaleFactor > maxHeight)
            {
                scaleFactor = optimumHeight / elementsHeight;
            }

            double drawHeight = 1;


            // Takes the smaller of the height and width ratios so drawSize fits both ways: an
            // ActualHeight of 300, ActualWidth of 600 and drawSize of 400 by 150 give min(2, 1.5)
            // = 1.5.
            scaleCountainerFactor = (ActualHeight / (drawHeight * drawSize.Height) < ActualWidth / (drawHeight * drawSize.Width)) ?
                ActualHeight / (drawHeight * drawSize.Height) :
            ActualWidth / (drawHeight * drawSize.Width);
        }



        #region  MethodsOfEvents

        /// <summary>
        /// Clears zoom and pan, then either refits from scratch or simply redraws at the reset
        /// scale.
        /// </summary>
        private void ResetViews()
        {
            // The render transforms are rebuilt from ScaleActual after Reset, so both views show
            // the reset zoom at once.
            transformView.Reset();
            LeftView.RenderTransform = new ScaleTransform(transformView.ScaleActual, transformView.ScaleActual);
            FrontView.RenderTransform = new ScaleTransform(transformView.ScaleActual, transformView.ScaleActual);

            if (AutoScale)
            {
                Refresh();
            }
            else
            {
                moveControls();
                LeftView.Updata();
                FrontView.Updata();
            }
        }

        /// <summary>
        /// Zooms about the mouse position by one step per wheel notch.
        /// </summary>
        private void BaseViewer_MouseWheel(object a, MouseWheelEventArgs c)
        {
            bool isIncreaseScale;
            // Only deltas of exactly 120 or -120 are accepted; a larger or smaller delta returns
            // without zooming.
            if (c.Delta == 120 && transformView.scaleInc)
            {
                isIncreaseScale = true;
            }
            else if (c.Delta == -120 && transformView.scaleDec)
            {
                isIncreaseScale = false;
            }
            else
            {
                return;
            }

            // The handler is attached to this control, so the sender is the viewer itself.
            BaseViewer controlView = (BaseViewer)a;
            Point pt = c.GetPosition(controlView);

            // scaleInc or scaleDec above has already moved the scale, so the render transforms
            // take the new one; ScaleIsChangeCorrectLocalizate then moves only the pan.
            LeftView.RenderTransform = new ScaleTransform(transformView.ScaleActual, transformView.ScaleActual);
            FrontView.RenderTransform = new ScaleTransform(transformView.ScaleActual, transformView.ScaleActual);

            // Mouse Y is measured from the top, while the views are placed with Canvas.SetBottom,
            // so Y is flipped and shifted by 10: ActualHeight 400 and pt.Y 100 give 290.
            transformView.ScaleIsChangeCorrectLocalizate(isIncreaseScale, pt.X, this.ActualHeight - pt.Y - 10);

            moveControls();
            LeftView.Updata();
            FrontView.Updata();
        }

        /// <summary>
        /// A left double click resets the views; a left single click or a middle press starts a
        /// drag; any other button is ignored.
        /// </summary>
        private void ParameterControlView_MouseDown(object a, MouseButtonEventArgs c)
        {
            BaseViewer controlView = (BaseViewer)a;
            if (controlView == null)
            {
                return;
            }

            if (c.LeftButton == MouseButtonState.Pressed)
            {
                if (c.ClickCount == 2)
                {
                    ResetViews();
                    return;
                }
            }
            else if (c.MiddleButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Stores the press point minus the current pan, with Y added because LocalizeOffset
            // keeps Y negated, so a new drag continues from the existing pan instead of jumping
            // back to zero.
            transformView.IsMove = true;
            transformView.MouseDownLocation = c.GetPosition(controlView);
            transformView.MouseDownLocation = new Point(transformView.MouseDownLocation.X - transformView.LocalizeOffset.X,
                transformView.MouseDownLocation.Y + transformView.LocalizeOffset.Y);
        }

        /// <summary>
        /// Any released button ends the drag.
        /// </summary>
        private void BaseViewer_MouseUp(object a, MouseButtonEventArgs c)
        {
            transformView.IsMove = false;
        }

        /// <summary>
        /// Applies the TransformView positions to the views, FrontView from index 0 and LeftView
        /// from index 1, each only when its returned flag is true.
        /// </summary>
        protected void moveControls()
        {
            bool isScale;
            // Canvas.SetLeft and SetBottom take effect only when the view's parent is a Canvas.
            Point ms = transformView.GetActualLocalizeElement(0, out isScale);
            if (isScale)
            {
                Canvas.SetLeft(FrontView, ms.X);
                Canvas.SetBottom(FrontView, ms.Y);
            }

            ms = transformView.GetActualLocalizeElement(1, out isScale);
            if (isScale)
            {
                Canvas.SetLeft(LeftView, ms.X);
                Canvas.SetBottom(LeftView, ms.Y);
            }
        }

        /// <summary>
        /// Puts LeftView's base point 20 units to the right of FrontView's right edge, keeping
        /// LeftView's own Y, and assumes LocalizeElementsFromBase holds at least two entries.
        /// </summary>
        protected void MakeSpaceBeetwenViews()
        {
            Rect bounds = FrontView.GetBounds();
            Rect boundsLeft = LeftView.GetBounds();

            // For example, a front base X of 20, a front Right of 150 and a left Left of -10 give
            // 20 + 150 + 10 + 20 = 200.
            transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X
                + bounds.Right - boundsLeft.Left + 20,
                transformView.LocalizeElementsFromBase[1].Y);

            // Called only for its flag, which decides whether the views are moved.
            bool all_good_thing;
            transformView.GetActualLocalizeElement(1, out all_good_thing);
            if (all_good_thing)
            {
                moveControls();
            }
        }

        /// <summary>
        /// Pans while a left or middle button is held and a drag was started: a previous offset of
        /// (30, -20) and a press at (100, 100) store (70, 80), and moving to (110, 105) gives an
        /// offset of (40, -25).
        /// </summary>
        private void BaseViewer_MouseMove(object a, MouseEventArgs c)
        {
            if (c.LeftButton == MouseButtonState.Pressed || c.MiddleButton == MouseButtonState.Pressed)
            {
                BaseViewer d = (BaseViewer)a;
                if (transformView.IsMove)
                {
                    Point pt = c.GetPosition(d);
                    double x = pt.X - transformView.MouseDownLocation.X;
                    double y = pt.Y - transformView.MouseDownLocation.Y;
                    transformView.LocalizeOffset = new Point(x, -y);
                    moveControls();
                }
            }
        }

        private void BaseViewer_Loaded(object a, RoutedEventArgs c)
        {
            if (AutoScale)
            {
                Refresh();
            }
            else
            {
                UpData();
            }
        }

        private void BaseControl_SizeChanged(object a, SizeChangedEventArgs c)
        {
            if (AutoScale)
            {
                Refresh();
            }
            else
            {
                UpData();
            }
        }

        /// <summary>
        /// Checked shows the static grid and hides the dynamic one; an indeterminate (null) state
        /// counts as unchecked.
        /// </summary>
        private void Chk_Checked(object a, RoutedEventArgs c)
        {
            CheckBox checkBox = (CheckBox)a;
            if (checkBox != null)
            {
                bool visibleAsSymbol = checkBox.IsChecked == true;
                gridDynamicView.Visibility = visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
                gridStaticView.Visibility = !visibleAsSymbol ? Visibility.Hidden : Visibility.Visible;
            }
        }
        #endregion
        #endregion
        #region Refresh
        /// <summary>
        /// Despite the name, returns the combined vertical span of both rectangles, from the lower
        /// Top to the higher Bottom: tops 10 and 0 with bottoms 60 and 40 give 60.
        /// </summary>
        private double FindMinBetween(Rect a, Rect c)
        {
            double ms = a.Top < c.Top ? a.Top : c.Top;
            double all_good_things = a.Bottom > c.Bottom ? a.Bottom : c.Bottom;
            return all_good_things - ms;
        }

        /// <summary>
        /// Fits both views into the control minus margins, picks the tighter of the width and
        /// height ratios, centres along the other axis, and writes the two base points.
        /// </summary>
        public void Refresh()
        {
            if (!AutoScale)
            {
                UpData();
                return;
            }

            // Skips the fit until the control has a real size and exactly two base points exist,
            // so an early call before layout does nothing.
            if (this.ActualHeight > 0 && this.ActualWidth > 0 && transformView.LocalizeElementsFromBase.Count == 2)
            {
                // This width is reserved once in the available width and used again as the gap
                // between the two views.
                double additionOffsetDimensionsWidth = 40;
                Thickness localMarginCriteria = new Thickness(20, 35, 20, 10);
                Size thisSize = new Size();
                // Margins are left 20, top 35, right 20 and bottom 10, so an 800 by 500 control
                // leaves 800 - 40 - 40 = 720 wide and 500 - 45 = 455 high.
                thisSize.Width = this.ActualWidth - localMarginCriteria.Left - localMarginCriteria.Right - additionOffsetDimensionsWidth;
                thisSize.Height = this.ActualHeight - localMarginCriteria.Top - localMarginCriteria.Bottom;

                // First pass: draw at the current scale, then scale so the combined height fills
                // the available height; a Scale of 1 and a span of 91 with 455 available give 5.
                double factor = Scale;
                UpData();
                double fullHeight = FindMinBetween(FrontView.GetBounds(), LeftView.GetBounds());
                factor *= Math.Abs(thisSize.Height / fullHeight);
                Scale = factor;
                UpData();

                Rect childBoundsRect = FrontView.GetBounds();
                Rect baseBoundsRect = LeftView.GetBounds();
                Rect childFirstBoundsRect = FrontView.GetFirstBounds();
                Rect baseFirstBoundsRect = LeftView.GetFirstBounds();

                Size absoluteSize = new Size();
                absoluteSize.Width = childBoundsRect.Width + baseBoundsRect.Width;

                Point localOwnOffset = new Point(localMarginCriteria.Left, localMarginCriteria.Bottom);

                // The extent by which the full bounds exceed the first bounds is subtracted from
                // both available and occupied sizes, so only the first-bounds part is scaled to
                // fit.
                double additionWidth = childBoundsRect.Width + baseBoundsRect.Width - (childFirstBoundsRect.Width + baseFirstBoundsRect.Width);
                // For example, 720 available, 900 occupied and 100 extra give (720 - 100) / (900 -
                // 100) = 0.775.
                double widthFactor = Math.Abs((thisSize.Width - additionWidth) / (absoluteSize.Width - additionWidth));

                double fullBoundsHeight = FindMinBetween(childBoundsRect, baseBoundsRect);
                double firstBoundsHeight = FindMinBetween(childFirstBoundsRect, baseFirstBoundsRect);
                double additionHeight = fullBoundsHeight - firstBoundsHeight;
                double heightFactor = Math.Abs((thisSize.Height - additionHeight) / firstBoundsHeight);

                bool centerVertically;
                // The smaller ratio is the one that fits, and leftover room is on the other axis:
                // a width-limited fit centres vertically, and a height-limited fit centres
                // horizontally.
                if (heightFactor > widthFactor)
                {
                    Scale = widthFactor;
                    centerVertically = true;
                }
                else
                {
                    Scale = heightFactor;
                    centerVertically = false;
                }
                // The ratios were measured on views drawn at factor, so multiplying by it gives
                // the absolute scale: 0.775 * 5 = 3.875.
                Scale *= factor;

                UpData();
                childBoundsRect = FrontView.GetBounds();
                baseBoundsRect = LeftView.GetBounds();

                // The views are redrawn at the final scale before this, so the centring uses the
                // bounds they really have.
                if (centerVertically)
                {
                    localOwnOffset.Y += (thisSize.Height - FindMinBetween(childBoundsRect, baseBoundsRect)) / 2;
                }
                else
                {
                    localOwnOffset.X += (thisSize.Width - childBoundsRect.Width - baseBoundsRect.Width - additionOffsetDimensionsWidth) / 2;
                }

                double bottom = childBoundsRect.Bottom > baseBoundsRect.Bottom ? childBoundsRect.Bottom : baseBoundsRect.Bottom;
                // Both base points share the same Y, so the views line up; each X subtracts the
                // view's own left bound so that edge lands on the computed offset.
                transformView.LocalizeElementsFromBase[0] = new Point(localOwnOffset.X - childBoundsRect.Left, localOwnOffset.Y + bottom);
                // LeftView starts 40 units past FrontView's right edge, the width reserved above.
                transformView.LocalizeElementsFromBase[1] = new Point(transformView.LocalizeElementsFromBase[0].X
                    + childBoundsRect.Right - baseBoundsRect.Left + additionOffsetDimensionsWidth,
                    localOwnOffset.Y + bottom);

                bool isScale;
                transformView.GetActualLocalizeElement(1, out isScale);
                if (isScale)
                {
                    moveControls();
                }
            }
        }
        #endregion

        #region MyRegion

        /// <summary>
        /// Получить холст для отображения соединения
        /// </summary>
        /// <returns></returns>
        public FrameworkElement GetViewConnection()
        {
            // Returns the grid whose visibility and background the dimension toggles change and
            // which RaportViewerPrepare transforms.
            return gridDynamicView;
        }

        /// <summary>
        /// Метод обновляет схему
        /// </summary>
        public virtual void UpData()
        {
        }

        /// <summary>
        /// Replaces any render transform on gridDynamicView; the children apply in order, translate
        /// then scale, so the offset is scaled too: offset (10, 20) with scale 2 moves the origin
        /// to (20, 40).
        /// </summary>
        public void RaportViewerPrepare(double offsetLeft, double offsetTop, double scale)
        {
            TransformGroup tr = new TransformGroup();
            tr.Children.Add(new TranslateTransform(offsetLeft, offsetTop));
            tr.Children.Add(new ScaleTransform(scale, scale));
            gridDynamicView.RenderTransform = tr;
        }

        #endregion


        /// <summary>
        /// The three TableJoin properties have an empty-string default and no change callback, so
        /// setting them does not redraw the views.
        /// </summary>
        public string TableJoinCell01
        {
            get { return (string)GetValue(TableJoinCell01Property); }
            set { SetValue(TableJoinCell01Property, value); }
        }

        public static readonly DependencyProperty TableJoinCell01Property =
            DependencyProperty.Register("TableJoinCell01", typeof(string), typeof(BaseViewer), new UIPropertyMetadata(""));



        public string TableJoinCell11
        {
            get { return (string)GetValue(TableJoinCell11Property); }
            set { SetValue(TableJoinCell11Property, value); }
        }

        public static readonly DependencyProperty TableJoinCell11Property =
            DependencyProperty.Register("TableJoinCell11", typeof(string), typeof(BaseViewer), new UIPropertyMetadata(""));



        public string TableJoinHeader
        {
            get { return (string)GetValue(TableJoinHeaderProperty); }
            set { SetValue(TableJoinHeaderProperty, value); }
        }

        public static readonly DependencyProperty TableJoinHeaderProperty =
            DependencyProperty.Register("TableJoinHeader", typeof(string), typeof(BaseViewer), new UIPropertyMetadata(""));



        /// <summary>
        /// Registered without metadata, so the default is 0.0.
        /// </summary>
        public double TableVerificationHeader
        {
            get { return (double)GetValue(TableVerificationHeaderProperty); }
            set { SetValue(TableVerificationHeaderProperty, value); }
        }

        public static readonly DependencyProperty TableVerificationHeaderProperty =
            DependencyProperty.Register("TableVerificationHeader", typeof(double), typeof(BaseViewer));

        public ConnectionResultEnum TableVerificationHeaderImage
        {
            get { return (ConnectionResultEnum)GetValue(TableVerificationHeaderImageProperty); }
            set { SetValue(TableVerificationHeaderImageProperty, value); }
        }

        /// <summary>
        /// The default matches the error image set in the constructor, because WPF does not call
        /// the callback for a default value.
        /// </summary>
        public static readonly DependencyProperty TableVerificationHeaderImageProperty =
            DependencyProperty.Register("TableVerificationHeaderImage", typeof(ConnectionResultEnum), typeof(BaseViewer), new PropertyMetadata(ConnectionResultEnum.NOT_VERIFIED, OnTableVerificationHeaderImageChanged));

        protected static void OnTableVerificationHeaderImageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            BaseViewer obj = (BaseViewer)sender;
            if (obj != null)
            {
                // Only VERIFIED shows the success image; every other result shows the error image.
                if ((ConnectionResultEnum)e.NewValue == ConnectionResultEnum.VERIFIED)
                {
                    obj.imageResult.Source = LoggerImagesSources.SuccessImage;
                }
                else
                {
                    obj.imageResult.Source = LoggerImagesSources.AppliactionErrorImage;
                }
            }
        }




        public string TableVerificationCell11
        {
            get { return (string)GetValue(TableVerificationCell11Property); }
            set { SetValue(TableVerificationCell11Property, value); }
        }

        /// <summary>
        /// Unlike the join-table cells, the verification cells redraw and re-space the views when
        /// their text changes.
        /// </summary>
        public static readonly DependencyProperty TableVerificationCell11Property =
            DependencyProperty.Register("TableVerificationCell11", typeof(string), typeof(BaseViewer), new PropertyMetadata("", OnNotParameterChanged));





        public string TableVerificationCell01
        {
            get { return (string)GetValue(TableVerificationCell01Property); }
            set { SetValue(TableVerificationCell01Property, value); }
        }

        public static readonly DependencyProperty TableVerificationCell01Property =
            DependencyProperty.Register("TableVerificationCell01", typeof(string), typeof(BaseViewer), new PropertyMetadata("", OnNotParameterChanged));

    }
}
