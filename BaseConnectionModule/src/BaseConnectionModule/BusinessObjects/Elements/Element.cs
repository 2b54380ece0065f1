/*
 * Holds one element's section values (B, H, L, Rok), material name and KlasaDrewna, keyed by an
 * element index. Property setters raise a value-changed event only when the value really changes,
 * and they always raise a property-changed notification. The same field values are written by
 * GetObjectData and read back by the serialization constructor. PrepareReportParameters turns them
 * into unit-converted report entries.
 */
namespace BaseConnectionModule.BusinessObjects.Elements
{
    using BaseConnectionModule.Resources;
    using BIMCommonUtils;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.ReportingServices;
    using System;
    using System.Collections;
    using System.Runtime.Serialization;

    [Serializable]
    public class Element : NotifyObject, IElement, ISerializable
    {
        // My fields
        protected Settings settings;

        public Element()
        {
            settings = new Settings();
        }

        /// <summary>
        /// Only this constructor sets the index. With the parameterless one it stays null, so
        /// ToString and the report keys get an empty index.
        /// </summary>
        public Element(string elementIndex)
        {
            _elementIndex = elementIndex;
            settings = new Settings();
        }

        /// <summary>
        /// An element read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public Element(SerializationInfo info, StreamingContext context)
        {
            settings = new Settings();
            materialName = info.GetString("materialName");
            b = info.GetDouble("b");
            h = info.GetDouble("h");
            l = info.GetInt32("l");
            rok = info.GetDouble("rok");
            _elementIndex = info.GetString("Index");
            klasa_drewna = info.GetString("Gatunek");
        }

        #region Properties

        public string ElementIndex
        {
            get { return _elementIndex; }
        }
        protected string _elementIndex;

        /// <summary>
        /// The fields are set directly, so no change events or notifications fire for these
        /// defaults. The base defaults are applied first.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            l = 1;
            rok = 3;
        }

        public virtual double B
        {
            get { return b; }
            // NotifyOnValueChanged runs before the field is assigned, so its handlers still read
            // the old B. NotifyPropertyChanged runs afterwards, even when the value is equal.
            set
            {
                if (!ValueConversionUtils.ComplexEq(b, value))
                {
                    NotifyOnValueChanged("B");
                }
                b = value;
                NotifyPropertyChanged("B");
            }
        }
        private double b;

        public virtual double H
        {
            get { return h; }
            set
            {
                if (!ValueConversionUtils.ComplexEq(h, value))
                {
                    NotifyOnValueChanged("H");
                }
                h = value;
                NotifyPropertyChanged("H");
            }
        }
        private double h;

        public virtual int L
        {
            get { return l; }
            // L is an int, but it uses the same compare-then-notify order as B.
            set
            {
                if (!ValueConversionUtils.ComplexEq(l, value))
                {
                    NotifyOnValueChanged("L");
                }
                l = value;
                NotifyPropertyChanged("L");
            }
        }
        private int l;

        public virtual double Rok
        {
            get { return rok; }
            set
            {
                if (!ValueConversionUtils.ComplexEq(rok, value))
                {
                    NotifyOnValueChanged("Rok");
                }
                rok = value;
                NotifyPropertyChanged("Rok");
            }
        }
        private double rok;

        public virtual string MaterialName
        {
            get { return materialName; }
            // Unlike B, H, L and Rok, this setter has no equality check and never raises the
            // value-changed event.
            set
            {
                materialName = value;
                NotifyPropertyChanged("MaterialName");
            }
        }
        private string materialName;

        public string KlasaDrewna
        {
            get { return klasa_drewna; }
            // This setter raises no notification at all. The value is stored under the key
            // "Gatunek".
            set { klasa_drewna = value; }
        }
        private string klasa_drewna;

        /// <summary>
        /// Each key is paramer + index + "___" + a label. For example, paramer "E" and index "1"
        /// give "E1___" followed by Strings.Width. B and H are converted with S.ElementSectionUnit,
        /// Rok with S.WoodDensityUnit, and L is written as a plain integer.
        /// </summary>
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            parser[paramer + _elementIndex + "___" + Strings.Width] = UnitsHelper.GetDisplay(B, S.ElementSectionUnit).ToString();
            parser[paramer + _elementIndex + "___" + Strings.Height] = UnitsHelper.GetDisplay(H, S.ElementSectionUnit).ToString();
            parser[paramer + _elementIndex + "___" + Strings.Length] = L.ToString();
            parser[paramer + _elementIndex + "___" + Strings.YoC] = UnitsHelper.GetDisplay(Rok, S.WoodDensityUnit).ToString();
            parser[paramer + _elementIndex + "___" + Strings.WoodQualityClass] = MaterialName;
        }

        #endregion

        #region ToString override

        public override string ToString()
        {
            return string.Format(CommonStrings.Element, _elementIndex);
        }

        #endregion

        #region ISerializable Members

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("materialName", MaterialName);
            info.AddValue("b", B);
            info.AddValue("h", H);
            info.AddValue("l", L);
            info.AddValue("rok", Rok);
            info.AddValue("Index", _elementIndex);
            info.AddValue("Gatunek", KlasaDrewna);
        }

        #endregion

        #region Events

        private event ValueChanged m_OnValueChanged;

        /// <summary>
        /// Each added handler is also recorded in Events so it can be detached later. Removing any
        /// handler calls RemoveAllEvents, which detaches every subscribed handler.
        /// </summary>
        protected event ValueChanged OnValueChanged
        {
            add 
            {
                m_OnValueChanged += value;
                Events.Add(value);
            }
            remove
            {
                RemoveAllEvents();
            }

        }

        /// <summary>
        /// A handler added twice appears twice in Events, so the loop subtracts it twice. Events is
        /// then cleared so the list matches the now-empty delegate.
        /// </summary>
        public void RemoveAllEvents()
        {
            foreach (ValueChanged e in Events)
            {
                m_OnValueChanged -= e;
            }
            Events.Clear();
        }

        private ArrayList Events = new ArrayList();
        #endregion

        #region Event handling

        protected delegate void ValueChanged(string valueName);

        /// <summary>
        /// This does nothing when no handler is attached.
        /// </summary>
        public void NotifyOnValueChanged(string info)
        {
            if (m_OnValueChanged != null)
                m_OnValueChanged(info);
        }

        #endregion
    }
}
