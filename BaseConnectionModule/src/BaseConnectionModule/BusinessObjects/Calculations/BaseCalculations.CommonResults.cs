/*
 * Computes the shared results for a fastener group: shear planes, the most stressed active
 * fastener under combined shear, axial force and moment, its characteristic capacity at the load
 * angle, and two utilization ratios. CalculateCommonResults drives the sequence, and every step
 * writes into data.Results.Common, so call order matters. nsp must be set before CalculateFi runs,
 * and the FvRk left by the last CalculateFi call feeds CalculateFvRdHandNf.
 */
using System;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BIMCommonUtils.Logger;

namespace BaseConnectionModule.BusinessObjects.Calculations
{
    public partial class BaseCalculations
    {
         /// <summary>
         /// Throws when the connection type has no locations; otherwise ends with w2 = FdHmax /
         /// FvRdH.
         /// </summary>
         protected virtual void CalculateCommonResults( ConnectionData data )
        {
            data.Results.Common.nsp = CalculateShearPlates( data );
            var cLocList = data.ConnectionType.Locations;
            if ( cLocList == null || cLocList.Count == 0 )
                throw new CalculationArgumentException( new LogItem( LogItemTypes.Error, GetModuleName(), data ) );
            var nyMax = Double.MinValue;
            ConnectorLocation loc = null;
            foreach (var cloc in cLocList)
            {
                if ( !cloc.IsActive )
                    continue;
                var th = CalculateFi( data, cloc, cLocList );
                // The negated comparison skips ties and NaN, so the first location with the
                // strictly largest ratio wins. If no location is active, loc stays null.
                if ( !( nyMax < th ) )
                    continue;
                nyMax = th;
                loc = cloc;
            }
            // Each call in the loop overwrote Common with that location's values, so this rerun
            // leaves the chosen location's values in place. With a null loc, only the shear and
            // axial shares count.
            CalculateFi ( data, loc, cLocList );
            data.Results.Common.FvRdH = Math.Abs( CalculateFvRdHandNf( data ) );
            data.Results.Common.FdHmax = CalculateFvRdHandNb( data );
            data.Results.Common.w2 = data.Results.Common.FdHmax/data.Results.Common.FvRdH;
        }

        /// <summary>
        /// Sums Z squared over every location, active or not, and takes the lever arm and count
        /// from GetNb at the eccentricity (Ex, Ez).
        /// </summary>
        protected virtual double CalculateFvRdHandNb( ConnectionData data )
        {
            double fvRdHandNb = 0.0;
            double sum = 0.0;
            var cLocList = data.ConnectionType.Locations;
            foreach ( var loc in cLocList )
                sum += loc.Z*loc.Z;
            var zetb = cLocList.GetNb( data.ConnectionType.Ex, data.ConnectionType.Ez );
            // With a single fastener (N1 = N2 = 1) only the axial share applies. For example,
            // NForce 8 with nsp 2 and N 4 gives 8 / (2·4) = 1.
            if ( data.ConnectionGeneral.N2.Value == 1 && data.ConnectionGeneral.N1.Value == 1 )
                fvRdHandNb = data.Forces.NForce/( data.Results.Common.nsp*data.ConnectionGeneral.N.Value );
            else
                fvRdHandNb = ( data.Forces.MyForce + data.Forces.Myad )*Math.Abs( zetb.Z )/( data.Results.Common.nsp*sum )*Math.Pow( 10, 3 ) + data.Forces.NForce/( data.Results.Common.nsp*data.ConnectionGeneral.N.Value );
            // Overwrites the geometric z1 that CalculateFi stored.
            data.Results.Common.z1 = Math.Abs( zetb.Z );
            data.Results.Common.nb = zetb.Count;

            return fvRdHandNb;
        }

        /// <summary>
        /// Strengths for both elements go into Common, and Betta is their ratio; for example, fh2k
        /// 20 over fh1k 25 gives 0.8. The capacity uses elementT1 and reads these stored values.
        /// </summary>
        protected virtual void CalculateWytrzymaloscCharakterystycznaINosnoscCharakterystyczna( double alphaFd1, double alphaFd2, ConnectionData data, Element elementT1, Element elementT2 )
        {
            var wytrzymalosc1 = CalculateWytrzymaloscCharakterystyczna( elementT1, data.Elements[0].Rok, data.Elements[1].Rok, data.Elements[0].B, data.ConnectionType, alphaFd1 );
            var wytrzymalosc2 = CalculateWytrzymaloscCharakterystyczna( elementT2, data.Elements[0].Rok, data.Elements[1].Rok, data.Elements[0].B, data.ConnectionType, alphaFd2 );
            var beta = wytrzymalosc2.fhik/wytrzymalosc1.fhik;
            data.Results.Common.k190 = wytrzymalosc1.ki90;
            data.Results.Common.k290 = wytrzymalosc2.ki90;
            data.Results.Common.fh1k = wytrzymalosc1.fhik;
            data.Results.Common.fh2k = wytrzymalosc2.fhik;
            data.Results.Common.fh01k = wytrzymalosc1.fh0ik;
            data.Results.Common.fh02k = wytrzymalosc2.fh0ik;
            data.Results.Common.Betta = beta;
            CalculateNosnoscCharakterystyczna( data, elementT1 );
        }
        
