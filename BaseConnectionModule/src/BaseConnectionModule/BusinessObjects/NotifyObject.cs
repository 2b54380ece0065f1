using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Base of the business objects: property-change notification, the unit settings (S) and the
    /// defaults, serialization and report hooks that derived objects override.
    /// </summary>
    [Serializable]
    public class NotifyObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private static Settings _settings;

        /// <summary>
        /// Unit settings used when values are written to reports and views. Settings keeps its
        /// values in static fields, so every object sees the same units.
        /// </summary>
        public Settings S
        {
            get
            {
                if (_settings == null)
                    _settings = new Settings();
                return _settings;
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Przypisuje wartości domyślne
        /// </summary>
        public virtual void SetDefaultValues()
        {
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Entry name given by a hidden string: the string itself, or, where the obfuscator
        /// runtime gives none back, a name made of its id, so the entries of an object stay apart.
        /// </summary>
        protected static string HiddenKey(int id)
        {
            string key = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(id);
            return string.IsNullOrEmpty(key) ? "#" + id : key;
        }

        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
        }
    }
}
