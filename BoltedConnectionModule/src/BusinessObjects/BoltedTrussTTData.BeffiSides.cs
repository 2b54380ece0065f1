/*
 * Builds a bolted timber truss node from several angled timber-to-timber sub-connections, one per
 * side, and presents them to the rest of the program as one connection through proxy objects.
 * Initialize creates two sub-connections for a three-element truss (center, right) or three for a
 * four-element truss (left, center, right). It subscribes this object to their change events and
 * links each side module to the center module. It then gathers elements, forces, general data,
 * connector types, geometry and results from every module in list order and wraps them in proxies
 * chosen by truss type. Later, changes to the beff sides or the special bolt distances re-run
 * geometry on the side modules and, for beff sides, forces on the whole node, while several other
 * change handlers are overridden with empty bodies.
 */
using System;
using System.Collections.Generic;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using TrussConnectionModule.Enums;
using TrussConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Calculations;
using TrussConnectionModule.BusinessObjects.Forces;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable()]
    public class BoltedTrussTTData : TrussTTData
    {
        /// <summary>
        /// Uses an "as" cast, so this yields null whenever the current calculations object is not a
        /// Bolted3ElementsTrussTTCalculations.
        /// </summary>
        protected  Bolted3ElementsTrussTTCalculations TrussCalculations
        {
            get { return this.calculations as Bolted3ElementsTrussTTCalculations; }
        }

        
        protected override void Initialize()
        {
            // The base class runs first; everything below reads ConnectionModules,
            // ConnectionGeometry and Elements as they stand after it.
            base.Initialize();

            TimberTrussConnection timberConnection = this.ParentConnection as TimberTrussConnection;
            // Any parent that is not a TimberTrussConnection skips all module and proxy setup,
            // leaving Elements, Forces and Results as the base left them.
            if (timberConnection == null)
                return;

            TrussTypesEnum ct;
            AngledTimberTimberData atsu;

            // An empty module list means the sub-connections must be created here; otherwise they
            // already exist and only their links to the center module are restored in the else
            // branch.
            if (this.ConnectionModules.Count == 0)
            {
                switch (ct = timberConnection.TrussType)
                {
                    // Three elements: index 0 is the center module (identifier 0, center-side
                    // calculations) and index 1 is the right module (identifier 1); identifiers
                    // match list positions.
                    case TrussTypesEnum._3elements:
                        atsu = new Truss3BoltedAngledTimberTimberData(this.ParentConnection);
                        atsu.ConnectionIdentifier = 0;
                        atsu.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Center);
                        atsu.OnConnectionElementPropertyChanged += new ConnectionData.ConnectionElementPropertyChanged(this.data_OnConnectionElementPropertyChanged);
                        atsu.OnConnectorsGeometryCollectionAValueChanged += new ConnectionData.ConnectorsGeometryCollectionAValueChanged(GeometryChanged);
                        this.ConnectionModules.Add(atsu);

                        Truss3BoltedAngledTimberTimberData rightData = new Truss3BoltedAngledTimberTimberData(this.ParentConnection);
                        rightData.Side = SideEnum.Right;
                        atsu = rightData;
                        atsu.ConnectionIdentifier = 1;
                        atsu.OnConnectionElementPropertyChanged += new ConnectionData.ConnectionElementPropertyChanged(this.data_OnConnectionElementPropertyChanged);
                        atsu.OnConnectorsGeometryCollectionAValueChanged += new ConnectionData.ConnectorsGeometryCollectionAValueChanged(GeometryChanged);
                        this.ConnectionModules.Add(atsu);
                        // Links the right module to the center module at index 0, but only when it
                        // has no center link yet, so an existing link is kept.
                        if ((this.ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                        {
                            (this.ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[0];
                        }
                        // The right module's calculations are assigned only after it is in the
                        // list and linked to the center.
                        atsu.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Right);
                        break;

                    // Four elements: index 0 is left (identifier 0), index 1 is center (identifier
                    // 1), index 2 is right (identifier 2), each with calculations for its own
                    // side.
                    case TrussTypesEnum._4elements:
                        Truss4BoltedAngledTimberTimberData leftData = new Truss4BoltedAngledTimberTimberData(this.ParentConnection);
                        leftData.Side = SideEnum.Left;
                        atsu = leftData;
                        atsu.ConnectionIdentifier = 0;
                        atsu.OnConnectionElementPropertyChanged += new ConnectionData.ConnectionElementPropertyChanged(this.data_OnConnectionElementPropertyChanged);
                        atsu.OnConnectorsGeometryCollectionAValueChanged += new ConnectionData.ConnectorsGeometryCollectionAValueChanged(GeometryChanged);
                        this.ConnectionModules.Add(atsu);

                        atsu = new Truss4BoltedAngledTimberTimberData(this.ParentConnection);
                        atsu.ConnectionIdentifier = 1;
                        // The center module is added before its calculations and handlers are set;
                        // only its position in the list matters for the indices used later.
                        this.ConnectionModules.Add(atsu);
                        atsu.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Center);
                        atsu.OnConnectionElementPropertyChanged += new ConnectionData.ConnectionElementPropertyChanged(this.data_OnConnectionElementPropertyChanged);
                        atsu.OnConnectorsGeometryCollectionAValueChanged += new ConnectionData.ConnectorsGeometryCollectionAValueChanged(GeometryChanged);

                        Truss4BoltedAngledTimberTimberData rightElementData = new Truss4BoltedAngledTimberTimberData(this.ParentConnection);
                        rightElementData.Side = SideEnum.Right;
                        atsu = rightElementData;
                        atsu.ConnectionIdentifier = 2;
                        atsu.OnConnectionElementPropertyChanged += new ConnectionData.ConnectionElementPropertyChanged(this.data_OnConnectionElementPropertyChanged);
                        atsu.OnConnectorsGeometryCollectionAValueChanged += new ConnectionData.ConnectorsGeometryCollectionAValueChanged(GeometryChanged);
                        this.ConnectionModules.Add(atsu);
                        // Only the left module's link is checked; when it is missing, both side
                        // modules are pointed at the center module at index 1.
                        if ((this.ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                        {
                            (this.ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[1];
                            (this.ConnectionModules[2] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[1];
                        }
                        // Side calculations are created after the center links are in place.
                        leftData.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Left);
                        rightElementData.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Right);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                switch (ct = timberConnection.TrussType)
                {
                    case TrussTypesEnum._3elements:
                        // Restores the same center link as at creation, again only when it is
                        // missing.
                        if ((this.ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                        {
                            (this.ConnectionModules[1] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[0];
                        }
                        break;

                    case TrussTypesEnum._4elements:
                        if ((this.ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement == null)
                        {
                            (this.ConnectionModules[0] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[1];
                            (this.ConnectionModules[2] as Truss3BoltedAngledTimberTimberData).CenterElement = this.ConnectionModules[1];
                        }
                        break;

                    default:
                        break;
                }
            }

            // Parallel lists filled in ConnectionModules order, so entry i in every list belongs
            // to module i; the proxies below rely on that order.
            List<Element> BaseElementList = new List<Element>();
            List<Element> ElementList = new List<Element>();
            List<InternalForces> ConnectionForcesTMP = new List<InternalForces>();
            List<AngledElementGeneral> ConnectionElementGeneral = new List<AngledElementGeneral>();
            List<ConnectorType> ConnectionTypeList = new List<ConnectorType>();
            List<ConnectorGeneral> ConnectionGeneralList = new List<ConnectorGeneral>();
            List<ElementResults> ConnectionElementResults = new List<ElementResults>();
            List<ElementResults> ConnectionElementRichTextResults = new List<ElementResults>();
            List<CommonResults> ConnectionCommonResults = new List<CommonResults>();
            List<GeneralResults> ConnectionGeneralResults = new List<GeneralResults>();
            List<ConnectorGeneral> ConnectionStrings = new List<ConnectorGeneral>();

            foreach (ConnectionData data in this.ConnectionModules)
            {
                #region Element List
                // Each module must have at least two elements: element 0 goes to the base-element
                // proxy and element 1 to the second proxy.
                BaseElementList.Add(data.Elements[0]);
                ElementList.Add(data.Elements[1]);
                #endregion

                #region Forces 
                // Direct casts throw InvalidCastException on a mismatched type, while the "as"
                // cast for the general element information just stores null.
                ConnectionForcesTMP.Add((InternalForces)data.Forces);
                #endregion

                #region Element General
                ConnectionElementGeneral.Add(data.GeneralElementInformation as AngledElementGeneral);
                #endregion

                #region ConnectionType
                ConnectionTypeList.Add((ConnectorType)data.ConnectionType);
                #endregion

                #region ConnectionGeneral
                ConnectionGeneralList.Add((ConnectorGeneral)data.ConnectionGeneral);
                #endregion

                #region ConnectionStrings
                // ConnectionStrings gets the same object as ConnectionGeneralList, uncast; only
                // ConnectionStrings is handed to the general proxy.
                ConnectionStrings.Add(data.ConnectionGeneral);
                #endregion

                #region ConnectionGeometry
                // Two geometry entries per module are appended, giving four entries for a
                // three-element truss and six for a four-element truss.
                this.ConnectionGeometry.Add(data.ConnectionGeometry[0]);
                this.ConnectionGeometry.Add(data.ConnectionGeometry[1]);
                #endregion

                #region Results
                ((GeneralResults)data.Results).Common.ComponentModeIndex = data.ConnectionIdentifier;
                // The common results were tagged with the module identifier on the line above
                // before being collected, so each stays traceable to its module.
                ConnectionCommonResults.Add(((GeneralResults)data.Results).Common);
                ConnectionElementResults.Add(((GeneralResults)data.Results).Element1);
                ConnectionElementRichTextResults.Add(((GeneralResults)data.Results).Element2);
                ConnectionGeneralResults.Add((GeneralResults)data.Results);
                #endregion
            }

            // Numbers every entry in ConnectionGeometry from 1 in list order, including any that
            // were present before the loop; with three elements the center module's entries become
            // "1" and "2", and the right module's become "3" and "4".
            int number = 1;
            foreach (ConnectorGeometry geometry in this.ConnectionGeometry)
            {
                geometry.ElementIndex = number.ToString();
                number++;
            }

            // The base-element proxy gets an empty label, unlike the second element proxy added by
            // truss type below.
            this.Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(BaseElementList, ""));

            // Connector type and general proxies are built the same way for both truss types.
            this.ConnectionType = new BoltedConnectorTypeProxy(ConnectionTypeList);
            this.ConnectionGeneral = new TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy(ConnectionStrings);

            // Declared as the three-element proxy type; the four-element branch assigns
            // Bolted4TrussGeneralResultsProxy here, which must therefore derive from it.
            Bolted3TrussGeneralResultsProxy rezultsProxy = null;
            switch (ct = timberConnection.TrussType)
            {
                case TrussTypesEnum._3elements:
                    // The second element proxy, forces and general information proxies are chosen
                    // by truss type and receive the lists collected above.
                    this.Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(ElementList, TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements));
                    this.GeneralElementInformation = new ThreeElementTrussElementGeneralProxy(ConnectionElementGeneral);
                    this.Forces = new ThreeTrussForcesProxy(ConnectionForcesTMP);
                    rezultsProxy = new Bolted3TrussGeneralResultsProxy(ConnectionGeneralResults);
                    break;

                case TrussTypesEnum._4elements:
                    this.Elements.Add(new TrussConnectionModule.BusinessObjects.Elements.TimberElementProxy(ElementList, TrussConnectionModule.Resources.Strings.BaseElementIndex4Elements));
                    this.GeneralElementInformation = new FourElementTrussElementGeneralProxy(ConnectionElementGeneral);
                    this.Forces = new FourTrussForcesProxy(ConnectionForcesTMP);
                    rezultsProxy = new Bolted4TrussGeneralResultsProxy(ConnectionGeneralResults);
                    break;

                default:
                    break;
            }

            // Results are fed in as element-1, element-2 and common lists in module order, then
            // the proxy becomes this connection's Results.
            rezultsProxy.SetResults(ConnectionElementResults, ConnectionElementRichTextResults, ConnectionCommonResults);
            this.Results = rezultsProxy; 

        }

      


        /// <summary>
        /// Subscribed to every module's geometry event in Initialize; the body is empty, so those
        /// events cause no action here.
        /// </summary>
        private void GeometryChanged(object a, int c)
        {

        }


        /// <summary>
        /// Adds nothing of its own to the serialized data and passes straight to the base class.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Subscribed to each module's element events in Initialize; this override does not call
        /// the base, so the base reaction does not run.
        /// </summary>
        protected override void data_OnConnectionElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, int ConnectionIdentifier)
        {

        }

        protected override void ConnectionType_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        protected override void _connectionGeneral_NValueChanged(object sender, string propertyName)
        {

        }

        protected override void ConnectionGeneral_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, BaseConnectionModule.Enums.LoadClassEnum KlasaTrwaniaObciazenia)
        {

        }

        protected override void _forces_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Non-truss parents are ignored. The handler reacts only to the two beff-side properties
        /// and otherwise does nothing.
        /// </summary>
        protected override void GeneralElementInformation_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            TrussTypesEnum ct;
            TimberTrussConnection connection = this.ParentConnection as TimberTrussConnection;
            if (connection != null)
                ct = connection.TrussType;
            else
                return;
            
            switch (ct)
            {
                case TrussTypesEnum._3elements:
                    if (e.PropertyName == "BeffiSideA")
                    {
                        // Three elements: a change to side A re-runs geometry of the right module
                        // (index 1) before the node's forces are recalculated; the center module's
                        // geometry is not recalculated.
                        this.ConnectionModules[1].Calculations.CalculateGeometry(this.ConnectionModules[1]);
                        // The node's own calculations object receives this whole node, so forces
                        // are recalculated across all modules at once.
                        this.calculations.CalculateForces(this);
                    }
                    if (e.PropertyName == "BeffiSideB")
                    {
                        // Side B changes skip geometry and only recalculate the node's forces.
                        this.calculations.CalculateForces(this);
                    }
                    break;

                case TrussTypesEnum._4elements:
                    if (e.PropertyName == "BeffiSideA")
                    {
                        // Four elements: a change to side A re-runs geometry of the left (index 0)
                        // and right (index 2) modules; the center module at index 1 is left as is.
                        this.ConnectionModules[0].Calculations.CalculateGeometry(this.ConnectionModules[0]);
                        this.ConnectionModules[2].Calculations.CalculateGeometry(this.ConnectionModules[2]);
                    }
                    // Either side then triggers a force recalculation, and it comes after the
                    // side-A geometry update.
                    if (e.PropertyName == "BeffiSideA" || e.PropertyName == "BeffiSideB")
                    {
                        this.calculations.CalculateForces(this);
                    }
                    break;

                default:
                    return;
            }
        }

        protected override void connectionElement_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {

        }

        /// <summary>
        /// Non-truss parents are ignored. Unlike the beff-side handler, this one only re-runs
        /// geometry and never recalculates forces.
        /// </summary>
        protected override void element_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)

        {
            TrussTypesEnum ct;
            TimberTrussConnection connection = this.ParentConnection as TimberTrussConnection;
            if (connection != null)
                ct = connection.TrussType;
            else
                return;

            switch (ct)
            {
                case TrussTypesEnum._3elements:
                    // Three elements react only to the X distance, and only the right module
                    // (index 1) gets its geometry recalculated.
                    if (e.PropertyName == "SpecialBoltedElementsDistanceX")
                    {
                        this.ConnectionModules[1].Calculations.CalculateGeometry(((BaseConnectionModule.BusinessObjects.ConnectionData)this.ConnectionModules[1]));
                    }
                    else
                        return;
                    break;

                case TrussTypesEnum._4elements:
                    // Four elements react only to the Y distance, recalculating geometry of both
                    // side modules (indices 0 and 2) but not the center.
                    if (e.PropertyName == "SpecialBoltedElementsDistanceY")
                    {
                        this.ConnectionModules[0].Calculations.CalculateGeometry(this.ConnectionModules[0]);
                        this.ConnectionModules[2].Calculations.CalculateGeometry(this.ConnectionModules[2]);
                    }
                    else
                        return;
                    break;

                default:
                    return;

            }
        }

        protected override void data_OnForcesElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            // Passes the event, including the module identifier, straight to the base class with
            // no extra handling.
            base.data_OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
        }
    }
}
