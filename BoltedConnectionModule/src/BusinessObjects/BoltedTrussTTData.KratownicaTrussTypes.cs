/*
 * Combines several bolted angled timber-timber sub-connections into one truss connection and keeps
 * them in step. Initialize creates the sub-connections when none exist yet: two for Kratownica3E
 * (center at index 0, right at index 1) or three for Kratownica4E (left, center, right at indices
 * 0 to 2). It then links each side module to the center one through CenterElement. Next it gathers
 * each module's elements, forces, connector data, geometry and results into lists, which proxy
 * objects present as a single connection. Later changes to element or general element properties
 * rerun geometry on the side modules and forces on the whole connection, depending on the truss
 * type read from the parent connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Geometry;
using TrussConnectionModule.Geometry;
using TrussConnectionModule.BusinessObjects.Inputs;
using TrussConnectionModule.Enums;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.BusinessObjects.Forces;
using BoltedConnectionModule.BusinessObjects.Forces;
using TrussConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule;
using BaseConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.Exceptions;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Controls;
using BoltedConnectionModule.BusinessObjects.Results;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// Serialization is handled entirely by the base class, since GetObjectData below only forwards
    /// to it.
    /// </summary>
    [global::System.Serializable]
    public class BoltedTrussTTData : TrussConnectionModule.BusinessObjects.TrussTTData
    {      
        /// <summary>
        /// Returns the shared calculations field viewed as the bolted three-element truss
        /// calculations; the "as" cast yields null when that field holds any other type.
        /// </summary>
        protected BoltedConnectionModule.BusinessObjects.Calculations.Bolted3ElementsTrussTTCalculations TrussCalculations
        {
            get
            {
                return calculations as BoltedConnectionModule.BusinessObjects.Calculations.Bolted3ElementsTrussTTCalculations;
            }
        }
        /// <summary>
        /// Base initialization runs first so ConnectionModules and the other base state exist; the
        /// method then stops unless the parent is a TimberTrussConnection, since the truss type
        /// drives every later step.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            var parentConnection = this.ParentConnection as TimberTrussConnection;
            if (parentConnection == null)
                return;

            // An empty module list means a new connection, so the sub-connections are built here;
            // otherwise the existing modules are kept and only missing center links are restored.
            if (base.ConnectionModules.Count == 0)
            {
                var trussType = parentConnection.TrussType;
                switch (trussType)
                {
                    case TrussTypesEnum.Kratownica3E:
                        {
                            // In the three-element layout, index 0 is the center module: its Side
                            // is not set, and its calculations use SideEnum.Center.
                            var data0 = new Truss3BoltedAngledTimberTimberData(base.ParentConnection);
                            data0.ConnectionIdentifier = 0;
                            data0.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Center);
                            // Both change events are wired before the module is added, so the
                            // handlers on this class receive its notifications.
                            data0.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            data0.OnConnectorsGeometryCollectionAValueChanged += data_OnConnectorsGeometryCollectionAValueChanged;
                            base.ConnectionModules.Add(data0);

                            var data1 = new Truss3BoltedAngledTimberTimberData(base.ParentConnection);
                            data1.Side = SideEnum.Right;
                            data1.ConnectionIdentifier = 1;
                            data1.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            data1.OnConnectorsGeometryCollectionAValueChanged += data_OnConnectorsGeometryCollectionAValueChanged;
                            base.ConnectionModules.Add(data1);

                            // Links the right module to the center module at index 0; the null
                            // check keeps any link that is already set.
                            if (((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[1]).CenterElement == null)
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[1]).CenterElement = base.ConnectionModules[0];

                            // The right module's calculations are assigned only after its center
                            // link has been made.
                            data1.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Right);
                            break;
                        }
                    case TrussTypesEnum.Kratownica4E:
                        {
                            // In the four-element layout, the list order is left, center, right,
                            // and ConnectionIdentifier matches each module's index.
                            var data0 = new Truss4BoltedAngledTimberTimberData(base.ParentConnection);
                            data0.Side = SideEnum.Left;
                            data0.ConnectionIdentifier = 0;
                            data0.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            data0.OnConnectorsGeometryCollectionAValueChanged += data_OnConnectorsGeometryCollectionAValueChanged;
                            base.ConnectionModules.Add(data0);

                            var data1 = new Truss4BoltedAngledTimberTimberData(base.ParentConnection);
                            data1.ConnectionIdentifier = 1;
                            // The center module is added to the list before its calculations and
                            // event handlers are set, unlike the side modules.
                            base.ConnectionModules.Add(data1);
                            data1.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Center);
                            data1.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            data1.OnConnectorsGeometryCollectionAValueChanged += data_OnConnectorsGeometryCollectionAValueChanged;

                            var data2 = new Truss4BoltedAngledTimberTimberData(base.ParentConnection);
                            data2.Side = SideEnum.Right;
                            data2.ConnectionIdentifier = 2;
                            data2.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            data2.OnConnectorsGeometryCollectionAValueChanged += data_OnConnectorsGeometryCollectionAValueChanged;
                            base.ConnectionModules.Add(data2);

                            // Only the left module's link is checked; when it is null, both side
                            // modules get the center module at index 1 as their CenterElement.
                            if (((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[0]).CenterElement == null)
                            {
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[0]).CenterElement = base.ConnectionModules[1];
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[2]).CenterElement = base.ConnectionModules[1];
                            }

                            // The side modules' calculations are created after the center links,
                            // each with its own side value.
                            data0.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Left);
                            data2.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Right);
                            break;
                        }
                    // Other truss types create no modules here.
                    default:
                        break;
                }
            }
            else
            {
                // For modules that already exist, only the CenterElement links are re-established,
                // with the same index rules as when they are created.
                var trussType = parentConnection.TrussType;
                switch (trussType)
                {
                    case TrussTypesEnum.Kratownica3E:
                        {
                            if (((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[1]).CenterElement == null)
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[1]).CenterElement = base.ConnectionModules[0];
                            break;
                        }
                    case TrussTypesEnum.Kratownica4E:
                        {
                            if (((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[0]).CenterElement == null)
                            {
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[0]).CenterElement = base.ConnectionModules[1];
                                ((Truss3BoltedAngledTimberTimberData)base.ConnectionModules[2]).CenterElement = base.ConnectionModules[1];
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            // These are parallel lists: each gets one entry per module, in ConnectionModules
            // order, so position i in every list refers to the same sub-connection.
            var firstElements = new List<Element>();
            var secondElements = new List<Element>();
            var forces = new List<InternalForces>();
            var generalElements = new List<AngledElementGeneral>();
            var connectorTypes = new List<ConnectorType>();
            var firstElementResults = new List<ElementResults>();
            var secondElementResults = new List<ElementResults>();
            var commonResults = new List<CommonResults>();
            var generalResults = new List<GeneralResults>();
            var connectorGenerals = new List<ConnectorGeneral>();

            // Each module adds its first and second element, forces, general info, connector type
            // and general data, and results. It also appends its first two ConnectorGeometry
            // entries to this object's own ConnectionGeometry list.
            foreach (var connectionData in base.ConnectionModules)
            {
                firstElements.Add(connectionData.Elements[0]);
                secondElements.Add(connectionData.Elements[1]);
                forces.Add(connectionData.Forces);
                generalElements.Add(connectionData.GeneralElementInformation as AngledElementGeneral);
                connectorTypes.Add(connectionData.ConnectionType);
                connectorGenerals.Add(connectionData.ConnectionGeneral);
                ((List<ConnectorGeometry>)ConnectionGeometry).Add(((List<ConnectorGeometry>)connectionData.ConnectionGeometry)[0]);
                ((List<ConnectorGeometry>)ConnectionGeometry).Add(((List<ConnectorGeometry>)connectionData.ConnectionGeometry)[1]);
                var commonResult = (CommonResults)connectionData.Results.Common;
                // Tags each common result with its module's ConnectionIdentifier, so combined
                // results can be traced back to the sub-connection they came from.
                commonResult.ComponentModeIndex = connectionData.ConnectionIdentifier;
                commonResults.Add(commonResult);
                firstElementResults.Add((ElementResults)connectionData.Results.Element1);
                secondElementResults.Add((ElementResults)connectionData.Results.Element2);
                generalResults.Add(connectionData.Results);
            }

            // Numbers every collected geometry entry from 1 in list order. If the list held
            // nothing before the loop, in the three-element case module 0's entries become "1" and
            // "2" and module 1's become "3" and "4".
            int elementIndex = 1;
            foreach (var geometry in (List<ConnectorGeometry>)ConnectionGeometry)
            {
                geometry.ElementIndex = elementIndex.ToString();
                elementIndex++;
            }

            // The first element proxy wraps every module's Elements[0] with an empty label. The
            // second proxy, whose label depends on the truss type, is added in the switch below.
            base.Elements.Add(new TimberElementProxy(firstElements, ""));
            // Connector type and connector general data are exposed through proxies over the
            // per-module lists, the same way for both truss types.
            ConnectionType = new BoltedConnectorTypeProxy(connectorTypes);
            ConnectionGeneral = new TrussConnectionModule.BusinessObjects.Connectors.ConnectorGeneralProxy(connectorGenerals);

            // The variable is declared with the three-element proxy type. The four-element branch
            // assigns a Bolted4TrussGeneralResultsProxy, so that type has to derive from the
            // three-element proxy for the assignment to compile.
            Bolted3TrussGeneralResultsProxy resultsProxy = null;
            switch (parentConnection.TrussType)
            {
                case TrussTypesEnum.Kratownica3E:
                    {
                        // The three-element layout uses three-element proxies for general element
                        // information and forces.
                        base.Elements.Add(new TimberElementProxy(secondElements, TrussConnectionModule.Resources.Strings.BaseElementIndex3Elements));
                        GeneralElementInformation = new TrussConnectionModule.BusinessObjects.Elements.ThreeElementTrussElementGeneralProxy(generalElements);
                        Forces = new TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy(forces);
                        resultsProxy = new Bolted3TrussGeneralResultsProxy(generalResults);
                        break;
                    }
                case TrussTypesEnum.Kratownica4E:
                    {
                        // The four-element layout uses the four-element counterparts with the same
                        // per-module lists.
                        base.Elements.Add(new TimberElementProxy(secondElements, TrussConnectionModule.Resources.Strings.BaseElementIndex4Elements));
                        GeneralElementInformation = new TrussConnectionModule.BusinessObjects.Elements.FourElementTrussElementGeneralProxy(generalElements);
                        Forces = new TrussConnectionModule.BusinessObjects.Forces.FourTrussForcesProxy(forces);
                        resultsProxy = new Bolted4TrussGeneralResultsProxy(generalResults);
                        break;
                    }
            }

            // The per-module element and common results are handed to the proxy, which then
            // becomes this connection's Results.
            resultsProxy.SetResults(firstElementResults, secondElementResults, commonResults);
            Results = resultsProxy;
        }

        /// <summary>
        /// Receives geometry value changes from every sub-module wired in Initialize; its body is
        /// empty, so these events cause no action here.
        /// </summary>
        private void data_OnConnectorsGeometryCollectionAValueChanged(object sender, int index)
        {

        }

        
        /// <summary>
        /// Adds no fields of its own to the serialized data.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

    /// <summary>
    /// Subscribed to every sub-module in Initialize; because this override has an empty body and
    /// does not call the base method, the base handling does not run for this type.
    /// </summary>
    protected override void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
    {
        
    }

    protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {

    }

    protected override void _connectionGeneral_NValueChanged(object sender, string propertyName)
    {

    }

    protected override void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {

    }

    protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, BaseConnectionModule.Enums.LoadClassEnum KlasaTrwaniaObciazenia)
    {

    }
    protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {

    }

    /// <summary>
    /// Reacts to general element information changes according to the truss type; property names
    /// not matched below cause no recalculation.
    /// </summary>
    protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var parentConnection = ParentConnection as TimberTrussConnection;
        if (parentConnection == null)
            return;
        var trussType = parentConnection.TrussType;
        switch (trussType)
        {
            case TrussTypesEnum.Kratownica3E:
                {
                    // For the three-element layout, this property change recalculates the right
                    // module's geometry first and then the forces of the whole connection, so the
                    // force calculation sees the updated geometry.
                    if (e.PropertyName == TimberElement.NUm22PBAmgJOOQuAFMxxzrkL7nxU)
                    {
                        (ConnectionModules[1] as BaseConnectionModule.BusinessObjects.ConnectionData).Calculations.CalculateGeometry(ConnectionModules[1]);
                        calculations.CalculateForces(this);
                    }
                    // This property changes only the forces, so geometry is left as it is.
                    if (e.PropertyName == TimberElement.PrzE5ATLijlwUjCen4Bd)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;
                }
            case TrussTypesEnum.Kratownica4E:
                {
                    // In the four-element layout, geometry is recalculated for both side modules
                    // (indices 0 and 2) while the center module is left unchanged; no force
                    // recalculation follows for this property.
                    if (e.PropertyName == TimberElement.TlMQg1iBZPxNVLp29mZk)
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    // Either of these two properties triggers a force recalculation over the whole
                    // connection, through the shared calculations object.
                    if (e.PropertyName == TimberElement.Dk9QD8n8BO0la6T5My5b || e.PropertyName == TimberElement.BnGNjjTdY9LT4WhjTJL4)
                    {
                        calculations.CalculateForces(this);
                    }
                    break;
                }
        }
    }

    protected override void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {

    }

    protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
    {

    }

    /// <summary>
    /// Element property changes only refresh side-module geometry; unlike the general element
    /// handler, no forces are recalculated here.
    /// </summary>
    protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var parentConnection = ParentConnection as TimberTrussConnection;
        if (parentConnection == null)
            return;
        var trussType = parentConnection.TrussType;
        switch (trussType)
        {
            case TrussTypesEnum.Kratownica3E:
                {
                    // In the three-element layout, only the right module at index 1 is
                    // recalculated, because index 0 is the center.
                    if (e.PropertyName == TimberElement.FlUw1zSRLVK8ue3RCUJI)
                    {
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                    }
                    break;
                }
            case TrussTypesEnum.Kratownica4E:
                {
                    // The same property in the four-element layout recalculates the left and right
                    // modules at indices 0 and 2.
                    if (e.PropertyName == TimberElement.FlUw1zSRLVK8ue3RCUJI)
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Passes the forces change straight to the base handler together with the module's identifier.
    /// </summary>
    protected override void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
    {
        base.data_OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
    }

    }
}
