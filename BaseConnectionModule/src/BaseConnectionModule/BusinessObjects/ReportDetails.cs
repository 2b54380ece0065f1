/*
 * Holds the author, office, project, recipient, date and connection name shown on a report. Each
 * setter passes its property name to NotifyPropertyChanged from the NotifyObject base.
 * ISerializable saves the six values under fixed string keys, and the special constructor reads
 * them back under the same keys. PrepareReportParameters copies the current values into a report
 * parser under those same names, with the date turned into text.
 */
using BIMCommonUtils.ReportingServices;
using DBUpdater;
using System;
using System.Runtime.Serialization;

namespace BaseConnectionModule.BusinessObjects
{
    [Serializable]
    public class ReportDetails : NotifyObject, ISerializable, IReportParameters
    {
        #region static - private - fields
        private string biuro;
        private string autor;
        private DateTime data;
        private string projekt;
        private string dla;
        private string connectionCustomName;
        #endregion

        #region static - public(open for extensions)- properties - indexator - constructors
        public ReportDetails()
        {
        }

        /// <summary>
        /// Details read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public ReportDetails(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones GetObjectData writes. SerializationInfo throws a
            // SerializationException when a key is missing, so a new key added here cannot be read
            // from files saved without it.
            autor = info.GetString("Autor");
            biuro = info.GetString("Biuro");
            projekt = info.GetString("Projekt");
            dla = info.GetString("Dla");
            data = info.GetDateTime("Data");
            connectionCustomName = info.GetString("ConnectionCustomName");
        }

        public string Biuro
        {
            get { return biuro; }
            set
            {
                biuro = value;
                // The name passed here must match the property name exactly, and it is passed on
                // every assignment, even when the value is the same.
                NotifyPropertyChanged("Biuro");
            }
        }
        public string Autor
        {
            get { return autor; }
            set
            {
                autor = value;
                NotifyPropertyChanged("Autor");
            }
        }
        public DateTime Data
        {
            get { return data; }
            set
            {
                data = value;
                NotifyPropertyChanged("Data");
            }
        }
        public string Projekt
        {
            get { return projekt; }
            set
            {
                projekt = value;
                NotifyPropertyChanged("Projekt");
            }
        }
        public string Dla
        {
            get { return dla; }
            set
            {
                dla = value;
                NotifyPropertyChanged("Dla");
            }
        }
        public string ConnectionCustomName
        {
            get { return connectionCustomName; }
            set
            {
                connectionCustomName = value;
                NotifyPropertyChanged("ConnectionCustomName");
            }
        }
        #endregion

        #region IReportParameters members
        /// <summary>
        /// Each parser entry is filled under the same name as its serialization key, and null
        /// strings are passed through unchanged.
        /// </summary>
        public void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            parser["Autor"] = Autor;
            parser["Biuro"] = Biuro;
            parser["Projekt"] = Projekt;
            // ToShortDateString uses the current culture, so the same date can give different
            // report text on differently configured machines.
            parser["Data"] = Data.ToShortDateString();
            parser["Dla"] = Dla;
            parser["ConnectionCustomName"] = ConnectionCustomName;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Renaming any of these keys also needs the matching change in the deserializing
            // constructor.
            info.AddValue("Autor", Autor);
            info.AddValue("Biuro", Biuro);
            info.AddValue("Projekt", Projekt);
            info.AddValue("Dla", Dla);
            info.AddValue("Data", Data);
            info.AddValue("ConnectionCustomName", ConnectionCustomName);
        }
        #endregion
    }
}
