/*
 * Holds the numeric results of one connection check and turns them into report parameters and a
 * pass/fail verdict. Every numeric setter passes its value through ValidateValue, so NaN and
 * infinities are stored as 0, and the nullable values stay null until they are assigned. Only the
 * Fd, FvRd, FdHmax and FvRdH setters raise change notification and re-run VerifyResult for their
 * pair. That call sets one of the two ConnectionResultEnum flags, and IsValid combines the two
 * flags. PrepareReportParameters formats the stored values through UnitsHelper with the unit
 * settings in S and writes them under fixed parser keys, while GetWspolczynnikWytezenia returns
 * the larger of w1 and w2.
 */
namespace BaseConnectionModule.BusinessObjects.Results
{
    using BaseConnectionModule.Enums;
    using BIMCommonUtils;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.ReportingServices;
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows;

    /// <summary>
    /// The verdict state lives only in the two flag fields; every other field is a plain stored
    /// result that the report and the utilisation method read back.
    /// </summary>
    [Serializable]
    public class CommonResults : NotifyObject, ICalculationResult, ISerializable, IWspolczynnikWytezenia
    {
        /// <summary>
        /// Verdict for the Fd/FvRd pair, written by VerifyResult through the
        /// ObciazeniePodKatemDoWlokien setter whenever Fd or FvRd is assigned.
        /// </summary>
        private ConnectionResultEnum obciazeniePodKatemDoWlokien;

        /// <summary>
        /// Verdict for the FdHmax/FvRdH pair, updated the same way whenever FdHmax or FvRdH is
        /// assigned.
        /// </summary>
        private ConnectionResultEnum obciazenieWzdlozWlokien;

        private double fd;

        private double fvRd;

        private double fd_hmax;

        private double fvRdH;

        private double fmdmax;

        private double nspValue;

        private double rmaxValue;

        private double fvd;

        private double fhd;

        private double alphafd;

        private double alphafd1;

        private double alphafd2;

        private double k190Value;

        private double k290Value;

        private double fh1kValue;

        private double fh2kValue;

        private double betta;

        private double Faxrk;

        /// <summary>
        /// The twelve nullable resistances FvRka to FvRkm start as null. Null is a real state here,
        /// because PrepareReportParameters writes the literal "0" for it instead of a formatted
        /// value.
        /// </summary>
        private Nullable<double> fvRka;

        private Nullable<double> fvRkb;

        private Nullable<double> fvRkc;

        private Nullable<double> fvRkd;

        private Nullable<double> fvRke;

        private Nullable<double> fvRkf;

        private Nullable<double> fvRkg;

        private Nullable<double> fvRkh;

        private Nullable<double> fvRkj;

        private Nullable<double> fvRkk;

        private Nullable<double> fvRkl;

        private Nullable<double> fvRkm;

        /// <summary>
        /// FvRk1 and FvRk2 are not nullable, so unlike the lettered resistances they always reach
        /// the report through GetDisplay, as 0 when never set.
        /// </summary>
        private double fvRk1;

        private double fvRk2;

        private BrittleFailureEnum brittleFailure;

        private double fvRk;

        private double nbValue;

        private double nefValue;

        private double R2sum;

        private double fvRkH;

        private double x1Value;

        private double z1Value;

        private double fh01kValue;

        private double fh02kValue;

        private double w1Value;

        private double w2Value;

        /// <summary>
        /// Stored as given, with no validation and no notification.
        /// </summary>
        private int componentModeIndex;

        /// <summary>
        /// Defaults to CIENKA, the first member of PlateThicknessTypeEnum, until a caller assigns
        /// another thickness type.
        /// </summary>
        private PlateThicknessTypeEnum plateThicknessType = PlateThicknessTypeEnum.CIENKA;

        #region Custom properties and methods

        /// <summary>
        /// Nullable variant: null passes through unchanged, and a NaN or infinite value is replaced
        /// by 0, so the result then has a value instead of becoming null. Finite values, negative
        /// ones included, are returned as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Nullable<double> ValidateValue(Nullable<double> value)
        {
            // Example: double.PositiveInfinity becomes 0 and double.NaN becomes 0, while -3.5
            // stays -3.5. Null stays null because HasValue is checked first.
            if (value.HasValue && (double.IsInfinity(value.Value) || double.IsNaN(value.Value) || double.IsNegativeInfinity(value.Value) || double.IsPositiveInfinity(value.Value)))
            {
                return 0;
            }

            return value;
        }

