/*
 * Builds a bolted timber truss node out of several angled timber-timber sub-connections and
 * presents them as one connection. On first initialization it reads the truss type from the parent
 * connection and creates the sub-connections in ConnectionModules: two for TwoBottomOneTop and
 * three for OneBottomOneTop. It then links the side modules to a center module. It wraps their
 * elements, forces, connector data, geometry and results in proxy objects held by this object.
 * Later, changes to general element information or to element geometry re-run the geometry
 * calculations of chosen modules by list index, and the force calculation of the whole node. Most
 * other change handlers are empty overrides that do not call the base, so those changes cause no
 * work here.
 */
using BaseConnectionModule.BusinessObjects;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using TrussConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Forces;
using TrussConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;
using TrussConnectionModule;
using BaseConnectionModule.BusinessObjects.Calculations;
using TrussConnectionModule.Resources;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using System.Linq;
using BaseConnectionModule;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// Klasa przechowujaca wszystkie dane z obliczeniami polaczenia sworzniowego lat-lat
    /// </summary>
    [Serializable]
    public class BoltedTrussTTData : TrussTTData
    {
        #region Properties

        /// <summary>
        /// Obliczenia polaczenia drewno-drewno ze ściągiem
        /// </summary>
        protected Bolted3ElementsTrussTTCalculations TrussCalculations
        {
            get
            {
                // Casts the shared calculations field, and returns null when that object is not of
                // the three-element bolted truss calculations type.
                return calculations as Bolted3ElementsTrussTTCalculations;
            }
        }

        #endregion

        #region Methods

        #region Initilizers

        /// <summary>
        /// Initializes data structures
        /// </summary>
        protected override void Initialize()
        {
            // The whole body is skipped when Initialized is already true, so modules, proxies and
            // results are built at most once per object.
            if (!Initialized)
            {
                base.Initialize();

                // Only a timber truss parent carries a TrussType; with any other parent,
                // initialization ends here after the base part and leaves no modules or proxies.
                TimberTrussConnection trussConnection = ParentConnection as TimberTrussConnection;
                if (trussConnection == null)
                    return;

                AngledTimberTimberData connection = null;

                // Sub-connections are created only when the list is empty; a list that already
                // holds modules is reused, and only its center links are repaired in the else
                // branch.
                if (ConnectionModules.Count == 0)
                {
                    switch (trussConnection.TrussType)
                    {
                        // Two modules of the three-element bolted type: index 0 gets center-side
                        // calculations and index 1 is the right-side module.
                        case TrussTypesEnum.TwoBottomOneTop:
                            {
                                connection = new Truss3BoltedAngledTimberTimberData((ParentConnection as BaseConnection));
                                connection.ConnectionIdentifier = 0;
                                connection.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Center);

                                // Every created module reports element and connector-geometry
                                // changes to this object, but both handlers are empty here, so
                                // these subscriptions trigger no work in this class.
                                connection.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);

                                connection.OnConnectorsGeometryCollectionAValueChanged +=
                                    new ConnectorsGeometryCollectionAValueChanged(BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged);

                                ConnectionModules.Add(connection);

                                // The right module gets its Side before its identifier and
                                // handlers; its calculations are attached only after the
                                // CenterElement link below.
                                Truss3BoltedAngledTimberTimberData sideConnection = new Truss3BoltedAngledTimberTimberData((ParentConnection as BaseConnection));
                                sideConnection.Side = SideEnum.Right;
                                connection = sideConnection;
                                connection.ConnectionIdentifier = 1;

                                connection.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);

                                connection.OnConnectorsGeometryCollectionAValueChanged +=
                                    new ConnectorsGeometryCollectionAValueChanged(BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged);

                                ConnectionModules.Add(connection);

                                // Links the right module to module 0 as its center element, unless
                                // a link is already set.
                                if ((ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                                    (ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[0];

                                connection.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Right);
                                break;
                            }
                        // Three modules of the four-element bolted type: index 0 left, 1 center, 2
                        // right, each identifier matching its list index.
                        case TrussTypesEnum.OneBottomOneTop:
                            {
                                Truss4BoltedAngledTimberTimberData leftConnection = new Truss4BoltedAngledTimberTimberData((ParentConnection as BaseConnection));
                                leftConnection.Side = SideEnum.Left;
                                connection = leftConnection;
                                connection.ConnectionIdentifier = 0;

                                connection.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);

                                connection.OnConnectorsGeometryCollectionAValueChanged +=
                                    new ConnectorsGeometryCollectionAValueChanged(BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged);

                                ConnectionModules.Add(connection);

                                // The center module gets no Side, and it is added to the list
                                // before its center-side calculations and handlers are attached.
                                connection = new Truss4BoltedAngledTimberTimberData((ParentConnection as BaseConnection));
                                connection.ConnectionIdentifier = 1;

                                ConnectionModules.Add(connection);

                                connection.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Center);

                                connection.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);

                                connection.OnConnectorsGeometryCollectionAValueChanged +=
                                    new ConnectorsGeometryCollectionAValueChanged(BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged);

                                Truss4BoltedAngledTimberTimberData rightConnection = new Truss4BoltedAngledTimberTimberData((ParentConnection as BaseConnection));
                                rightConnection.Side = SideEnum.Right;
                                connection = rightConnection;
                                connection.ConnectionIdentifier = 2;

                                connection.OnConnectionElementPropertyChanged += new ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);

                                connection.OnConnectorsGeometryCollectionAValueChanged +=
                                    new ConnectorsGeometryCollectionAValueChanged(BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged);

                                ConnectionModules.Add(connection);

                                // Both side modules get module 1 as their center, reached through
                                // the three-element type to set CenterElement; the pair is set
                                // only when the left one has no link yet.
                                if ((ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                                {
                                    (ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[1];
                                    (ConnectionModules[2] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[1];
                                }

                                // Side calculations are attached last, after the center links
                                // exist; each side module's Side matches the side given to its
                                // calculations.
                                leftConnection.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Left);
                                rightConnection.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Right);
                                break;
                            }
                    }
                }
                else
                {
                    // With existing modules, no handlers are subscribed again and no modules are
                    // added; only missing CenterElement links are restored, using the same index
                    // layout as above.
                    switch (trussConnection.TrussType)
                    {
                        case TrussTypesEnum.TwoBottomOneTop:
                            if ((ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                                (ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[0];
                            break;
                        case TrussTypesEnum.OneBottomOneTop:
                            if ((ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                            {
                                (ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[1];
                                (ConnectionModules[2] as Truss3BoltedAngledTimberTimberData).CenterElement = ConnectionModules[1];
                            }
                            break;
                    }
                }

                // Parallel lists, one entry per module in ConnectionModules order, feed the
                // proxies built after the loop; with three modules, each list holds three items
                // and index 0 is the left module.
                List<Element> elements = new List<Element>();
                List<Element> otherElements = new List<Element>();
                List<InternalForces> forces = new List<InternalForces>();
                List<AngledElementGeneral> elementsInfo = new List<AngledElementGeneral>();
                List<ConnectorType> connectorsType = new List<ConnectorType>();
                List<ElementResults> eccentricResults = new List<ElementResults>();
                List<ElementResults> capacityResults = new List<ElementResults>();
                List<CommonResults> commonResults = new List<CommonResults>();
                List<GeneralResults> singleCapacityResults = new List<GeneralResults>();
                List<ConnectorGeneral> connectorsInfo = new List<ConnectorGeneral>();

                // The loop expects each module to have at least two elements and two geometry
                // entries, and result parts of the concrete types cast below.
                foreach (AngledTimberTimberData data in ConnectionModules)
                {
                    elements.Add(data.Elements[0]);
                    otherElements.Add(data.Elements[1]);

                    forces.Add((InternalForces)data.Forces);

                    elementsInfo.Add(data.GeneralElementInformation as AngledElementGeneral);

                    connectorsType.Add((ConnectorType)data.ConnectionType);

                    connectorsInfo.Add((ConnectorGeneral)data.ConnectionGeneral);

                    // Both geometry entries of each module are appended to this object's
                    // ConnectionGeometry in module order, so three modules add six entries.
                    ConnectionGeometry.Add(data.ConnectionGeometry[0]);
                    ConnectionGeometry.Add(data.ConnectionGeometry[1]);

                    ((CommonResults)data.Results.Common).ComponentModeIndex = data.ConnectionIdentifier;

                    // Common results are collected after being tagged with the module identifier
                    // as ComponentModeIndex, which ties each entry to its module; Element1 results
                    // go to the eccentric list and Element2 results to the capacity list.
                    commonResults.Add((CommonResults)data.Results.Common);
                    eccentricResults.Add((ElementResults)data.Results.Element1);
                    capacityResults.Add((ElementResults)data.Results.Element2);
                    singleCapacityResults.Add(data.Results);
                }

                // Numbers every entry in ConnectionGeometry from 1 upwards as a string, in list
                // order; with three modules and no earlier entries, the labels run "1" to "6", two
                // per module.
                int elementIndex = 1;
                foreach (ConnectorGeometry geometry in ConnectionGeometry)
                {
                    geometry.ElementIndex = elementIndex.ToString();
                    elementIndex++;
                }

                // The first elements of all modules form one proxy, always labelled with the
                // four-element index string; the second elements are wrapped per truss type below.
                Elements.Add(new TimberElementProxy(elements, Strings.BaseElementIndex4Elements));

                // Connector type and general connector information of all modules are exposed
                // through one proxy each, built from the collected lists.
                ConnectionType = new BoltedConnectorTypeProxy(connectorsType);
                ConnectionGeneral = new ConnectorGeneralProxy(connectorsInfo);

                // Declared as the three-element results proxy; the four-element proxy is assigned
                // to it below, which compiles only because that proxy is this type or derives from
                // it.
                Bolted3TrussGeneralResultsProxy results = null;

                // Only the two known truss types assign results; the proxies for second elements,
                // element information, forces and results follow the module layout created above.
                switch (trussConnection.TrussType)
                {
                    // The four-element layout still labels its second-element proxy with the
                    // four-element index string, while the three-element layout uses its own
                    // label.
                    case TrussTypesEnum.OneBottomOneTop:
                        Elements.Add(new TimberElementProxy(otherElements, Strings.BaseElementIndex4Elements));
                        GeneralElementInformation = new FourElementTrussElementGeneralProxy(elementsInfo);
                        Forces = new FourTrussForcesProxy(forces);
                        results = new Bolted4TrussGeneralResultsProxy(singleCapacityResults);
                        break;
                    case TrussTypesEnum.TwoBottomOneTop:
                        Elements.Add(new TimberElementProxy(otherElements, Strings.BaseElementIndex3Elements));
                        GeneralElementInformation = new ThreeElementTrussElementGeneralProxy(elementsInfo);
                        Forces = new ThreeTrussForcesProxy(forces);
                        results = new Bolted3TrussGeneralResultsProxy(singleCapacityResults);
                        break;
                }

                // The collected eccentric, capacity and common results are handed to the chosen
                // proxy before it becomes this object's Results.
                results.SetResults(eccentricResults, capacityResults, commonResults);

                Results = results;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Empty handler: connector geometry changes reported by any module, whatever its
        /// identifier, cause no action here.
        /// </summary>
        private void BoltedTrussTTData_OnConnectorsGeometryCollectionAValueChanged(object sender, int ConnectionIdentifier)
        {
        }

        /// <summary>
        /// Obsluga serializacji
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Adds nothing to the serialized state; all data is written by the base
            // implementation.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// This method will be fired when element of connection object change a value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="ConnectionIdentifier"></param>
        protected override void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
        }

        /// <summary>
        /// This method receive changes from connectors collection type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Method fired when element of collection type of general connection informations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        protected override void _connectionGeneral_NValueChanged(object sender, String propertyName)
        {
        }

        /// <summary>
        /// Method fired when element of collection type of general connection informations is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method fired when value of elements Kmod change.
        /// </summary>
        /// <param name="KlasaUzytkowaniaKonstrukcji"></param>
        /// <param name="KlasaTrwaniaObciazenia"></param>
        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia)
        {
        }

        /// <summary>
        /// Method fired when element of forces collection type of general connection informations is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method fired when element of collections type of general informations of connected members is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Recalculation depends on the truss type, so the change is ignored when the parent is
            // not a timber truss connection.
            TrussTypesEnum typeIndex;
            TimberTrussConnection trussConnection = ParentConnection as TimberTrussConnection;

            if (trussConnection == null)
            {
                return;
            }

            typeIndex = trussConnection.TrussType;

            switch (typeIndex)
            {
                case TrussTypesEnum.TwoBottomOneTop:
                    // A HorizontalAngleElement2 change first recomputes the geometry of the right
                    // module (index 1), then the forces of the whole node through the shared
                    // calculations object.
                    if ((string)e.PropertyName == Strings.HorizontalAngleElement2)
                    {
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                        calculations.CalculateForces(this);
                    }
                    // Kklimat changes recompute only forces; this check is independent of the
                    // angle check, so both run in turn for their own property names.
                    if ((string)e.PropertyName == Strings.Kklimat)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;
                case TrussTypesEnum.OneBottomOneTop:
                    // For four elements, a change reported under the BaseElementIndex4Elements
                    // name recomputes the geometry of side modules 0 and 2 only; the center module
                    // and the forces are left as they are.
                    if ((string)e.PropertyName == Strings.BaseElementIndex4Elements)
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    // E0mean and Kklimat each trigger one force recalculation of the whole node;
                    // any other property name leads to no force work.
                    if ((string)e.PropertyName == Strings.E0mean)
                    {
                        calculations.CalculateForces(this);
                    }
                    else if ((string)e.PropertyName == Strings.Kklimat)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// Method fired when value of connected element is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The method is implemented abstract AngledTimberTimber class
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName"></param>
        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
        }

        /// <summary>
        /// Method fired when element of type element is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TrussTypesEnum typeIndex;
            TimberTrussConnection trussConnection = ParentConnection as TimberTrussConnection;

            // Changes are ignored when the parent is not a timber truss connection.
            if (trussConnection != null)
            {
                typeIndex = trussConnection.TrussType;
                switch (typeIndex)
                {
                    case TrussTypesEnum.OneBottomOneTop:
                        // Once element geometry reports that it is initialized, side modules 0 and
                        // 2 recompute their geometry; center module 1 is not recalculated and
                        // forces are not refreshed.
                        if (e.PropertyName == Strings.ElementGeometryInitialized)
                        {
                            ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                            ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                        }
                        break;


                    case TrussTypesEnum.TwoBottomOneTop:
                        // In the two-module layout only the right module (index 1) recomputes
                        // geometry; module 0 is left unchanged.
                        if (e.PropertyName == Strings.ElementGeometryInitialized)
                        {
                            ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Method fired when element of forces type is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="ConnectionIdentifier"></param>
        protected override void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            // Forces changes go straight to the base handler with the same module identifier, and
            // this class adds no behaviour of its own.
            base.data_OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
        }


        #endregion

        #endregion
    }
}
