/*
 * Presents a list of connector types as a single connector type: each numeric property reads from
 * the first entry and writes the same value to every entry, and resetting to defaults is passed on
 * to each entry. Change notifications from any wrapped entry are raised again as this object's
 * own. Report preparation adds width and height values for each entry after the base parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;
using BaseConnectionModule.BusinessObjects.Connectors;

namespace TrussConnectionModule.BusinessObjects.Connectors
{
    [Serializable]
    public class ConnectorTypeProxy : ConnectorType
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, so later changes to that list affect this
        /// object. Every getter reads index 0, so an empty list makes each getter throw.
        /// </summary>
        protected List<ConnectorType> typesCollection;
        public ConnectorTypeProxy(List<ConnectorType> types)
        {
            typesCollection = types;
            foreach (var connectorType in types)
            {
                // Forwards the original property name, so listeners on this object see the same
                // name the wrapped entry raised.
                connectorType.PropertyChanged += (e, v) => NotifyPropertyChanged(v.PropertyName);
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public ConnectorTypeProxy(SerializationInfo info, StreamingContext context)
        {
            NotifyPropertyChanged(nameof(ConnectorType));

        }

        public override double D
        {
            // Reports only the first entry. An entry changed directly, rather than through this
            // object, can then differ without this value showing it.
            get => typesCollection[0].D;
            set
            {
                foreach (var connectorType in typesCollection)
                {
                    connectorType.D = value;
                }
            }
        }
        public override double Fuk
        {
            get => typesCollection[0].Fuk;
            set
            {
                foreach (var connectorType in typesCollection)
                {
                    {
                        connectorType.Fuk = value;
                    }
                }
            }
        }

        public override double Lb
        {
            get => typesCollection[0].Lb;
            set
            {
                foreach (var connectorType in typesCollection)
                {
                    connectorType.Lb = value;
                }
            }
        }
        public override double Lbmin
        {
            get => typesCollection[0].Lbmin;
            set
            {
                foreach (var connectorType in typesCollection)
                {
                    connectorType.Lbmin = value;
                }
            }
        }

        public override double Yms
        {
            get => typesCollection[0].Yms;
            set
            {
                foreach (var connectorType in typesCollection)
                {
                    connectorType.Yms = value;
                }
            }
        }
        public override void SetDefaultValues()
        {
            foreach (var connectorType in typesCollection)
            {
                // Each entry applies its own defaults, so entries may not end up with equal
                // values.
                connectorType.SetDefaultValues();
            }
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            base.PrepareReportParameters(parser, paramer);
            // Numbering starts at 1, so two entries give the keys UnitGroup1LockWidth,
            // UnitGroup1LockHeight, UnitGroup2LockWidth and UnitGroup2LockHeight.
            int i = 1;
            foreach (var connectorType in typesCollection)
            {
                // Width comes from Ex and height from Ez, both shown in the same section unit.
                parser["UnitGroup" + i.ToString() + "LockWidth"] = UnitsHelper.GetDisplay(connectorType.Ex, S.ElementSectionUnit);
                parser["UnitGroup" + i.ToString() + "LockHeight"] = UnitsHelper.GetDisplay(connectorType.Ez, S.ElementSectionUnit);
                i++;
            }
        }
    }
}
