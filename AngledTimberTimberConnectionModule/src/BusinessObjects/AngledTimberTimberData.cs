/*
 * Holds the data of an angled timber-to-timber joint over the base angled data: two timber
 * elements, a leading and a second fastener geometry tab, and one force pair per member, all built
 * in Initialize. When the parent connection changes, SetSecondElementType sets the second element
 * type and which spacing checks apply. Changes to the leading tab go through
 * SynchronizeMasterGeometry, which derives end distances from spacings and spacings from end
 * distances using member depths and the joint angle. SynchronizeGeometryWithOtherGeometryTabs then
 * projects the leading tab onto the second tab. Force changes run a recalculation through
 * AngledCalculations.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Calculations;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.Enums;
using System.ComponentModel;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;



namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable]
    public class AngledTimberTimberData : AngledData
    {

        /// <summary>
        /// Initialize branches on this value, so a subclass that returns CIRCLED gets the circled
        /// general data and a circled leading geometry instead.
        /// </summary>
        public virtual AngledTypeEnum GetComponentType()
        {
            return AngledTypeEnum.SIMPLE;
        }

        /// <summary>
        /// This is null when the base calculations object is not an AngledCalculations, and the
        /// force handler below relies on it being non-null.
        /// </summary>
        protected AngledCalculations AngledCalculations
        {
            get
            {
                return calculations as AngledCalculations;
            }
        }

        public AngledTimberTimberData(BaseConnection parentConnection) : base(parentConnection)
        {
            // The constructor only subscribes, so SetSecondElementType runs on each later parent
            // change and not here.
            OnParentConnectionChanged += SetSecondElementType;
        }

        /// <summary>
        /// Two timber members meeting at an angle, each with its fastener geometry (the first one
        /// leads), and the force pairs of the angled forces tabs: member 1, member 2 and the second
        /// chord section of a continuous member. A circled joint places its fasteners on a circle:
        /// its own general element, connector data and leading geometry (radius R).
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The order is fixed: Elements[0] is member 1 and Elements[1] is member 2, and
            // SynchronizeMasterGeometry reads their depths H by these indices.
            Elements.Add(new TimberElement("1"));
            Elements.Add(new TimberElement("2"));
            if (GetComponentType() == AngledTypeEnum.CIRCLED)
            {
                GeneralElementInformation = new CircledAngledElementGeneral();
                ConnectionGeneral = new CircledConnectorGeneral();
                ConnectionGeometry.Add(new Connectors.CircledConnectorGeometry("1") { MasterComponent = true });
            }
            else
                ConnectionGeometry.Add(new ConnectorGeometry("1") { MasterComponent = true });
            // The leading tab must sit at index 0 and this one at index 1, because the
            // synchronizers and SetSecondElementType index them that way.
            ConnectionGeometry.Add(new ConnectorGeometry("2"));
            Forces.NVForces.Add(new BaseConnectionModule.BusinessObjects.Forces.ForcesPair(1));
            Forces.NVForces.Add(new BaseConnectionModule.BusinessObjects.Forces.ForcesPair(2));
        }

        /// <summary>
        /// No fields of its own are added, so all state goes through the base serialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

        }


        /// <summary>
        /// This is the deserialization constructor. It restores state through the base only and
        /// does not run the parent-change subscription made in the other constructor.
        /// </summary>
        public AngledTimberTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
       
        /// <summary>
        /// The first two property names always trigger a recalculation. The next two do so only
        /// while the second element type is the default, which SetSecondElementType sets for
        /// continuous parents. The base handler runs afterwards in every case.
        /// </summary>
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName != null)
            {
                if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(786)
                    || propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(802))
                {
                    AngledCalculations.CalculateForces(this);
                }
                else if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(820)
                    || propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(838))
                {
                    if (GeneralElementInformation is AngledElementGeneral angledElement)
                    {
                        if (angledElement.SecondElementType == default(ElementTypeEnum))
                        {
                            AngledCalculations.CalculateForces(this);
                        }
                    }
                }
            }
            
            base._forces_PropertyChanged(sender, e);
        }

        protected virtual void SetSecondElementType()
        {
            AngledElementGeneral angledElement = GeneralElementInformation as AngledElementGeneral;
            // The continuous test comes first, so a parent matching both types is treated as
            // continuous. A parent of neither type leaves everything unchanged.
            if (ParentConnection is AngledContinousConnection)
            {
                angledElement.SecondElementType = default(ElementTypeEnum);
                // The A3 check on the leading tab is enabled for continuous parents and disabled
                // for plain angled ones.
                ConnectionGeometry[0].ValidateA3 = true;
                if (ParentConnection is AngledCircledConnection)
                {
                    // This is reached only for circled continuous parents, and it turns off
                    // validation of the second tab.
                    ConnectionGeometry[1].Validate = false;
                }
            }
            else if (ParentConnection is AngledConnection)
            {
                angledElement.SecondElementType = ElementTypeEnum.NIECIAGLY;
                ConnectionGeometry[0].ValidateA3 = false;
            }
        }

        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
            base.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);
        }

        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            // If this check with argument 28 fails, no distance is derived.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(28))
            {
                return;
            }

            ConnectorGeometry connectorGeometry = ConnectionGeometry[0];
            AngledElementGeneral angledElement = GeneralElementInformation as AngledElementGeneral;

            // Math.Sin takes radians. For example, with H=200, an angle of π/2, N2=3 and A1=40:
            // n2=2, so A3=(200−80)/2=60.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(858))
            {
                // The count is clamped at zero, so a single fastener subtracts no spacing.
                double n2 = ConnectionGeneral.N2.Value - 1.0;
                if (n2 < 0.0)
                {
                    n2 = 0.0;
                }
                connectorGeometry.A3.Value = (base.Elements[1].H / Math.Sin(angledElement.ElementAngle) - n2 * connectorGeometry.A1.Value) / 2.0;
            }

            // For example, with H=160, N1=2 and A2=60: n1=1, so A4=(160−60)/2=50.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(866))
            {
                double n1 = ConnectionGeneral.N1.Value - 1.0;
                if (n1 < 0.0)
                {
                    n1 = 0.0;
                }
                connectorGeometry.A4.Value = (base.Elements[0].H - n1 * connectorGeometry.A2.Value) / 2.0;
            }

            // This inverts the A3 formula. The divisor is clamped at 1 so that N2≤2 never divides
            // by zero; with H=200, sin=1, A3=60 and N2=3, A1=(200−120)/2=40.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(874))
            {
                double n3 = ConnectionGeneral.N2.Value - 1.0;
                if (n3 < 1.0)
                {
                    n3 = 1.0;
                }
                connectorGeometry.A1.Value = (base.Elements[1].H / Math.Sin(angledElement.ElementAngle) - 2.0 * connectorGeometry.A3.Value) / n3;
            }

            // This inverts the A4 formula, with the divisor clamped at 1 in the same way.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(882))
            {
                double n4 = ConnectionGeneral.N1.Value - 1.0;
                if (n4 < 1.0)
                {
                    n4 = 1.0;
                }
                connectorGeometry.A2.Value = (base.Elements[0].H - 2.0 * connectorGeometry.A4.Value) / n4;
            }
        }

        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            // If this check with argument 32 fails, the second tab keeps its values.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(32))
            {
                return;
            }

            ConnectorGeometry connectorGeometry = ConnectionGeometry[0];
            ConnectorGeometry connectorGeometry2 = ConnectionGeometry[1];
            AngledElementGeneral elementGeneral = GeneralElementInformation as AngledElementGeneral;

            // The leading tab's spacings swap roles on the second member and are scaled by the
            // angle's sine, so the sine must be nonzero. At π/6 (sine 0.5), leading A2=60 gives
            // second A1=120, and leading A1=40 gives second A2=20. The A3 and A4 pair maps the
            // same way.
            connectorGeometry2.A1.Value = connectorGeometry.A2.Value / Math.Sin(elementGeneral.ElementAngle);
            connectorGeometry2.A2.Value = connectorGeometry.A1.Value * Math.Sin(elementGeneral.ElementAngle);
            connectorGeometry2.A3.Value = connectorGeometry.A4.Value / Math.Sin(elementGeneral.ElementAngle);
            connectorGeometry2.A4.Value = connectorGeometry.A3.Value * Math.Sin(elementGeneral.ElementAngle);
        }
    }
}
