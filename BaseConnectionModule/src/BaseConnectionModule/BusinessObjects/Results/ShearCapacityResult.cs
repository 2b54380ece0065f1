/*
 * Holds the values of one shear check for a connection, formats them for a report and decides
 * whether the check passes. Callers assign the inputs through properties. Td and Fvd drive the
 * verdict, since each of their setters raises a change notification and reruns VerifyResult, which
 * writes Result. The ratio wShear is worked out on demand from the same pair and is what both the
 * report and GetWspolczynnikWytezenia expose. PrepareReportParameters only reads current values,
 * so it should run after all properties are set.
 */
using System;
using System.Runtime.CompilerServices;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Results
{
    public class ShearCapacityResult : AbstractCapacityResult
    {
        #region Fields

        /// <summary>
        /// _Tcd and _Tbd are public, so assigning them directly skips the ValidateValue call in the
        /// matching setters.
        /// </summary>
        public double _Tcd;
        public double _Tbd;
        private double _Td;
        private double _Fvd;
        private double _xr1;
        /// <summary>
        /// kValue and Nr1 are plain public fields with no validation or notification; only the
        /// report reads them.
        /// </summary>
        public int kValue;
        public int Nr1;
        private double _F1vVd;
        private double _Nrmax;
        private double _F1vVdmax;
        private double _F1vV12dmax;

        #endregion //Fields

        /// <summary>
        /// The index string goes to the base constructor; the report keys below embed _index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShearCapacityResult(string index) : base(index) { }

        #region Properties

        /// <summary>
        /// Nośność podłużna na ścinanie.
        /// </summary>
        public double Tcd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Tcd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Tcd = ValidateValue(value); }
        }

        /// <summary>
        /// Nośność wyboczeniowa pasa na ścinanie.
        /// </summary>
        public double Tbd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Tbd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Tbd = ValidateValue(value); }
        }

        /// <summary>
        /// Siła tnąca [N].
        /// </summary>
        public double Td
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Td; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Storing the value before calling VerifyResult makes the check compare the new
                // Td. Setting Td before Fvd runs one verification against the default Fvd of zero,
                // so Result is only final once both have been set.
                _Td = ValidateValue(value);
                NotifyPropertyChanged("Td");
                VerifyResult();
            }
        }

        /// <summary>
        /// Nośność przekroju na ścinanie [N].
        /// </summary>
        public double Fvd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Fvd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Mirrors Td: any later change to the capacity at once recomputes Result against
                // the current Td.
                _Fvd = ValidateValue(value);
                NotifyPropertyChanged("Fvd");
                VerifyResult();
            }
        }

        /// <summary>
        /// Odległość rozważanego przekroju od środka najbliższego elementu przyłączonego [mm].
        /// </summary>
        public double xr1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _xr1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xr1 = ValidateValue(value); }
        }

        /// <summary>
        /// Współczynnik zmniejszenia nośności przekroju osłabionego otworami na śruby znajdującego się bliżej końca węzła.
        /// </summary>
        public double F1vVd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _F1vVd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _F1vVd = ValidateValue(value); }
        }

        /// <summary>
        /// Siła ściskająca w węźle [N].
        /// </summary>
        public double Nrmax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Nrmax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Nrmax = ValidateValue(value); }
        }

        /// <summary>
        /// Współczynnik zmniejszenia nośności przekroju osłabionego otworami na śruby znajdującego się bliżej końca węzła dla maksymalnego obciążenia.
        /// </summary>
        public double F1vVdmax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _F1vVdmax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _F1vVdmax = ValidateValue(value); }
        }

        /// <summary>
        /// Współczynnik zmniejszenia nośności przekroju osłabionego otworami na śruby znajdującego się bliżej środka węzła dla maksymalnego obciążenia
        /// </summary>
        public double F1vV12dmax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _F1vV12dmax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _F1vV12dmax = ValidateValue(value); }
        }

        #endregion //Properties

        #region Public methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // Each key wraps _index between a prefix and a matching suffix, so with an index of
            // "2" this entry is "r_cd2_r_cd". Values are converted to the display unit named in S
            // before being turned into strings.
            parser[string.Concat("r_cd", _index, "_r_cd")] = UnitsHelper.GetDisplay(Tcd, S.StressUnit).ToString();

            parser[string.Concat("r_bd", _index, "_r_bd")] = UnitsHelper.GetDisplay(Tbd, S.StressUnit).ToString();
            parser[string.Concat("d", _index, "_d")] = UnitsHelper.GetDisplay(Td, S.ForceUnit).ToString();
            parser[string.Concat("wShear", _index, "_wShear")] = UnitsHelper.GetDisplay(wShear, S.NoUnit).ToString();
            // kValue is cast to double for the converter, while Nr1 is passed as is; both use the
            // integer display unit.
            parser[string.Concat("k", _index, "_k")] = UnitsHelper.GetDisplay((double)kValue, S.NoUnitInt).ToString();
            
            parser[string.Concat("exn", _index, "_exn")] = UnitsHelper.GetDisplay(Nr1, S.NoUnitInt).ToString();

            parser[string.Concat("xr",_index,"_xr")] = UnitsHelper.GetDisplay(xr1, S.ElementSectionUnit).ToString();
            parser[string.Concat("F1vVd", _index, "_F1vVd")] = UnitsHelper.GetDisplay(F1vVd, S.NoUnit).ToString();
            // Nrmax is a double but is shown with the integer, unit-free display.
            parser[string.Concat("Nrmax", _index, "_Nrmax")] = UnitsHelper.GetDisplay(Nrmax, S.NoUnitInt).ToString();
            parser[string.Concat("F1vVdmax", _index, "_F1vVdmax")] = UnitsHelper.GetDisplay(F1vVdmax, S.NoUnit).ToString();
            parser[string.Concat("Fvd", _index, "_Fvd")] = UnitsHelper.GetDisplay(Fvd, S.ForceUnit).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetWspolczynnikWytezenia()
        {
            // Returns the same value as the report's wShear entry.
            return wShear;
        }

        #endregion //Public methods

        #region Protected methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void VerifyResult()
        {
            // Result is VERIFIED only when ComplexLt(Td, Fvd) holds, and NOT_VERIFIED otherwise.
            this.Result = ValueConversionUtils.ComplexLt(Td, Fvd) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
        }

        #endregion //Protected methods

        #region wShear

        /// <summary>
        /// Wskaźnik wykorzystania nośności na ścinanie
        /// </summary>
        public double wShear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                 // The absolute value keeps the ratio non-negative whatever the sign of the shear
                 // force; for example, Td = -30000 and Fvd = 120000 give 0.25. An Fvd of zero
                 // makes the double division yield infinity or NaN instead of throwing, and that
                 // result then goes through ValidateValue.
                 return ValidateValue(Math.Abs(Td / Fvd));
            }
        }
        #endregion  //wShear
    }
}
