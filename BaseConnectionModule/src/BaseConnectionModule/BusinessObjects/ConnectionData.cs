using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects.Calculations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BIMCommonUtils.Logger;


namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Obiekt przechowujący podstawowe informacje potrzebne do obliczeń połączenia oraz wyniki obliczeń
    /// </summary>
    [Serializable]
    public class ConnectionData : NotifyObject, ISerializable
    {
        #region event definition
        /// <summary>
        /// Wartość ID (nr połączenia).
        /// </summary>
        /// <remarks>Używana w przypadku połączeń globalnych</remarks>
        public int ConnectionIdentifier { get; set; }

        /// <summary>
        /// Flaga oznaczająca że przy zmianie obiektu obliczeń mają zostać ustawione wartości domyślne
        /// </summary>
        public bool EnableCalculationsEvent;

        /// <summary>
        /// Obiekt do przeprowadzania złożonych obliczeń
        /// </summary>
        protected BaseCalculations calculations;

        /// <summary>
        ///  Delegat zmiany obiektu obliczeń
        /// </summary>
        protected delegate void CalculationsChanged();

        /// <summary>
        /// Zdarzenie zmiany obiektu obliczeń
        /// </summary>
        protected event CalculationsChanged OnCalculationsChanged;

        /// <summary>
        /// Metoda przeliczająca siły po zmianie obiektu obliczeń
        /// </summary>
        protected virtual void ConnectionData_OnCalculationsChanged()
        {
            calculations.CalculateForces(this);
        }

        /// <summary>
        /// Nazwa zdarzenia, które została wywołane
        /// </summary>
        protected enum EventMethodName
        {
            ConnectionGeneral_PropertyChanged,
            forces_PropertyChanged,
            ConnectionType_PropertyChanged,
            GeneralElementInformation_PropertyChanged,
            connectionElement_PropertyChanged,
            element_PropertyChanged,
            ConnectionGeometry_GeometryConditionsChanged,
            connectionGeneral_NValueChanged
        }

        /// <summary>
        /// Nazwa metody, która zainicjowała zdarzenie
        /// </summary>
        private EventMethodName _invokationMethod;

        /// <summary>
        /// Nazwa modułu, który zainicjował zdarzenie
        /// </summary>
        private string _invokationModule;

        /// <summary>
        /// Nazwa proprety która została zmieniona
        /// </summary>
        private string _propertyName;

        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu connectionElement
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="e">Parametry właściwości</param>
        public delegate void ConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu connectionElement
        /// </summary>
        public event ConnectionElementPropertyChanged OnConnectionElementPropertyChanged;
        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu forces
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="e">Parametry właściwości</param>
        public delegate void ForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu forces
        /// </summary>
        public event ForcesElementPropertyChanged OnForcesElementPropertyChanged;
        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu generalElementInformation
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="e">Parametry właściwości</param>
        public delegate void GeneralElementInformationPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu generalElementInformation
        /// </summary>
        public event GeneralElementInformationPropertyChanged OnGeneralElementInformationPropertyChanged;
        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu connectionType 
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="e">Parametry właściwości</param>
        public delegate void ConnectionTypePropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu connectionType 
        /// </summary>
        public event ConnectionTypePropertyChanged OnConnectionTypePropertyChanged;
        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu ConnectionResults
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        public delegate void ResultElementModified(object sender, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu ConnectionResults
        /// </summary>
        public event ResultElementModified OnResultElementModified;
        /// <summary>
        /// Delegat zdarzenia zmiany właściwości obiektu ConnectionGeneral
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="e">Parametry właściwości</param>
        public delegate void OnConnectionGeneralPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości obiektu ConnectionGeneral
        /// </summary>
        public event OnConnectionGeneralPropertyChanged ConnectionGeneralPropertyChanged;
        /// <summary>
        /// Delegat zmiany właściwości geometrii połączenia
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        public delegate void ConnectionGeometryGeometryConditionsChanged(object sender, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany właściwości geometrii połączenia
        /// </summary>
        public event ConnectionGeometryGeometryConditionsChanged OnConnectionGeometryGeometryConditionsChanged;
        /// <summary>
        /// Delegat zdarzenia modyfikacji połączenia
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="data">Dane połączenia</param>
        public delegate void ConnectionRecalculated(ConnectionData data, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie modyfikacji połączenia
        /// </summary>
        public event ConnectionRecalculated OnConnectionRecalculated;
        /// <summary>
        /// Delegat zdarzenia wymuszającego synchronizację geometrii
        /// </summary>
        /// <param name="sender">Obiekt wywołujący metodę</param>
        /// <param name="propertyName">Nazwa właściwości modyfikowanego obiektu</param>
        public delegate void ConnectionGeometrySynchronizationDelegate(object sender, string propertyName);
        /// <summary>
        /// Delegat zdarzenia zmiany liczby wierszy kształtu połączenia
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="data">Dane połączenia</param>
        public delegate void ConnectorsGeometryCollectionAValueChanged(object data, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany liczby wierszy kształtu połączenia
        /// </summary>
        public event ConnectorsGeometryCollectionAValueChanged OnConnectorsGeometryCollectionAValueChanged;
        /// <summary>
        /// Delegat zdarzenia zmiany liczby łączników (śrub,gwoździ,kołków)
        /// </summary>
        /// <param name="ConnectionIdentifier">Numer połączenia z którego wywoływany jest event</param>
        /// <param name="data">Dane połączenia</param>
        public delegate void ConnectionGeneralNValueChanged(object data, int ConnectionIdentifier);
        /// <summary>
        /// Zdarzenie zmiany liczby łączników (śrub,gwoździ,kołków)
        /// </summary>
        public event ConnectionGeneralNValueChanged OnConnectionGeneralNValueChanged;
        /// <summary>
        /// Delegat zmiany obiektu rodzica połączenia
        /// </summary>
        public delegate void ParentConnectionChanged();
        /// <summary>
        /// Zdarzenie zmiany obiektu rodzica połączenia
        /// </summary>
        public event ParentConnectionChanged OnParentConnectionChanged;

        #endregion

        #region Variables

        /// <summary>
        /// Flaga określająca czy po zmianie właściwości mają zostać wykonane obliczenia
        /// </summary>
        protected bool enableAfterChangeCalculations;

        /// <summary>
        /// Flaga określająca czy mechanizm ponownego przeliczania został uruchomiony
        /// </summary>
        protected bool startRecalculationMechanism;

        private BaseConnection _parentConnection;

        /// <summary>
        /// Obiekt rodzica połączenia
        /// </summary>
        public BaseConnection ParentConnection
        {
            get { return _parentConnection; }
            set
            {
                _parentConnection = value;
                // Subscribers are notified on every assignment, including when the same parent or
                // null is assigned.
                if (OnParentConnectionChanged != null) //Czy są jakieś obiekty do wywołania metody
                    OnParentConnectionChanged(); //Jeżeli tak to uruchom je
            }
        }

        private ElementGeneral generalElementInformation;

        /// <summary>
        ///Właściwości obliczeń rozwiązania danego połączenia
        /// </summary>
        public ElementGeneral GeneralElementInformation
        {
            get { return generalElementInformation; }
            set
            {
                generalElementInformation = value;
            }
        }

        private List<Element> _elements;

        /// <summary>
        /// Kolekcja właściwości elementów
        /// </summary>
        public List<Element> Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }

        private InternalForces _forces;
        /// <summary>
        /// Właściwości sił wewnętrznych na połączeniu
        /// </summary>
        public InternalForces Forces
        {
            get { return _forces; }
            set { _forces = value; }
        }

        private ConnectorGeneral _connectionGeneral;
        /// <summary>
        /// Właściwości liczby i rodzaju śrub,gwoździ i kołków
        /// </summary>
        public ConnectorGeneral ConnectionGeneral
        {
            get { return _connectionGeneral; }
            set { _connectionGeneral = value; }
        }

        private ConnectorType _connectionType;

        /// <summary>
        /// Typ połączenia jaki jest wybrany przez użytkownika lub rozwiązany przez program
        /// </summary>
        public ConnectorType ConnectionType
        {
            get { return _connectionType; }
            set { _connectionType = value; }
        }

        private ConnectorsGeometryCollection _connectionGeometry;

        /// <summary>
        /// Właściwości geometryczne elementów połączenia
        /// </summary>
        public ConnectorsGeometryCollection ConnectionGeometry
        {
            get { return _connectionGeometry; }
            set { _connectionGeometry = value; }
        }

        private ObsoleteResults _connectionResults;

        /// <summary>
        /// Wyniki obliczeń dla danego połączenia
        /// </summary>
        public ObsoleteResults ConnectionResults
        {
            get { return _connectionResults; }
            set { _connectionResults = value; }
        }

        private GeneralResults _results;

        /// <summary>
        /// Nowa klasa przechowująca wyniki rozwiązania połączenia
        /// </summary>
        public GeneralResults Results
        {
            get { return _results; }
            set { _results = value; }
        }

        private ReportDetails _details;

        /// <summary>
        /// Szczegóły dotyczące wygenerowanego raportu
        /// </summary>
        public ReportDetails Details
        {
            get { return _details; }
            set { _details = value; }
        }


        private bool _setDefaultValues;
        /// <summary>
        /// Właściwość definiująca czy ma nastąpić przypisanie wartości właściwości out
        /// </summary>
        public bool SetDefaultValues
        {
            get { return _setDefaultValues; }
            set { _setDefaultValues = value; }
        }

        /// <summary>
        /// Właściwości obliczeń dla danego połączenia
        /// </summary>
        public BaseCalculations Calculations
        {
            get { return calculations; }
            set
            {
                calculations = value;
                // Defaults are applied before the change event, so CalculateForces runs against
                // the defaulted data.
                if (EnableCalculationsEvent)
                {
                    calculations.SetDefaults(this);
                }
                if (OnCalculationsChanged != null)
                    OnCalculationsChanged();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A new connection: its parts are created by Initialize and get their defaults and events,
        /// and the calculation object set later applies its defaults (EnableCalculationsEvent).
        /// </summary>
        public ConnectionData(BaseConnection parentConnection)
        {
            ParentConnection = parentConnection;
            Initialize();
            InitializeCommonEvents();
            EnableCalculationsEvent = true;
        }

        /// <summary>
        /// A connection read from a file: the parts come from the stream under the keys that
        /// GetObjectData writes.
        /// </summary>
        public ConnectionData(SerializationInfo info, StreamingContext context)
        {
            ConnectionIdentifier = info.GetInt32("ConnectionIdentifier");
            Forces = (InternalForces)info.GetValue("Forces", typeof(InternalForces));
            generalElementInformation = (ElementGeneral)info.GetValue("GeneralElementInformation", typeof(ElementGeneral));
            Elements = (List<Element>)info.GetValue("Elements", typeof(List<Element>));
            ConnectionGeneral = (ConnectorGeneral)info.GetValue("ConnectionGeneral", typeof(ConnectorGeneral));
            _connectionType = (ConnectorType)info.GetValue("ConnectionType", typeof(ConnectorType));
            ConnectionGeometry = (ConnectorsGeometryCollection)info.GetValue("ConnectionGeometry", typeof(ConnectorsGeometryCollection));
            Results = (GeneralResults)info.GetValue("Results", typeof(GeneralResults));
            Details = (ReportDetails)info.GetValue("Details", typeof(ReportDetails));
            ConnectionResults = new ObsoleteResults();
            calculations = new BaseCalculations();
            OnCalculationsChanged += new CalculationsChanged(ConnectionData_OnCalculationsChanged);
        }

        /// <summary>
        /// A connection read from a file gets the events of a new one (without its defaults) once
        /// the whole stream is read, so the parts of derived data are in place as well.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            AttachEvents();
        }

        /// <summary>
        /// Metoda inicjalizująca obiekt Connection definiująca typ połączenia i liczbę/rozmieszczenie elementów/połączeń mechanicznych
        /// </summary>
        protected virtual void Initialize()
        {
            generalElementInformation = new ElementGeneral();
            Elements = new List<Element>();
            Forces = new InternalForces();
            // One force pair with a value of 0 is added, so there is always at least one load
            // case.
            Forces.NVForces.Add(new ForcesPair(0));
            ConnectionGeneral = new ConnectorGeneral();
            _connectionType = new ConnectorType();
            ConnectionGeometry = new ConnectorsGeometryCollection(this);
            ConnectionResults = new ObsoleteResults();
            calculations = new BaseCalculations();
            Details = new ReportDetails();
            Results = new GeneralResults();
            // Subscribed once here, so every later assignment to Calculations recomputes forces
            // with the new calculation object.
            OnCalculationsChanged += new CalculationsChanged(ConnectionData_OnCalculationsChanged);
        }


        #endregion

        #region Events handling

        /// <summary>
        /// Metoda inicjalizująca standardowe wartości danych i rejestrująca zdarzenia
        /// </summary>
        public virtual void InitializeCommonEvents()
        {
            foreach (Element element in Elements)
            {
                element.SetDefaultValues();
            }

            Forces.SetDefaultValues();

            generalElementInformation.SetDefaultValues();

            _connectionType.SetDefaultValues();

            ConnectionGeneral.SetDefaultValues();

            foreach (ConnectorGeometry item in ConnectionGeometry)
            {
                item.SetDefaultValues();
            }

            ConnectionResults.SetDefaultValues();

            // Events are attached only after defaults are set, so the default assignments do not
            // trigger handlers or recalculation.
            AttachEvents();
        }
        /// <summary>
        /// Registers common events
        /// </summary>
        public virtual void AttachEvents()
        {
            // The load-duration and service-class arguments are not used; kmod is recomputed from
            // the state of Forces.
            Forces.OnKmodElementChanged += (int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia) =>
            {
                _forces_OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciazenia);
            };
            ConnectionGeneral.PropertyChanged += (_sender, e) => ConnectionGeneral_PropertyChanged(_sender, e);
            GeneralElementInformation.PropertyChanged += (_sender, e) => GeneralElementInformation_PropertyChanged(_sender, e);
            ConnectionType.PropertyChanged += (_sender, e) => ConnectionType_PropertyChanged(_sender, e);
            foreach (Element item in this.Elements)
            {
                item.PropertyChanged += (_sender, e) => element_PropertyChanged(_sender, e);
            }
            Forces.PropertyChanged += (_sender, e) => _forces_PropertyChanged(_sender, e);
            this.Results.OnResultElementModified += (_sender, e) => Results_OnResultElementModified(_sender, e);

            foreach (var connectionElement in ConnectionGeometry)
            {
                connectionElement.PropertyChanged += (_sender, e) => connectionElement_PropertyChanged(_sender, e);
            }

            // A-value changes are routed through the collection's synchronization rather than
            // through plain PropertyChanged, so geometry coupling runs before listeners are
            // notified.
            ConnectionGeometry.InitSynchronization((_sender, e) => ConnectorsGeometryCollection_AValueChanged(_sender, e));

            ConnectionGeneral.NValueChanged += (_sender, e) => _connectionGeneral_NValueChanged(_sender, e);
        }

        #region Properites change


        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, "BaseConnectionModule.dll");

            switch (e.PropertyName)
            {
                case "TopDown":
                    // This handler assumes at least two elements and that they are timber
                    // elements; otherwise CalculateKl receives null or the index throws.
                    CalculateKl(this.Elements[0] as BaseTimberElement);
                    break;
                case "IsAssembling":
                    CalculateKl(this.Elements[1] as BaseTimberElement);
                    break;
            }

            if (OnGeneralElementInformationPropertyChanged != null)
            {
                OnGeneralElementInformationPropertyChanged(sender, e, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged, "BaseConnectionModule.dll");
        }


        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged, "BaseConnectionModule.dll");

            switch (e.PropertyName)
            {
                case "ConnectionSet":
                    calculations.CalculateGeometry(this);
                    calculations.CalculateConnectorsLength(this);
                    break;
                case "EfInput":
                case "ConnectionSetTypeEnum":
                    calculations.CalculateA(this);
                    calculations.CalculateN(this);
                    break;

                default:
                    break;

            }


            if (OnConnectionTypePropertyChanged != null)
            {
                OnConnectionTypePropertyChanged(sender, e, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged, "BaseConnectionModule.dll");

        }
        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="propertyName">Name of the changed property</param>
        protected virtual void Results_OnResultElementModified(object sender, string propertyName)
        {
            var elementResults = sender as ElementResults;
            if (elementResults != null)
            {
                try
                {
                    switch (propertyName)
                    {
                        case "An":

                            // A change to An recalculates the element only when An is
                            // user-defined, and a change to NEf only when it is not, so each input
                            // drives results only in the mode where it is the source value.
                            if (elementResults.UserDefinedAn)
                            {
                                // Any index other than "El1" is treated as element 2.
                                if (elementResults.Index == "El1")
                                    calculations.CalculateEl1Results(this);
                                else
                                    calculations.CalculateEl2Results(this);
                            }
                            break;
                        case "NEf":

                            if (!elementResults.UserDefinedAn)
                            {
                                if (elementResults.Index == "El1")
                                    calculations.CalculateEl1Results(this);
                                else
                                    calculations.CalculateEl2Results(this);
                            }
                            break;

                        default:

                            break;
                    }
                }
                catch (Exception)
                {
                }
            }

            NotifyOnResultElementModified(sender, ConnectionIdentifier);
        }


        /// <summary>
        /// Methods that notify UI about the change of results Value form Calculations (BaseCalculations)
        /// </summary>
        /// <param name="sender"> The object that has the changed property</param>
        /// <param name="ConnectionIdentifier">Number of the connection that event is invoked from</param>
        protected void NotifyOnResultElementModified(object sender, int ConnectionIdentifier)
        {
            if (OnResultElementModified != null)
            {
                OnResultElementModified(sender, ConnectionIdentifier);
            }
        }




        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.ConnectionGeneral_PropertyChanged, "BaseConnectionModule.dll");

            switch (e.PropertyName)
            {
                case "N":
                    calculations.CalculateGeometry(this);
                    break;

                default:
                    break;

            }

            if (ConnectionGeneralPropertyChanged != null)
            {
                ConnectionGeneralPropertyChanged(sender, e, ConnectionIdentifier);
            }

            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.ConnectionGeneral_PropertyChanged, "BaseConnectionModule.dll");

        }

        #region Properites change management

        #region EventState definition
        /// <summary>
        /// Ustawienie zdarzeń na stan początkowy
        /// </summary>
        protected void PreEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule)
        {
            if (startRecalculationMechanism & enableAfterChangeCalculations)
            {
                // Only the first handler that fires while recalculation is armed records its
                // property, method and module; nested handlers triggered by cascading changes find
                // _propertyName already set and leave it alone, so one user edit yields one
                // recalculation.
                if (_propertyName == string.Empty)
                {
                    this._invokationMethod = invocationMethod;
                    _invokationModule = invocationModule;
                    _propertyName = propertyName;
                }
            }
        }

        /// <summary>
        /// Wyczyszczenie zdarzeń, przygotowanie do uruchomienia nowego zdarzenia
        /// </summary>
        protected void PostEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule)
        {
            if (startRecalculationMechanism)
            {
                // Recalculation runs only when the handler that finishes matches the one recorded
                // in PreEventAction, so inner handlers in a cascade exit without recalculating and
                // the outermost one recalculates once, after every dependent value has settled.
                if (propertyName == _propertyName && this._invokationMethod == invocationMethod
                    && this._invokationModule == invocationModule)
                {
                    if (enableAfterChangeCalculations)  //Właściwość ustawiana w obiekcie BaseConnection
                    {
                        RecalculateAfterChange();

                        // Clearing the recorded name re-arms the mechanism for the next edit; it
                        // is cleared only when enableAfterChangeCalculations is true, so an edit
                        // that finishes while it is false leaves the recorded name in place.
                        _propertyName = string.Empty;
                    }
                }
            }
        }
        #endregion

        #region Matematyka dla geometrii 

        /// <summary>
        /// Invoked if one of the sizes, which can be changes synchronously, has been changed
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="propertyName">Name of the changed property</param>
        protected void ConnectorsGeometryCollection_AValueChanged(object sender, string propertyName)
        {
            ConnectorGeometry csender = sender as ConnectorGeometry;

            if (csender != null)
            {
                // Ax events of the edited connector are muted while dependent spacings and
                // distances are written back, so those writes do not re-enter this handler; they
                // are turned back on before locations are recomputed.
                csender.EnableAxEvent = false;

                // Master geometry is synchronized first so that other geometry tabs and listeners
                // see the already adjusted values.
                SynchronizeMasterGeometry(csender, propertyName);
                SynchronizeGeometryWithOtherGeometryTabs(csender, propertyName);
                ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);

                csender.EnableAxEvent = true;

                // When changes in connector are made, location has to be calculated
                ConnectorLocationsCollection collection = this.calculations.CalculateConnectorsLocations(this);
                if (this.ConnectionType.Locations != null)
                {
                    this.ConnectionType.Locations.AddCollection(collection);
                    // N is overwritten with the count of active locations without raising
                    // NValueChanged, which would otherwise clear and rebuild the locations this
                    // method has just added.
                    ConnectionGeneral.SetNvalueWithoutNotification(this.ConnectionType.Locations.ActiveCount());
                }
            }

            if (OnConnectorsGeometryCollectionAValueChanged != null)
            {
                OnConnectorsGeometryCollectionAValueChanged(sender, ConnectionIdentifier);
            }
        }


        /// <summary>
        /// Zależności pomiędzy geometrią elementów połączenia
        /// </summary>
        /// <param name="sender">Obiekt wywołujący funkcję</param>
        /// <param name="propertyName">Nazwa właściwości</param>
        protected virtual void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {

            CommonPlateConnectorGeometry commonPlateConnectorGeometry = sender as CommonPlateConnectorGeometry;

            BaseConnectionModule.BusinessObjects.Elements.StraightElementGeneral ElementGeneral = this.GeneralElementInformation as
                                BaseConnectionModule.BusinessObjects.Elements.StraightElementGeneral;

            if (commonPlateConnectorGeometry == null)
                return;

            double maxLZ;
            double length;
            switch (propertyName)
            {
                case "A1":
                    // Spacing A1 is repeated N2 - 1 times along Lz, with a floor of 1 so that a
                    // single row still subtracts one spacing. For example, Lz = 300, A1 = 60, N2 =
                    // 4 gives 300 - 3*60 = 120, split into A3 = 60 and A32 = 60.
                    maxLZ = ConnectionGeneral.N2.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    // ElementGeneral is the GeneralElementInformation cast to
                    // StraightElementGeneral; if GeneralElementInformation is another type, the
                    // cast gives null and this line throws.
                    length = ElementGeneral.Lz - commonPlateConnectorGeometry.A1.Value * maxLZ;
                    commonPlateConnectorGeometry.A3.Value = length / 2.0;
                    commonPlateConnectorGeometry.A32.Value = length - commonPlateConnectorGeometry.A3.Value;
                    break;
                case "A2":
                    maxLZ = ConnectionGeneral.N1.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    // Edge distances A4 and A42 are derived from the shallower element, and the
                    // deeper element gets the extra half of the height difference. For example, H0
                    // = 200, H1 = 260, N1 = 3, A2 = 50 gives A4 = (200 - 2*50)/2 = 50 and A42 = 50
                    // + 30 = 80.
                    if (Elements[0].H < Elements[1].H)
                    {
                        commonPlateConnectorGeometry.A4.Value = (Elements[0].H - maxLZ * commonPlateConnectorGeometry.A2.Value) / 2.0;
                        commonPlateConnectorGeometry.A42.Value = commonPlateConnectorGeometry.A4.Value + (Elements[1].H - Elements[0].H) / 2.0;
                    }
                    else
                    {
                        commonPlateConnectorGeometry.A42.Value = (Elements[1].H - maxLZ * commonPlateConnectorGeometry.A2.Value) / 2.0;
                        commonPlateConnectorGeometry.A4.Value = commonPlateConnectorGeometry.A42.Value + (Elements[0].H - Elements[1].H) / 2.0;
                    }
                    break;
                case "A3":
                    maxLZ = ConnectionGeneral.N2.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    length = ElementGeneral.Lz - commonPlateConnectorGeometry.A1.Value * maxLZ;
                    // Only the opposite end distance is adjusted, so A3 + A32 always equals Lz
                    // minus the spacings and the edited A3 stays as entered.
                    commonPlateConnectorGeometry.A32.Value = length - commonPlateConnectorGeometry.A3.Value;
                    break;
                case "A32":
                    maxLZ = ConnectionGeneral.N2.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    length = ElementGeneral.Lz - commonPlateConnectorGeometry.A1.Value * maxLZ;
                    commonPlateConnectorGeometry.A3.Value = length - commonPlateConnectorGeometry.A32.Value;
                    break;
                case "A4":
                    maxLZ = ConnectionGeneral.N1.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    // The inverse of the A2 case: the spacing is solved from the edited edge
                    // distance. For example, H0 = 200, A4 = 50, N1 = 3 gives A2 = (200 - 100)/2 =
                    // 50, and A42 then follows from the height difference.
                    commonPlateConnectorGeometry.A2.Value = (Elements[0].H - 2.0 * commonPlateConnectorGeometry.A4.Value) / maxLZ;
                    commonPlateConnectorGeometry.A42.Value = commonPlateConnectorGeometry.A4.Value + (Elements[1].H - Elements[0].H) / 2.0;
                    break;
                case "A42":
                    maxLZ = ConnectionGeneral.N1.Value - 1.0;
                    if (maxLZ < 1.0)
                        maxLZ = 1.0;
                    // Here the spacing is derived from element 1's height and A42, which mirrors
                    // the A4 case.
                    commonPlateConnectorGeometry.A2.Value = (Elements[1].H - 2.0 * commonPlateConnectorGeometry.A42.Value) / maxLZ;
                    commonPlateConnectorGeometry.A4.Value = commonPlateConnectorGeometry.A42.Value + (Elements[0].H - Elements[1].H) / 2.0;
                    break;

                default:
                    break;

            }

        }


        /// <summary>
        /// Dependences between geometry
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="propertyName">Name of the changed property</param>
        protected virtual void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {

        }


        #endregion

        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.forces_PropertyChanged, "BaseConnectionModule.dll");
            //On przechwyci jedynie te wielkości których zmiana może wywołać procesy obliczeniowe
            switch (e.PropertyName)
            {
                case ("VpedEzedInRatio"):
                case ("MaxNVemd"):
                case ("MaxNVedz"):
                case ("MaxMedz"):
                case ("MaxTvemd"):
                case ("MaxTvedz"):
                case ("MaxTved"):
                    {
                        calculations.CalculateGeometry(this);
                        break;
                    }
            }
            if (OnForcesElementPropertyChanged != null)
            {
                OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.forces_PropertyChanged, "BaseConnectionModule.dll");
        }

        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.connectionElement_PropertyChanged, "BaseConnectionModule.dll");

            if (OnConnectionElementPropertyChanged != null)
            {
                OnConnectionElementPropertyChanged(sender, e, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.connectionElement_PropertyChanged, "BaseConnectionModule.dll");
        }

        /// <summary>
        /// Method calculates Kl and Kh indexes for timber
        /// </summary>
        /// <param name="el">Obiekt klasy BaseTimberElement</param>
        public void CalculateKl(BaseTimberElement el)
        {
            calculations.CalculateKl(el, this);
        }

        /// <summary>
        /// Method calculates Kh index for one element
        /// </summary>
        /// <param name="sender">One of the two connection elements</param>
        public void CalculateKh(object sender)
        {
            var el = sender as TimberElement;
            // Non-timber senders are ignored.
            if (el == null) return;
            
            calculations.CalculateKh(el);
        }

        /// <summary>
        /// Handler of properties changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="e">The arguments of the changed property</param>
        protected virtual void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PreEventAction(e.PropertyName, EventMethodName.element_PropertyChanged, "BaseConnectionModule.dll");

            BaseTimberElement b1,b2;
            switch (e.PropertyName)
            {
                case "H":
                    calculations.CalculateGeometry(this);
                    break;
                case "B":
                    // Changing width B affects the default thicknesses, the connector lengths, Kh
                    // and the geometry, in that order, because the lengths and geometry depend on
                    // the thickness values.
                    calculations.CalculateDefaultTValuesAndWorkType(this.Elements[0], this.Elements[1], ConnectionGeneral, true);
                    calculations.CalculateConnectorsLength(this);
                    CalculateKh(sender);
                    calculations.CalculateGeometry(this);
                    break;
                case "B2":
                    calculations.CalculateDefaultTValuesAndWorkType(this.Elements[0], this.Elements[1], ConnectionGeneral, true);
                    calculations.CalculateConnectorsLength(this);
                    break;
                case "TopDown":
                    CalculateKh(sender);
                    break;
                case "IsAssembling":
                    CalculateKl(this.Elements[0] as BaseTimberElement);
                    break;
                case "a3":
                    CalculateKl(this.Elements[1] as BaseTimberElement);
                    break;
                case "am":
                    b1 = sender as BaseTimberElement;
                    if (b1 == null) break;

                    // Kl applies only to sawn wood; for other materials it is marked unavailable.
                    // In both cases it is left non-editable.
                    if (b1.MaterialCategory == TimberMaterialEnum.Wood)
                    {
                        CalculateKl(b1);
                        b1.KlAvailable = true;
                        b1.KlEnabled = false;
                    }
                    else
                    {
                        b1.KlAvailable = false;
                        b1.KlEnabled = false;
                    }
                    break;
                case "a4":
                    b2 = sender as BaseTimberElement;
                    // Kl is recomputed only while it is enabled, so a value the user has fixed is
                    // not overwritten; sender must be a BaseTimberElement.
                    if (!b2.KlEnabled) break;

                    CalculateKl(b2);
                    break;
                case "a5":
                    var timberElement = sender as TimberElement;
                    // Kh is recomputed only while it is enabled; sender must be a TimberElement.
                    if (!timberElement.KhEnabled) break;

                    CalculateKh(timberElement);
                    break;

            }

            if (OnConnectionElementPropertyChanged != null)
            {
                OnConnectionElementPropertyChanged(sender, e, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(e.PropertyName, EventMethodName.element_PropertyChanged, "BaseConnectionModule.dll");
        }

        /// <summary>
        /// Handler of changes of the load duration and service class
        /// </summary>
        /// <param name="KlasaUzytkowaniaKonstrukcji">Klasa użytkowania konstrukcji</param>
        /// <param name="KlasaTrwaniaObciazenia">Klasa trwania obciążenia</param>
        protected virtual void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia)
        {
            this.Forces.UpdateKmodFactors();
        }

        /// <summary>
        /// Handler of connection geometry changes
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="propertyName">Name of the changed property</param>
        protected virtual void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
            PreEventAction(propertyName, EventMethodName.ConnectionGeometry_GeometryConditionsChanged, "BaseConnectionModule.dll");

            if (OnConnectionGeometryGeometryConditionsChanged != null)
            {
                OnConnectionGeometryGeometryConditionsChanged(sender, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(propertyName, EventMethodName.ConnectionGeometry_GeometryConditionsChanged, "BaseConnectionModule.dll");
        }

        /// <summary>
        /// Handler of the change of the number of connectors
        /// </summary>
        /// <param name="sender">The object that has the changed property</param>
        /// <param name="propertyName">Name of the changed property</param>
        protected virtual void _connectionGeneral_NValueChanged(object sender, string propertyName)
        {
            PreEventAction(propertyName, EventMethodName.connectionGeneral_NValueChanged, "BaseConnectionModule.dll");

            // When N was set through SetNvalueWithoutNotification, EnableNNotification is
            // presumably off, so geometry is not recomputed from the derived count.
            if (ConnectionGeneral.EnableNNotification)
            {
                calculations.CalculateA(this);
                calculations.SetDefaultValueA(this);

                // Locations are rebuilt from scratch when N changes, unlike the A-value path,
                // which adds to the existing ones; Locations must not be null here.
                this.ConnectionType.Locations.Clear();
                ConnectorLocationsCollection collection = this.calculations.CalculateConnectorsLocations(this);
                if (collection != null)
                {
                    this.ConnectionType.Locations.AddCollection(collection);
                    ConnectionGeneral.SetNvalueWithoutNotification(this.ConnectionType.Locations.ActiveCount());
                }
            }

            if (OnConnectionGeneralNValueChanged != null)
            {
                OnConnectionGeneralNValueChanged(sender, ConnectionIdentifier);
            }
            //Actions after all operations
            PostEventAction(propertyName, EventMethodName.connectionGeneral_NValueChanged, "BaseConnectionModule.dll");
        }
        #endregion

        #endregion
        #endregion //Event handling


        #region Recalculate

        /// <summary>
        /// Recalculate after change
        /// </summary>
        public virtual void RecalculateAfterChange()
        {
            if ((enableAfterChangeCalculations & startRecalculationMechanism))
            {
                Recalculate();
            }
        }

        /// <summary>
        /// This method clears the log for the defined id
        /// </summary>
        /// <param name="id"></param>
        protected void ClearLog(int id)
        {
            //Clear the content of log to start new report
            if ((enableAfterChangeCalculations & startRecalculationMechanism))
            { 
                    Logger logger;
                    //clean log after change
                    logger = new BIMCommonUtils.Logger.Logger();
                    // The log for this connection is cleared only while recalculation is armed and
                    // enabled, so that each report starts from an empty log.
                    logger.Clear(true, id);
            }
        }

        /// <summary>
        /// Recalculate the solution after an change
        /// </summary>
        public virtual void Recalculate()
        {
            //Clear the content of log to start new report
            ClearLog(ConnectionIdentifier);

            // Switching this off while Calculate runs makes RecalculateAfterChange a no-op, so
            // property changes raised by the calculation itself do not start another, re-entrant
            // recalculation.
            enableAfterChangeCalculations = false;                    //Calculating component is working
            
            calculations.Calculate(this);

            enableAfterChangeCalculations = true;                   //Calculating component finished working
            // Recalculation is armed only after the first full calculation; before that
            // PreEventAction and PostEventAction record and recalculate nothing.
            startRecalculationMechanism = true;

            //Send event to the main module
            if (OnConnectionRecalculated != null)
                OnConnectionRecalculated(this, ConnectionIdentifier);

            // Geometry is validated after subscribers have been told about the recalculation.
            calculations.ValidateGeometry(this);
        }


        #endregion

        #region Serializable
        /// <summary>
        /// Serialization
        /// </summary>
        /// <param name="info">Data to serialization</param>
        /// <param name="context">Represents a destination and a source.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // ConnectionResults and SetDefaultValues are not written, so after loading they come
            // from initialization rather than from the file.
            info.AddValue("ConnectionIdentifier", ConnectionIdentifier);
            Utils.Serialize(info, context, "Forces", Forces);
            Utils.Serialize(info, context, "GeneralElementInformation", GeneralElementInformation);
            Utils.Serialize(info, context, "Elements", Elements);
            Utils.Serialize(info, context, "ConnectionGeneral", ConnectionGeneral);
            Utils.Serialize(info, context, "ConnectionType", ConnectionType);
            Utils.Serialize(info, context, "ConnectionGeometry", ConnectionGeometry);

            Utils.Serialize(info, context, "Results", Results);

            Utils.Serialize(info, context, "Details", Details);
        }
        #endregion

        #region Connectors Data
        /// <summary>
        /// Getter of connector location data
        /// </summary>
        /// <returns>Data of connector location</returns>
        public virtual ConnectorLocationsInputData GetConnectorLocationsData()
        {
            var selectionData = new ConnectorLocationsInputData();

            selectionData.ConnectionGeneral = ConnectionGeneral;

            ConnectionSetTypeEnum setType = ConnectionGeneral.SetType;

            switch (setType)
            {
                case ConnectionSetTypeEnum.PROSTOKATNY:
                    selectionData.RowCount = ConnectionGeneral.N2.Value;
                    break;
                case ConnectionSetTypeEnum.PRZESTAWIONY:
                    // In the staggered layout the rows interleave, so N2 = 3 gives 3*2 - 1 = 5
                    // rows; any other set type leaves RowCount at its default.
                    selectionData.RowCount = ConnectionGeneral.N2.Value * 2 - 1;
                    break;
                default:
                    break;
            }

            selectionData.ColumnCount = ConnectionGeneral.N1.Value;
            selectionData.ConnectionType = ConnectionType;
            //extra length padding
            selectionData.PaddingAsPartOfFullRange = 0.1;

            return selectionData;
        }
        #endregion
    }
}
