/*
 * Presents the force sets of several truss members as one InternalForces object. Getters read from
 * the first member in the list, and setters for shared settings (load class, service class, kmod
 * values) write the same value to every member. N1Forces and N2Forces are the first NVForces pair
 * of members 0 and 1, while N3Forces is the second pair, whose axial force is kept equal across
 * all members. A change raised by any member is re-raised by the proxy and then triggers that
 * axial resync, with a flag that stops the resync from feeding back into itself.
 */
using System;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Text;
using BaseConnectionModule.BusinessObjects;

namespace TrussConnectionModule.BusinessObjects.Forces
{
    [Serializable]
    public class ThreeTrussForcesProxy : InternalForces
    {
        /// <summary>
        /// Member force sets. Index 0 backs every getter and index 1 backs N2Forces, so the list
        /// needs at least two entries before N2Forces is read.
        /// </summary>
        protected List<InternalForces> forcesCollection;

        /// <summary>
        /// Filled once by the list constructor with the three pairs keyed by TrussProperties names.
        /// The deserialization constructor leaves it empty.
        /// </summary>
        protected Dictionary<string, ForcesPair> forcesDictionary;

        public Dictionary<string, ForcesPair> ForcesDictionary
        {
            get
            {
                return this.forcesDictionary;
            }
        }

        /// <summary>
        /// While false, nested change notices are ignored. SynchronizeForces writes NForce on
        /// members, and those writes could otherwise call back into the handler again.
        /// </summary>
        protected bool notify;

        /// <summary>
        /// Notices named "KmodUsed" are dropped. Any other name is forwarded before the resync
        /// runs, and the flag is cleared only for the length of the resync. If SynchronizeForces
        /// throws, the flag stays false and later notices are no longer forwarded.
        /// </summary>
        void nVForce_PropertyChanged(object o, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "KmodUsed")
            {
                if (this.notify)
                {
                    this.NotifyPropertyChanged(e.PropertyName);
                    this.notify = false;
                    SynchronizeForces();
                    this.notify = true;
                }
            }
        }

        /// <summary>
        /// Copies member 0's second-pair axial force into every member, member 0 included. Example:
        /// if member 0 holds -12.5 and member 2 holds 3, both hold -12.5 afterwards. Derived
        /// proxies can override this to sync differently.
        /// </summary>
        protected virtual void SynchronizeForces()
        {
            foreach (var item in forcesCollection)
                item.NVForces[1].NForce = forcesCollection[0].NVForces[1].NForce;
        }

        /// <summary>
        /// Only the base class data is written. The member list and the dictionary are not stored
        /// here.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Proxy over the forces of the members; each member's change notice is forwarded and the
        /// shared axial force is kept in step.
        /// </summary>
        public ThreeTrussForcesProxy(List<InternalForces> forces)
        {
            notify = true;
            // This must be set before the dictionary is filled, because the N1/N2/N3 getters read
            // from this list.
            forcesCollection = forces;
            forcesDictionary = new Dictionary<string, ForcesPair>();
            forcesDictionary.Add(TrussProperties.N1Forces, N1Forces);
            forcesDictionary.Add(TrussProperties.N2Forces, N2Forces);
            forcesDictionary.Add(TrussProperties.N3Forces, N3Forces);
            // Subscribing to every member means an edit made directly on any member still reaches
            // the proxy's listeners.
            foreach (var item in forcesCollection)
                item.PropertyChanged += nVForce_PropertyChanged;
        }

        public ThreeTrussForcesProxy(SerializationInfo info, StreamingContext context)
        {
            notify = true;

            forcesDictionary = new Dictionary<string, ForcesPair>();
        }

        public ForcesPair N1Forces
        {
            get
            {
                return this.forcesCollection[0].NVForces[0];
            }
            set
            {
                this.forcesCollection[0].NVForces[0] = value;
            }
        }

        public ForcesPair N2Forces
        {
            get
            {
                return this.forcesCollection[1].NVForces[0];
            }
            set
            {
                this.forcesCollection[1].NVForces[0] = value;
            }
        }

