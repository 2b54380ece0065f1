/*
 * Picks how bolts are laid out and sized for a four-member bolted truss joint, based on the side
 * passed to the constructor. For a Left or Right cut member, each step builds a new
 * Truss.InternalBoltedCuttedElementCalculationsUtil and hands the ConnectionData to it. For the
 * Center (continuous) member, each step calls the inherited angled-joint rules instead. All
 * results go into the shared ConnectionData or come back as return values. The side field is the
 * only state the steps share, and it is set once per instance. SetDefaultValueN and
 * CalculateANetto behave the same for every side.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Calculations;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    /// <summary>
    /// Bolt layout for a four-member truss joint; a Left or Right cut member goes to the cut-member
    /// routine, Center (continuous member) to the inherited angled-joint rules.
    /// </summary>
    public class InternalBolted4ElementsTrussTTCalculations : BoldedAngledContinuousTTCalculations
    {

        /// <summary>
        /// Set only in the constructor; every side-dependent switch below reads it. Values other
        /// than Left, Right or Center fall through to each switch's default or empty path.
        /// </summary>
        private SideEnum m_CuttedElementSide;
        private FourElementsTrussGeometryUtil m_FourElementsTrussGeometryUtil;

        public InternalBolted4ElementsTrussTTCalculations(SideEnum cuttedElementSide)
        {
            m_CuttedElementSide = cuttedElementSide;
        }

        public override void CalculateForces(ConnectionData data)
        {
        }

        public override ConnectorLocationsCollection CalculateConnectorsLocations( ConnectionData data )
        {
            ConnectorLocationsCollection connectorLocations;

            // Any side other than Left, Right or Center yields null, so callers must cope with a
            // null collection.
            switch ( m_CuttedElementSide )
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    // A fresh util is created on each call, so nothing computed here carries over
                    // to later calls such as CalculateA or CalculateN.
                    Truss.InternalBoltedCuttedElementCalculationsUtil internalBoltedCuttedElementCalculationsUtil =
                        new Truss.InternalBoltedCuttedElementCalculationsUtil();
                    connectorLocations = internalBoltedCuttedElementCalculationsUtil.CalculateLocations( data );
                    break;
                case SideEnum.CenterElement:
                    connectorLocations = base.CalculateConnectorsLocations( data );
                    break;
                default:
                    connectorLocations = null;
                    break;
            }

            return connectorLocations;
        }

        /// <summary>
        /// Does not check the side: it always asks the cut-member util to fill the geometry object,
        /// even on a Center instance.
        /// </summary>
        public TrussGeometryUtilDataObject FillGeometryUtil( ConnectionData data,
                                                             FourElementsTrussGeometryUtil.DataType type )
        {
            var internalBoltedCuttedElementCalculationsUtil = new Truss.InternalBoltedCuttedElementCalculationsUtil();
            return ( internalBoltedCuttedElementCalculationsUtil.FillGeometryUtil( data, type ) );
        }

        public override void CalculateA(ConnectionData data)
        {
            // Runs the base calculation for every side first. For Left or Right, the cut-member
            // routine then writes to the same data afterwards, so any value both of them set ends
            // up with the cut member's result.
            base.CalculateA(data);

            // No Center branch here, because the base call above already covers the continuous case.
            switch (m_CuttedElementSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    var internalBoltedCuttedElementCalculationsUtil = new Truss.InternalBoltedCuttedElementCalculationsUtil();
                    internalBoltedCuttedElementCalculationsUtil.CalculateA(data);
                    break;
            }
        }

        /// <summary>
        /// Unlike CalculateA, the base defaults are skipped for a cut member, and any side other
        /// than Left, Right or Center sets nothing.
        /// </summary>
        public override void SetDefaultValueA(ConnectionData data)
        {
            switch (m_CuttedElementSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    var internalBoltedCuttedElementCalculationsUtil = new Truss.InternalBoltedCuttedElementCalculationsUtil();
                    internalBoltedCuttedElementCalculationsUtil.SetDefaultValueA(data);
                    break;
                case SideEnum.CenterElement:
                    base.SetDefaultValueA(data);
                    break;
            }
        }

        public override void CalculateN(ConnectionData data)
        {
            // Any side other than Left, Right or Center leaves the bolt counts unchanged.
            switch (m_CuttedElementSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    var internalBoltedCuttedElementCalculationsUtil = new Truss.InternalBoltedCuttedElementCalculationsUtil();
                    internalBoltedCuttedElementCalculationsUtil.CalculateN(data);
                    break;
                case SideEnum.CenterElement:
                    base.CalculateN(data);
                    break;
            }
        }

        public override void SetDefaultValueN(ConnectionData data)
        {
            // Ignores the side and sets both bolt counts to their upper limits. For example, if
            // N1.MaxValue is 4 and N2.MaxValue is 2, then N1 becomes 4 and N2 becomes 2, whatever
            // they held before.
            data.ConnectionGeneral.N1.Value = data.ConnectionGeneral.N1.MaxValue;
            data.ConnectionGeneral.N2.Value = data.ConnectionGeneral.N2.MaxValue;
        }

        public override ANetto CalculateANetto( ConnectorLocationsCollection connectorsLocations,
                                               double connectorDiameter, double elementWidth, double elementThickness,
                                               double elementAmount, double rotationInRad )
        {
            // Passes every argument straight to the base, so the net area is worked out exactly as
            // for the inherited angled joint, whatever the side.
            return base.CalculateANetto( connectorsLocations, connectorDiameter, elementWidth, elementThickness,
                                         elementAmount, rotationInRad );
        }
    }
}
