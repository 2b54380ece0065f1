using System;
using System.Runtime.Serialization;
using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// A value with its allowed minimum and maximum (fastener counts, spacings and distances).
    /// </summary>
    [Serializable]
    public class Range : NotifyObject, ISerializable
    {
        private double _value;
        private double _minValue;
        private double _maxValue;
        private bool _isReadOnly;
        private bool _disableValidation;
        private readonly string _rangeName;

        public Range()
        {
        }

        /// <summary>
        /// A named range (a spacing or distance of a geometry) has no upper limit until one is set.
        /// </summary>
        public Range(string rangeName)
        {
            _rangeName = rangeName;
            _maxValue = double.MaxValue;
        }

        public Range(SerializationInfo info, StreamingContext context)
        {
            _rangeName = info.GetString("RangeName");
            _value = info.GetDouble("Value");
            _minValue = info.GetDouble("MinValue");
            _maxValue = info.GetDouble("MaxValue");
            _isReadOnly = info.GetBoolean("IsReadOnly");
            _disableValidation = info.GetBoolean("DisableValidation");
        }

        /// <summary>
        /// Name of the range in its owner (e.g. "A1"), passed on with its change events.
        /// </summary>
        public string RangeName
        {
            get { return _rangeName; }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                NotifyPropertyChanged("Value");
            }
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                NotifyPropertyChanged("MinValue");
            }
        }

        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                NotifyPropertyChanged("MaxValue");
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
                NotifyPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// When set, the value counts as valid whatever its limits.
        /// </summary>
        public bool DisableValidation
        {
            get { return _disableValidation; }
            set
            {
                _disableValidation = value;
                NotifyPropertyChanged("DisableValidation");
            }
        }

        /// <summary>
        /// The value lies within [MinValue, MaxValue] (with the comparison tolerance). A read-only
        /// value (a spacing with a single row) is not checked.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (DisableValidation || IsReadOnly)
                    return true;
                return !ValueConversionUtils.ComplexLt(Value, MinValue) && !ValueConversionUtils.ComplexGt(Value, MaxValue);
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("RangeName", RangeName);
            info.AddValue("Value", Value);
            info.AddValue("MinValue", MinValue);
            info.AddValue("MaxValue", MaxValue);
            info.AddValue("IsReadOnly", IsReadOnly);
            info.AddValue("DisableValidation", DisableValidation);
        }
    }
}
