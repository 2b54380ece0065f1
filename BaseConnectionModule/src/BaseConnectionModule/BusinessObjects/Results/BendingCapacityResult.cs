using System;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;

namespace BaseConnectionModule.BusinessObjects.Results
{
    /// <summary>
    /// Wynik nośności na zginanie
    /// </summary>
    public class BendingCapacityResult : AbstractCapacityResult
    {
        /// <summary>
        /// Wartość pola Wpl
        /// </summary>
        private double _wpl;
        /// <summary>
        /// Wartość pola Wel
        /// </summary>
        private double _wel;
        /// <summary>
        /// Wartość pola My
        /// </summary>
        private double _my;
        /// <summary>
        /// Wartość pola McRd
        /// </summary>
        private double _mcrd;
        /// <summary>
        /// Wartość pola BendingClass
        /// </summary>
        private int _class;
        /// <summary>
        /// Wartość pola wBend
        /// </summary>
        private double _wBend;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="index">Indeks wyniku</param>
        public BendingCapacityResult(string index)
            : base(index)
        { }


        /// <summary>
        /// Wartość pola wBending
        /// </summary>
        public double wBending
        {
            get
            {
                // The ratio is taken as an absolute value, so a negative moment gives the same
                // utilisation as a positive one: My = -30 and McRd = 60 give 0.5.
                return ValidateValue(Math.Abs(_my / _mcrd));
            }
        }

        /// <summary>
        /// Wartość pola Wpl
        /// </summary>
        public double Wpl
        {
            get { return _wpl; }
            set { _wpl = ValidateValue(value); }
        }

        /// <summary>
        /// Wartość pola Wel
        /// </summary>
        public double Wel
        {
            get { return _wel; }
            set { _wel = ValidateValue(value); }
        }

        /// <summary>
        /// Klasa przekroju
        /// </summary>
        public int BendingClass
        {
            get { return _class; }
            // Changing the section class does not re-run verification or raise a change
            // notification.
            set { _class = value; }
        }

        /// <summary>
        /// Wartość pola My
        /// </summary>
        public double My
        {
            get { return _my; }
            set
            {
                _my = ValidateValue(value);
                NotifyPropertyChanged("Tension");
                // Verification runs on every assignment, so Result always matches the latest
                // My/McRd pair whichever is set first. Until both are set, the other side is still
                // its default value.
                VerifyResult();
            }
        }

        /// <summary>
        /// Wartość pola McRd
        /// </summary>
        public double McRd
        {
            get { return _mcrd; }
            set
            {
                _mcrd = ValidateValue(value);
                NotifyPropertyChanged("Capacity");
                // This re-checks after a capacity change, just as the My setter does.
                VerifyResult();
            }
        }

        /// <summary>
        /// Wartość pola wBend
        /// </summary>
        public double wBend
        {
            get { return _wBend; }
            // This stores the value as given, without ValidateValue, unlike the other numeric
            // setters.
            set { _wBend = value; }
        }

        /// <summary>
        /// Parametry raportu
        /// </summary>
        /// <param name="parser">IParserParameters</param>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each key gets the result index and a trailing underscore, so several results can
            // fill one report without overwriting each other's parameters.
            parser[Constants.Parameters.bendingCapacityMcRd + _index + "_"] = (UnitsHelper.GetDisplay(McRd, S.TorqueUnit)).ToString();
            parser[Constants.Parameters.bendingCapacityWpl + _index + "_"] = (UnitsHelper.GetDisplay(Wpl, S.NoUnit)).ToString();
            parser[Constants.Parameters.bendingCapacityWbend + _index + "_"] = (UnitsHelper.GetDisplay(Wel, S.NoUnit)).ToString();
            parser[Constants.Parameters.bendingCapacityWBending + _index + "_"] = (UnitsHelper.GetDisplay(wBending, S.NoUnit)).ToString();
            // The class is cast to double because GetDisplay is called with a double here, and
            // NoUnitInt sets how it is displayed.
            parser[Constants.Parameters.bendingCapacityClass + _index + "_"] = UnitsHelper.GetDisplay((double)BendingClass, S.NoUnitInt).ToString();
        }

        /// <summary> 
        /// Pobiera współczynnik wytężenia
        /// </summary>
        public override double GetWspolczynnikWytezenia()
        {
            // The utilisation factor is the bending ratio itself.
            return wBending;
        }

        /// <summary>
        /// Porównuje wartość siły obliczeniowej i nośności
        /// </summary>
        protected override void VerifyResult()
        {
            // There are only two outcomes: VERIFIED when ComplexLt holds for |My| against McRd,
            // otherwise NOT_VERIFIED.
            Result = ValueConversionUtils.ComplexLt(Math.Abs(My), McRd) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
        }
    }
}
