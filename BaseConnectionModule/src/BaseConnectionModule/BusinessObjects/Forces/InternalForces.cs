/*
 * Holds the force data and the kmod factors for a timber plate: a collection of force pairs, the
 * values MyForce and Myad, the classes KlasaUzytkowaniaKonstrukcji and KlasaTrwaniaObciazenia, and
 * three kmod values. A static table, built once, maps material, plate type, class and load
 * duration to a kmod. FilterKValues narrows that table to one material and plate type, and the
 * UpdateKmodFactors overloads copy the matching values into KmodFactor1 (plate) and KmodFactor2
 * (Wood). While UserDefinedKmod is false, every change of either factor recomputes KmodFactor as
 * the square root of their product. Class and flag changes are announced through
 * OnKmodElementChanged, and pair changes are forwarded as property notifications. The whole state
 * goes through ISerializable and into report parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using BaseConnectionModule.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Forces
{
    /// <summary>
    /// Marked Serializable and implementing ISerializable, so runtime serialization builds
    /// instances through the (SerializationInfo, StreamingContext) constructor and writes them
    /// through GetObjectData instead of field by field. Any field that has to persist must be added
    /// to both. NotifyObject supplies NotifyPropertyChanged and the SetDefaultValues that this
    /// class overrides.
    /// </summary>
    [Serializable]
    public class InternalForces : NotifyObject, ISerializable
    {
        /// <summary>
        /// Signature of OnKmodElementChanged. The handler receives KlasaUzytkowaniaKonstrukcji and
        /// KlasaTrwaniaObciazenia as they stand right after the change, read back through the
        /// properties.
        /// </summary>
        public delegate void KmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia);

        /// <summary>
        /// Przypisuje wszystkim wasnociom wartoci pocztkowe lub zeruje wyliczane wasnoci
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base reset runs first, and the assignments below run after it, so they take
            // effect over anything it sets.
            base.SetDefaultValues();
            // Written to the field, so no MyForce notification is raised here. The same holds for
            // _kmodFactor and _klasaTrwaniaObciazenia below.
            _myForce = 3000;
            // Each pair resets itself. No pair is added or removed, so the collection keeps its
            // count.
            foreach(ForcesPair pair in NVForces)
            {
                pair.SetDefaultValues();
            }
            // Set through the property, so OnKmodElementChanged already fires here, while the
            // class and load duration still hold their values from before the reset. Clearing the
            // flag also lets later KmodFactor1 and KmodFactor2 assignments recompute KmodFactor.
            UserDefinedKmod = false;
            // 0.8 is the table value for Wood, class 2, SREDNIOTRWALE, which are the defaults set
            // next, and sqrt(0.8 * 0.8) = 0.8. KmodFactor therefore equals what
            // UpdateKmodFactors() would give for them. KmodFactor1 and KmodFactor2 are not reset
            // here.
            _kmodFactor = 0.8;
            // Assigned to the field before the class setter runs, so the event raised by the next
            // line already carries SREDNIOTRWALE.
            _klasaTrwaniaObciazenia = LoadClassEnum.SREDNIOTRWALE;
            // Kept last. The setter raises OnKmodElementChanged(2, SREDNIOTRWALE) with both
            // defaults in place. Placed above the load-duration line, it would pass the old load
            // duration.
            KlasaUzytkowaniaKonstrukcji = 2;
        }

        /// <summary>
        /// Raised by the setters of KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciazenia and
        /// UserDefinedKmod, after their own property notification, and only when a handler is
        /// attached. No member of this class recomputes the kmod factors on these changes; that is
        /// left to handlers or to explicit calls of the UpdateKmodFactors overloads.
        /// </summary>
        public event KmodElementChanged OnKmodElementChanged;

        public InternalForces()
        {
            // _kmodDefinitions is static. The first instance builds the table, and every later one
            // skips the build here and shares it.
            if (_kmodDefinitions == null)
                _kmodDefinitions = CreateKmodDefinitions();
            // A new collection is created for every instance.
            _nvforces = new ForcesPairCollection();
            // Hooked right after creation, so every pair added from now on reports through
            // OnForcesPairChanged. Pairs that are already inside the collection at this point are
            // not hooked by this call.
            WatchForcesPairs();
        }

        /// <summary>
        /// Every added pair reports its changes through OnForcesPairChanged.
        /// </summary>
        private void WatchForcesPairs()
        {
            // Only additions are handled. Handlers are attached to the pairs in e.NewItems and are
            // not detached on removal.
            _nvforces.CollectionChanged += (sender, e) =>
            {
                // NewItems is null for removals and resets, so these notifications attach nothing.
                if (e.NewItems != null)
                    foreach (ForcesPair pair in e.NewItems)
                        pair.OnItemChanged += OnForcesPairChanged;
            };
        }

        /// <summary>
        /// Forces read from a file, under the keys that GetObjectData writes. The pairs read are
        /// watched once the whole stream is read (OnDeserialized), as added pairs are.
        /// </summary>
        public InternalForces(SerializationInfo info, StreamingContext context)
        {
            // The parameterless constructor does not run during deserialization, so the shared
            // table is built here in the same lazy way.
            if (_kmodDefinitions == null)
                _kmodDefinitions = CreateKmodDefinitions();
            // The stored collection takes the place of a new one. WatchForcesPairs then covers
            // pairs added to it after loading.
            _nvforces = (ForcesPairCollection)info.GetValue(HiddenKey(27800), typeof(ForcesPairCollection));
            WatchForcesPairs();
            // Fields are assigned directly, so loading raises no notifications, no
            // OnKmodElementChanged and no ComputeKmodFactor. KmodFactor keeps its stored value
            // even where it differs from sqrt(KmodFactor1 * KmodFactor2), as a user-entered value
            // may.
            _myForce = info.GetDouble(HiddenKey(27820));
            _klasaUzytkowaniaKonstrukcji = info.GetInt32(HiddenKey(27838));
            _klasaTrwaniaObciazenia = (LoadClassEnum)info.GetValue(HiddenKey(27896), typeof(LoadClassEnum));
            // The three kmod values are read under the same keys that GetObjectData writes them
            // with. A NaN that was saved after an unmatched lookup reads back as NaN.
            _kmodFactor = info.GetDouble(HiddenKey(27944));
            _kmodFactor1 = info.GetDouble(HiddenKey(27968));
            _kmodFactor2 = info.GetDouble(HiddenKey(27994));
            _userDefinedKmod = info.GetBoolean(HiddenKey(28020));
            // Each Get call throws SerializationException when its key is absent. Data lacking any
            // of these nine keys cannot be loaded by this constructor.
            _myad = info.GetDouble(HiddenKey(28054));
        }

        /// <summary>
        /// Runs once the whole object graph is deserialized, when _nvforces is filled. Each stored
        /// pair gets the same handler that WatchForcesPairs attaches to added pairs.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (ForcesPair pair in _nvforces)
                pair.OnItemChanged += OnForcesPairChanged;
        }

        /// <summary>
        /// Backing store for NVForces, also reachable directly. WatchForcesPairs and OnDeserialized
        /// hook the collection that is in place when they run.
        /// </summary>
        public ForcesPairCollection _nvforces;
        /// <summary>
        /// Enumerated by SetDefaultValues, PrepareReportParameters and OnDeserialized, and written
        /// by GetObjectData. The setter raises no notification.
        /// </summary>
        public ForcesPairCollection NVForces
        {
            get { return _nvforces; }
            set
            {                
                _nvforces = value;
            }
        }



        /// <summary>
        /// Marked Obsolete. Reads and writes go to the first pair, _nvforces[0], so the collection
        /// needs at least one pair. The setter raises NForce itself, the same name that
        /// OnForcesPairChanged uses for index 0.
        /// </summary>
        [Obsolete]
        public double NForce
        {
            get { return _nvforces[0].NForce; }
            set
            {
                _nvforces[0].NForce = value;
                NotifyPropertyChanged("NForce");
            }
        }

        
        /// <summary>
        /// Marked Obsolete. Works like NForce, giving access to VzForce of the first pair.
        /// </summary>
        [Obsolete]
        public double VzForce
        {
            get { return _nvforces[0].VzForce; }
            set
            {
                _nvforces[0].VzForce = value;
                NotifyPropertyChanged("VzForce");
            }
        }
        
        
        /// <summary>
        /// Myad is stored, serialized and reported. This class does no computation with it.
        /// </summary>
        private double _myad;
        public double Myad
        {
            get { return _myad; }
            set
            {
                _myad = value;
                NotifyPropertyChanged("Myad");
            }
        }


        /// <summary>
        /// Set to 3000 by SetDefaultValues and shown in reports through UnitsHelper.GetDisplay. No
        /// other member here reads it.
        /// </summary>
        private double _myForce;
        public double MyForce
        {
            get { return _myForce; }
            set
            {
                _myForce = value;
                NotifyPropertyChanged("MyForce");
            }
        }

        private int _klasaUzytkowaniaKonstrukcji;
        /// <summary>
        /// The table holds classes 1 to 3, but the setter accepts any int. For a class with no
        /// rows, UpdateKmodFactors() leaves the factors unchanged and the two-argument overload
        /// leaves both at NaN.
        /// </summary>
        public virtual int KlasaUzytkowaniaKonstrukcji
        {
            get { return _klasaUzytkowaniaKonstrukcji; }
            set
            {
                _klasaUzytkowaniaKonstrukcji = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27186));
                // The event follows the notification and fires even when the value is unchanged,
                // because the setter does not compare the old and new values.
                if (OnKmodElementChanged != null)
                {
                    OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciazenia);
                }
            }
        }

        private LoadClassEnum _klasaTrwaniaObciazenia;
        /// <summary>
        /// Each table group has one row for each of STALE, DLUGOTRWALE, SREDNIOTRWALE, KROTKOTRWALE
        /// and CHWILOWE.
        /// </summary>
        public virtual LoadClassEnum KlasaTrwaniaObciazenia
        {
            get { return _klasaTrwaniaObciazenia; }
            set
            {
                _klasaTrwaniaObciazenia = value;
                // Like the class setter, it notifies and then raises OnKmodElementChanged with
                // both current values, without checking for an unchanged value.
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27244));
                if (OnKmodElementChanged != null)
                {
                    OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciazenia);
                }
            }
        }

        

        private double _kmodFactor1;
        /// <summary>
        /// Plate kmod, filled by the UpdateKmodFactors overloads. The two-argument overload leaves
        /// it at NaN when no plate row matches.
        /// </summary>
        public virtual double KmodFactor1
        {
            get { return _kmodFactor1; }
            set
            {
                _kmodFactor1 = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27292));
                // While UserDefinedKmod is false, every assignment recomputes KmodFactor from both
                // factors. While it is true, KmodFactor stays as it was last set.
                if (!UserDefinedKmod)
                {
                    ComputeKmodFactor();
                }
            }
        }

        private double _kmodFactor2;
        /// <summary>
        /// Wood kmod. Both overloads take it from the Wood rows of the full table for the current
        /// classes, whatever material is filtered.
        /// </summary>
        public virtual double KmodFactor2
        {
            get { return _kmodFactor2; }
            set
            {
                _kmodFactor2 = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27318));
                // When both factors are assigned one after the other, KmodFactor is computed
                // twice. The first computation uses the old partner value; only the second result
                // stays.
                if (!UserDefinedKmod)
                {
                    ComputeKmodFactor();
                }
            }
        }        
               
       
        private double _kmodFactor;
        /// <summary>
        /// The combined factor that is reported and serialized. Its setter ignores UserDefinedKmod
        /// and raises no OnKmodElementChanged. While the flag is false, ComputeKmodFactor
        /// overwrites a typed-in value at the next factor change.
        /// </summary>
        public virtual double KmodFactor
        {
            get { return _kmodFactor; }
            set
            {
                _kmodFactor = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27344));                
            }
        }    

        private bool _userDefinedKmod;
        /// <summary>
        /// When true, the KmodFactor1 and KmodFactor2 setters skip the recompute. Setting it back
        /// to false does not recompute anything by itself; KmodFactor changes only at the next
        /// factor assignment.
        /// </summary>
        public virtual bool UserDefinedKmod
        {
            get { return _userDefinedKmod; }
            set
            {
                _userDefinedKmod = value;
                NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27368));
                // The event fires for this flag too, with the classes unchanged.
                if (OnKmodElementChanged != null)
                {
                    OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji,KlasaTrwaniaObciazenia);
                }
            }
        }

        /// <summary>
        /// Forwards a pair change as a notification on this object. Index 0 keeps the bare name,
        /// matching the NForce and VzForce properties. Any other index is appended: NForce with
        /// index 2 becomes NForce2. The index is taken as the pair passes it, not looked up in the
        /// collection.
        /// </summary>
        private void OnForcesPairChanged(ForcesPair pair, string propertyName, int index)
        {
            if (index != 0)
            {
                NotifyPropertyChanged(propertyName + index);
            }
            else
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Static table shared by all instances and built on first construction. After the build,
        /// this class only reads it.
        /// </summary>
        private static List<PlateKmodDefinition> _kmodDefinitions;
        /// <summary>
        /// A deferred query over a copy of the table, set by FilterKValues and null until then.
        /// FilterKValues must run before either Available property or UpdateKmodFactors(material,
        /// type) is used.
        /// </summary>
        private IEnumerable<PlateKmodDefinition> _filteredKmodDefinitions;

        /// <summary>
        /// Builds the table as 37 groups of five rows. Each row gives material, plate type, class,
        /// load duration and kmod, and within a group the kmod rises from STALE to CHWILOWE. Row
        /// order matters, because the lookups take First() and the class fallback in
        /// AvailableKlasaUzytkowaniaKonstrukcji takes Last().
        /// </summary>
        private List<PlateKmodDefinition> CreateKmodDefinitions()
        {
            List<PlateKmodDefinition> retVal = new List<PlateKmodDefinition>();

            //drewno
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.STALE, 0.6d));
            // Wood rows exist only for EN_14374, one per class and load duration, so each Wood
            // lookup meets exactly one row. Classes 1 and 2 share values, and class 3 is lower for
            // every load duration.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.CHWILOWE, 1.1d));
            
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.CHWILOWE, 1.1d));
            
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.STALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.DLUGOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.CHWILOWE, 0.9d));

            //LVL

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.STALE, 0.6d));
            // The LVL rows for EN_14374 and EN_14279 carry identical values. The lookups ignore
            // plate type for LVL, so they give the same kmod whichever row First() returns.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 1, LoadClassEnum.CHWILOWE, 1.1d));

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 2, LoadClassEnum.CHWILOWE, 1.1d));

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.STALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.DLUGOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374, 3, LoadClassEnum.CHWILOWE, 0.9d));

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 1, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 1, LoadClassEnum.CHWILOWE, 1.1d));

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 2, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 2, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 2, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 2, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 2, LoadClassEnum.CHWILOWE, 1.1d));

            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 3, LoadClassEnum.STALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 3, LoadClassEnum.DLUGOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 3, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 3, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14279, 3, LoadClassEnum.CHWILOWE, 0.9d));


            //PYTA WIELOWARSTWOWA P1
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1, 1, LoadClassEnum.STALE, 0.6d));
            // Plywood has P1 for class 1, P2 for classes 1 and 2, and P3 for classes 1 to 3,
            // always with the Wood values for the same class and load duration. The type is not
            // filtered for plywood, so the class list holds 1 to 3 whatever type is passed.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA WIELOWARSTWOWA P2
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 1, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 1, LoadClassEnum.CHWILOWE, 1.1d));

            //PYTA WIELOWARSTWOWA P3
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 1, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 1, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 1, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 1, LoadClassEnum.CHWILOWE, 1.1d));

            //PYTA WIELOWARSTWOWA P2
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 2, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 2, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 2, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 2, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2, 2, LoadClassEnum.CHWILOWE, 1.1d));

            //PYTA WIELOWARSTWOWA P3
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 2, LoadClassEnum.STALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 2, LoadClassEnum.DLUGOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 2, LoadClassEnum.SREDNIOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 2, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 2, LoadClassEnum.CHWILOWE, 1.1d));

            //PYTA WIELOWARSTWOWA P3
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 3, LoadClassEnum.STALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 3, LoadClassEnum.DLUGOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 3, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 3, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3, 3, LoadClassEnum.CHWILOWE, 0.9d));

            //PYTA KATOWANIOWA - OSB - OSB_2
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2, 1, LoadClassEnum.STALE, 0.3d));
            // OSB_2 values lie below those of OSB_3 and OSB_4 for every load duration except
            // CHWILOWE, and OSB_2 has no class-2 rows. FilterKValues and UpdateKmodFactors match
            // the type for OSB, so these differences reach KmodFactor1.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA KATOWANIOWA - OSB - OSB_3
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 1, LoadClassEnum.STALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 1, LoadClassEnum.DLUGOTRWALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 1, LoadClassEnum.SREDNIOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA KATOWANIOWA - OSB - OSB_4
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 1, LoadClassEnum.STALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 1, LoadClassEnum.DLUGOTRWALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 1, LoadClassEnum.SREDNIOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 1, LoadClassEnum.CHWILOWE, 1.1d));

            //PYTA KATOWANIOWA - OSB - OSB_3
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 2, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 2, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 2, LoadClassEnum.SREDNIOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 2, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3, 2, LoadClassEnum.CHWILOWE, 0.9d));
            //PYTA KATOWANIOWA - OSB - OSB_4
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 2, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 2, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 2, LoadClassEnum.SREDNIOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 2, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4, 2, LoadClassEnum.CHWILOWE, 0.9d));

            //PTYA WRSTWOWA - PILNIKOWA - P4
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4, 1, LoadClassEnum.STALE, 0.3d));
            // Particleboard also differs by type. At class 1, P4 and P5 carry the OSB_2 values and
            // P6 and P7 the OSB_3 values. Only P7 and P5 have class-2 rows, with P5 the lower. The
            // type is matched for this material too.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WRSTWOWA - PILNIKOWA - P5
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 1, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WRSTWOWA - PILNIKOWA - P6
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6, 1, LoadClassEnum.STALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6, 1, LoadClassEnum.DLUGOTRWALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6, 1, LoadClassEnum.SREDNIOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WRSTWOWA - PILNIKOWA - P7
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 1, LoadClassEnum.STALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 1, LoadClassEnum.DLUGOTRWALE, 0.5d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 1, LoadClassEnum.SREDNIOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 1, LoadClassEnum.KROTKOTRWALE, 0.9d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WRSTWOWA - PILNIKOWA - P7
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 2, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 2, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 2, LoadClassEnum.SREDNIOTRWALE, 0.55d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 2, LoadClassEnum.KROTKOTRWALE, 0.7d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7, 2, LoadClassEnum.CHWILOWE, 0.9d));
            //PTYA WRSTWOWA - PILNIKOWA - P5
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 2, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 2, LoadClassEnum.DLUGOTRWALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 2, LoadClassEnum.SREDNIOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 2, LoadClassEnum.KROTKOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5, 2, LoadClassEnum.CHWILOWE, 0.8d));

            //PTYA WIORONIOWA - HB - HBLA
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.STALE, 0.3d));
            // Within each class, all HB types share their values, so the untyped lookup does not
            // depend on which row comes first. HB_LA has class-1 rows only, yet the HB class list
            // still includes 2 through the HB_HLA rows.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WIORONIOWA - HB - HBHLA 1
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WIORONIOWA - HB - HBHLA 2
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.STALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.DLUGOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.65d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.KROTKOTRWALE, 0.85d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.CHWILOWE, 1.1d));

            //PTYA WIORONIOWA - HB - HBHLA 1
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.DLUGOTRWALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.SREDNIOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.KROTKOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.CHWILOWE, 0.8d));
            //PTYA WIORONIOWA - HB - HBHLA 2
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.DLUGOTRWALE, 0.3d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.SREDNIOTRWALE, 0.45d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.KROTKOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.CHWILOWE, 0.8d));

            //PYTA MINERALNO - WIOROA
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.STALE, 0.2d));
            // MBH and MDF rows exist for class 1 only. With either material the class list holds
            // just 1, and reading AvailableKlasaUzytkowaniaKonstrukcji moves a current class of 2
            // or 3 to 1.
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA MINERALNO - WIOROA
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA MINERALNO - WIOROA HLS
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PYTA MINERALNO - WIOROA HLS
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WIRCOW - MDF_LA
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.CHWILOWE, 1.1d));
            //PTYA WIRCOW - MDF_HLS
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.STALE, 0.2d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.DLUGOTRWALE, 0.4d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.SREDNIOTRWALE, 0.6d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.KROTKOTRWALE, 0.8d));
            retVal.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.CHWILOWE, 1.1d));
            return retVal;
        }


        /// <summary>
        /// The distinct load durations among the filtered rows. The query is rebuilt on each read,
        /// so it follows the latest FilterKValues call. The setter ignores the value it receives.
        /// </summary>
        public IEnumerable<LoadClassEnum> AvailableKlasaTrwaniaObciazenia
        {
            get
            {
                IEnumerable<PlateKmodDefinition> query = _filteredKmodDefinitions;
                IEnumerable<LoadClassEnum> result = query.Select(def => def.KlasaTrwaniaObciazenia);
                
                return result.Distinct();
            }
            set { }
        }

        public IEnumerable<int> AvailableKlasaUzytkowaniaKonstrukcji
        {
            get
            {
                IEnumerable<PlateKmodDefinition> query = _filteredKmodDefinitions;
                IEnumerable<int> result = query.Select(def => def.KlasaUzytkowaniaKonstrukcji);
                // Reading this property can change state. When the current class is not among the
                // filtered rows, it is set to the class of the last filtered row, and the setter
                // raises a notification and OnKmodElementChanged. Given the table's order, that is
                // the highest remaining class: Wood with maxClass 2 moves class 3 to 2. If the
                // filter left no rows, Last() throws InvalidOperationException.
                if (!result.Contains(KlasaUzytkowaniaKonstrukcji))
                {
                    KlasaUzytkowaniaKonstrukcji = result.Last();
                }
                return result.Distinct();
            }
        }

        /// <summary>
        /// Keeps the rows of one material whose class does not exceed maxClass, announces the
        /// change and recomputes both factors. The plate type joins the filter only for OSB and
        /// particleboard. Example: OSB with maxClass 2 and OSB_3 keeps the ten OSB_3 rows of
        /// classes 1 and 2, so the class list is 1 and 2.
        /// </summary>
        public void FilterKValues(TimberMaterialEnum materialCategory, long maxClass, TimberPlatesTypesEnum type)
        {
            if (materialCategory == TimberMaterialEnum.OSB || materialCategory == TimberMaterialEnum.particleboard)
            {
                // ToArray copies the table, but Where stays deferred, so the filter runs again at
                // each enumeration, over this copy and with the captured arguments.
                _filteredKmodDefinitions = _kmodDefinitions.ToArray().Where(def => def.Material == materialCategory && def.Typ == type && !(def.KlasaUzytkowaniaKonstrukcji > maxClass));
            }
            else
            {
                // Rows of every type are kept for the remaining materials, so the type argument
                // has no effect on this branch.
                _filteredKmodDefinitions = _kmodDefinitions.ToArray().Where(def => def.Material == materialCategory && !(def.KlasaUzytkowaniaKonstrukcji > maxClass));
            }
            // Four change notifications are raised after the filter is replaced and before the
            // factors are recomputed. A listener that reads AvailableKlasaUzytkowaniaKonstrukcji
            // at this point can move the class into range, which changes what UpdateKmodFactors
            // then finds.
            NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(28066));
            NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(28132));
            NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(28208));
            NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(28256));
            // Uses the class and load duration current at this point. If the class lies outside
            // the filter, KmodFactor1 ends as NaN.
            UpdateKmodFactors(materialCategory, type);
        }
        
        /// <summary>
        /// Sets both factors to the Wood kmod for the current classes, so unless UserDefinedKmod is
        /// set, KmodFactor equals that value. Class 3 with KROTKOTRWALE gives 0.7 for both, and
        /// sqrt(0.49) = 0.7. With no matching row, all three values stay as they were.
        /// </summary>
        internal void UpdateKmodFactors()
        {
            IEnumerable<PlateKmodDefinition> query;
            // Reads the full table, not the filter, so this overload works before FilterKValues
            // has run.
            query = _kmodDefinitions.Where(MatchesCurrentWoodClasses);
            if (query.Count() > 0)
            {
                PlateKmodDefinition first = query.First();
                KmodFactor1 = first.KmodFactor;
                KmodFactor2 = first.KmodFactor;
            }
        }        

        /// <summary>
        /// Sets KmodFactor1 from the filtered rows of the given material (and type, for OSB and
        /// particleboard) and KmodFactor2 from the Wood rows of the full table, both for the
        /// current classes. Example: OSB_3, class 1, SREDNIOTRWALE gives 0.7 and 0.8, so KmodFactor
        /// becomes sqrt(0.56) ≈ 0.748 when not user-defined.
        /// </summary>
        internal void UpdateKmodFactors(TimberMaterialEnum materialCategory, TimberPlatesTypesEnum type)
        {
            // Both factors start at NaN, so a factor with no matching row stays NaN and does not
            // keep its earlier value. NaN then carries into KmodFactor, since the square root of a
            // product with NaN is NaN.
            KmodFactor1 = double.NaN;
            KmodFactor2 = double.NaN;
            IEnumerable<PlateKmodDefinition> plateDefinitions;
            if (materialCategory == TimberMaterialEnum.OSB || materialCategory == TimberMaterialEnum.particleboard)
            {
                // The material and type tests repeat those of FilterKValues, so among the filtered
                // rows only the class and load duration narrow the result.
                plateDefinitions = _filteredKmodDefinitions.Where(
                    kmod => (kmod.KlasaTrwaniaObciazenia == KlasaTrwaniaObciazenia) && (kmod.KlasaUzytkowaniaKonstrukcji == KlasaUzytkowaniaKonstrukcji) && (kmod.Material == materialCategory) && (kmod.Typ == type)
                );
            }
            else
            {
                plateDefinitions = _filteredKmodDefinitions.Where(
                    kmod => (kmod.KlasaTrwaniaObciazenia == KlasaTrwaniaObciazenia) && (kmod.KlasaUzytkowaniaKonstrukcji == KlasaUzytkowaniaKonstrukcji) && (kmod.Material == materialCategory)
                );
            }
            if (plateDefinitions.Count() > 0)
            {
                PlateKmodDefinition first = plateDefinitions.First();
                KmodFactor1 = first.KmodFactor;
            }
            // The Wood factor ignores the filter and the material, so it is found even when the
            // plate lookup fails. With OSB_2 and class 2, KmodFactor1 stays NaN while KmodFactor2
            // gets the Wood value.
            IEnumerable<PlateKmodDefinition> woodDefinitions = _kmodDefinitions.Where(IsWoodDefinitionForCurrentClasses);
            if (woodDefinitions.Count() > 0)
            {
                PlateKmodDefinition woodItem = woodDefinitions.First();
                KmodFactor2 = woodItem.KmodFactor;
            }
        } 

        /// <summary>
        /// Geometric mean of the plate and Wood factors: 0.7 and 0.8 give sqrt(0.56) ≈ 0.748. The
        /// result is assigned through the property, which raises the KmodFactor notification. The
        /// factor setters call this only while UserDefinedKmod is false.
        /// </summary>
        protected void ComputeKmodFactor()
        {
            KmodFactor = Math.Sqrt(KmodFactor1 * KmodFactor2);
        }



        /// <summary>
        /// True for the Wood row matching the current class and load duration. Plate type is not
        /// tested, since Wood rows exist only for EN_14374.
        /// </summary>
        private bool IsWoodDefinitionForCurrentClasses(PlateKmodDefinition def)
        {
            return def.KlasaTrwaniaObciazenia == KlasaTrwaniaObciazenia && def.KlasaUzytkowaniaKonstrukcji == KlasaUzytkowaniaKonstrukcji &&
                def.Material == TimberMaterialEnum.Wood;
        }
                /// <summary>
        /// Czy definicja pasuje do wskazanych parametrw
        /// </summary>
        private bool MatchesCurrentWoodClasses(PlateKmodDefinition def)
        {
            // Same test as IsWoodDefinitionForCurrentClasses. UpdateKmodFactors() uses this one,
            // and the two-argument overload uses the other.
            return def.KlasaTrwaniaObciazenia == KlasaTrwaniaObciazenia && def.KlasaUzytkowaniaKonstrukcji == KlasaUzytkowaniaKonstrukcji &&
                def.Material == TimberMaterialEnum.Wood;
        }

        /// <summary>
        /// Raportuje warto sily
        /// </summary>
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Fills the parser with display strings: MyForce and Myad through
            // UnitsHelper.GetDisplay with S.TorqueUnit, the three kmod values with S.NoUnit, the
            // class as a plain integer, and the load duration through LoadConverter.
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27668)] = UnitsHelper.GetDisplay(MyForce, S.TorqueUnit).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27684)] = KlasaUzytkowaniaKonstrukcji.ToString();
            LoadConverter converter = new LoadConverter();
            // Convert receives null for both its parameter and its culture, and its result is
            // turned into text with ToString.
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27700)] = converter.Convert(KlasaTrwaniaObciazenia, typeof(String), null, null).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27716)] = UnitsHelper.GetDisplay(KmodFactor, S.NoUnit).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27736)] = UnitsHelper.GetDisplay(KmodFactor1, S.NoUnit).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27758)] = UnitsHelper.GetDisplay(KmodFactor2, S.NoUnit).ToString();
            parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(27780)] = UnitsHelper.GetDisplay(Myad, S.TorqueUnit).ToString();
            // Each pair then adds its own entries. paramer is not used for the entries above; it
            // is passed unchanged to every pair.
            foreach (ForcesPair forcePair in NVForces)
            {
                forcePair.PrepareReportParameters(parser, paramer);
            }
        }

        /// <summary>
        /// Writes nine values under the keys that the deserializing constructor reads. A key
        /// changed on one side only makes saved data unreadable. Values are read through the
        /// properties, so KmodFactor is stored as it currently is, whether user-entered or
        /// computed.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The pair collection goes through Utils.Serialize instead of info.AddValue, and the
            // constructor reads it back with info.GetValue under the same key.
            Utils.Serialize(info, context, HiddenKey(27800), NVForces);
            info.AddValue(HiddenKey(27820), MyForce);
            info.AddValue(HiddenKey(27838), KlasaUzytkowaniaKonstrukcji);
            info.AddValue(HiddenKey(27896), KlasaTrwaniaObciazenia);
            info.AddValue(HiddenKey(27944), KmodFactor);
            info.AddValue(HiddenKey(27968), KmodFactor1);
            info.AddValue(HiddenKey(27994), KmodFactor2);
            info.AddValue(HiddenKey(28020), UserDefinedKmod);
            info.AddValue(HiddenKey(28054), Myad);
        }
    }
}
