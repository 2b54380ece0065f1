/*
 * Models an angled timber-to-timber connection whose second element is either a gap or an inner
 * element, and keeps its forces and connector spacings consistent as values change. Change
 * notifications from the forces object trigger a recalculation through the AngledCalculations
 * helper, and some of those notifications matter only when the second element is a gap.
 * SetSecondElementType chooses the second element type from the parent connection's type and
 * toggles geometry validation to match. SynchronizeMasterGeometry recomputes one spacing on the
 * first geometry tab from its counterpart, and SynchronizeGeometryWithOtherGeometryTabs mirrors
 * the first tab onto the second, rescaled by the sine of the element angle.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using System.Runtime.CompilerServices;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    /// <summary>
    /// The class adds no fields of its own, so serialization and geometry-condition handling defer
    /// entirely to AngledData.
    /// </summary>
    [Serializable]
    public class AngledTimberTimberData : AngledData
    {
        /// <summary>
        /// Reports SIMPLE as the component kind; because the method is virtual, a derived type can
        /// return another value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AngledTypeEnum GetComponentType()
        {
            return AngledTypeEnum.SIMPLE;
        }

        /// <summary>
        /// Casts the inherited calculations object; the result is null when that object is not an
        /// AngledCalculations.
        /// </summary>
        protected AngledCalculations AngledCalculations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return calculations as AngledCalculations; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AngledTimberTimberData(BaseConnection parentConnection)
            : base(parentConnection)
        {
        }

        /// <summary>
        /// Only base state is written, matching the serialization constructor below, which also
        /// reads nothing extra.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AngledTimberTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any recalculation here happens before the base handler, which runs for every
            // property name.
            string propertyName = e.PropertyName;
            // Changes to the first two property names always trigger a force recalculation.
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(130)
                || propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(146))
            {
                AngledCalculations.CalculateForces(this);
            }
            else if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(164)
                || propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(182))
            {
                // The other two names matter only when the second element is a gap; a
                // general-information object of another type leaves forces untouched here.
                AngledElementGeneral geInfo = GeneralElementInformation as AngledElementGeneral;
                if (geInfo != null && geInfo.SecondElementType == BaseConnectionModule.Enums.ElementTypeEnum.GAP)
                {
                    AngledCalculations.CalculateForces(this);
                }
            }
            base._forces_PropertyChanged(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetSecondElementType()
        {
            AngledElementGeneral _angledElementGeneral = GeneralElementInformation as AngledElementGeneral;
            // The continuous check comes first, so a parent matching both connection types gets
            // GAP, and AngledCircledConnection is examined only inside that branch. A parent of
            // neither type leaves the element type and validation flags unchanged.
            if (ParentConnection is AngledContinousConnection)
            {
                _angledElementGeneral.SecondElementType = BaseConnectionModule.Enums.ElementTypeEnum.GAP;
                ConnectionGeometry[0].ValidateA3 = true;
                if (ParentConnection is AngledCircledConnection)
                {
                    ConnectionGeometry[1].Validate = false;
                }
            }
            else if (ParentConnection is AngledConnection)
            {
                _angledElementGeneral.SecondElementType = BaseConnectionModule.Enums.ElementTypeEnum.INNER;
                ConnectionGeometry[0].ValidateA3 = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
            base.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);
        }

        /// <summary>
        /// Updates the geometry objects based on the master connector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            ConnectorGeometry geometry = ConnectionGeometry[0];
            AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;

            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(202))
            {
                // Counts the spaces between N2 rows, clamped to at least 1 so that an N2 of 0 or 1
                // never divides by zero in the A1 branch below.
                double spacesN2 = ConnectionGeneral.N2.Value - 1;
                if (spacesN2 < 1)
                {
                    spacesN2 = 1;
                }
                // A3 is half of what remains after the spacings. For example, H = 200, sine 1, and
                // N2 = 3 give 2 spaces; with A1 = 60, A3 = (200 - 120) / 2 = 40. Math.Sin takes
                // radians, so ElementAngle is used as radians.
                geometry.A3.Value = (Elements[1].H / Math.Sin(angledElementGeneral.ElementAngle) - spacesN2 * geometry.A1.Value) / 2.0;
            }
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(210))
            {
                double spacesN1 = ConnectionGeneral.N1.Value - 1;
                if (spacesN1 < 1)
                {
                    spacesN1 = 1;
                }
                // Applies the same rule to the first element's height, without the sine. For
                // example, H = 180 and N1 = 4 give 3 spaces; with A2 = 50, A4 = (180 - 150) / 2 =
                // 15.
                geometry.A4.Value = (Elements[0].H - spacesN1 * geometry.A2.Value) / 2.0;
            }
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(218))
            {
                double spacesN2 = ConnectionGeneral.N2.Value - 1;
                if (spacesN2 < 1)
                {
                    spacesN2 = 1;
                }
                // Inverse of the A3 branch: the length left after both A3 margins is shared over
                // the spaces. For example, (200 - 2 * 40) / 2 = 60 restores A1.
                geometry.A1.Value = (Elements[1].H / Math.Sin(angledElementGeneral.ElementAngle) - 2.0 * geometry.A3.Value) / spacesN2;
            }
            if (propertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(226))
            {
                double spacesN1 = ConnectionGeneral.N1.Value - 1;
                if (spacesN1 < 1)
                {
                    spacesN1 = 1;
                }
                // Inverse of the A4 branch using the N1 spacing. For example, (180 - 2 * 15) / 3 =
                // 50.
                geometry.A2.Value = (Elements[0].H - 2.0 * geometry.A4.Value) / spacesN1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            // The second tab is the first with pairs swapped. A1 comes from A2 and A3 from A4,
            // both divided by the sine, while A2 and A4 come from A1 and A3 multiplied by it. For
            // example, with sine 0.5, a first-tab A2 of 30 and A1 of 60 give a second-tab A1 of 60
            // and A2 of 30. The sender and property name are ignored, so all four values are
            // rewritten on every call.
            ConnectorGeometry firstGeometry = ConnectionGeometry[0];
            ConnectorGeometry secondGeometry = ConnectionGeometry[1];
            AngledElementGeneral angledElementGeneral = GeneralElementInformation as AngledElementGeneral;
            double sinAngle = Math.Sin(angledElementGeneral.ElementAngle);

            secondGeometry.A1.Value = firstGeometry.A2.Value / sinAngle;
            secondGeometry.A2.Value = firstGeometry.A1.Value * sinAngle;
            secondGeometry.A3.Value = firstGeometry.A4.Value / sinAngle;
            secondGeometry.A4.Value = firstGeometry.A3.Value * sinAngle;
        }
    }
}
