using System;
using System.Runtime.Serialization;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Results
{
    /// <summary>
    /// Base of the capacity checks of an element: keeps the report index and the verdict, which
    /// each check recomputes in VerifyResult when its inputs change.
    /// </summary>
    [Serializable]
    public abstract class AbstractCapacityResult : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        protected string _index;

        private ConnectionResultEnum _result;

        public ConnectionResultEnum Result
        {
            get { return _result; }
            set
            {
                _result = value;
                NotifyPropertyChanged("Result");
            }
        }

        protected AbstractCapacityResult(string index)
        {
            _index = index;
        }

        protected AbstractCapacityResult(SerializationInfo info, StreamingContext context)
        {
            _index = info.GetString("Index");
            _result = (ConnectionResultEnum)info.GetValue("Result", typeof(ConnectionResultEnum));
        }

        /// <summary>
        /// A check that is not verified fails; NA (not applicable) does not.
        /// </summary>
        public bool IsValid()
        {
            return Result != ConnectionResultEnum.NOT_VERIFIED;
        }

        /// <summary>
        /// Infinity and NaN (e.g. a division by a zero capacity) become 0.
        /// </summary>
        protected double ValidateValue(double value)
        {
            if (double.IsInfinity(value) || double.IsNaN(value))
                return 0d;
            return value;
        }

        protected abstract void VerifyResult();

        public abstract double GetWspolczynnikWytezenia();

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Index", _index);
            info.AddValue("Result", Result);
        }
    }
}
