/*
 * Connects the view model of a two-bar angled joint with circular connectors to the properties of
 * an AngleCircled2JoinViewer. On each data-context change, DataContextChanged first binds the
 * summary table cells for the joint and its verification results. Only for
 * BoltedAngledTimberTimberData does it then call OverrideDataContextChanged, which binds geometry,
 * element sizes, connector details, spacing dimensions and result locations. Every binding pairs a
 * source object, an optional converter, a viewer property and a string key taken from
 * ProtectedStrings.
 */
using System.Windows;
using ProtectedStrings = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;
using AngledTimberTimberConnectionModule.BusinessObjects.Connectors;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Converters;
using static BaseConnectionModule.ViewerElements.Entity;
using BoltedConnectionModule.BusinessObjects;
using BoltedConnectionModule.Controls.Viewers;

namespace BoltedConnectionModule.Controls.Viewers.Logic
{
    public class ViewerLogicAngleCircled2Bar : ViewerLogic
    {
        /// <summary>
        /// The control is handed to ViewerLogic, and OverrideDataContextChanged later reads it back
        /// through _viewerControl.
        /// </summary>
        public ViewerLogicAngleCircled2Bar(AngleCircled2JoinViewer control) : base(control)
        {
        }

        /// <summary>
        /// The base handler runs before the null check, so it also sees a null context; the
        /// bindings below are added only for non-null data.
        /// </summary>
        public override void DataContextChanged(ConnectionData data)
        {
            base.DataContextChanged(data);
            if (data == null) return;
            BaseConnection connection = data.ParentConnection;
            // Each converter instance is created per call and used only by the bindings made in
            // this call.
            BoltedConnectionShapeConverter converter = new BoltedConnectionShapeConverter();
            NormEnumElementConverter converterFlag = new NormEnumElementConverter();

            base.bindingProperty(connection.Data.GeneralElementInformation, converter, BaseViewer.TableJoinHeaderProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9064));
            base.bindingProperty(connection, null, BaseViewer.TableJoinCell01Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9106));
            base.bindingProperty(connection, converterFlag, BaseViewer.TableJoinCell11Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9138));
            base.bindingProperty(data.Results, null, BaseViewer.TableVerificationHeaderProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9170));
            base.bindingProperty(data.Results, null, BaseViewer.TableVerificationHeaderImageProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9216));
            // One ConnectionResultConverter instance is shared by both verification cells.
            ConnectionResultConverter converter2 = new ConnectionResultConverter();
            base.bindingProperty(data.Results, converter2, BaseViewer.TableVerificationCell01Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9232));
            base.bindingProperty(data.Results, converter2, BaseViewer.TableVerificationCell11Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9268));
            base.bindingProperty(connection, null, BaseViewer.TableJoinHeaderProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9302));

            // Other ConnectionData subtypes get only the table bindings above, with no geometry or
            // connector bindings.
            if (data is BoltedAngledTimberTimberData con)
            {
                OverrideDataContextChanged(con);
            }
        }

        /// <summary>
        /// The casts below require ConnectionGeneral to be a CircledConnectorGeneral,
        /// ConnectionGeometry[0] to be a CircledConnectorGeometry and GeneralElementInformation to
        /// be an AngledElementGeneral; any other runtime type throws InvalidCastException.
        /// ConnectionGeometry needs at least one entry and Elements at least two.
        /// </summary>
        protected void OverrideDataContextChanged(ConnectionData dataContext)
        {
            if (dataContext == null) return;

            base.bindingProperty((CircledConnectorGeneral)dataContext.ConnectionGeneral, null, AngleCircled2JoinViewer.RotationAllConnectorsInRadProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9342));
            base.bindingProperty((CircledConnectorGeometry)dataContext.ConnectionGeometry[0], null, AngleCircled2JoinViewer.RadiusProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9356));
            base.bindingProperty((AngledElementGeneral)dataContext.GeneralElementInformation, null, AngleCircled2JoinViewer.RotationInRadProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9374));

            // Elements[0] feeds the E1 properties and Elements[1] feeds the E2 properties, so the
            // order of the list decides which bar is drawn as which.
            base.bindingProperty(dataContext.Elements[0], null, Base2JoinViewer.E1HeightProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9402));
            base.bindingProperty(dataContext.Elements[0], null, Base2JoinViewer.E1ThicknessProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9408));
            base.bindingProperty(dataContext.Elements[0], null, Base2JoinViewer.E1AmountProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9414));
            base.bindingProperty(dataContext.Elements[1], null, Base2JoinViewer.E2HeightProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9420));
            base.bindingProperty(dataContext.Elements[1], null, Base2JoinViewer.E2ThicknessProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9426));
            base.bindingProperty(dataContext.Elements[1], null, Base2JoinViewer.E2AmountProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9432));

            // This cast throws if the control given to the constructor is not a Base2JoinViewer.
            Base2JoinViewer viewer = (Base2JoinViewer)_viewerControl;
            // DrawConnector and VisibleDimensionForConnectors are read only when the context
            // changes, so changing them afterwards adds no bindings until the next change.
            if (viewer.DrawConnector != DrawConnectorEnum.None)
            {
                // Bolt diameter, locations and length are taken from the connection type only
                // while connectors are drawn.
                base.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltDiameterProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9438));
                base.bindingProperty(dataContext.ConnectionType, null, BaseViewer.LocationsProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9444));
                base.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltLengthProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9466));
            }

            // Two geometries are needed because the first connector feeds the A11 to A41 spacings
            // and the second feeds A12 to A42; with one entry or none, the dimension bindings are
            // skipped.
            if (viewer.VisibleDimensionForConnectors && dataContext.ConnectionGeometry != null && dataContext.ConnectionGeometry.Count > 1)
            {
                ConnectorGeometry c11 = dataContext.ConnectionGeometry[0];
                ConnectorGeometry c12 = dataContext.ConnectionGeometry[1];
                // If either entry is null, neither set of four spacings is bound.
                if (c11 != null && c12 != null)
                {
                    base.bindingProperty(c11, null, Base2JoinViewer.A11Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9474));
                    base.bindingProperty(c11, null, Base2JoinViewer.A21Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9494));
                    base.bindingProperty(c11, null, Base2JoinViewer.A31Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9514));
                    base.bindingProperty(c11, null, Base2JoinViewer.A41Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9534));
                    base.bindingProperty(c12, null, Base2JoinViewer.A12Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9554));
                    base.bindingProperty(c12, null, Base2JoinViewer.A22Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9574));
                    base.bindingProperty(c12, null, Base2JoinViewer.A32Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9594));
                    base.bindingProperty(c12, null, Base2JoinViewer.A42Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9614));
                }
            }

            ElementTypeEnumConverter converterFlag = new ElementTypeEnumConverter();
            // IsContinuousE2 is bound only when the element information is an
            // AngledElementGeneral, and its value passes through ElementTypeEnumConverter.
            if (dataContext.GeneralElementInformation is AngledElementGeneral circledConnectorGeneral)
            {
                base.bindingProperty(circledConnectorGeneral, converterFlag, Angle2JoinViewer.IsContinuousE2Property, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9634));
            }

            // TimberTimberResults is checked first. Results of any other non-null type are cast to
            // ObsoleteResults, and that cast throws if they are neither type. When
            // ConnectionResults is null, MinimumAreaLocationZ is left unbound.
            if (dataContext.ConnectionResults is BoltedConnectionModule.BusinessObjects.TimberTimberResults)
            {
                base.bindingProperty((BoltedConnectionModule.BusinessObjects.TimberTimberResults)dataContext.ConnectionResults, null, Base2JoinViewer.MinimumAreaLocationZProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9672));
            }
            else if (dataContext.ConnectionResults != null)
            {
                base.bindingProperty((ObsoleteResults)dataContext.ConnectionResults, null, Base2JoinViewer.MinimumAreaLocationZProperty, ProtectedStrings.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(9698));
            }
        }
    }
}
