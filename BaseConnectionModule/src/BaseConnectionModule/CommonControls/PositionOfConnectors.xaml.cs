/*
 * Draws a connector grid as clickable circles on a WPF canvas, with grey lines along its rows and
 * columns, a cross at the centre of the active connectors and a rotated axes canvas, and lets the
 * user switch connectors on and off. Initialize reads counts, spacing, rotation and edge margins
 * from the ConnectionData in the DataContext, then CalculateAndUpdateConnectorColumnString
 * rebuilds gridMain and stores the coordinate converter and angle. The click handler and
 * RefreshActiveConnectorsData later reuse that converter and angle, so they rely on a completed
 * redraw. Each click writes the active flags back to the locations and updates the data's
 * connector count and active centre.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Enums;
using BaseConnectionModule.MathT;
using BaseConnectionModule.Resources;
using BaseConnectionModule.ViewerElements;
using BIMCommonUtils;
using System.Windows.Threading;
using UserControl=System.Windows.Controls.UserControl;
using Image=System.Windows.Controls.Image;
using ComboBox=System.Windows.Controls.ComboBox;
using ListBox=System.Windows.Controls.ListBox;
using MenuItem=System.Windows.Controls.MenuItem;
using MouseEventArgs=System.Windows.Input.MouseEventArgs;
using MouseEventHandler=System.Windows.Input.MouseEventHandler;

namespace BaseConnectionModule.CommonControls
{
    public partial class PositionOfConnectors : UserControl
    {
        #region Private Properties

        /// <summary>
        /// margin added below and above the connectors (the smaller of the two vertical edge distances)
        /// </summary>
        private double _specialSectionSide;

        /// <summary>
        /// extra padding of the view, given as a part of the full range
        /// </summary>
        private double _specialSectionPadding;

        /// <summary>
        /// number of connector columns
        /// </summary>
        private double _xwc;

        /// <summary>
        /// number of connector rows
        /// </summary>
        private double _zwc;

        /// <summary>
        /// rotation angle of position of connectors grid in radians
        /// </summary>
        private double _angleRad;

        /// <summary>
        /// distance between two grid lines in Horizontal direction
        /// </summary>
        private double _horizMozdist;

        /// <summary>
        /// distance between two grid lines in Vertical direction
        /// </summary>
        private double _vertMozdist;

        /// <summary>
        /// flag
        /// </summary>
        private bool _isOppositeSide;
        /// <summary>
        /// Snapshot of every location's IsActive flag, taken at the start of each redraw when
        /// locations exist.
        /// </summary>
        private List<bool> _listOfActivesSource;

        /// <summary>
        /// margin added on the right side of the connectors
        /// </summary>
        private double _specialSectionSideRight;

        /// <summary>
        /// margin added on the left side of the connectors
        /// </summary>
        private double _specialSectionSideLeft;

        /// <summary>
        /// special converter of away and near coordinates
        /// </summary>
        private ConvCoord _convCoord;

        /// <summary>
        /// Connector type taken from the input data; its Locations collection backs
        /// ConnectorsLocations.
        /// </summary>
        private ConnectorType _connectorType;

        #endregion

        #region Public Properties

        /// <summary>
        /// Its ViewerType decides whether the rotation is applied and whether row and column lines
        /// are drawn.
        /// </summary>
        public PositionOfConnectorsLayoutLogic Logic;

        /// <summary>
        /// Returns null until Initialize has set the connector type; the setter needs that type to
        /// be set already.
        /// </summary>
        public ConnectorLocationsCollection ConnectorsLocations
        {
            get
            {
                return (_connectorType != null) ? _connectorType.Locations : null;
            }
            set
            {
                _connectorType.Locations = value;
            }
        }

        #endregion

        #region Private Methods

        #region Private Events

        /// <summary>
        /// Loading and every size change both rerun Initialize, so the whole picture is rebuilt
        /// from the DataContext each time.
        /// </summary>
        private void RadDockPanel_Loaded(object sender, RoutedEventArgs e)
        {
            Initialize();
        }

        private void RadDockPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Returns without touching the drawing when the DataContext is not a ConnectionData.
        /// </summary>
        public void Initialize()
        {
            var cd = this.DataContext as ConnectionData;
            if (cd == null)
                return;

            var inputData = (ConnectorLocationsInputData)cd.GetConnectorLocationsData();

            _xwc = inputData.ColumnCount;
            _zwc = inputData.RowCount;
            _horizMozdist = inputData.DistanceBetweenColumnConnectors;
            _vertMozdist = inputData.DistanceBetweenRowConnectors;

            // The default viewer type always draws unrotated; other viewers use the rotation from
            // the input data.
            _angleRad = (this.Logic.ViewerType == default(ViewerTypeEnum))
                ? 0.0000d
                : inputData.RotationInRad;

            _specialSectionPadding = inputData.PaddingAsPartOfFullRange;
            _connectorType = inputData.ConnectionType;

            // For the PRZESTAWIONY set type no row or column lines are drawn later.
            _isOppositeSide = cd.ConnectionGeneral.SetType == ConnectionSetTypeEnum.PRZESTAWIONY;

            // The margins are read only from a first geometry of type
            // CommonPlateConnectorGeometry; otherwise the values from an earlier call stay. A3 is
            // the right margin and A32 the left, and the smaller of A4 and A42 is used above and
            // below, e.g. A4 = 40 and A42 = 35 give 35.
            if (cd.ConnectionGeometry != null)
                if (cd.ConnectionGeometry.Count() > 0)
                {
                    var cg = cd.ConnectionGeometry[0] as CommonPlateConnectorGeometry;
                    if (cg != null)
                    {
                        _specialSectionSideRight = cg.A3.Value;
                        _specialSectionSideLeft = cg.A32.Value;
                        var yisto = (cg.A4.Value < cg.A42.Value) ? cg.A4.Value : cg.A42.Value ;

                        _specialSectionSide = yisto;
                    }
                }

            // Draws only with at least one row, one column and one location; otherwise the cross
            // is hidden and every drawn element is removed.
            if (_zwc >= 1 && _xwc >= 1 && ConnectorsLocations != null && ConnectorsLocations.Count >= 1)
            {
                canvasCross.Visibility = Visibility.Visible;
                CalculateAndUpdateConnectorColumnString();
            }
            else
            {
                canvasCross.Visibility = Visibility.Hidden;
                gridMain.Children.Clear();
            }
        }
        #endregion
        /// <summary>
        /// Generates direct line between A and B points
        /// </summary>
        /// <param name="a">first point</param>
        /// <param name="b">second point</param>
        /// <returns>direct line representation</returns>
        private Line GenerateLine(Point a, Point b)
        {
            Line line = new Line();

            line.X1 = a.X;
            line.Y1 = a.Y;

            line.X2 = b.X;
            line.Y2 = b.Y;

            line.Stroke = new SolidColorBrush(Colors.LightGray);

            return line;
        }

        /// <summary>
        /// Generates direct line between A and B points drawn in white
        /// </summary>
        /// <param name="a">first point</param>
        /// <param name="b">second point</param>
        /// <returns>direct line representation</returns>
        private Line GenerateRightLine(Point a, Point b)
        {
            Line line = GenerateLine(a, b);

            line.Stroke = new SolidColorBrush(Colors.White);

            return line;
        }
        #endregion
        #region special one
        /// <summary>
        /// Rebuilds the picture: sizes the circles, rotates the locations, fits their padded box
        /// into the view, then adds the lines, the cross, the axes and one circle for each
        /// location.
        /// </summary>
        private void CalculateAndUpdateConnectorColumnString()
        {
            if (gridMain.Children.Count != 0)
                gridMain.Children.Clear();

            // Circle radius in land units is a sixth of the smaller spacing, e.g. spacings 60 and
            // 90 give 60 / 3 / 2 = 10; a result below 2, such as 1.5 from a spacing of 9, is
            // replaced by 7.
            double minDistance = (_horizMozdist < _vertMozdist) ? _horizMozdist : _vertMozdist;
            minDistance /= 3;
            double radius = minDistance / 2;
            if (radius < 2)
                radius = 7;

            // When the collection holds no locations, they are computed from the data's
            // calculations and added.
            if (ConnectorsLocations != null && ConnectorsLocations.Count >= 1)
            {
                _listOfActivesSource = ConnectorsLocations.Select(p => p.IsActive).ToList();
            }
            else
            {
                ConnectionData data = this.DataContext as ConnectionData;
                if (data != null)
                    ConnectorsLocations.AddCollection(data.Calculations.CalculateConnectorsLocations(data));
            }

            // Each location's (X, Z) is rotated by the negative angle; tempPoints[i] stays paired
            // with ConnectorsLocations[i] for the circles below.
            List<Point> tempPoints = new List<Point>();
            foreach (var location in ConnectorsLocations)
                tempPoints.Add(Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(
                    new Point(location.X, location.Z), -_angleRad));

            Point LeftDownPoint = new Point();
            Point RightUpPoint = new Point();
            // Fills the two ref points, which the following lines treat as the lower-left and
            // upper-right corners of the rotated points.
            MathT.MathT.CalculationExtremumPoint(tempPoints, ref LeftDownPoint, ref RightUpPoint);

            LeftDownPoint = new Point(LeftDownPoint.X - _specialSectionSideLeft,
                LeftDownPoint.Y - _specialSectionSide);
            RightUpPoint = new Point(RightUpPoint.X + _specialSectionSideRight,
                RightUpPoint.Y + _specialSectionSide);

            // Before layout the actual size is zero, so 300 by 200 is used; 30 units of height are
            // kept out of the drawing area.
            double viewWidth = this.ActualWidth;
            if (viewWidth == 0)
                viewWidth = 300;
            double viewHeight = this.ActualHeight - 30;
            if (viewHeight <= 0)
                viewHeight = 200;
            double baseSize = 300;

            // Only when hosted directly in a Window does the control size itself and the window
            // from the box's aspect ratio, giving the longer side 300. A box 200 wide and 100 high
            // gives ratio 0.5, so the view is 300 by 150, the control 302 by 182 and the window
            // 304 by 184. A zero height gives ratio 0.2, so 300 by 60; a zero width with non-zero
            // height keeps ratio 1.
            var h = (this.Parent as Window);
            if (h != null)
            {
                double ratio = 1;
                if (RightUpPoint.Y - LeftDownPoint.Y != 0)
                {
                    if (RightUpPoint.X - LeftDownPoint.X != 0)
                        ratio = (RightUpPoint.Y - LeftDownPoint.Y) / (RightUpPoint.X - LeftDownPoint.X);
                }
                else
                {
                    ratio = 0.2;
                }

                if (ratio <= 1)
                {
                    viewWidth = baseSize;
                    viewHeight = (int)(baseSize * ratio);
                }
                else
                {
                    viewHeight = baseSize;
                    viewWidth = (int)(baseSize / ratio);
                }

                this.Width = viewWidth + 2;
                this.Height = viewHeight + 30 + 2;
                h.Width = 304;
                h.Height = viewHeight + 30 + 4;
            }

            // The padding factor multiplies the corner coordinates, so the box scales about the
            // land origin, not about its own centre.
            double padding = 1 + _specialSectionPadding;
            // Grows the box by the circle radius so circles on the edge are not cut off.
            LeftDownPoint = new Point(LeftDownPoint.X - radius, LeftDownPoint.Y - radius);
            RightUpPoint = new Point(RightUpPoint.X + radius, RightUpPoint.Y + radius);

            // This first converter only finds the land point shown at the view's far corner. Half
            // its offset from the box's right edge and low edge becomes a margin added on both
            // sides, and the second converter, built on that widened and padding-scaled box, is
            // the one used for all drawing.
            _convCoord = new ConvCoord(new Point(viewWidth, viewHeight),
                new Point(LeftDownPoint.X, LeftDownPoint.Y), new Point(RightUpPoint.X, RightUpPoint.Y));
            Point viewCorner = _convCoord.ViewToLand(new Point(viewWidth, viewHeight));
            double marginX = (viewCorner.X - RightUpPoint.X) / 2;
            double marginY = (viewCorner.Y - LeftDownPoint.Y) / 2;
            _convCoord = new ConvCoord(new Point(viewWidth, viewHeight),
                new Point(padding * (LeftDownPoint.X - marginX), padding * (LeftDownPoint.Y - marginY)),
                new Point(padding * (RightUpPoint.X + marginX), padding * (RightUpPoint.Y + marginY)));

            var Linearray = new List<Line>();
            // Lines are skipped for the opposite-side set, the AngleCircled2Bar viewer and when
            // there are fewer locations than rows.
            if (!_isOppositeSide && this.Logic.ViewerType != ViewerTypeEnum.AngleCircled2Bar
                && ConnectorsLocations.Count - (int)_zwc >= 0)
            {
                // Row ids are tried from 0 upward and the loop stops at the first id with no
                // locations, so a gap in the numbering ends it. Each line runs between the row's
                // points with the lowest and highest Z (held in the Point's Y); on ties the first
                // such point is taken.
                int rowId = 0;
                List<Point> conRow;
                do
                {
                    conRow = ConnectorsLocations.Where(p => p.Row == rowId)
                        .Select(p => new Point(p.X, p.Z)).ToList();
                    if (conRow.Count != 0)
                    {
                        Point first = conRow.Where(p => p.Y == conRow.Min(q => q.Y)).First();
                        first = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(first, -_angleRad);
                        first = _convCoord.LandToView(first);
                        Point last = conRow.Where(p => p.Y == conRow.Max(q => q.Y)).First();
                        last = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(last, -_angleRad);
                        last = _convCoord.LandToView(last);
                        Linearray.Add(GenerateLine(first, last));
                        rowId++;
                    }
                } while (conRow.Count != 0);

                // Columns work the same way as rows, but each line runs between the points with
                // the lowest and highest X.
                int columnId = 0;
                List<Point> conColumn;
                do
                {
                    conColumn = ConnectorsLocations.Where(p => p.Column == columnId)
                        .Select(p => new Point(p.X, p.Z)).ToList();
                    if (conColumn.Count != 0)
                    {
                        Point first = conColumn.Where(p => p.X == conColumn.Min(q => q.X)).First();
                        first = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(first, -_angleRad);
                        first = _convCoord.LandToView(first);
                        Point last = conColumn.Where(p => p.X == conColumn.Max(q => q.X)).First();
                        last = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(last, -_angleRad);
                        last = _convCoord.LandToView(last);
                        Linearray.Add(GenerateLine(first, last));
                        columnId++;
                    }
                } while (conColumn.Count != 0);
            }

            // The cross is placed at the centre of the active locations, rotated and mapped like
            // the circles, then shifted 10 view units up and left.
            Point RotationRight = ConnectorsLocations.CentreActiveLocation();
            RotationRight = Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(RotationRight, -_angleRad);
            RotationRight = _convCoord.LandToView(RotationRight);
            foreach (var Line in Linearray)
            {
                gridMain.Children.Add(Line);
            }
            canvasCross.Margin = new Thickness(RotationRight.X - 10, RotationRight.Y - 10, 0, 0);

            // The axes canvas turns by the negative angle in degrees (0.5236 rad gives -30°) about
            // its point (300, 300), and the margin puts that point on the view position of the
            // land origin.
            canvasAxes.RenderTransform = new RotateTransform(-_angleRad*180/Math.PI, 300, 300);
            Point origin = _convCoord.LandToView(new Point(0, 0));
            canvasAxes.Margin = new Thickness(origin.X - 300, origin.Y - 300, 0, 0);

            var ellipses = new List<Ellipse>();
            // The view radius is the land radius times the converter's X scale, capped at 7. For
            // example, 10 land units at scale 0.5 give 5, so the diameter is 10; at scale 2 the
            // result of 20 is capped to 7, so the diameter is 14.
            if (radius > 0)
            {
                double viewRadius = _convCoord.LandScale.X * radius;
                if (viewRadius > 7)
                    viewRadius = 7;

                for (int i = 0; i < ConnectorsLocations.Count; i++)
                {
                    // Each circle is placed by its top-left corner, one radius up and left of the
                    // mapped point; index i ties it to its location.
                    Point viewPoint = _convCoord.LandToView(tempPoints[i]);
                    ellipses.Add(PrepareEllipse(new Point(viewPoint.X - viewRadius, viewPoint.Y - viewRadius), i,
                        2 * viewRadius, ConnectorsLocations[i].IsActive));
                }

                foreach (var ellipse in ellipses)
                {
                    gridMain.Children.Add(ellipse);
                }
            }
        }
        #endregion
        #region NonSwappedArrayData
        /// <summary>
        /// Builds one circle: a is its top-left corner, b the location index, c the diameter and d
        /// the active state. The tag carries b and d for the click handler; active circles are
        /// filled gold and inactive ones white. The last step writes d back to the location at
        /// index b.
        /// </summary>
        private Ellipse PrepareEllipse(Point a, int b, double c, bool d)
        {
            Ellipse ellipse = new Ellipse();

            ellipse.Margin = new Thickness(a.X, a.Y, 0f, 0f);

            ellipse.HorizontalAlignment = HorizontalAlignment.Left;
            ellipse.VerticalAlignment = VerticalAlignment.Top;

            ellipse.Width = c;
            ellipse.Height = c;

            ellipse.MouseLeftButtonDown += ellipse_MouseLeftButtonDown;

            var connectorTag = new ConnectorTag();
            connectorTag.Id = b;
            connectorTag.StateCheck = d;
            ellipse.Tag = connectorTag;

            if (!d)
            {
                ellipse.Stroke = new SolidColorBrush(Colors.Gray);
                ellipse.Fill = new SolidColorBrush(Colors.White);
            }
            else
            {
                ellipse.Stroke = new SolidColorBrush(Colors.Gray);
                ellipse.Fill = new SolidColorBrush(Colors.Gold);
            }

            ConnectorsLocations[b].IsActive = d;

            return ellipse;
        }
       
        /// <summary>
        /// Closes the hosting window only when the control's parent is a Window.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Window MyWin = this.Parent as Window;
            if (MyWin != null)
            {
                MyWin.Close();
            }
        }

        /// <summary>
        /// Toggles one connector. Activating is always allowed. Deactivating is refused when it is
        /// the last active connector, since the count is taken before the change. When exactly two
        /// were active and MyForce plus Myad is not zero, the change is first applied and
        /// refreshed, then an error is shown and the connector is switched back and refreshed
        /// again.
        /// </summary>
        void ellipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var me = (Ellipse)sender;
            if (me == null)
                return;

            ConnectorTag tag = me.Tag as ConnectorTag;
            if (tag == null)
                return;

            if (tag.StateCheck)
            {
                ConnectionData cda = this.DataContext as ConnectionData;
                if (cda == null)
                    return;

                int counter = cda.ConnectionType.Locations.Count(p => p.IsActive);

                if (counter == 1)
                {
                    MessageBox.Show(CommonStrings.ConnectorsCountIsZeroError, CommonStrings.ApplicationName,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                me.Stroke = new SolidColorBrush(Colors.Gray);
                me.Fill = new SolidColorBrush(Colors.White);
                tag.StateCheck = false;
                UpdateConnectorState(me);

                if (counter == 2 &&
                    !ValueConversionUtils.ComplexEq(cda.Forces.MyForce + cda.Forces.Myad, 0))
                {
                    MessageBox.Show(CommonStrings.ConnectorsCountIsTwoAndMomentError,
                        CommonStrings.ApplicationName, MessageBoxButton.OK,
                        MessageBoxImage.Hand);

                    me.Stroke = new SolidColorBrush(Colors.Gray);
                    me.Fill = new SolidColorBrush(Colors.Gold);
                    tag.StateCheck = true;
                    UpdateConnectorState(me);
                }
            }
            else
            {
                me.Stroke = new SolidColorBrush(Colors.Gray);
                me.Fill = new SolidColorBrush(Colors.Gold);
                tag.StateCheck = true;
                UpdateConnectorState(me);
            }
        }

        /// <summary>
        /// Copies the tag's state into the location at the tag's index, then updates the data that
        /// depends on the active set.
        /// </summary>
        private void UpdateConnectorState(Ellipse ellipse)
        {
            var tag = ellipse.Tag as ConnectorTag;
            ConnectorsLocations[tag.Id].IsActive = tag.StateCheck;
            RefreshActiveConnectorsData();
        }

        /// <summary>
        /// Stores the active count as the set's N value and raises the locations' cell change. With
        /// no active connector it stops there. Otherwise the centre of the active locations becomes
        /// Ex and Ez (the centre's Y holds Z), and the cross moves there using the converter and
        /// angle from the last redraw.
        /// </summary>
        private void RefreshActiveConnectorsData()
        {
            var cd = this.DataContext as ConnectionData;
            if (cd == null)
                return;

            double activeCount = cd.ConnectionType.Locations.Count(p => p.IsActive);
            cd.ConnectionGeneral.SetNvalueWithoutNotification(activeCount);
            cd.ConnectionType.Locations.CollectionChangedCell();

            if (cd.ConnectionType.Locations.ActiveCount() <= 0)
                return;

            Point centre = cd.ConnectionType.Locations.CentreActiveLocation();
            cd.ConnectionType.Ex = centre.X;
            cd.ConnectionType.Ez = centre.Y;

            centre = _convCoord.LandToView(
                Mathtom.RotateSystemConterClockwiseFromXWithoutCorrectSignY(centre, -_angleRad));
            canvasCross.Margin = new Thickness(centre.X - 10, centre.Y - 10, 0, 0);
        }
        
        /// <summary>
        /// Marks every location active and paints every circle in gridMain gold; the line elements
        /// fail the Ellipse cast and are left alone. Runs only when the data has at least one
        /// location, then refreshes the count and the centre.
        /// </summary>
        public void ActivateAllConnectors()
        {
            var cd = this.DataContext as ConnectionData;
            if (cd != null)
                if (cd.ConnectionType.Locations.Count > 0)
                {
                    foreach (var connector in cd.ConnectionType.Locations)
                    {
                        if (!connector.IsActive)
                            connector.IsActive = true;
                    }
                    foreach (var uiCurrentConnector in gridMain.Children)
                    {
                        var currConnector = uiCurrentConnector as Ellipse;
                        if (currConnector != null)
                        {
                            currConnector.Stroke = new SolidColorBrush(Colors.Gray);
                            currConnector.Fill = new SolidColorBrush(Colors.Gold);
                        }
                    }
                    RefreshActiveConnectorsData();
                }
        }
        #endregion
    }
}