        protected virtual double CalculateFvRdHandNf( ConnectionData data )
        {
            // n is the row's N2, or the N fasteners that a circled layout holds (it has no rows).
            var n = data.ConnectionGeneral is CircledConnectorGeneral ? data.ConnectionGeneral.N.Value : data.ConnectionGeneral.N2.Value;
            // For example, n = 3, A1 = 70 and D = 10 give 3^0.9 · (70/130)^0.25 ≈ 2.688 · 0.857 ≈
            // 2.30, so nef = min(3, 2.30) = 2.30.
            var a = Math.Pow( n, 0.9 )*Math.Pow( data.ConnectionGeometry[0].A1.Value/( 13*data.ConnectionType.D ), 0.25 );

            if ( n == 1 )
                data.Results.Common.nef = 1;
            else
                data.Results.Common.nef = Math.Min( n, a );

            // Scales the design capacity kmod·FvRk/Yms by nef/n, the effective share per fastener.
            return data.Results.Common.nef*data.Forces.KmodFactor*data.Results.Common.FvRk/( n*data.ConnectionType.Yms );
        }
        
        
        /// <summary>
        /// Returns the utilization w1 of one location and leaves its force components, angle and
        /// capacities in Common.
        /// </summary>
        private double CalculateFi( ConnectionData data, ConnectorLocation cLocation, ConnectorLocationsCollection clocs )
        {   
            var shearPlanes = data.Results.Common.nsp;
            // Radius from the eccentricity point (Ex, Ez) to the fastener; it is 0 for a null
            // location.
            var len = cLocation == null ? 0.0 : Math.Sqrt( Math.Pow( ( cLocation.X - data.ConnectionType.Ex ), 2 ) + Math.Pow( ( cLocation.Z - data.ConnectionType.Ez ), 2 ) );
            data.Results.Common.rmax = len;
            data.Results.Common.r2sum = clocs.SumSquaredLocations( data.ConnectionType.Ex, data.ConnectionType.Ez );
            var ker = 0.0;
            if ( len != 0 )
                ker = Math.Pow(10, 3)*( ( data.Forces.MyForce + data.Forces.Myad )*len )/( shearPlanes*data.Results.Common.r2sum );

            data.Results.Common.Fmdmax = ker;

            var fvd = data.Forces.VzForce/( shearPlanes*data.ConnectionGeneral.N.Value );
            data.Results.Common.Fvd = fvd;
            var fnd = data.Forces.NForce/( shearPlanes*data.ConnectionGeneral.N.Value );
            data.Results.Common.Fhd = fnd;

            double fmdX = 0.0, fmdZ = 0.0;
            if ( len != 0 && cLocation != null )
            {
                // Splits the moment share along the radius into X and Z components, which then add
                // to the shear and axial shares.
                fmdX = ker*( cLocation.X - data.ConnectionType.Ex )/len;
                fmdZ = ker*( cLocation.Z - data.ConnectionType.Ez )/len;
            }

            var fd = Math.Sqrt( Math.Pow( fvd + fmdX, 2 ) + Math.Pow( fnd + fmdZ, 2 ) );
            data.Results.Common.Fd = fd;
            // Atan2 of the negated X sum against the Z sum; negative results are shifted into [0,
            // 2π).
            var alpha = Math.Atan2( -( fvd + fmdX ), fnd + fmdZ );
            if ( alpha < 0 )
                alpha += 2*Math.PI;
            data.Results.Common.AlphaFd = alpha;

            // Half the spread of the fastener grid along each axis, taken from spacings A1 and A2.
            data.Results.Common.x1 = ( data.ConnectionGeneral.N2.Value - 1 )*data.ConnectionGeometry[0].A1.Value/2;
            data.Results.Common.z1 = ( data.ConnectionGeneral.N1.Value - 1 )*data.ConnectionGeometry[0].A2.Value/2;

            var alphaFd = data.GeneralElementInformation.ElementAngle + alpha;
            // Default T values and work type are computed before TSwitched is read.
            CalculateDefaultTValuesAndWorkType( data.Elements[0], data.Elements[1], data.ConnectionGeneral );
            var elementT1 = data.Elements[0];
            var elementT2 = data.Elements[1];
            data.Results.Common.AlphaFd2 = alphaFd;
            // AlphaFd1 is only set here; otherwise it keeps its earlier value.
            if ( data.ConnectionGeneral.TSwitched )
            {
                data.Results.Common.AlphaFd1 = alphaFd;
                elementT1 = data.Elements[1];
                elementT2 = data.Elements[0];
            }

            // The first pass at zero angle keeps the parallel-to-grain capacity as FvRkH; the
            // second pass overwrites FvRk with the loaded angles.
            CalculateWytrzymaloscCharakterystycznaINosnoscCharakterystyczna( 0.0, 0.0, data, elementT1, elementT2 );
            data.Results.Common.FvRkH = data.Results.Common.FvRk;
            CalculateWytrzymaloscCharakterystycznaINosnoscCharakterystyczna( data.Results.Common.AlphaFd1, data.Results.Common.AlphaFd2, data, elementT1, elementT2 );
            data.Results.Common.FvRd = data.Forces.KmodFactor*data.Results.Common.FvRk/data.ConnectionType.Yms;

            // A NaN capacity becomes 0 before w1 divides by it.
            if ( double.IsNaN( data.Results.Common.FvRd ) )
                data.Results.Common.FvRd = 0.0;
            data.Results.Common.w1 = data.Results.Common.Fd/data.Results.Common.FvRd;

            return data.Results.Common.w1;
        }
    }
}
