/*
 * Holds a connector's work type, set type, tolerances T1 and T2 with their element indexes and
 * modified flags, and three ranges N1, N2 and N, and turns them into serialized data and report
 * parameters. The ranges are wired in InitRanges or SetObjectData. A Value change on N1 or N2
 * recomputes N as the product of their values. Changes on N go out as NValueChanged for Value and
 * as NMinMaxValueChanged for any other property. GetObjectData and SetObjectData must use the same
 * keys, PrepareReportParameters fills a parser with display strings, and IsValid requires all
 * three ranges to be valid.
 */
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.Converters;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Media.Media3D;
using Point = System.Windows.Point;
using System.Windows;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// !!! DO NOT USE DATA CONTEXT HERE - simple POCO entity
    /// </summary>
    [Serializable]
    public class ConnectorGeneral : Connector, INotifyPropertyChanged, IVerifyAble
    {
        #region EVENT
        /// <summary>
        /// Raised through NMinMaxValueChangedNotify; the sender is the Range whose non-Value
        /// property changed, and propertyName is that range's RangeName, not the name of the
        /// changed property.
        /// </summary>
        public delegate void NMinMaxValuesChangedEventHandler(
            object sender, string propertyName);
        /// <summary>
        /// Raised through NotifyNValueChanged with the Range N as sender and "N" as propertyName,
        /// so subscribers receive the range rather than this connector.
        /// </summary>
        public delegate void NValueChangedEventHandler(
            object sender, string propertyName);

        /// <summary>
        /// N include Defrault N value
        /// </summary>
        public event NValueChangedEventHandler NValueChanged;
        /// <summary>
        /// N_PropertyChanged calls this for every Value change of N; with no subscriber the
        /// notification is simply dropped.
        /// </summary>
        protected void NotifyNValueChanged(Range R, string property)
        {
            if (NValueChanged != null)
                NValueChanged(R, property);
        }

        /// <summary>
        /// N1min, N1max, N2min, N2max include
        /// </summary>
        public event NMinMaxValuesChangedEventHandler NMinMaxValueChanged;
        #endregion EVENT

        #region PROPERTIES

        #region WorkType
        private BaseConnectionModule.Enums.ConnectorWorkTypeEnum _WorkType;
        public virtual BaseConnectionModule.Enums.ConnectorWorkTypeEnum WorkType
        {
            get { return _WorkType; }
            // Raises PropertyChanged on every assignment, even when the new value equals the old
            // one.
            set
            {
                _WorkType = value;
                NotifyPropertyChanged("WorkType");
            }
        }
        #endregion WorkType

        #region SetType
        private BaseConnectionModule.Enums.ConnectionSetTypeEnum _SetType;
        public virtual BaseConnectionModule.Enums.ConnectionSetTypeEnum SetType
        {
            get { return _SetType; }
            set
            {
                _SetType = value;
                NotifyPropertyChanged("SetType");
            }
        }
        #endregion SetType
        
        #region Calculated
        // N HAVE TO BE FIRST (N2)

        #region N1
        private Range _N1;
        public Range N1
        {
            get { return _N1; }
            set { _N1 = value; }
        }
        #endregion N1

        #region N2
        private Range _N2;
        public Range N2
        {
            get { return _N2; }
            set { _N2 = value; }
        }
        #endregion N2

        #region N
        private Range _N;
        public Range N
        {
            get { return _N; }
            set { _N = value; }
        }
        #endregion N

        #endregion Calculated

        #region T1
        /// <summary>
        /// Set true by every T1 assignment and persisted as "T1_Modified"; its own setter raises no
        /// PropertyChanged.
        /// </summary>
        private bool _T1Modified = false;
        /// <summary>
        ///  Valor real + 10 - máximo
        /// </summary>
        public virtual bool T1Modified
        {
            get
            {
                return this._T1Modified;
            }
            set
            {
                _T1Modified = value;
            }
        }
        #endregion T1

        #region T2
        /// <summary>
        /// Set true by every T2 assignment and persisted as "T2_Modified"; its own setter raises no
        /// PropertyChanged.
        /// </summary>
        private bool _T2Modified = false;
        /// <summary>
        ///T2 Valor real - 10 - mínimo
        /// </summary>
        public virtual bool T2Modified
        {
            get
            {
                return this._T2Modified;
            }
            set
            {
                _T2Modified = value;
            }
        }
        #endregion T2

        #region T1
        /// <summary>
        /// Starts null, so a connector built without SetDefaultValues reports an empty ._T1.
        /// </summary>
        private double? _T1 = null;
        /// <summary>
        ///  Valor real + 10 - máximo
        /// </summary>
        public virtual double? T1
        {
            get { return _T1; }
            set
            {
                _T1 = value;
                NotifyPropertyChanged("T1");
                // Assigning T1 always marks it modified, even when it is set to null or to the
                // value it already holds. SetDefaultValues clears T1Modified again afterwards.
                _T1Modified = true;
            }
        }
        #endregion T1

        #region T2
        private double? _T2 = null;
        /// <summary>
        ///T2 Valor real - 10 - mínimo
        /// </summary>
        public virtual double? T2
        {
            get { return _T2; }
            set
            {
                _T2 = value;
                NotifyPropertyChanged("T2");
                // Assigning T2 always marks it modified, even when it is set to null or to the
                // value it already holds. SetDefaultValues clears T2Modified again afterwards.
                _T2Modified = true;
            }
        }
        #endregion T2

        #region T1ElementIndex
        /// <summary>
        /// Stored and serialized as it is; no other member of this class reads it.
        /// </summary>
        private int? _T1ElementIndex = null;

        /// <summary>
        ///  Valor real + 10 - máximo
        /// </summary>
        public virtual int? T1ElementIndex
        {
            get { return _T1ElementIndex; }
            set { _T1ElementIndex = value; }
        }
        #endregion T1ElementIndex

        #region T2ElementIndex
        private int? _T2ElementIndex = null;

        /// <summary>
        ///T2 Valor real - 10 - mínimo
        /// </summary>
        public virtual int? T2ElementIndex
        {
            get { return _T2ElementIndex; }
            set { _T2ElementIndex = value; }
        }
        #endregion T2ElementIndex

        #region T1S2
        /// <summary>
        /// Serialized as "_TSwitch"; the report does not use it.
        /// </summary>
        private bool _TSwitched = false;
        public virtual bool TSwitched
        {
            get { return _TSwitched; }
            set
            {
                _TSwitched = value;
                NotifyPropertyChanged("TSwitched");
            }
        }
        #endregion T1S2

        #region Notify
        private bool _EnableNNotification = true;
        public virtual bool EnableNNotification
        {
            get { return _EnableNNotification; }
            set { _EnableNNotification = value; }
        }
        #endregion Notify

        #endregion PROPERTIES

        #region PUBLIC
        /// <summary>
        /// Assigns N.Value directly while leaving N1 and N2 unchanged, so N stops equalling their
        /// product until one of them changes again.
        /// </summary>
        public void SetNvalueWithoutNotification(double value)
        {
            this.EnableNNotification = false;
            N.Value = value;
            // The flag is set back to true, not to the value it held before the call.
            this.EnableNNotification = true;
        }
        #endregion PUBLIC

        #region INIT
        /// <summary>
        /// A new connector starts with three fresh ranges already wired, so N follows N1 times N2
        /// from the start.
        /// </summary>
        public ConnectorGeneral()
        {
            InitRanges();
        }

        /// <summary>
        /// A connector read from a file (see SetObjectData).
        /// </summary>
        public ConnectorGeneral(SerializationInfo info, StreamingContext context)
        {
            SetObjectData(info, context);
        }

        /// <summary>
        /// Reads back what GetObjectData writes; the ranges read get the handlers of InitRanges.
        /// </summary>
        protected void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Backing fields are written directly, so no PropertyChanged is raised while reading
            // and the T1 and T2 setters don't force their flags true; SetType is stored under
            // "_TypeOfSet".
            _WorkType = (BaseConnectionModule.Enums.ConnectorWorkTypeEnum)info.GetValue("_WorkType", typeof(BaseConnectionModule.Enums.ConnectorWorkTypeEnum));
            _SetType = (BaseConnectionModule.Enums.ConnectionSetTypeEnum)info.GetValue("_TypeOfSet", typeof(BaseConnectionModule.Enums.ConnectionSetTypeEnum));
            _TSwitched = info.GetBoolean("_TSwitch");
            // N is assigned before N1 and N2 get their handlers, so any Value change reaching
            // Nx_PropertyChanged finds N already set.
            N = (Range)info.GetValue("Range_N", typeof(Range));
            N.PropertyChanged += new PropertyChangedEventHandler(N_PropertyChanged);
            N1 = (Range)info.GetValue("Range_N1", typeof(Range));
            N1.PropertyChanged += Nx_PropertyChanged;
            N2 = (Range)info.GetValue("Range_N2", typeof(Range));
            N2.PropertyChanged += Nx_PropertyChanged;
            // T1 and T2 were added as boxed nullable doubles, so a stored null reads back as null
            // and a stored number as that number.
            _T1 = (double?)info.GetValue("T1Value", typeof(object));
            _T2 = (double?)info.GetValue("T2Value", typeof(object));
            // The flags come back exactly as saved, independent of whether T1 or T2 hold a value.
            _T1Modified = info.GetBoolean("T1_Modified");
            _T2Modified = info.GetBoolean("T2_Modified");
            _T1ElementIndex = (int?)info.GetValue("T1ElementIndex", typeof(object));
            _T2ElementIndex = (int?)info.GetValue("T2ElementIndex", typeof(object));
        }

        /// <summary>
        /// Fresh ranges replace any existing ones, and handlers are attached only to these
        /// instances, so a range assigned later through N, N1 or N2 gets no handler unless one is
        /// added there.
        /// </summary>
        private void InitRanges()
        {
            N1 = new Range();
            N1.PropertyChanged += Nx_PropertyChanged;

            N2 = new Range();
            N2.PropertyChanged += Nx_PropertyChanged;

            N = new Range();
            N.PropertyChanged += new PropertyChangedEventHandler(N_PropertyChanged);
        }
        #endregion INIT

        #region SET DEFAUL VALUES
        /// <summary>
        /// Base defaults are applied first, then the work type and both tolerances. Assigning T1
        /// and T2 here raises PropertyChanged; both modified flags are then cleared.
        /// </summary>
        public override void SetDefaultValues() {

            base.SetDefaultValues();
            WorkType = BaseConnectionModule.Enums.ConnectorWorkTypeEnum.DWUCIETE;
            // Each assignment raises PropertyChanged and sets its modified flag, which is why the
            // flags are cleared after these lines and not before.
            T1 = 63.0;
            T2 = 63.0;
            T1Modified = false;
            T2Modified = false;
        }
        #endregion SET DEFAUL VALUES

        #region PROTECTED
        /// <summary>
        /// Only N's handler calls this in this class, so limit changes of N1 and N2 are never
        /// forwarded.
        /// </summary>
        protected void NMinMaxValueChangedNotify(Range r)
        {
            if (NMinMaxValueChanged != null)
                NMinMaxValueChanged(r, r.RangeName);
        }
        #endregion PROTECTED

        #region EVENTS
        private void N_PropertyChanged(object a, PropertyChangedEventArgs b)
        {
            Range r = a as Range;
            // Every property name other than Value is treated as a limit change, forwarded with
            // the range and its RangeName, and handling ends there.
            if (b.PropertyName != "Value")
            {
                NMinMaxValueChangedNotify(r);
                return;
            }
            // Passes the field N rather than the sender; they are the same range as long as N has
            // not been replaced since the handler was attached.
            NotifyNValueChanged(N, "N");
        }
        /// <summary>
        /// Keeps N equal to N1.Value times N2.Value: with N2.Value at 4, setting N1.Value to 3
        /// writes 12 to N.Value, which then reaches NValueChanged through N_PropertyChanged if
        /// Range raises a Value change. Overriding changes how N is derived.
        /// </summary>
        protected virtual void Nx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
                N.Value = this.N1.Value * this.N2.Value;
        }
        #endregion EVENTS

        #region REPORT SUPPORT

        #region PREPARE PARAMETERS
        /// <summary>
        /// Every entry is a display string; the N ranges use S.NoUnitInt, while T1 and T2 use
        /// S.ElementSectionUnit.
        /// </summary>
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer) {
            // The enum is turned into text by its converter, and the result is stored with
            // ToString.
            parser["._WorkType"] =
                        new BaseConnectionModule.Converters.ConnectorWorkTypeConverter().Convert(this.WorkType,
                                                                                                 typeof(string),
                                                                                                 null, null).ToString();
            parser["._N"] =
                        UnitsHelper.GetDisplay(N.Value, S.NoUnitInt).ToString();

            parser["._NMIN"] = UnitsHelper.GetDisplay(N.MinValue, S.NoUnitInt).ToString();

            parser["._NMAX"] = UnitsHelper.GetDisplay(N.MaxValue, S.NoUnitInt).ToString();

            parser["._N1"] = UnitsHelper.GetDisplay(N1.Value, S.NoUnitInt).ToString();

            parser["._N1MIN"] = UnitsHelper.GetDisplay(N1.MinValue, S.NoUnitInt).ToString();

            parser["._N1MAX"] = UnitsHelper.GetDisplay(N1.MaxValue, S.NoUnitInt).ToString();

            parser["._N2"] = UnitsHelper.GetDisplay(N2.Value, S.NoUnitInt).ToString();

            parser["._N2MIN"] = UnitsHelper.GetDisplay(N2.MinValue, S.NoUnitInt).ToString();

            parser["._N2MAX"] = UnitsHelper.GetDisplay(N2.MaxValue, S.NoUnitInt).ToString();

            // A null tolerance gives an empty string rather than a formatted zero.
            parser["._T1"] =
                T1 == null ? "" : UnitsHelper.GetDisplay(T1.Value, S.ElementSectionUnit).ToString();
            parser["._T2"] =
                T2 == null ? "" : UnitsHelper.GetDisplay(T2.Value, S.ElementSectionUnit).ToString();
            // The ._TSWITCH entry is filled from SetType through its converter; TSwitched does not
            // enter the report.
            parser["._TSWITCH"] =
                new BaseConnectionModule.Converters.ConnectionSetTypeConverter().Convert(this.SetType,
                                                                            typeof(string),
                                                                            null, null).ToString();
        }
        #endregion PREPARE PARAMETERS

        #region GET OBJECT DATA
        /// <summary>
        /// Base data is written first; every key here must match SetObjectData exactly, and the
        /// ranges go through BIMCommonUtils.Utils.Serialize instead of AddValue.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("_WorkType", WorkType);

            info.AddValue("_TypeOfSet", SetType);

            info.AddValue("_TSwitch", TSwitched);

            BIMCommonUtils.Utils.Serialize(info, context, "Range_N", this.N);
            BIMCommonUtils.Utils.Serialize(info, context, "Range_N1", this.N1);
            BIMCommonUtils.Utils.Serialize(info, context, "Range_N2", this.N2);

            // Nullable values are added boxed, so null is stored as null; SetObjectData reads them
            // back as object and casts.
            info.AddValue("T1Value", T1);

            info.AddValue("T2Value", T2);

            info.AddValue("T1_Modified", T1Modified); 
            info.AddValue("T2_Modified", T2Modified);

            info.AddValue("T1ElementIndex", T1ElementIndex);

            info.AddValue("T2ElementIndex", T2ElementIndex);
        }
        #endregion GET OBJECT DATA 
        #endregion REPORT SUPPORT

        #region VALIDATION
        /// <summary>
        /// True only when all three ranges report IsValid; evaluation stops at the first invalid
        /// one, checking N1, then N2, then N.
        /// </summary>
        public virtual bool IsValid() {
            bool _valid =  N1.IsValid && N2.IsValid && N.IsValid;
            return _valid;
        }
        #endregion VALIDATION
    }
}
