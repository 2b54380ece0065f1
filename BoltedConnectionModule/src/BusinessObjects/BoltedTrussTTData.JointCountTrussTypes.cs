/*
 * Builds one bolted timber-timber truss connection out of two or three per-joint connection
 * modules and keeps their geometry and forces recalculated. On Initialize, if the module list is
 * empty, it creates one module per joint for the parent TimberTrussConnection's truss type,
 * subscribes to their change events, links the outer modules to a center module and gives each
 * module side-specific calculations. If modules already exist, it only relinks them. It then
 * collects every module's elements, forces, connector data and results into parallel lists and
 * wraps them in proxy objects, so this data shows the modules as one connection.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BoltedConnectionModule.BusinessObjects.Calculations;
using BoltedConnectionModule.BusinessObjects.Connectors;
using BoltedConnectionModule.BusinessObjects.Results;
using TrussConnectionModule;
using TrussConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Connectors;
using TrussConnectionModule.BusinessObjects.Elements;
using TrussConnectionModule.BusinessObjects.Forces;
using TrussConnectionModule.Enums;
using TrussConnectionModule.Resources;
using Strings = TrussConnectionModule.Resources.Strings;
#endregion

using BaseConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// This class is connection data for timber-timber connection. It keeps all data concerning this connection.
    /// </summary>
    [Serializable]
    public class BoltedTrussTTData : TrussTTData
    {
        #region Public Properties

        /// <summary>
        /// Returns the inherited calculations field as Bolted3ElementsTrussTTCalculations, or null
        /// when the field holds another type, because the as cast does not throw.
        /// </summary>
        protected Bolted3ElementsTrussTTCalculations TrussCalculations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return calculations as Bolted3ElementsTrussTTCalculations; }
        }

        #endregion

        #region Protected Methods       

        /// <summary>
        /// Runs the base setup, makes sure the per-joint modules exist and are linked, and then
        /// replaces Elements, ConnectionType, ConnectionGeneral, GeneralElementInformation, Forces
        /// and Results with proxies built from those modules. The attribute only stops the JIT from
        /// inlining the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
            // The base setup runs before any module is read or created here.
            base.Initialize();

            // Without a TimberTrussConnection parent the truss type is unknown, so nothing else is
            // built.
            TimberTrussConnection timberTrussConnection = ParentConnection as TimberTrussConnection;
            if (timberTrussConnection == null)
                return;

            // New modules are created only when the list is empty, so calling this again does not
            // add duplicate modules.
            if (ConnectionModules.Count == 0)
            {
                switch (timberTrussConnection.TrussType)
                {
                    // A two-element, three-joint truss gets two modules with identifiers 0 and 1.
                    // Only the second module has its Side set, to Right.
                    case TrussTypesEnum.Truss2Elements3Joints:
                        {
                            Truss3BoltedAngledTimberTimberData leftData =
                                new Truss3BoltedAngledTimberTimberData(ParentConnection);
                            leftData.ConnectionIdentifier = 0;
                            // The first module receives Center-side calculations, and it is the
                            // one the second module later uses as its center element.
                            leftData.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Center);
                            leftData.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            leftData.OnConnectorsGeometryCollectionAValueChanged +=
                                connectionData_OnConnectorsGeometryCollectionAValueChanged;
                            ConnectionModules.Add(leftData);

                            Truss3BoltedAngledTimberTimberData rightData =
                                new Truss3BoltedAngledTimberTimberData(ParentConnection);
                            rightData.Side = SideEnum.Right;
                            rightData.ConnectionIdentifier = 1;
                            rightData.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            rightData.OnConnectorsGeometryCollectionAValueChanged +=
                                connectionData_OnConnectorsGeometryCollectionAValueChanged;
                            ConnectionModules.Add(rightData);

                            // The link from module 1 to module 0 is made before the right module
                            // gets its Right-side calculations.
                            LinkCenterElements(TrussTypesEnum.Truss2Elements3Joints);
                            rightData.Calculations = new InternalBolted3ElementsTrussTTCalculations(SideEnum.Right);
                            break;
                        }
                    // A three-element, four-joint truss gets three modules with identifiers 0, 1
                    // and 2, for left, center and right.
                    case TrussTypesEnum.Truss3Elements4Joints:
                        {
                            Truss4BoltedAngledTimberTimberData leftData =
                                new Truss4BoltedAngledTimberTimberData(ParentConnection);
                            leftData.Side = SideEnum.Left;
                            leftData.ConnectionIdentifier = 0;
                            leftData.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            leftData.OnConnectorsGeometryCollectionAValueChanged +=
                                connectionData_OnConnectorsGeometryCollectionAValueChanged;
                            ConnectionModules.Add(leftData);

                            Truss4BoltedAngledTimberTimberData centerData =
                                new Truss4BoltedAngledTimberTimberData(ParentConnection);
                            centerData.ConnectionIdentifier = 1;
                            // The center module is added to the list before its calculations and
                            // event handlers are set. It keeps its default Side.
                            ConnectionModules.Add(centerData);
                            centerData.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Center);
                            centerData.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            centerData.OnConnectorsGeometryCollectionAValueChanged +=
                                connectionData_OnConnectorsGeometryCollectionAValueChanged;

                            Truss4BoltedAngledTimberTimberData rightData =
                                new Truss4BoltedAngledTimberTimberData(ParentConnection);
                            rightData.Side = SideEnum.Right;
                            rightData.ConnectionIdentifier = 2;
                            rightData.OnConnectionElementPropertyChanged += data_OnConnectionElementPropertyChanged;
                            rightData.OnConnectorsGeometryCollectionAValueChanged +=
                                connectionData_OnConnectorsGeometryCollectionAValueChanged;
                            ConnectionModules.Add(rightData);

                            // The link is made before the outer modules get their Left and Right
                            // calculations. The center module already has its calculations.
                            LinkCenterElements(TrussTypesEnum.Truss3Elements4Joints);
                            leftData.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Left);
                            rightData.Calculations = new InternalBolted4ElementsTrussTTCalculations(SideEnum.Right);
                            break;
                        }
                }
            }
            else
            {
                // For existing modules only the center links are restored. LinkCenterElements
                // leaves links that are already set unchanged.
                LinkCenterElements(timberTrussConnection.TrussType);
            }

            // Each of these lists gets one entry per module, in module order, so position i in
            // every list belongs to the same module.
            List<Element> firstElements = new List<Element>();
            List<Element> secondElements = new List<Element>();
            List<InternalForces> forcesList = new List<InternalForces>();
            List<AngledElementGeneral> elementGenerals = new List<AngledElementGeneral>();
            List<ConnectorType> connectorTypes = new List<ConnectorType>();
            List<ElementResults> element1Results = new List<ElementResults>();
            List<ElementResults> element2Results = new List<ElementResults>();
            List<CommonResults> commonResults = new List<CommonResults>();
            List<GeneralResults> generalResults = new List<GeneralResults>();
            List<ConnectorGeneral> connectorGenerals = new List<ConnectorGeneral>();

            // The cast copies nothing, so every Add below appends directly to this data's own
            // ConnectionGeometry.
            List<ConnectorGeometry> connectorGeometries = (List<ConnectorGeometry>)ConnectionGeometry;

            foreach (AngledTimberTimberData connectionData in ConnectionModules)
            {
                // The module's geometry is read as a list so its first two connector geometries
                // can be taken.
                List<ConnectorGeometry> moduleGeometries = (List<ConnectorGeometry>)connectionData.ConnectionGeometry;

                firstElements.Add(connectionData.Elements[0]);
                secondElements.Add(connectionData.Elements[1]);
                forcesList.Add(connectionData.Forces);
                elementGenerals.Add(connectionData.GeneralElementInformation as AngledElementGeneral);
                connectorTypes.Add(connectionData.ConnectionType);
                connectorGenerals.Add(connectionData.ConnectionGeneral);
                // Only the first two geometry entries of each module are appended: four for a
                // two-module truss, six for a three-module truss.
                connectorGeometries.Add(moduleGeometries[0]);
                connectorGeometries.Add(moduleGeometries[1]);
                ((CommonResults)connectionData.Results.Common).ComponentModeIndex = connectionData.ConnectionIdentifier;
                commonResults.Add((CommonResults)connectionData.Results.Common);
                element1Results.Add((ElementResults)connectionData.Results.Element1);
                element2Results.Add((ElementResults)connectionData.Results.Element2);
                generalResults.Add(connectionData.Results);
            }

            // ElementIndex is numbered from 1 across the whole combined list. With an initially
            // empty list and three modules, the entries get "1" to "6".
            int elementIndex = 1;
            foreach (ConnectorGeometry connectorGeometry in connectorGeometries)
            {
                connectorGeometry.ElementIndex = elementIndex.ToString();
                elementIndex++;
            }

            // The first element of every module is wrapped in one proxy element. The second
            // elements follow below, with a label that depends on the truss type.
            Elements.Add(new TimberElementProxy(firstElements, Strings.BaseElementIndex1Element));
            ConnectionType = new BoltedConnectorTypeProxy(connectorTypes);
            ConnectionGeneral = new ConnectorGeneralProxy(connectorGenerals);

            Bolted3TrussGeneralResultsProxy trussResults = null;
            // The second-element label, general-information proxy, forces proxy and results proxy
            // are chosen by truss type. The four-joint results proxy is assignable to the
            // three-joint variable, so it derives from Bolted3TrussGeneralResultsProxy.
            switch (timberTrussConnection.TrussType)
            {
                case TrussTypesEnum.Truss2Elements3Joints:
                    Elements.Add(new TimberElementProxy(secondElements, Strings.BaseElementIndex3Elements));
                    GeneralElementInformation = new ThreeElementTrussElementGeneralProxy(elementGenerals);
                    Forces = new ThreeTrussForcesProxy(forcesList);
                    trussResults = new Bolted3TrussGeneralResultsProxy(generalResults);
                    break;
                case TrussTypesEnum.Truss3Elements4Joints:
                    Elements.Add(new TimberElementProxy(secondElements, Strings.BaseElementIndex4Elements));
                    GeneralElementInformation = new FourElementTrussElementGeneralProxy(elementGenerals);
                    Forces = new FourTrussForcesProxy(forcesList);
                    trussResults = new Bolted4TrussGeneralResultsProxy(generalResults);
                    break;
            }

            // The element and common results lists passed here keep the module order used when
            // they were filled.
            trussResults.SetResults(element1Results, element2Results, commonResults);
            Results = trussResults;
        }

        /// <summary>
        /// Adds nothing to serialization beyond what the base class writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Does nothing, and the base handling for this event is not called for the combined data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void data_OnConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e,
                                                                        int ConnectionIdentifier)
        {
        }

        /// <summary>
        /// Does nothing. Connector type changes are not handled at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing, and the base handling is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _connectionGeneral_NValueChanged(object sender, string propertyName)
        {
        }

        /// <summary>
        /// Does nothing. Connector general changes are not handled at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing. Changes to the service or load class do not trigger anything here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji,
                                                             LoadClassEnum KlasaTrwaniaObciazenia)
        {
        }

        /// <summary>
        /// Does nothing, and the base handling for forces changes is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sends a change of shared general geometry to the modules that depend on it. Which
        /// recalculation runs depends on the truss type and the property name, and other properties
        /// are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TimberTrussConnection timberTrussConnection = ParentConnection as TimberTrussConnection;
            if (timberTrussConnection == null)
                return;

            switch (timberTrussConnection.TrussType)
            {
                // Two-element truss: an Angle change first recomputes the geometry of module 1 and
                // then the forces for the whole connection. An L change recomputes only the
                // forces.
                case TrussTypesEnum.Truss2Elements3Joints:
                    if (e.PropertyName == GeometryJointProperty.Angle.ToString())
                    {
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                        calculations.CalculateForces(this);
                    }
                    if (e.PropertyName == GeneralGeometryProperty.L.ToString())
                        calculations.CalculateForces(this);
                    break;
                // Four-joint truss: an Angle change recomputes the geometry of the outer modules 0
                // and 2 but not the forces. L or Angle2 changes recompute the forces.
                case TrussTypesEnum.Truss3Elements4Joints:
                    if (e.PropertyName == GeometryJointProperty.Angle.ToString())
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    if (e.PropertyName == GeneralGeometryProperty.L.ToString() ||
                        e.PropertyName == GeometryJointProperty.Angle2.ToString())
                        calculations.CalculateForces(this);
                    break;
            }
        }

        /// <summary>
        /// Does nothing, and the base handling is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing. Geometry-condition changes are not handled at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
        }

        /// <summary>
        /// Recomputes module geometry after an element property changes. Two-element trusses react
        /// only to L, by recomputing module 1. Four-joint trusses react only to Angle, by
        /// recomputing modules 0 and 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TimberTrussConnection timberTrussConnection = ParentConnection as TimberTrussConnection;
            if (timberTrussConnection == null)
                return;

            switch (timberTrussConnection.TrussType)
            {
                case TrussTypesEnum.Truss2Elements3Joints:
                    if (e.PropertyName == GeneralGeometryProperty.L.ToString())
                        ConnectionModules[1].Calculations.CalculateGeometry(ConnectionModules[1]);
                    break;
                case TrussTypesEnum.Truss3Elements4Joints:
                    if (e.PropertyName == GeometryJointProperty.Angle.ToString())
                    {
                        ConnectionModules[0].Calculations.CalculateGeometry(ConnectionModules[0]);
                        ConnectionModules[2].Calculations.CalculateGeometry(ConnectionModules[2]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only passes the call to the base implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void data_OnForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier)
        {
            base.data_OnForcesElementPropertyChanged(sender, e, ConnectionIdentifier);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gives the outer modules a reference to the module they treat as the center element:
        /// module 0 for two-element trusses and module 1 for four-joint trusses. It is called after
        /// the modules are created and again when existing modules are found.
        /// </summary>
        private void LinkCenterElements(TrussTypesEnum trussType)
        {
            switch (trussType)
            {
                case TrussTypesEnum.Truss2Elements3Joints:
                    {
                        Truss3BoltedAngledTimberTimberData secondModule =
                            (Truss3BoltedAngledTimberTimberData)ConnectionModules[1];
                        // The link is set only while it is null, so an existing link is never
                        // overwritten.
                        if (secondModule.CenterElement == null)
                            secondModule.CenterElement = ConnectionModules[0];
                        break;
                    }
                case TrussTypesEnum.Truss3Elements4Joints:
                    {
                        Truss3BoltedAngledTimberTimberData firstModule =
                            (Truss3BoltedAngledTimberTimberData)ConnectionModules[0];
                        // Only module 0's link is checked. When it is null, both outer modules, 0
                        // and 2, are pointed at the center module 1 together.
                        if (firstModule.CenterElement == null)
                        {
                            firstModule.CenterElement = ConnectionModules[1];
                            ((Truss3BoltedAngledTimberTimberData)ConnectionModules[2]).CenterElement = ConnectionModules[1];
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Subscribed to every module's geometry-collection change event in Initialize. It does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void connectionData_OnConnectorsGeometryCollectionAValueChanged(object sender, int index)
        {
        }

        #endregion
    }
}
