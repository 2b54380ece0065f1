/*
 * Holds one element's connection check results: six capacity results (stretch, shear, block shear,
 * bending, compressive, crack) plus the areas An and A and the value AnLocationZ. The indexed and
 * serialization constructors create all six results with the same index string, and the reporting,
 * validity and ratio methods then walk those six in a fixed order. Only UserDefinedAn, Index and
 * An go through ISerializable, so the six results come back newly built and A and AnLocationZ come
 * back as zero. The An, A and AnLocationZ setters store zero in place of NaN or infinite input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class ElementResults : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        private StretchCapacityResult _stretchCapacityResult;
        private ShearCapacityResult _shearCapacityResult;
        private BlockShearCapacityResult _blockShearCapacityResult;
        private BendingCapacityResult _bendingCapacityResult;
        private CompressiveCapacityResult _compressiveCapacityResult;
        private CrackCapacityResult _crackCapacityResult;
        private double _anLocationZ;
        private bool _userDefinedAn;
        private double _an;
        private double _a;
        /// <summary>
        /// Suffix that makes this element's report keys distinct; the six results receive a copy of
        /// it when they are built.
        /// </summary>
        protected string _index;

        /// <summary>
        /// Turns NaN and both infinities into 0 and passes finite values through unchanged, so 1.0
        /// / 0 is stored as 0 and -3.5 stays -3.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double ValidateValue(double value)
        {
            if (double.IsInfinity(value))
                return 0d;
            if (double.IsNaN(value))
                return 0d;
            if (double.IsNegativeInfinity(value))
                return 0d;
            if (double.IsPositiveInfinity(value))
                return 0d;
            return value;
        }

        /// <summary>
        /// Leaves all six results null, so IsValid, PrepareReportParameters and
        /// GetWspolczynnikWytezenia need them assigned through the properties first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementResults()
        {
            
        }

        public ElementResults(string index)
        {
            _index = index;
            // The index must be assigned before this call because each result is built with it.
            ConstructResultsObjects();
        }

        /// <summary>
        /// Restores the fields directly rather than through the setters, so no change notification
        /// is raised and An is not passed through ValidateValue.
        /// </summary>
        public ElementResults(SerializationInfo info, StreamingContext context)
        {
            _userDefinedAn = info.GetBoolean("UserDefinedAn");
            _index = info.GetString("Index");
            _an = info.GetDouble("An");
            // The results are new objects, so their earlier computed state is not restored.
            ConstructResultsObjects();
        }

        public StretchCapacityResult stretchCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _stretchCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _stretchCapacityResult = value; } }

        public ShearCapacityResult shearCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _shearCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _shearCapacityResult = value; } }

        public BlockShearCapacityResult blockShearCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _blockShearCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _blockShearCapacityResult = value; } }

        public BendingCapacityResult bendingCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _bendingCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _bendingCapacityResult = value; } }

        public CompressiveCapacityResult compressiveCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _compressiveCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _compressiveCapacityResult = value; } }

        public CrackCapacityResult crackCapacityResult { [MethodImpl(MethodImplOptions.NoInlining)] get { return _crackCapacityResult; } [MethodImpl(MethodImplOptions.NoInlining)] set { _crackCapacityResult = value; } }

        public double AnLocationZ { [MethodImpl(MethodImplOptions.NoInlining)] get { return _anLocationZ; } [MethodImpl(MethodImplOptions.NoInlining)] set { _anLocationZ = ValidateValue(value); NotifyPropertyChanged("AnLocationZ"); } }

        /// <summary>
        /// Only stored and serialized in the code shown here; nothing in this class reads it.
        /// </summary>
        public bool UserDefinedAn { [MethodImpl(MethodImplOptions.NoInlining)] get { return _userDefinedAn; } [MethodImpl(MethodImplOptions.NoInlining)] set { _userDefinedAn = value; NotifyPropertyChanged("UserDefinedAn"); } }

        public double An { [MethodImpl(MethodImplOptions.NoInlining)] get { return _an; } [MethodImpl(MethodImplOptions.NoInlining)] set { _an = ValidateValue(value); NotifyPropertyChanged("An"); } }

        /// <summary>
        /// Unlike An and AnLocationZ, a change to A raises no property change notification.
        /// </summary>
        public double A { [MethodImpl(MethodImplOptions.NoInlining)] get { return _a; } [MethodImpl(MethodImplOptions.NoInlining)] set { _a = ValidateValue(value); } }

        // ReSharper disable once InconsistentNaming

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // With Index "2" the keys are "An2" and "A2", and each value is the area converted for
            // display.
            parser["An" + _index + ""] = UnitsHelper.GetDisplay(An, S.ElementSectionAreaUnit).ToString();
            parser["A" + _index + ""] = UnitsHelper.GetDisplay(A, S.ElementSectionAreaUnit).ToString();
            // Each result then writes its own keys into the same parser.
            stretchCapacityResult.PrepareReportParameters(parser, paramer);
            shearCapacityResult.PrepareReportParameters(parser, paramer);
            blockShearCapacityResult.PrepareReportParameters(parser, paramer);
            bendingCapacityResult.PrepareReportParameters(parser, paramer);
            compressiveCapacityResult.PrepareReportParameters(parser, paramer);
            crackCapacityResult.PrepareReportParameters(parser, paramer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsValid()
        {
            // The non-short-circuit & calls IsValid on all six results even after one returns
            // false, and the element is valid only when every one is.
            return stretchCapacityResult.IsValid() & shearCapacityResult.IsValid() & blockShearCapacityResult.IsValid() & bendingCapacityResult.IsValid() & compressiveCapacityResult.IsValid() & crackCapacityResult.IsValid();
        }

        /// <summary>
        /// Reassigning Index later changes only the An and A report keys; the six results keep the
        /// index they were built with.
        /// </summary>
        public string Index { [MethodImpl(MethodImplOptions.NoInlining)] get { return _index; } [MethodImpl(MethodImplOptions.NoInlining)] set { _index = value; } }

        /// <summary>
        /// Because constructors call this virtual method, an override runs before the derived
        /// constructor body and cannot rely on fields set there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ConstructResultsObjects()
        {
            stretchCapacityResult = new StretchCapacityResult(_index);
            shearCapacityResult = new ShearCapacityResult(_index);
            blockShearCapacityResult = new BlockShearCapacityResult(_index);
            bendingCapacityResult = new BendingCapacityResult(_index);
            compressiveCapacityResult = new CompressiveCapacityResult(_index);
            crackCapacityResult = new CrackCapacityResult(_index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void InvalidateResults()
        {
        }

        /// <summary>
        /// These keys must match the ones read in the serialization constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UserDefinedAn", UserDefinedAn);
            info.AddValue("Index", Index);
            info.AddValue("An", An);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetWspolczynnikWytezenia()
        {
            // With wStretch 0.4 and wShear 0.9 and the other four checks NA, the list holds 0.4
            // and 0.9 and the method returns 0.9.
            List<double> list = new List<double>();
            if (stretchCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(stretchCapacityResult.wStretch);
            if (shearCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(shearCapacityResult.wShear);
            if (blockShearCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(blockShearCapacityResult.wBlockShear);
            if (bendingCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(bendingCapacityResult.wBend);
            if (compressiveCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(compressiveCapacityResult.wCompressive);
            if (crackCapacityResult.Result != ConnectionResultEnum.NA)
                list.Add(crackCapacityResult.wCrack);
            // Max would throw on an empty list, so this count check is what lets the method return
            // -1 instead.
            if (list.Count != 0)
                return list.Max();
            return -1;
        }
    }
}
