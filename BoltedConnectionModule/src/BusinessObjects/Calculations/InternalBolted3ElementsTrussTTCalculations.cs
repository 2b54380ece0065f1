/*
 * Bolted angled timber-timber calculations for a three-element internal truss node, steered by the
 * cutting side fixed in the constructor. For LeftElement or RightElement, connector locations and
 * N are produced only by a fresh InternalBoltedCuttedElementCalculationsUtil. For the same sides,
 * A and its default run the base first and then the util. For CenterElement, every step keeps the
 * inherited BoldedAngledTTCalculations behaviour. Force calculation is emptied out, default N
 * ignores the side, and the remaining overrides pass straight to the base.
 */
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Calculations.Truss;
using BoltedConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Calculations;
using TrussConnectionModule.Enums;

namespace BoltedConnectionModule.BusinessObjects.Calculations
{
    public class InternalBolted3ElementsTrussTTCalculations : BoldedAngledTTCalculations
    {
        private FourElementsTrussGeometryUtil _util;
        /// <summary>
        /// Read by CalculateA, SetDefaultValueA, CalculateN and CalculateConnectorsLocations to
        /// choose between the cut-element util and the base class.
        /// </summary>
        private SideEnum cuttingSide;

        public InternalBolted3ElementsTrussTTCalculations(SideEnum cuttingSide)
        {
            this.cuttingSide = cuttingSide;
        }

        /// <summary>
        /// The body is empty, so calling it through this class computes no forces, and the base
        /// implementation is not run either.
        /// </summary>
        public override void CalculateForces(ConnectionData data)
        {
        }

        /// <summary>
        /// The local _util hides the field of the same name. The explicit cast throws
        /// InvalidCastException if the util returns a non-null object of another type.
        /// </summary>
        public TrussGeometryUtilDataObject FillGeometryUtil(ConnectionData data, FourElementsTrussGeometryUtil.DataType type)
        {
            InternalBoltedCuttedElementCalculationsUtil _util = new InternalBoltedCuttedElementCalculationsUtil();
            return (TrussGeometryUtilDataObject)_util.FillGeometryUtil(data, type);
        }

        public override void CalculateA(ConnectionData data)
        {
            InternalBoltedCuttedElementCalculationsUtil _util;
            // The base runs first, so whatever the util then writes for a cut side lands on top of
            // the base result.
            base.CalculateA(data);
            switch (cuttingSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    _util = new InternalBoltedCuttedElementCalculationsUtil();
                    _util.CalculateA(data);
                    break;
                // CenterElement and any unlisted side keep only the base result.
                case SideEnum.CenterElement:
                default:
                    break;
            }
        }

        public override void SetDefaultValueA(ConnectionData data)
        {
            InternalBoltedCuttedElementCalculationsUtil _util;
            // Base defaults come first, and for a cut side the util's defaults are applied after
            // them.
            base.SetDefaultValueA(data);
            switch (cuttingSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    _util = new InternalBoltedCuttedElementCalculationsUtil();
                    _util.SetDefaultValueA(data);
                    break;
                case SideEnum.CenterElement:
                default:
                    break;
            }
        }

        /// <summary>
        /// With one side cut only the cut-element utility runs and the base is skipped; with both
        /// sides cut (Center) only the base runs. Any other side value leaves N untouched.
        /// </summary>
        public override void CalculateN(ConnectionData data)
        {
            InternalBoltedCuttedElementCalculationsUtil _util;
            switch (cuttingSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    _util = new InternalBoltedCuttedElementCalculationsUtil();
                    _util.CalculateN(data);
                    break;
                case SideEnum.CenterElement:
                    base.CalculateN(data);
                    break;
            }
        }

        public override void SetDefaultValueN(ConnectionData data)
        {
            // Both N values are set to their maximum whatever the cutting side is, and
            // base.SetDefaultValueN is never called.
            data.ConnectionGeneral.N1.Value = data.ConnectionGeneral.N1.MaxValue;
            data.ConnectionGeneral.N2.Value = data.ConnectionGeneral.N2.MaxValue;
        }

        public override ANetto CalculateANetto(ConnectorLocationsCollection connectorsLocations, double connectorDiameter, double elementWidth, double elementThickness, double elementAmount, double rotationInRad)
        {
            // The base result is returned unchanged; the local is only a pass-through.
            ANetto aNetto = base.CalculateANetto(connectorsLocations, connectorDiameter, elementWidth, elementThickness, elementAmount, rotationInRad);
            return aNetto;
        }

        /// <summary>
        /// Returns null if the cutting side is none of Left, Right or Center.
        /// </summary>
        public override ConnectorLocationsCollection CalculateConnectorsLocations(ConnectionData data)
        {
            ConnectorLocationsCollection locations = null;
            InternalBoltedCuttedElementCalculationsUtil _util;
            switch (cuttingSide)
            {
                case SideEnum.LeftElement:
                case SideEnum.RightElement:
                    _util = new InternalBoltedCuttedElementCalculationsUtil();
                    // Left and Right share one util call, so any difference between the two sides
                    // has to come from data.
                    locations = _util.CalculateLocations(data);
                    break;
                case SideEnum.CenterElement:
                    locations = base.CalculateConnectorsLocations(data);
                    break;
            }
            return locations;
        }

        public override void ValidateGeometry(ConnectionData data)
        {
            base.ValidateGeometry(data);
        }

        /// <summary>
        /// Any overridden step that the base pipeline calls resolves to the version in this class,
        /// so the cutting-side switches above apply during a full run.
        /// </summary>
        public override void Calculate(ConnectionData data)
        {
            base.Calculate(data);
        }
    }
}
