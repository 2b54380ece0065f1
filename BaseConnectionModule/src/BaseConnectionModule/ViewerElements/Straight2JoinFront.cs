/*
 * Draws a front view of a two-branch longitudinal bracket: two bars, E1 and E2, overlap over a
 * joint of length Lz centred on the origin, with dimension lines, labels, connector heads and load
 * arrows. SetDateAii stores the connector spacing values without redrawing. SetDate stores the
 * geometry, converts lengths to drawing units with the product of the container and drawing scale
 * factors, and then calls RePaint. RePaint rebuilds every visual from the stored fields, and
 * Updata simply calls it. Because both setters write _visibleDimensionForConnectors, whichever is
 * called last decides it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;


namespace BaseConnectionModule.ViewerElements
{
    /// <summary>
    /// Widok wspornika podłużnego dwugałęziowego nałożonego z przodu.
    /// </summary>
    public class Straight2JoinFront : Entity
    {
        /// <summary>
        /// Read by RePaint to suppress the symbolic ld and lp length dimensions.
        /// </summary>
        bool _hideLengthDimensions;
        double _scaleCountainerFactor;
        double _scaleFactor;
        /// <summary>
        /// Raw model values are kept unscaled because they are printed as dimension text; the
        /// *Scaled fields below hold the same lengths in drawing units.
        /// </summary>
        double _e12Length;
        double _e1Height;
        double _e1Amount;
        double _e2Height;
        double _e2Amount;
        bool _isInFrontElement1;
        bool _visibleDimensionAsSymbol;
        private bool _visibleMinimumArea;
        double _minimumAreaLocationX;
        bool _visibleLoad;
        DrawConnectorEnum _drawConnector;
        /// <summary>
        /// Each value equals the raw value times _scaleCountainerFactor * _scaleFactor and is set
        /// in SetDate. The geometry in RePaint is built from these values.
        /// </summary>
        double _e12LengthScaled;
        double _e1LengthScaled;
        double _e1HeightScaled;
        double _e2LengthScaled;
        double _e2HeightScaled;
        /// <summary>
        /// Already scaled to drawing units in SetDate, and used only as connector head size.
        /// </summary>
        double _boltDiameter;
        double _boltLength;

        /// <summary>
        /// Zbiór punktów wstawiania łączników
        /// </summary>
        private List<Point> _connectorPoints;

        /// <summary>
        /// The a-values are unscaled model distances. RePaint may overwrite _a31, _a32, _a41 and
        /// _a42 when all connectors share one column or one row.
        /// </summary>
        bool _visibleDimensionForConnectors;
        private double _a11;
        private double _a31;
        private double _a41;
        private double _a22;
        private double _a32;
        private double _a42;
        /// <summary>
        /// Label text placed on the E1 leader line.
        /// </summary>
        string _e1_opis;

        /// <summary>
        /// Aktualizuje parametry dotyczące rozmieszczenia łączników w widoku wspornika podłużnego.
        /// </summary>
        /// <param name="visibleDimensionForConnectors">Flaga widzialności wymiarów łączników.</param>
        /// <param name="a11">Rozstaw łączników wzdłuż osi X.</param>
        /// <param name="a22">Rozstaw łączników wzdłuż osi Y.</param>
        /// <param name="a31">Odległość łączników od prawej krawędzi mocowania.</param>
        /// <param name="a32">Odległość łączników od lewej krawędzi mocowania.</param>
        /// <param name="a41">Odległość łączników od krawędzi elementu E1.</param>
        /// <param name="a42">Odległość łączników od krawędzi elementu E2.</param>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void SetDateAii( bool visibleDimensionForConnectors, double a11, double a22, double a31, double a32, double a41, double a42 )
        {
            // No repaint happens here, so the new values appear only at the next SetDate, RePaint
            // or Updata call.
            _visibleDimensionForConnectors = visibleDimensionForConnectors;
            _a11 = a11;
            _a22 = a22;
            _a31 = a31;
            _a32 = a32;
            _a41 = a41;
            _a42 = a42;
        }

        /// <summary>
        /// Ustawia wartości parametrów dla rysowania widoku złącza wspornika podłużnego nałożonego z przodu.
        /// </summary>
        /// <param name="scaleCountainerFactor">Współczynnik skali okna rysowania.</param>
        /// <param name="scaleFactor">Współczynnik skali rysowania.</param>
        /// <param name="_e12Length">Długość mocowania.</param>
        /// <param name="_e1Length">Długość elementu E1.</param>
        /// <param name="_e1Height">Wysokość elementu E1.</param>
        /// <param name="_e1Amount">Kąt w elemencie E1.</param>
        /// <param name="_e2Length">Długość elementu E2.</param>
        /// <param name="_e2Height">Wysokość elementu E2.</param>
        /// <param name="_e2Amount">Kąt w elemencie E2.</param>
        /// <param name="_isInFrontElement1">Flaga pozycji elementu E1.</param>
        /// <param name="_visibleDimensionAsSymbol">Flaga widzialności wymiarów jako symbol.</param>
        /// <param name="_visibleDimensionForConnectors">Flaga widzialności kotew.</param>
        /// <param name="_visibleMinimumArea">Flaga widzialności wymiaru powierzchni montażu.</param>
        /// <param name="_minimumAreaLocationX">Pozycja na osi X powierzchni montażu.</param>
        /// <param name="_drawConnector">Wybór rodzaju przedstawianych łączników.</param>
        /// <param name="_boltDiameter">Średnice łączników.</param>
        /// <param name="_boltLength">Długość śrub.</param>
        /// <param name="_connectorPoints">Punkty łączników.</param>
        /// <param name="_visibleLoad">Flaga widzialności obciążeń.</param>
        /// <param name="_e1_opis">Opis konstrukcji.</param>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void SetDate( double scaleCountainerFactor, double scaleFactor, double _e12Length, double _e1Length, double _e1Height, double _e1Amount, double _e2Length, double _e2Height, double _e2Amount, bool _isInFrontElement1, bool _visibleDimensionAsSymbol, bool _visibleDimensionForConnectors, bool _visibleMinimumArea, double _minimumAreaLocationX, DrawConnectorEnum _drawConnector, double _boltDiameter, double _boltLength, List<Point> _connectorPoints, bool _visibleLoad, string _e1_opis )
        {
            // The scale factors are stored first because scaleMultipler below reads the fields,
            // not the parameters.
            this._scaleCountainerFactor = scaleCountainerFactor;
            this._scaleFactor = scaleFactor;
            this._e12Length = _e12Length;
            this._e1Height = _e1Height;
            this._e2Height = _e2Height;
            this._e1Amount = _e1Amount;
            this._e2Amount = _e2Amount;

            // _isInFrontElement1 is passed to the bar model to choose which bar is drawn in front.
            this._isInFrontElement1 = _isInFrontElement1;
            this._visibleDimensionAsSymbol = _visibleDimensionAsSymbol;
            this._visibleDimensionForConnectors = _visibleDimensionForConnectors;
            this._visibleMinimumArea = _visibleMinimumArea;
            this._visibleLoad = _visibleLoad;
            this._drawConnector = _drawConnector;
            var scaleMultipler = _scaleCountainerFactor * _scaleFactor;

            // Example: a container factor of 2 and a scale of 0.5 give a multiplier of 1, so a 100
            // joint length becomes 100 drawing units.
            _e12LengthScaled = scaleMultipler * _e12Length;
            _e1LengthScaled = scaleMultipler * _e1Length;
            _e1HeightScaled = scaleMultipler * _e1Height;
            _e2LengthScaled = scaleMultipler * _e2Length;
            _e2HeightScaled = scaleMultipler * _e2Height;

            // Unlike the other raw lengths, the minimum area position is stored only in scaled
            // form.
            this._minimumAreaLocationX = scaleMultipler * _minimumAreaLocationX;
            this._e1_opis = _e1_opis;

            // Connector data is replaced only when points exist and a connector type is chosen.
            // Otherwise the diameter, length and points keep their earlier values, and RePaint
            // checks the same two conditions before drawing heads.
            if ( _connectorPoints != null && _drawConnector != DrawConnectorEnum.None )
            {
                this._boltDiameter = scaleMultipler * _boltDiameter;
                this._boltLength = scaleMultipler * _boltLength;
                // Every point is scaled into a new list, so the caller's list is not kept.
                this._connectorPoints = _connectorPoints.Select( s => new Point( scaleMultipler * s.X, scaleMultipler * s.Y ) ).ToList();
            }

            // A redraw happens immediately, so any SetDateAii values must already be set before
            // this call.
            RePaint();
        }

        /// <summary>
        /// Przerysowuje schemat po zmianie parametrów rozmieszczenia wymiarów.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void RePaint()
        {
            // The visual collection is cleared so that repeated repaints do not stack old
            // drawings.
            if ( Visuals.Count > 0 ) Visuals.Clear();

            // When RenderTransform is a ScaleTransform, its X scale is passed to Models; otherwise
            // 1 is used.
            double param_a = 1;
            ScaleTransform scaleTransform = RenderTransform as ScaleTransform;
            if ( scaleTransform != null ) param_a = scaleTransform.ScaleX;
            Models models = new Models( param_a );
            Point insertPoint = default( Point );
            double scaleMultipler = _scaleCountainerFactor * _scaleFactor;

            // E1 runs from e1LeftX to the right joint edge, and E2 runs from the left joint edge
            // to e2RightX. Example: with Lz=100 and L1=L2=300, E1 spans -250..50, the joint spans
            // -50..50 and E2 spans -50..250. Both heights are centred on y=0.
            double e1LeftX = -_e1LengthScaled + _e12LengthScaled / 2;
            double jointLeftX = -_e12LengthScaled / 2;
            double jointRightX = _e12LengthScaled / 2;
            double e2RightX = -_e12LengthScaled / 2 + _e2LengthScaled;
            double e2Top = _e2HeightScaled / 2;
            double e1Top = _e1HeightScaled / 2;
            double e2Bottom = -e2Top;
            double e1Bottom = -e1Top;

            Point Dot_E1_LeftBottom = new Point( e1LeftX, e1Bottom );
            Point Dot_E1_RightBottom = new Point( jointRightX, e1Bottom );
            Point Dot_E1_RightTop = new Point( jointRightX, e1Top );
            Point Dot_E1_LeftTop = new Point( e1LeftX, e1Top );
            Point Dot_E1_LeftMiddle = new Point( e1LeftX, 0 );
            Point Dot_E1_JointLeftBottom = new Point( jointLeftX, e1Bottom );
            Point Dot_E2_LeftBottom = new Point( jointLeftX, e2Bottom );
            Point Dot_E2_RightBottom = new Point( e2RightX, e2Bottom );
            Point Dot_E2_RightTop = new Point( e2RightX, e2Top );
            Point Dot_E2_LeftTop = new Point( jointLeftX, e2Top );
            Point Dot_E2_JointRightTop = new Point( jointRightX, e2Top );
            Point Dot_E2_JointRightBottom = new Point( jointRightX, e2Bottom );

            Visuals.Add( models.CreateStraight2JoinFrontBar( _e1LengthScaled, _e1HeightScaled, _e2HeightScaled, _e2LengthScaled, _e12LengthScaled, _isInFrontElement1, insertPoint ) );

            // The overlap length is dimensioned under the lower bar of the joint. If E1 is taller
            // (for example h1=200 and h2=100), the line sits on E2's bottom edge, offset by
            // -(|-100-(-50)|+20) = -70 so that it clears E1's bottom.
            bool isE1Higher = e1Top - e2Top > 0;
            Point Dot_E12_DimStart = Dot_E2_LeftBottom;
            Point Dot_E12_DimEnd = Dot_E2_JointRightBottom;
            double dimLineE12 = -Math.Abs( e1Bottom - e2Bottom ) - 20;
            double dimLineE1 = 20;
            double dimLineE2 = dimLineE12 - 20;
            // This branch also covers equal heights. It dimensions along E1's bottom edge and
            // moves the symbolic length lines to fit.
            if ( !isE1Higher )
            {
                Dot_E12_DimStart = Dot_E1_JointLeftBottom;
                Dot_E12_DimEnd = Dot_E1_RightBottom;
                dimLineE1 = e2Top - e1Top + 20;
                dimLineE2 = -40;
            }

            string dim_e12_Length;
            string dim_e1_Height;
            string dim_e2_Height;
            if ( _visibleDimensionAsSymbol )
            {
                dim_e12_Length = ViewerString.Symbol_Lz;
                dim_e1_Height = ViewerString.Symbol_h1;
                dim_e2_Height = ViewerString.Symbol_h2;
            }
            else
            {
                // Lz is formatted in the bookmark length unit and the heights in the element
                // section unit, unless dimensions are shown in millimetres.
                Settings settings = new Settings();
                dim_e12_Length = Entity.IsDimensionUnitInMM ? _e12Length.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _e12Length, settings.BookmarkLengthUnit ).ToString();
                dim_e1_Height = Entity.IsDimensionUnitInMM ? _e1Height.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _e1Height, settings.ElementSectionUnit ).ToString();
                dim_e2_Height = Entity.IsDimensionUnitInMM ? _e2Height.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _e2Height, settings.ElementSectionUnit ).ToString();
            }

            if ( _visibleDimensionForConnectors )
            {
                if ( _drawConnector != DrawConnectorEnum.None && _connectorPoints != null && _connectorPoints.Count > 0 )
                {
                    // With a single column of connectors, the edge distances are recomputed from
                    // its X position. Example: Lz=100, multiplier 1 and X=-10 give a32=50-10=40 to
                    // the left joint edge and a31=50+10=60 to the right.
                    double minX = _connectorPoints.Min( p => p.X );
                    double maxX = _connectorPoints.Max( p => p.X );
                    if ( minX == maxX )
                    {
                        _a32 = _e12Length / 2 + minX / scaleMultipler;
                        _a31 = _e12Length / 2 - minX / scaleMultipler;
                    }
                    double minY = _connectorPoints.Min( p => p.Y );
                    double maxY = _connectorPoints.Max( p => p.Y );
                    // With a single row, the distances to the E1 and E2 edges are recomputed from
                    // the row's Y position using each bar's half height.
                    if ( minY == maxY )
                    {
                        _a41 = _e1Height / 2 - minY / scaleMultipler;
                        _a42 = _e2Height / 2 - minY / scaleMultipler;
                    }

                    // The outer connector extents are rebuilt in drawing units from the edge
                    // distances. The vertical extents are measured from E2's edges using a42.
                    minX = jointLeftX + scaleMultipler * _a32;
                    minY = e2Bottom + scaleMultipler * _a42;
                    maxX = jointRightX - scaleMultipler * _a31;
                    maxY = e2Top - scaleMultipler * _a42;
                    // The horizontal connector dimensions are placed 20 units below the lower
                    // bar's bottom edge.
                    double dimLineBottom = e2Bottom < e1Bottom ? e2Bottom : e1Bottom;

                    double columnCount = 0;
                    // columnCount is the number of spacings, not the number of connectors.
                    // Example: a 60-unit span with a11=30 rounds to 2. A zero spacing or span
                    // leaves the count at 0, and the middle dimension is then skipped.
                    if ( _a11 != 0 && maxX - minX != 0 ) columnCount = Math.Round( ( maxX - minX ) / ( scaleMultipler * _a11 ) );
                    double rowCount = 0;
                    if ( _a22 != 0 && maxY - minY != 0 ) rowCount = Math.Round( ( maxY - minY ) / ( scaleMultipler * _a22 ) );

                    string dim_a32;
                    string dim_a11;
                    string dim_a31;
                    string dim_a41;
                    string dim_a22;
                    string dim_a42;
                    if ( _visibleDimensionAsSymbol )
                    {
                        dim_a32 = ViewerString.Symbol_a32;
                        dim_a11 = ViewerString.Symbol_expression_01;
                        dim_a31 = ViewerString.Symbol_a31;
                        dim_a41 = ViewerString.Symbol_a41;
                        dim_a22 = ViewerString.Symbol_expression_02;
                        dim_a42 = ViewerString.Symbol_a42;
                    }
                    else
                    {
                        Settings settings = new Settings();
                        dim_a32 = Entity.IsDimensionUnitInMM ? _a32.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a32, settings.ElementSectionUnit ).ToString();
                        dim_a31 = Entity.IsDimensionUnitInMM ? _a31.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a31, settings.ElementSectionUnit ).ToString();
                        dim_a41 = Entity.IsDimensionUnitInMM ? _a41.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a41, settings.ElementSectionUnit ).ToString();
                        dim_a42 = Entity.IsDimensionUnitInMM ? _a42.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a42, settings.ElementSectionUnit ).ToString();
                        // A count prefix is added to the spacing text only for two or more
                        // spacings.
                        dim_a11 = ( columnCount < 2 ? String.Empty : columnCount.ToString( "" ) + "" )
                            + ( Entity.IsDimensionUnitInMM ? _a11.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a11, settings.ElementSectionUnit ).ToString() );
                        dim_a22 = ( rowCount < 2 ? String.Empty : rowCount.ToString( "" ) + "" )
                            + ( Entity.IsDimensionUnitInMM ? _a22.ToString( Entity.PrecisionMM ) : UnitsHelper.GetDisplay( _a22, settings.ElementSectionUnit ).ToString() );
                    }

                    //linie wymiarujące łączniki - poziome
                    Visuals.Add( models.CreateDimensionLine( new Point( jointLeftX, minY ), new Point( minX, minY ), dimLineBottom - minY - 20, dim_a32, null, Models.IndicationLine.LeftLine, true ) );
                    if ( columnCount > 0 )
                    {
                        Visuals.Add( models.CreateDimensionLine( new Point( minX, minY ), new Point( maxX, minY ), dimLineBottom - minY - 20, dim_a11, null, Models.IndicationLine.LeftLine, true ) );
                    }
                    Visuals.Add( models.CreateDimensionLine( new Point( maxX, minY ), new Point( jointRightX, minY ), dimLineBottom - minY - 20, dim_a31, null, Models.IndicationLine.RightLine, true ) );

                    //linie wymiarujące łączniki - pionowe
                    double dimLineConnectorsY = minX - e1LeftX + 20;
                    Visuals.Add( models.CreateDimensionLine( new Point( minX, maxY ), new Point( minX, Dot_E1_LeftTop.Y ), dimLineConnectorsY, dim_a41, null, Models.IndicationLine.RightLine, true ) );
                    if ( rowCount > 0 )
                    {
                        Visuals.Add( models.CreateDimensionLine( new Point( minX, minY ), new Point( minX, maxY ), dimLineConnectorsY, dim_a22, null ) );
                    }
                    Visuals.Add( models.CreateDimensionLine( new Point( minX, Dot_E1_LeftBottom.Y ), new Point( minX, minY ), dimLineConnectorsY, dim_a41, null, Models.IndicationLine.LeftLine, true ) );
                    // The a42 dimension runs from the top connector row of the last column up to
                    // E2's top edge at the joint.
                    Visuals.Add( models.CreateDimensionLine( new Point( maxX, maxY ), new Point( maxX, Dot_E2_JointRightTop.Y ), maxX - jointRightX - 20, dim_a42, null, Models.IndicationLine.RightLine, true ) );
                }

                // When connector dimensions are shown, the Lz line moves a further 20 down and the
                // E1 height line moves out to 40, clearing the connector dimensions.
                Visuals.Add( models.CreateDimensionLine( Dot_E12_DimStart, Dot_E12_DimEnd, dimLineE12 - 20, dim_e12_Length, null ) );
                Visuals.Add( models.CreateDimensionLine( Dot_E1_LeftBottom, Dot_E1_LeftTop, 40, dim_e1_Height, null ) );
                Visuals.Add( models.CreateDimensionLine( Dot_E2_RightBottom, Dot_E2_RightTop, -20, dim_e2_Height, null ) );
            }
            else
            {
                // The overall bar lengths are drawn only as the ld and lp symbols, never as
                // numbers.
                if ( _visibleDimensionAsSymbol && !_hideLengthDimensions )
                {
                    Visuals.Add( models.CreateDimensionLine( Dot_E2_LeftBottom, Dot_E2_RightBottom, dimLineE2, ViewerString.Symbol_ld, null, Models.IndicationLine.RightLine ) );
                    Visuals.Add( models.CreateDimensionLine( Dot_E1_LeftTop, Dot_E1_RightTop, dimLineE1, ViewerString.Symbol_lp, null, Models.IndicationLine.LeftLine ) );
                }

                Visuals.Add( models.CreateDimensionLine( Dot_E12_DimStart, Dot_E12_DimEnd, dimLineE12, dim_e12_Length, null ) );
                Visuals.Add( models.CreateDimensionLine( Dot_E2_RightBottom, Dot_E2_RightTop, -20, dim_e2_Height, null ) );
                Visuals.Add( models.CreateDimensionLine( Dot_E1_LeftBottom, Dot_E1_LeftTop, 20, dim_e1_Height, null ) );
            }

            //opisy elementów
            double descriptionLevel = _e1HeightScaled > _e2HeightScaled ? _e1HeightScaled / 2 : _e2HeightScaled / 2;
            // The E1 label is anchored midway between the left ends of E1 and E2, 5 units below
            // E1's top.
            Visuals.Add( models.CreateRefText( _e1_opis, new Point( ( Dot_E1_LeftTop.X + Dot_E2_LeftTop.X ) / 2, Dot_E1_LeftTop.Y - 5 ), new Point( ( Dot_E1_LeftTop.X + Dot_E2_LeftTop.X ) / 2, descriptionLevel + 30 ), -50 ) );
            Visuals.Add( models.CreateRefText( ViewerString.Opis_E2_drewno, new Point( Dot_E2_RightTop.X - 5, Dot_E2_RightTop.Y - 5 ), new Point( Dot_E2_RightTop.X - 5, descriptionLevel + 30 ), -60 ) );
            Visuals.Add( models.CreateDescriptionView( new Point( Dot_E1_LeftMiddle.X - 50, Dot_E1_LeftMiddle.Y + 5 ), descriptionLevel + 48, ViewerString.Opis_A ) );

            //łączniki
            if ( _drawConnector != DrawConnectorEnum.None && _connectorPoints != null )
            {
                foreach ( Point connectorPoint in _connectorPoints )
                {
                    // Enum values other than Nail, Bolt and Screw add no visual for a point.
                    switch ( _drawConnector )
                    {
                        case DrawConnectorEnum.Nail:
                            Visuals.Add( models.CreateHeadNail( _boltDiameter, connectorPoint ) );
                            break;
                        case DrawConnectorEnum.Bolt:
                            Visuals.Add( models.CreateHeadBolt( _boltDiameter, connectorPoint ) );
                            break;
                        case DrawConnectorEnum.Screw:
                            Visuals.Add( models.CreateHeadScrew( _boltDiameter, connectorPoint ) );
                            break;
                    }
                }
            }

            //obciążenia
            if ( _visibleLoad )
            {
                // The N and Vz arrows and the My moment are all drawn at the origin, the centre of
                // the joint, at 0 and -90 degrees respectively.
                Visuals.Add( models.CreateForceArrow( 40, new Point( 0, 0 ), 0, ViewerString.Opis_N, false ) );
                Visuals.Add( models.CreateForceArrow( 40, default( Point ), -90, ViewerString.Opis_Vz, false ) );
                Visuals.Add( models.CreateMomentArrow( default( Point ), 15, 30, 200, false, ViewerString.Opis_My ) );
            }
        }

        /// <summary>
        /// Updating the element is delegated entirely to RePaint, which redraws from the stored
        /// fields.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public override void Updata()
        {
            RePaint();
        }
    }
}