        /// <summary>
        /// Non-nullable variant used by every double setter: NaN and both infinities collapse to 0,
        /// and any finite value, including negatives and zero, is returned unchanged. A division by
        /// zero upstream, such as 5.0 / 0.0, therefore reaches the fields as 0 and not as infinity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected double ValidateValue(double value)
        {
            if (double.IsInfinity(value) || double.IsNaN(value) || double.IsNegativeInfinity(value))
            {
                return 0;
            }

            if (double.IsPositiveInfinity(value))
            {
                return 0;
            }

            return value;
        }

        #endregion

        /// <summary>
        /// Writing the flag notifies listeners under its own name. VerifyResult relies on this, so
        /// a recomputed verdict reaches bound views without a separate call.
        /// </summary>
        public virtual ConnectionResultEnum ObciazeniePodKatemDoWlokien
        {
            get
            {
                return this.obciazeniePodKatemDoWlokien;
            }

            set
            {
                this.obciazeniePodKatemDoWlokien = value;
                this.NotifyPropertyChanged("ObciazeniePodKatemDoWlokien");
            }
        }

        public virtual ConnectionResultEnum ObciazenieWzdlozWlokien
        {
            get
            {
                return this.obciazenieWzdlozWlokien;
            }

            set
            {
                this.obciazenieWzdlozWlokien = value;
                this.NotifyPropertyChanged("ObciazenieWzdlozWlokien");
            }
        }

        /// <summary>
        /// Unlike the numeric properties, this index is stored raw: no ValidateValue, no change
        /// notification and no verification.
        /// </summary>
        public int ComponentModeIndex
        {
            get
            {
                return this.componentModeIndex;
            }

            set
            {
                this.componentModeIndex = value;
            }
        }

        /// <summary>
        /// Load for the pod_katem pair. The setter stores the sanitised value, notifies, then
        /// re-runs VerifyResult with the FvRd currently held. Example: setting Fd = 10 while FvRd
        /// is still 0 gives a verdict against 0; assigning FvRd = 12 afterwards re-checks 10
        /// against 12. The final flag therefore does not depend on which of the two is set first.
        /// </summary>
        public virtual double Fd
        {
            get
            {
                return this.fd;
            }

            set
            {
                this.fd = ValidateValue(value);
                this.NotifyPropertyChanged("Fd");
                // Verification runs after the field is stored, so VerifyResult reads the new value
                // back through the Fd getter.
                this.VerifyResult(ActionType.pod_katem);
            }
        }

        /// <summary>
        /// Resistance compared against Fd; assigning it re-runs the same pod_katem verification
        /// with the current Fd.
        /// </summary>
        public virtual double FvRd
        {
            get
            {
                return this.fvRd;
            }

            set
            {
                this.fvRd = ValidateValue(value);
                this.NotifyPropertyChanged("FvRd");
                this.VerifyResult(ActionType.pod_katem);
            }
        }

        /// <summary>
        /// Load for the wzdluz pair, checked against FvRdH; the setter follows the same store,
        /// notify, verify order as Fd.
        /// </summary>
        public virtual double FdHmax
        {
            get
            {
                return this.fd_hmax;
            }

            set
            {
                this.fd_hmax = ValidateValue(value);
                this.NotifyPropertyChanged("FdHmax");
                this.VerifyResult(ActionType.wzdluz);
            }
        }

        /// <summary>
        /// Resistance for the wzdluz pair; assigning it recomputes ObciazenieWzdlozWlokien from the
        /// current FdHmax.
        /// </summary>
        public virtual double FvRdH
        {
            get
            {
                return this.fvRdH;
            }

            set
            {
                this.fvRdH = ValidateValue(value);
                this.NotifyPropertyChanged("FvRdH");
                this.VerifyResult(ActionType.wzdluz);
            }
        }

