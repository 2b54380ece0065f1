/*
 * Builds and maintains a bolted truss connection that joins timber members through one
 * sub-connection per side of the truss. Initialize reads the parent's truss type, three-element or
 * four-element, and then either creates the sub-modules or relinks existing ones to the centre
 * module. It then gathers each sub-module's elements, forces, connector settings, geometry and
 * results into parallel lists, wraps them in proxy objects, and stores the proxies on this object.
 * Afterwards the property-change handlers look at the changed property name and the truss type,
 * and rerun geometry or force calculations on specific sub-modules by their index in
 * ConnectionModules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule;
using TrussConnectionModule.BusinessObjects;
using TrussConnectionModule.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// class <c>BoltedTrussTTData</c> models a Bolted Truss->Timber connection in the system.
    /// </summary>
    [Serializable()]
    public class BoltedTrussTTData : TrussTTData
    {
        /// <summary>
        /// These strings are compared with PropertyChangedEventArgs.PropertyName in the handlers
        /// below to decide what to recalculate, except CenterElementIndexLabel, which labels the
        /// first element proxy. Changing a value only works if the raising object uses the same
        /// name.
        /// </summary>
        private const string CenterElementIndexLabel = "unreadable-0";
        private const string DoublePanelGeometryPropertyName = "unreadable-6";
        private const string DoublePanelForcesPropertyName = "unreadable-22";
        private const string DoublePanelForcesSecondPropertyName = "unreadable-38";
        private const string SinglePanelGeometryPropertyName = "unreadable-54";
        private const string SinglePanelForcesPropertyName = "unreadable-70";
        private const string DoublePanelElementPropertyName = "unreadable-86";
        private const string SinglePanelElementPropertyName = "unreadable-94";

        /// <summary>
        /// Initialization beyond the base constructor happens in the Initialize override, not here.
        /// </summary>
        public BoltedTrussTTData(BaseConnectionModule.BaseConnection parentConnection)
            : base(parentConnection)
        {
        }

        /// <summary>
        /// Serialization constructor for the ISerializable pattern; all state is restored by the
        /// base, because this class adds no serialized fields of its own.
        /// </summary>
        public BoltedTrussTTData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Calculations object cast to the bolted truss calculations type.
        /// </summary>
        protected BoltedConnectionModule.BusinessObjects.Calculations.Bolted3ElementsTrussTTCalculations TrussCalculations
        {
            // The as-cast returns null when the calculations object is not a
            // Bolted3ElementsTrussTTCalculations, so callers must check for null before using it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return calculations as BoltedConnectionModule.BusinessObjects.Calculations.Bolted3ElementsTrussTTCalculations; }
        }

        /// <summary>
        /// Creates or relinks the per-side sub-modules, then aggregates their data into proxies.
        /// Module order is fixed: three-element uses index 0 for the centre and 1 for the right
        /// side; four-element uses 0 for the left, 1 for the centre and 2 for the right.
        /// ConnectionIdentifier matches each index, and the handlers below rely on these positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // The base runs first, so ConnectionModules and ConnectionGeometry hold whatever the
            // base set up before this method adds to them.
            base.Initialize();

            TrussConnectionModule.TimberTrussConnection par = ParentConnection as TrussConnectionModule.TimberTrussConnection;
            // If the parent is not a timber truss connection, the method stops here and no
            // proxies, forces or results are assigned.
            if (par == null)
            {
                return;
            }

            // Existing modules are not recreated. This branch only restores missing CenterElement
            // links, so side modules can reach the centre module.
            if (ConnectionModules.Count != 0)
            {
                switch (par.TrussType)
                {
                    case TrussConnectionModule.Enums.TrussTypesEnum.THREE_ELEMENTS:
                        // Three-element layout: the right-side module at index 1 is pointed at the
                        // centre module at index 0.
                        Truss3BoltedAngledTimberTimberData existingSideModule = (Truss3BoltedAngledTimberTimberData)ConnectionModules[1];
                        if (existingSideModule.CenterElement == null)
                        {
                            existingSideModule.CenterElement = ConnectionModules[0];
                        }
                        break;

                    case TrussConnectionModule.Enums.TrussTypesEnum.FOUR_ELEMENTS:
                        Truss3BoltedAngledTimberTimberData existingLeftModule = (Truss3BoltedAngledTimberTimberData)ConnectionModules[0];
                        // Four-element layout: only the left module's link is tested, and when it
                        // is null both the left and right modules are linked to the centre at
                        // index 1.
                        if (existingLeftModule.CenterElement == null)
                        {
                            existingLeftModule.CenterElement = ConnectionModules[1];
                            ((Truss3BoltedAngledTimberTimberData)ConnectionModules[2]).CenterElement = ConnectionModules[1];
                        }
                        break;
                }
            }
            else
            {
                switch (par.TrussType)
                {
                    case TrussConnectionModule.Enums.TrussTypesEnum.THREE_ELEMENTS:
                        // The centre module keeps its default Side; only the side modules set Side
                        // explicitly.
                        Truss3BoltedAngledTimberTimberData centerConnection3 = new Truss3BoltedAngledTimberTimberData(ParentConnection);
                        centerConnection3.ConnectionIdentifier = 0;
                        centerConnection3.Calculations = new InternalBolted3ElementsTrussTTCalculations(TrussConnectionModule.Enums.SideEnum.CenterElement);
                        // Both events of every sub-module are routed to this object's handlers.
                        centerConnection3.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                        centerConnection3.OnConnectorsGeometryCollectionAValueChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectorsGeometryCollectionAValueChanged(ConnectionModule_ConnectorsGeometryCollectionAValueChanged);
                        ConnectionModules.Add(centerConnection3);

                        Truss3BoltedAngledTimberTimberData rightConnection3 = new Truss3BoltedAngledTimberTimberData(ParentConnection);
                        rightConnection3.Side = TrussConnectionModule.Enums.SideEnum.RightElement;
                        rightConnection3.ConnectionIdentifier = 1;
                        rightConnection3.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                        rightConnection3.OnConnectorsGeometryCollectionAValueChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectorsGeometryCollectionAValueChanged(ConnectionModule_ConnectorsGeometryCollectionAValueChanged);
                        ConnectionModules.Add(rightConnection3);

                        // The freshly created right module has not yet had its CenterElement
                        // assigned at this point, so it is linked to the centre at index 0.
                        if (((Truss3BoltedAngledTimberTimberData)ConnectionModules[1]).CenterElement == null)
                        {
                            ((Truss3BoltedAngledTimberTimberData)ConnectionModules[1]).CenterElement = ConnectionModules[0];
                        }
                        // The right module's calculations object is attached only after its
                        // CenterElement link is in place.
                        rightConnection3.Calculations = new InternalBolted3ElementsTrussTTCalculations(TrussConnectionModule.Enums.SideEnum.RightElement);
                        break;

                    case TrussConnectionModule.Enums.TrussTypesEnum.FOUR_ELEMENTS:
                        Truss4BoltedAngledTimberTimberData leftConnection4 = new Truss4BoltedAngledTimberTimberData(ParentConnection);
                        leftConnection4.Side = TrussConnectionModule.Enums.SideEnum.LeftElement;
                        leftConnection4.ConnectionIdentifier = 0;
                        leftConnection4.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                        leftConnection4.OnConnectorsGeometryCollectionAValueChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectorsGeometryCollectionAValueChanged(ConnectionModule_ConnectorsGeometryCollectionAValueChanged);
                        ConnectionModules.Add(leftConnection4);

                        // The centre module is added to the list before its calculations and
                        // handlers are attached, so it lands at index 1 between the left and right
                        // modules.
                        Truss4BoltedAngledTimberTimberData centerConnection4 = new Truss4BoltedAngledTimberTimberData(ParentConnection);
                        centerConnection4.ConnectionIdentifier = 1;
                        ConnectionModules.Add(centerConnection4);
                        centerConnection4.Calculations = new InternalBolted4ElementsTrussTTCalculations(TrussConnectionModule.Enums.SideEnum.CenterElement);
                        centerConnection4.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                        centerConnection4.OnConnectorsGeometryCollectionAValueChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectorsGeometryCollectionAValueChanged(ConnectionModule_ConnectorsGeometryCollectionAValueChanged);

                        Truss4BoltedAngledTimberTimberData rightConnection4 = new Truss4BoltedAngledTimberTimberData(ParentConnection);
                        rightConnection4.Side = TrussConnectionModule.Enums.SideEnum.RightElement;
                        rightConnection4.ConnectionIdentifier = 2;
                        rightConnection4.OnConnectionElementPropertyChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectionElementPropertyChanged(data_OnConnectionElementPropertyChanged);
                        rightConnection4.OnConnectorsGeometryCollectionAValueChanged += new BaseConnectionModule.BusinessObjects.ConnectionData.ConnectorsGeometryCollectionAValueChanged(ConnectionModule_ConnectorsGeometryCollectionAValueChanged);
                        ConnectionModules.Add(rightConnection4);

                        // The side modules at indices 0 and 2 are linked to the centre at index 1
                        // before their calculations objects are assigned below.
                        if (((Truss3BoltedAngledTimberTimberData)ConnectionModules[0]).CenterElement == null)
                        {
                            ((Truss3BoltedAngledTimberTimberData)ConnectionModules[0]).CenterElement = ConnectionModules[1];
                            ((Truss3BoltedAngledTimberTimberData)ConnectionModules[2]).CenterElement = ConnectionModules[1];
                        }
                        leftConnection4.Calculations = new InternalBolted4ElementsTrussTTCalculations(TrussConnectionModule.Enums.SideEnum.LeftElement);
                        rightConnection4.Calculations = new InternalBolted4ElementsTrussTTCalculations(TrussConnectionModule.Enums.SideEnum.RightElement);
                        break;
                }
            }

            // Parallel lists in module order: entry i of each list comes from
            // ConnectionModules[i], so the proxies can match the data of each side across lists.
            List<BaseConnectionModule.BusinessObjects.Elements.Element> elements1 = new List<BaseConnectionModule.BusinessObjects.Elements.Element>();
            List<BaseConnectionModule.BusinessObjects.Elements.Element> elements2 = new List<BaseConnectionModule.BusinessObjects.Elements.Element>();
            List<BaseConnectionModule.BusinessObjects.Forces.InternalForces> forces1 = new List<BaseConnectionModule.BusinessObjects.Forces.InternalForces>();
            List<AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral> general1 = new List<AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral>();
            List<BaseConnectionModule.BusinessObjects.Connectors.ConnectorType> type1 = new List<BaseConnectionModule.BusinessObjects.Connectors.ConnectorType>();
            List<BaseConnectionModule.BusinessObjects.Results.ElementResults> element1 = new List<BaseConnectionModule.BusinessObjects.Results.ElementResults>();
            List<BaseConnectionModule.BusinessObjects.Results.ElementResults> element2 = new List<BaseConnectionModule.BusinessObjects.Results.ElementResults>();
            List<BaseConnectionModule.BusinessObjects.Results.CommonResults> common1 = new List<BaseConnectionModule.BusinessObjects.Results.CommonResults>();
            List<BaseConnectionModule.BusinessObjects.Results.GeneralResults> general2 = new List<BaseConnectionModule.BusinessObjects.Results.GeneralResults>();
            List<BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeneral> connectionGeneral1 = new List<BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeneral>();

            // The foreach casts every module to AngledTimberTimberData, so a module of any other
            // type throws InvalidCastException here.
            foreach (AngledTimberTimberConnectionModule.BusinessObjects.AngledTimberTimberData data in ConnectionModules)
            {
                elements1.Add(data.Elements[0]);
                elements2.Add(data.Elements[1]);

                // Each module must expose at least two elements and two geometry entries; the
                // first and second elements go to separate lists.
                forces1.Add((BaseConnectionModule.BusinessObjects.Forces.InternalForces)data.Forces);
                general1.Add(data.GeneralElementInformation as AngledTimberTimberConnectionModule.BusinessObjects.Elements.AngledElementGeneral);
                type1.Add(data.ConnectionType);
                connectionGeneral1.Add(data.ConnectionGeneral);

                // Each module appends two geometry entries to this object's ConnectionGeometry, so
                // a three-element truss adds four entries and a four-element truss adds six.
                ConnectionGeometry.Add(data.ConnectionGeometry[0]);
                ConnectionGeometry.Add(data.ConnectionGeometry[1]);

                ((BaseConnectionModule.BusinessObjects.Results.CommonResults)data.Results.Common).ComponentModeIndex = data.ConnectionIdentifier;
                // Before the module's common results are collected, their ComponentModeIndex is
                // set to the module's ConnectionIdentifier, so each result can be traced to its
                // module position.
                common1.Add((BaseConnectionModule.BusinessObjects.Results.CommonResults)data.Results.Common);
                element1.Add((BaseConnectionModule.BusinessObjects.Results.ElementResults)data.Results.Element1);
                element2.Add(data.Results.Element2);
                general2.Add((BaseConnectionModule.BusinessObjects.Results.GeneralResults)data.Results);
            }

            // Numbers every geometry entry as a string, counting from 1, including entries already
            // in the collection. For example, with an empty collection a four-element truss gets
            // "1" and "2" from the left module, "3" and "4" from the centre and "5" and "6" from
            // the right.
            int elementIndex = 1;
            foreach (BaseConnectionModule.BusinessObjects.Connectors.ConnectorGeometry geometry in ConnectionGeometry)
            {
                geometry.ElementIndex = elementIndex.ToString();
                elementIndex++;
            }

            // The first proxy collects element 0 of each module. The type-specific switch below
            // adds a second proxy for element 1 with a label that depends on the truss type.
            Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(elements1, CenterElementIndexLabel));
            ConnectionType = new BoltedConnectorTypeProxy(type1);
            ConnectionGeneral = new TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy(connectionGeneral1);

            // The truss type chooses the proxy classes for general information, forces and
            // results. The four-element results proxy is assigned through the
            // Bolted3TrussGeneralResultsProxy variable, so it must derive from that type.
            Bolted3TrussGeneralResultsProxy res = null;
            switch (par.TrussType)
            {
                case TrussConnectionModule.Enums.TrussTypesEnum.THREE_ELEMENTS:
                    Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(elements2, TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements));
                    GeneralElementInformation = new TrussConnectionModule.BusinessObjects.Elements.ThreeElementTrussElementGeneralProxy(general1);
                    Forces = new TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy(forces1);
                    res = new Bolted3TrussGeneralResultsProxy(general2);
                    break;

                case TrussConnectionModule.Enums.TrussTypesEnum.FOUR_ELEMENTS:
                    Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(elements2, TrussConnectionModule.Resources.Strings.BaseElementIndex4Elements));
                    GeneralElementInformation = new TrussConnectionModule.BusinessObjects.Elements.FourElementTrussElementGeneralProxy(general1);
                    Forces = new TrussConnectionModule.BusinessObjects.Forces.FourTrussForcesProxy(forces1);
                    res = new Bolted4TrussGeneralResultsProxy(general2);
                    break;
            }

            // The results proxy gets the three collected result lists in module order before it is
            // published through Results.
            res.SetResults(element1, element2, common1);
            Results = res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectionModule_ConnectorsGeometryCollectionAValueChanged(object sender, int itemIndex)
        {
        }

        /// <summary>
        /// Adds nothing to the serialized data; all state is written by the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #region BaseConnectionData methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _connectionGeneral_NValueChanged(object sender, string propertyName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, BaseConnectionModule.Enums.LoadClassEnum KlasaTrwaniaObciazenia)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reacts to changes in the aggregated general element information. It recalculates
        /// geometry on the side modules whose layout depends on it, and recalculates forces for the
        /// whole connection through this object's calculations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TrussConnectionModule.TimberTrussConnection par = ParentConnection as TrussConnectionModule.TimberTrussConnection;
            if (par == null)
            {
                return;
            }
            TrussConnectionModule.Enums.TrussTypesEnum trussType = par.TrussType;

            switch (trussType)
            {
                case TrussConnectionModule.Enums.TrussTypesEnum.THREE_ELEMENTS:
                    // Three-element truss: a geometry change reruns the right module's geometry
                    // first and then the forces, so the forces use the updated geometry.
                    if (e.PropertyName == SinglePanelGeometryPropertyName)
                    {
                        // Each module's calculations object is passed the module itself, so the
                        // work runs on that module's own data.
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                        calculations.CalculateForces(this);
                    }
                    // A forces-only change skips the geometry step.
                    if (e.PropertyName == SinglePanelForcesPropertyName)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;

                case TrussConnectionModule.Enums.TrussTypesEnum.FOUR_ELEMENTS:
                    // Four-element truss: a geometry change reruns the left and right modules
                    // only. The centre module is not recalculated, and no force calculation
                    // follows from this name alone.
                    if (e.PropertyName == DoublePanelGeometryPropertyName)
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    // Either of the two force property names triggers one force calculation over
                    // the whole connection.
                    if (e.PropertyName == DoublePanelForcesPropertyName || e.PropertyName == DoublePanelForcesSecondPropertyName)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
        }

        /// <summary>
        /// Reacts to element changes by rerunning geometry on the side modules only, with no force
        /// calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TrussConnectionModule.TimberTrussConnection par = ParentConnection as TrussConnectionModule.TimberTrussConnection;
            if (par == null)
            {
                return;
            }
            TrussConnectionModule.Enums.TrussTypesEnum trussType = par.TrussType;

            switch (trussType)
            {
                case TrussConnectionModule.Enums.TrussTypesEnum.THREE_ELEMENTS:
                    // Three-element truss: only the right module at index 1 has its geometry
                    // recalculated.
                    if (e.PropertyName == SinglePanelElementPropertyName)
                    {
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                    }
                    break;

                case TrussConnectionModule.Enums.TrussTypesEnum.FOUR_ELEMENTS:
                    // Four-element truss: the left and right modules at indices 0 and 2 are
                    // recalculated; the centre module at index 1 is not.
                    if (e.PropertyName == DoublePanelElementPropertyName)
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Force changes raised by sub-modules are passed straight to the base handler with the
        /// same sender, arguments and identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            base.data_OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
        }
        #endregion
    }
}
