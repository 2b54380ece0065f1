using System;
using System.Runtime.Serialization;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;

namespace BaseConnectionModule.BusinessObjects.Forces
{
    /// <summary>
    /// Holds the service class, load-duration class and modification factor as one unit. Each
    /// setter raises change notification under the matching CommonProperties key, so bound views
    /// refresh.
    /// </summary>
    [Serializable]
    public class KmodDefinition : NotifyObject, ISerializable
    {
        private int klasaUzytkowaniaKonstrukcji;
        private LoadClassEnum klasaTrwaniaObciazenia;
        private double kmodFactor;

        public KmodDefinition()
        {
        }

        /// <summary>
        /// A definition read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public KmodDefinition(SerializationInfo info, StreamingContext context)
        {
            klasaUzytkowaniaKonstrukcji = info.GetInt32(CommonProperties.KlasaUzytkowaniaKonstrukcji);
            klasaTrwaniaObciazenia = (LoadClassEnum)info.GetValue(CommonProperties.KlasaTrwaniaObciazenia, typeof(LoadClassEnum));
            kmodFactor = info.GetDouble(CommonProperties.KmodFactor);
        }

        public KmodDefinition(double kmodFactor, int klasaUzytkowaniaKonstrukcji, LoadClassEnum klasaTrwaniaObciazenia)
        {
            KmodFactor = kmodFactor;
            KlasaUzytkowaniaKonstrukcji = klasaUzytkowaniaKonstrukcji;
            KlasaTrwaniaObciazenia = klasaTrwaniaObciazenia;
        }

        /// <summary>
        /// Stored as a plain int rather than an enum. The same number is written to the report as
        /// text.
        /// </summary>
        public int KlasaUzytkowaniaKonstrukcji
        {
            get { return klasaUzytkowaniaKonstrukcji; }
            set
            {
                klasaUzytkowaniaKonstrukcji = value;
                NotifyPropertyChanged(CommonProperties.KlasaUzytkowaniaKonstrukcji);
            }
        }

        public LoadClassEnum KlasaTrwaniaObciazenia
        {
            get { return klasaTrwaniaObciazenia; }
            set
            {
                klasaTrwaniaObciazenia = value;
                NotifyPropertyChanged(CommonProperties.KlasaTrwaniaObciazenia);
            }
        }

        /// <summary>
        /// Each setter stores the value as given. Nothing here checks it or recomputes it from the
        /// two classes, so callers must keep it consistent with them.
        /// </summary>
        public double KmodFactor
        {
            get { return kmodFactor; }
            set
            {
                kmodFactor = value;
                NotifyPropertyChanged(CommonProperties.KmodFactor);
            }
        }

        /// <summary>
        /// Prepare Parameters Report
        /// </summary>
        public void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // The service class number goes into the report as is.
            parser[CommonProperties.KlasaUzytkowaniaKonstrukcji] = KlasaUzytkowaniaKonstrukcji.ToString();
            // LoadConverter turns the load duration class into the text shown under the Kh key.
            // The null parameter and culture arguments are passed straight through to the
            // converter.
            parser[CommonProperties.Kh] = new LoadConverter().Convert(KlasaTrwaniaObciazenia, typeof(string), null, null).ToString();
            // double.ToString uses the current culture, so the decimal separator in the report
            // follows the machine's settings.
            parser[CommonProperties.KmodFactor] = KmodFactor.ToString();
        }

        #region Overrides of NotifyObject

        /// <summary>
        /// Entry names come from CommonProperties. Renaming one of those constants changes the
        /// names in the stored data, and older saved data will no longer match.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(CommonProperties.KlasaUzytkowaniaKonstrukcji, KlasaUzytkowaniaKonstrukcji);
            info.AddValue(CommonProperties.KlasaTrwaniaObciazenia, KlasaTrwaniaObciazenia);
            info.AddValue(CommonProperties.KmodFactor, KmodFactor);
        }

        #endregion
    }
}