        /// <summary>
        /// The setter applies only value.NForce, copied into each member's second pair. Other
        /// fields of the given pair are not taken over.
        /// </summary>
        public virtual ForcesPair N3Forces
        {
            get
            {
                return this.forcesCollection[0].NVForces[1];
            }
            set
            {
                foreach (var item in forcesCollection)
                    item.NVForces[1].NForce = value.NForce;
            }
        }

        /// <summary>
        /// Base defaults run first. Then shear in every pair and both moments of every member are
        /// zeroed, and axial forces are left as they are.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            foreach (var item in forcesCollection)
            {
                foreach (ForcesPair element in item.NVForces)
                {
                    element.VzForce = 0;
                }

                item.Myad = 0;
                item.MyForce = 0;
            }

            this.MyForce = 0;
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // When this check is false, the method writes no report parameters at all.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(36))
                return;

            // Turns the load-duration class into its display string for the report.
            LoadConverter pktConverter = new LoadConverter();            
            
            SetForceName("N2Pos", N1Forces.NForce, parser);
            SetForceName("N1Pos", N2Forces.NForce, parser);
            SetForceName("N3Pos", N3Forces.NForce, parser);
           
            // Force values are formatted in the force unit, KmodFactor without a unit, and moments
            // below in the torque unit.
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1336)] = UnitsHelper.GetDisplay(N1Forces.NForce, S.ForceUnit);
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1352)] = UnitsHelper.GetDisplay(N2Forces.NForce, S.ForceUnit);
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1368)] = UnitsHelper.GetDisplay(N3Forces.NForce, S.ForceUnit);
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1384)] = UnitsHelper.GetDisplay(KmodFactor, S.NoUnit).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1404)] = this.KlasaUzytkowaniaKonstrukcji.ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1420)] = pktConverter.Convert(KlasaTrwaniaObciazenia, typeof(string), null, null).ToString();

            // Members are numbered from 1 in the parameter keys, so a three-member list produces
            // keys for 1, 2 and 3.
            int i = 1;
            foreach (InternalForces item in forcesCollection)
            {
                parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1436) + i.ToString() + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1454)] = UnitsHelper.GetDisplay(item.Myad, S.TorqueUnit).ToString();
                i++;
            }
        }

        /// <summary>
        /// Picks CommonStrings.NForceTypeRoz for values above zero and CommonStrings.NForceTypeSci
        /// for zero or below. For example, 0 and -4.2 both take the second string.
        /// </summary>
        protected void SetForceName(string parameterName, double value, IParserParameters parser)
        {
            if (value > 0)
            {
                parser[parameterName] = CommonStrings.NForceTypeRoz;
            }
            else
            {
                parser[parameterName] = CommonStrings.NForceTypeSci;
            }
        }

        /// <summary>
        /// Same pattern for each shared setting below: the value is read from member 0 and written
        /// to all members. With an empty list, the getter throws and the setter does nothing.
        /// </summary>
        public override LoadClassEnum KlasaTrwaniaObciazenia
        {
            get
            {
                return forcesCollection[0].KlasaTrwaniaObciazenia;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.KlasaTrwaniaObciazenia = value;
                }
            }
        }

        public override int KlasaUzytkowaniaKonstrukcji
        {
            get
            {
                return forcesCollection[0].KlasaUzytkowaniaKonstrukcji;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.KlasaUzytkowaniaKonstrukcji = value;
                }
            }
        }

        public override bool UserDefinedKmod
        {
            get
            {
                return forcesCollection[0].UserDefinedKmod;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.UserDefinedKmod = value;
                }
            }
        }

        /// <summary>
        /// Setting this on the proxy overwrites any differing kmod values the members held before.
        /// </summary>
        public override double KmodFactor
        {
            get
            {
                return forcesCollection[0].KmodFactor;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.KmodFactor = value;
                }
            }
        }

        public override double KmodFactor1
        {
            get
            {
                return forcesCollection[0].KmodFactor1;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.KmodFactor1 = value;
                }
            }
        }

        public override double KmodFactor2
        {
            get
            {
                return forcesCollection[0].KmodFactor2;
            }
            set
            {
                foreach (var item in forcesCollection)
                {
                    item.KmodFactor2 = value;
                }
            }
        }
    }
}
