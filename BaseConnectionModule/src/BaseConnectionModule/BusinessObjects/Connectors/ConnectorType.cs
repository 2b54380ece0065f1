/*
 * Describes a serializable connector: position offsets, a diameter, two lengths, a strength and a
 * partial factor, each stored through a setter that raises a property-change notification. The
 * locations collection drives Ex and Ez, because every change to it copies the collection's centre
 * into them. D, Fuk and Yms also raise OnValueChanged before storing a new value, for listeners
 * that need to know the input moved. The values round-trip through GetObjectData and the
 * serialization constructor under fixed keys, and PrepareReportParameters writes them out as
 * unit-formatted report strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using System.Windows;
using BIMCommonUtils;

using CommunicationComponents;


namespace BaseConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class ConnectorType : Connector, IVerifyAble
    {
        public delegate void ValueChanged(string valueName);

        /// <summary>
        /// Расположение .
        /// </summary>
        private ConnectorLocationsCollection locations;

        public ConnectorType()
        {
            locations = new ConnectorLocationsCollection();
            // The subscription makes Ex and Ez follow the centre of the locations whenever the
            // collection changes.
            locations.CollectionChanged += _locations_CollectionChanged;
        }

        /// <summary>
        /// The keys must match those written in GetObjectData: Ez comes from "Exz", Lbmin from "Lg"
        /// and D from "Exd". Fields are assigned directly, so no notifications or OnValueChanged
        /// events fire while loading.
        /// </summary>
        public ConnectorType(SerializationInfo info, StreamingContext context)
        {
            locations = (ConnectorLocationsCollection)info.GetValue("Locations", typeof(ConnectorLocationsCollection));
            ex = info.GetDouble("Ex");
            ez = info.GetDouble("Exz");
            lb = info.GetDouble("Lb");
            lbmin = info.GetDouble("Lg");
            d = info.GetDouble("Exd");
            yms = info.GetDouble("Yms");
            fuk = info.GetDouble("Fuk");
            // The default constructor does not run on this path, so the handler is attached here.
            // The null check covers a null stored under "Locations".
            if (locations != null)
                locations.CollectionChanged += _locations_CollectionChanged;
        }

        public ConnectorLocationsCollection Locations
        {
            get { return locations; }
            // Replacing the collection does not recompute Ex and Ez. Only a later
            // CollectionChanged on the collection updates them.
            set
            {
                locations = value;
                NotifyPropertyChanged("Locations");
            }
        }

        private double ex;

        public double Ex
        {
            get { return ex; }
            set
            {
                ex = value;
                NotifyPropertyChanged("Ex");
            }
        }

        private double ez;

        public double Ez
        {
            get { return ez; }
            set
            {
                ez = value;
                NotifyPropertyChanged("Ez");
            }
        }

        private double d;

        public virtual double D
        {
            get { return d; }
            set
            {
                // The event fires before the field changes, so a handler that reads D still sees
                // the old value. A new value that ComplexEq treats as equal to the current one
                // raises no OnValueChanged, but the property-change notification below still
                // fires.
                if (!ValueConversionUtils.ComplexEq(d, value))
                {
                    NotifyOnValueChanged("D");
                }
                d = value;
                NotifyPropertyChanged("D");
            }
        }

        private double lb;
        public virtual double Lb
        {
            get { return lb; }
            set
            {
                lb = value;
                NotifyPropertyChanged("Lb");
            }
        }

        private double lbmin;
        public virtual double Lbmin
        {
            get { return lbmin; }
            set
            {
                lbmin = value;
                NotifyPropertyChanged("Lbmin");
            }
        }


        private double fuk;
        public virtual double Fuk
        {
            get { return fuk; }
            set
            {
                if (!ValueConversionUtils.ComplexEq(fuk, value))
                {
                    NotifyOnValueChanged("Fuk");
                }
                fuk = value;
                NotifyPropertyChanged("Fuk");
            }
        }

        private double yms;
        public virtual double Yms
        {
            get { return yms; }
            set
            {
                if (!ValueConversionUtils.ComplexEq(yms, value))
                {
                    NotifyOnValueChanged("Yms");
                }
                yms = value;
                NotifyPropertyChanged("Yms");
            }
        }

        /// <summary>
        /// The partial factor of the connection starts at 1.3 (EC5 table 2.3, connections).
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Going through the setter means OnValueChanged("Yms") fires when the previous value
            // differs from 1.3.
            Yms = 1.3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void _locations_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)

        {
            NotifyPropertyChanged("Locations");
            if (locations != null)
            {
                // The centre's X goes to Ex and its Y goes to Ez. The exact comparisons skip the
                // setters, and their notifications, when nothing changed.
                Point centre = locations.CentreAllLocation();
                if (Ex != centre.X)
                {
                    Ex = centre.X;
                }

                if (Ez != centre.Y)
                {
                    Ez = centre.Y;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // The report keys mirror the serialization keys, except that Lbmin is published as
            // "Lgmin". The offsets use section units, D and the lengths use connector-dimension
            // units, Fuk uses stress units, and Yms is unitless.
            parser["Ex"] = Ex.GetDisplay(S.ElementSectionUnit).ToString();
            parser["Exz"] = Ez.GetDisplay(S.ElementSectionUnit).ToString();
            parser["Exd"] = D.GetDisplay(S.ConnectorDimensionUnit).ToString();
            parser["Lgmin"] = Lbmin.GetDisplay(S.ConnectorDimensionUnit).ToString();
            parser["Lb"] = Lb.GetDisplay(S.ConnectorDimensionUnit).ToString();
            parser["Fuk"] = Fuk.GetDisplay(S.StressUnit).ToString();
            parser["Yms"] = Yms.GetDisplay(S.NoUnit).ToString();
        }

        #region Сериализация

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Locations is stored through Utils.Serialize, and the scalar values are stored with
            // plain AddValue calls.
            Utils.Serialize(info, context, "Locations", Locations);
            info.AddValue("Ex", Ex);
            info.AddValue("Exz", Ez);
            info.AddValue("Lb", Lb);
            info.AddValue("Lg", Lbmin);
            info.AddValue("Exd", D);
            info.AddValue("Yms", Yms);
            info.AddValue("Fuk", Fuk);
        }

        #endregion

        #region Валидация

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid()
        {
            bool valid = false;
            // Valid means Lb is at least Lbmin. For example, Lb 60 with Lbmin 60 is valid, while
            // 50 with 60 is not. Because the test is the negation of <, a NaN in either value also
            // counts as valid.
            if (!(Lb < Lbmin))
            {
                valid = true;
            }

            return valid;
        }

        #endregion

        #region ValueEvents

        /// <summary>
        /// The event is kept out of serialization, so subscribers are not stored with the object,
        /// and the event is null again after loading.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event ValueChanged OnValueChanged;

        /// <summary>
        /// Removes every subscribed handler whose method name equals methodName, whatever type
        /// declares that method. The loop walks the snapshot from GetInvocationList, so removing
        /// handlers during the loop is fine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveEvents(string methodName)
        {
            if (OnValueChanged != null)
            {
                Delegate[] delegates = OnValueChanged.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate _delegate = delegates[i];
                    if (_delegate.Method.Name == methodName)
                    {
                        OnValueChanged -= (ValueChanged) _delegate;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyOnValueChanged(string info)
        {
            // With no subscribers the call does nothing.
            if (OnValueChanged != null)
            {
                OnValueChanged(info);
            }
        }

        #endregion
    }
}
