/*
 * Exposes the internal forces of a four-member truss connection as named force pairs, adding N4
 * and N5 to the three-member proxy. N4 and N5 sit in slots 1 and 2 of each InternalForces entry's
 * NVForces list and are kept equal across all entries. The setters and SynchronizeForces write the
 * same NForce into every entry, and the getters read entry 0. PrepareReportParameters adds both
 * forces to the report after the base entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;

namespace TrussConnectionModule.BusinessObjects.Forces
{
    [Serializable]
    public class FourTrussForcesProxy : ThreeTrussForcesProxy
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FourTrussForcesProxy(List<InternalForces> forces)
                : base(forces)
        {
            // Each getter runs once here, so the dictionary holds the pairs read from entry 0 at
            // construction, and Add throws if the base constructor already registered either key.
            forcesDictionary.Add("KeyA1600", N4Forces);
            forcesDictionary.Add("KeyA1500", N5Forces);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SynchronizeForces()
        {
            // Copies only NForce of slots 1 and 2 from entry 0 into every entry, entry 0 included,
            // so this needs a non-empty collection whose NVForces lists each hold at least three
            // items.
            foreach (InternalForces forces in forcesCollection)
            {
                forces.NVForces[1].NForce = forcesCollection[0].NVForces[1].NForce;
                forces.NVForces[2].NForce = forcesCollection[0].NVForces[2].NForce;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No state is added beyond the base class, so serialization and the matching
            // constructor just delegate.
            base.GetObjectData(info, context);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FourTrussForcesProxy(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
        }

        public override ForcesPair N3Forces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Unlike N4 and N5, N3 is read from slot 0 of the third entry, so this needs at
                // least three entries, and the setter replaces that slot in the third entry only.
                return (ForcesPair)forcesCollection[2].NVForces[0];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                forcesCollection[2].NVForces[0] = value;
            }
        }

        public virtual ForcesPair N4Forces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (ForcesPair)forcesCollection[0].NVForces[1];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only NForce is copied, into slot 1 of every entry, which keeps the getter's read
                // from entry 0 consistent with all entries.
                foreach (InternalForces forces in forcesCollection)
                {
                    forces.NVForces[1].NForce = value.NForce;
                }
            }
        }

        public ForcesPair N5Forces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (ForcesPair)forcesCollection[0].NVForces[2];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                foreach (InternalForces forces in forcesCollection)
                {
                    forces.NVForces[2].NForce = value.NForce;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // The base parameters are set first, then the names and display strings for N4 and N5
            // are added.
            SetForceName("KeyA1551", N4Forces.NForce, parser);
            SetForceName("KeyA1501", N5Forces.NForce, parser);
            parser["KeyA1601"] = UnitsHelper.GetDisplay(N4Forces.NForce, S.ForceUnit);
            parser["KeyA1600"] = UnitsHelper.GetDisplay(N5Forces.NForce, S.ForceUnit);
        }
    }
}