        /// <summary>
        /// Fills the parser with one display string per result. Each string comes from
        /// UnitsHelper.GetDisplay, using the unit from S that matches the quantity, followed by
        /// ToString. The keys are the names the parser is filled under, and several differ from the
        /// property names, so renaming a key changes which entry receives the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            parser["pFd"] = UnitsHelper.GetDisplay(this.Fd, S.ForceUnit).ToString();
            parser["pFvRd"] = UnitsHelper.GetDisplay(this.FvRd, S.ForceUnit).ToString();
            parser["blgranicznetniecieczopa"] = UnitsHelper.GetDisplay(this.FdHmax, S.ForceUnit).ToString();
            parser["FvrdH"] = UnitsHelper.GetDisplay(this.FvRdH, S.ForceUnit).ToString();
            parser["pFax"] = UnitsHelper.GetDisplay(this.FaxRk, S.ForceUnit).ToString();

            // Each nullable resistance goes through GetDisplay only when it has a value. Null
            // becomes the literal string "0" and skips the unit formatting.
            if (FvRka.HasValue)
            {
                parser["FvRka"] = UnitsHelper.GetDisplay(FvRka.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRka"] = "0";
            }

            if (FvRkb.HasValue)
            {
                parser["FvRkb"] = UnitsHelper.GetDisplay(FvRkb.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkb"] = "0";
            }

            if (FvRkc.HasValue)
            {
                parser["FvRkc"] = UnitsHelper.GetDisplay(FvRkc.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkc"] = "0";
            }

            // FvRkd is published under the key fvRk1d, not FvRkd.
            if (FvRkd.HasValue)
            {
                parser["fvRk1d"] = UnitsHelper.GetDisplay(FvRkd.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["fvRk1d"] = "0";
            }

            if (FvRke.HasValue)
            {
                parser["FvRke"] = UnitsHelper.GetDisplay(FvRke.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRke"] = "0";
            }

            if (FvRkf.HasValue)
            {
                parser["FvRkf"] = UnitsHelper.GetDisplay(FvRkf.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkf"] = "0";
            }

            if (FvRkg.HasValue)
            {
                parser["FvRkg"] = UnitsHelper.GetDisplay(FvRkg.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkg"] = "0";
            }

            if (FvRkh.HasValue)
            {
                parser["FvRkh"] = UnitsHelper.GetDisplay(FvRkh.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkh"] = "0";
            }

            if (FvRkj.HasValue)
            {
                parser["FvRkj"] = UnitsHelper.GetDisplay(FvRkj.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkj"] = "0";
            }

            if (FvRkk.HasValue)
            {
                parser["FvRkk"] = UnitsHelper.GetDisplay(FvRkk.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkk"] = "0";
            }

            // FvRkl is published under the key d_sts_w1.
            if (FvRkl.HasValue)
            {
                parser["d_sts_w1"] = UnitsHelper.GetDisplay(FvRkl.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["d_sts_w1"] = "0";
            }

            if (FvRkm.HasValue)
            {
                parser["FvRkm"] = UnitsHelper.GetDisplay(FvRkm.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser["FvRkm"] = "0";
            }

            // FvRk is published as FvRksin. FvRk1 and FvRk2 are each written twice: FvRk1 under
            // FvRk1_h and pFvrk1, and FvRk2 under ppFvrk2 and FvRk2.
            parser["FvRksin"] = UnitsHelper.GetDisplay(this.FvRk, S.ForceUnit).ToString();
            parser["FvRk1_h"] = UnitsHelper.GetDisplay(this.FvRk1, S.ForceUnit).ToString();
            parser["ppFvrk2"] = UnitsHelper.GetDisplay(this.FvRk2, S.ForceUnit).ToString();
            parser["pFvrk1"] = UnitsHelper.GetDisplay(this.FvRk1, S.ForceUnit).ToString();
            parser["FvRk2"] = UnitsHelper.GetDisplay(this.FvRk2, S.ForceUnit).ToString();
            // The counts nb and nsp are formatted with S.NoUnitInt even though they are stored as
            // doubles, while nef uses S.NoUnit.
            parser["bzdwnb"] = UnitsHelper.GetDisplay(this.nb, S.NoUnitInt).ToString();
            parser["nefd1"] = UnitsHelper.GetDisplay(this.nef, S.NoUnit).ToString();
            parser["pFvRkH"] = UnitsHelper.GetDisplay(this.FvRkH, S.ForceUnit).ToString();
            parser["Mmaxm"] = UnitsHelper.GetDisplay(this.Fmdmax, S.ForceUnit).ToString();
            parser["pnsp"] = UnitsHelper.GetDisplay(this.nsp, S.NoUnitInt).ToString();
            parser["prmax"] = UnitsHelper.GetDisplay(this.rmax, S.ElementSectionUnit).ToString();
            parser["bzdwsumr2"] = UnitsHelper.GetDisplay(this.r2sum, S.ElementSectionAreaUnit).ToString();
            parser["bzdwfvdsin"] = UnitsHelper.GetDisplay(this.Fvd, S.ForceUnit).ToString();
            parser["bfdam"] = UnitsHelper.GetDisplay(this.Fhd, S.ForceUnit).ToString();

            // Each angle is first passed through UnitsHelper.GetSharpAngle and then formatted in
            // S.AngleUnit.
            parser["palphafd"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(this.AlphaFd), S.AngleUnit).ToString();
            parser["alphafd1"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(this.AlphaFd1), S.AngleUnit).ToString();
            parser["alphafd2"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(this.AlphaFd2), S.AngleUnit).ToString();

            parser["k19"] = UnitsHelper.GetDisplay(this.k190, S.NoUnit).ToString();
            parser["k29"] = UnitsHelper.GetDisplay(this.k290, S.NoUnit).ToString();
            // The four fh values are formatted as stresses with S.StressUnit.
            parser["fh1k"] = UnitsHelper.GetDisplay(this.fh1k, S.StressUnit).ToString();
            parser["fh2k"] = UnitsHelper.GetDisplay(this.fh2k, S.StressUnit).ToString();
            parser["fh01k"] = UnitsHelper.GetDisplay(this.fh01k, S.StressUnit).ToString();
            parser["fh02k"] = UnitsHelper.GetDisplay(this.fh02k, S.StressUnit).ToString();

            parser["beckfd"] = UnitsHelper.GetDisplay(this.Betta, S.NoUnit).ToString();
            // x1 and z1 use S.ElementSectionAreaUnit, while w1 and w2 are written without a unit
            // under pzupdof1 and pzupdof2.
            parser["x1d"] = UnitsHelper.GetDisplay(this.x1, S.ElementSectionAreaUnit).ToString();
            parser["zdod"] = UnitsHelper.GetDisplay(this.z1, S.ElementSectionAreaUnit).ToString();
            parser["pzupdof1"] = UnitsHelper.GetDisplay(this.w1, S.NoUnit).ToString();
            parser["pzupdof2"] = UnitsHelper.GetDisplay(this.w2, S.NoUnit).ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Recomputes one verdict flag from its load and resistance pair: pod_katem compares Fd
        /// with FvRd, and wzdluz compares FdHmax with FvRdH. Any other ActionType value leaves both
        /// flags untouched. It is protected virtual, so a subclass override replaces the verdict
        /// logic for all four setters that call it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void VerifyResult(ActionType actionType)
        {
            switch (actionType)
            {
                case ActionType.pod_katem:
                    // The flag is VERIFIED only when ComplexLt reports Fd against FvRd as true;
                    // every other outcome, including the sanitised zeros, gives NOT_VERIFIED.
                    // Assigning the flag raises its own change notification.
                    this.ObciazeniePodKatemDoWlokien = ValueConversionUtils.ComplexLt(this.Fd, FvRd) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
                    break;
                case ActionType.wzdluz:
                    this.ObciazenieWzdlozWlokien = ValueConversionUtils.ComplexLt(this.FdHmax, FvRdH) ? ConnectionResultEnum.VERIFIED : ConnectionResultEnum.NOT_VERIFIED;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Combines the two stored flags into one answer. It does not re-run VerifyResult, so it
        /// reflects the values as of the last load or resistance assignment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsValid()
        {
            // Both directions must be VERIFIED. A flag changes only through the four load and
            // resistance setters, so a direction whose values were never assigned keeps the enum's
            // default.
            return this.ObciazeniePodKatemDoWlokien == ConnectionResultEnum.VERIFIED && this.ObciazenieWzdlozWlokien == ConnectionResultEnum.VERIFIED;
        }

        /// <summary>
        /// Selects which pair VerifyResult checks. wzdluz is the first member, so it is the default
        /// value of this enum.
        /// </summary>
        protected enum ActionType
        {
            wzdluz,
            pod_katem
        }

        /// <summary>
        /// Fmdmax and the result properties after it only sanitise and store. They raise no change
        /// notification and trigger no verification, so they can be assigned in any order.
        /// </summary>
        public virtual double Fmdmax
        {
            get
            {
                return this.fmdmax;
            }

            set
            {
                this.fmdmax = ValidateValue(value);
            }
        }

        /// <summary>
        /// nsp, like nb, is a double but is formatted with the integer unit setting in the report.
        /// </summary>
        public virtual double nsp
        {
            get
            {
                return this.nspValue;
            }

            set
            {
                this.nspValue = ValidateValue(value);
            }
        }

        public virtual double rmax
        {
            get
            {
                return this.rmaxValue;
            }

            set
            {
                this.rmaxValue = ValidateValue(value);
            }
        }

        public virtual double Fvd
        {
            get
            {
                return this.fvd;
            }

            set
            {
                this.fvd = ValidateValue(value);
            }
        }

        public virtual double Fhd
        {
            get
            {
                return this.fhd;
            }

            set
            {
                this.fhd = ValidateValue(value);
            }
        }

        public virtual double AlphaFd
        {
            get
            {
                return this.alphafd;
            }

            set
            {
                this.alphafd = ValidateValue(value);
            }
        }

        public virtual double AlphaFd1
        {
            get
            {
                return this.alphafd1;
            }

            set
            {
                this.alphafd1 = ValidateValue(value);
            }
        }

        public virtual double AlphaFd2
        {
            get
            {
                return this.alphafd2;
            }

            set
            {
                this.alphafd2 = ValidateValue(value);
            }
        }

        public virtual double k190
        {
            get
            {
                return this.k190Value;
            }

            set
            {
                this.k190Value = ValidateValue(value);
            }
        }

        public virtual double k290
        {
            get
            {
                return this.k290Value;
            }

            set
            {
                this.k290Value = ValidateValue(value);
            }
        }

        public virtual double fh1k
        {
            get
            {
                return this.fh1kValue;
            }

            set
            {
                this.fh1kValue = ValidateValue(value);
            }
        }

        public virtual double fh2k
        {
            get
            {
                return this.fh2kValue;
            }

            set
            {
                this.fh2kValue = ValidateValue(value);
            }
        }

        public virtual double Betta
        {
            get
            {
                return this.betta;
            }

            set
            {
                this.betta = ValidateValue(value);
            }
        }

        public virtual double FaxRk
        {
            get
            {
                return this.Faxrk;
            }

            set
            {
                this.Faxrk = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRka
        {
            get
            {
                return this.fvRka;
            }

            set
            {
                this.fvRka = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkb
        {
            get
            {
                return this.fvRkb;
            }

            set
            {
                this.fvRkb = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkc
        {
            get
            {
                return this.fvRkc;
            }

            set
            {
                this.fvRkc = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkd
        {
            get
            {
                return this.fvRkd;
            }

            set
            {
                this.fvRkd = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRke
        {
            get
            {
                return this.fvRke;
            }

            set
            {
                this.fvRke = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkf
        {
            get
            {
                return this.fvRkf;
            }

            set
            {
                this.fvRkf = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkg
        {
            get
            {
                return this.fvRkg;
            }

            set
            {
                this.fvRkg = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkh
        {
            get
            {
                return this.fvRkh;
            }

            set
            {
                this.fvRkh = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkj
        {
            get
            {
                return this.fvRkj;
            }

            set
            {
                this.fvRkj = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkk
        {
            get
            {
                return this.fvRkk;
            }

            set
            {
                this.fvRkk = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkl
        {
            get
            {
                return this.fvRkl;
            }

            set
            {
                this.fvRkl = ValidateValue(value);
            }
        }

        public virtual Nullable<double> FvRkm
        {
            get
            {
                return this.fvRkm;
            }

            set
            {
                this.fvRkm = ValidateValue(value);
            }
        }

        public virtual double FvRk1
        {
            get
            {
                return this.fvRk1;
            }

            set
            {
                this.fvRk1 = ValidateValue(value);
            }
        }

        public virtual double FvRk2
        {
            get
            {
                return this.fvRk2;
            }

            set
            {
                this.fvRk2 = ValidateValue(value);
            }
        }

        /// <summary>
        /// Plain enum property, stored without validation or notification.
        /// </summary>
        public BrittleFailureEnum BrittleFailure
        {
            get
            {
                return this.brittleFailure;
            }

            set
            {
                this.brittleFailure = value;
            }
        }

        public virtual double FvRk
        {
            get
            {
                return this.fvRk;
            }

            set
            {
                this.fvRk = ValidateValue(value);
            }
        }

        public virtual double nb
        {
            get
            {
                return this.nbValue;
            }

            set
            {
                this.nbValue = ValidateValue(value);
            }
        }

        public virtual double nef
        {
            get
            {
                return this.nefValue;
            }

            set
            {
                this.nefValue = ValidateValue(value);
            }
        }

        public virtual double r2sum
        {
            get
            {
                return this.R2sum;
            }

            set
            {
                this.R2sum = ValidateValue(value);
            }
        }

        public virtual double FvRkH
        {
            get
            {
                return this.fvRkH;
            }

            set
            {
                this.fvRkH = ValidateValue(value);
            }
        }

        public virtual double x1
        {
            get
            {
                return this.x1Value;
            }

            set
            {
                this.x1Value = ValidateValue(value);
            }
        }

        public virtual double z1
        {
            get
            {
                return this.z1Value;
            }

            set
            {
                this.z1Value = ValidateValue(value);
            }
        }

        public virtual double fh01k
        {
            get
            {
                return this.fh01kValue;
            }

            set
            {
                this.fh01kValue = ValidateValue(value);
            }
        }

        public virtual double fh02k
        {
            get
            {
                return this.fh02kValue;
            }

            set
            {
                this.fh02kValue = ValidateValue(value);
            }
        }

        public virtual double w1
        {
            get
            {
                return this.w1Value;
            }

            set
            {
                this.w1Value = ValidateValue(value);
            }
        }

        public virtual double w2
        {
            get
            {
                return this.w2Value;
            }

            set
            {
                this.w2Value = ValidateValue(value);
            }
        }

        /// <summary>
        /// Stored raw, without validation or notification.
        /// </summary>
        public PlateThicknessTypeEnum PlateThicknessType
        {
            get
            {
                return this.plateThicknessType;
            }

            set
            {
                this.plateThicknessType = value;
            }
        }

        /// <summary>
        /// Returns the larger of w1 and w2: w1 = 0.8 and w2 = 0.95 gives 0.95, and w1 = -0.2 with
        /// w2 = 0 gives 0. Both inputs were already sanitised by their setters, so the final
        /// ValidateValue sees a finite number. The fixed two-element array means Max never faces an
        /// empty sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual double GetWspolczynnikWytezenia()
        {
            double[] arr = new double[2];
            arr[0] = w1;
            arr[1] = w2;

            var resNew = arr.Max();

            return ValidateValue(resNew);
        }

        /// <summary>
        /// Twelve members a to m with no i, the same letters as the suffixes of the twelve nullable
        /// FvRk properties; nothing in this class links BrittleFailure to those properties.
        /// </summary>
        public enum BrittleFailureEnum
        {
            a,
            b,
            c,
            d,
            e,
            f,
            g,
            h,
            j,
            k,
            l,
            m
        }

        /// <summary>
        /// Three thickness categories, declared nested, so outside code refers to them as
        /// CommonResults.PlateThicknessTypeEnum.
        /// </summary>
        public enum PlateThicknessTypeEnum
        {
            CIENKA,
            SREDIA,
            GRUBA
        }
    }
}
