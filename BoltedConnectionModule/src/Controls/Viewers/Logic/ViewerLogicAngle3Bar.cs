/*
 * Wires a three-element angle joint viewer to a bolted connection's data whenever its data context
 * changes. DataContextChanged binds the join and verification table cells to the parent connection
 * and its results. It then hands the data, as BoltedTrussTTData, to OverrideDataContextChanged,
 * which binds element sizes, connector details, connector dimensions and rotations. Each binding
 * goes through the base helper, so the viewer property follows a named path on the given object
 * rather than on the control's own data context.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Converters;
using TrussConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using static BaseConnectionModule.ViewerElements.Entity;


using BoltedConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.Controls.Viewers.Logic
{
    public class ViewerLogicAngle3Bar : ViewerLogic
    {
        /// <summary>
        /// Taking an Angle3JoinViewer here is what lets OverrideDataContextChanged cast the stored
        /// control back to that type without failing.
        /// </summary>
        public ViewerLogicAngle3Bar(Angle3JoinViewer control) : base(control)
        {
            
        }


        public override void DataContextChanged(ConnectionData data)
        {
            base.DataContextChanged(data);

            // A null context leaves every existing binding in place; nothing is cleared.
            if (data != null)
            {
                BoltedConnectionShapeConverter t_converter = new BoltedConnectionShapeConverter();
                bindingProperty(data.ParentConnection.Data.GeneralElementInformation, t_converter, BaseViewer.TableJoinHeaderProperty, "table_visibility");
                bindingProperty(data.ParentConnection, null, BaseViewer.TableJoinCell01Property, "E1_description");

                NormEnumElementConverter _converter = new NormEnumElementConverter();
                bindingProperty(data.ParentConnection, _converter, BaseViewer.TableJoinCell11Property, "E1_As_Piramid_type");
                // Binding TableJoinHeaderProperty a second time replaces the binding set above,
                // because WPF keeps one binding per property, so the header follows the parent
                // connection's table_visibility.
                bindingProperty(data.ParentConnection, null, BaseViewer.TableJoinHeaderProperty, "table_visibility");

                ConnectionResultConverter resultConverter = new ConnectionResultConverter();
                bindingProperty(data.Results, null, BaseViewer.TableVerificationHeaderProperty, "table_visibility_result");
                bindingProperty(data.Results, null, BaseViewer.TableVerificationHeaderImageProperty, "image_visibility");
                bindingProperty(data.Results, resultConverter, BaseViewer.TableVerificationCell01Property, "ResultClassVon");
                bindingProperty(data.Results, resultConverter, BaseViewer.TableVerificationCell11Property, "ResultClass");

                // The as cast yields null for any other ConnectionData subtype, and
                // OverrideDataContextChanged then binds nothing further.
                BoltedTrussTTData bolted_data = data as BoltedTrussTTData;

                OverrideDataContextChanged(bolted_data);
            }
        }

        protected void OverrideDataContextChanged(ConnectionData dataContext)
        {
            if (dataContext != null)
            {
                // Elements[0] feeds both E1 and E2 values and Elements[1] feeds E3, so the list
                // needs at least two entries or indexing throws.
                bindingProperty(dataContext.Elements[0], null, Angle3JoinViewer.E1HeightProperty, "Bsmh");
                bindingProperty(dataContext.Elements[0], null, Angle3JoinViewer.E2HeightProperty, "Bsmh");
                bindingProperty(dataContext.Elements[1], null, Angle3JoinViewer.E3ThicknessProperty, "Bsim");
                bindingProperty(dataContext.Elements[0], null, Angle3JoinViewer.E12ThicknessProperty, "Bg1m");
                bindingProperty(dataContext.Elements[1], null, Angle3JoinViewer.E3AmountProperty, "a3zl");
                bindingProperty(dataContext.Elements[0], null, Angle3JoinViewer.E12AmountProperty, "a1l");
                bindingProperty(dataContext.Elements[1], null, Angle3JoinViewer.E3HeightProperty, "Bspm");

                Angle3JoinViewer viewer = (Angle3JoinViewer)_viewerControl;

                // Connector locations and bolt size are bound only when the viewer draws
                // connectors; with None those properties keep their previous values.
                if (viewer.DrawConnector != DrawConnectorEnum.None)
                {
                    // When reached from DataContextChanged the argument is already a
                    // BoltedTrussTTData, so this cast returns it unchanged.
                    BoltedTrussTTData trusst_connection_data = dataContext as BoltedTrussTTData;
                    this.bindingProperty(trusst_connection_data.Element1Data.ConnectionType, null, Angle3JoinViewer.E1LocationsProperty, "anchoring");
                    this.bindingProperty(trusst_connection_data.Element2Data.ConnectionType, null, Angle3JoinViewer.E2LocationsProperty, "anchoring");

                    this.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltDiameterProperty, "bolt_diameter");
                    this.bindingProperty(dataContext.ConnectionType, null, BaseViewer.BoltLengthProperty, "bolt_length");
                }

                // With a geometry count of 1, or either of the first two entries null, all eight
                // dimension bindings are skipped.
                if (viewer.VisibleDimensionForConnectors
                    && dataContext.ConnectionGeometry != null
                    && dataContext.ConnectionGeometry.Count > 1
                    && dataContext.ConnectionGeometry[0] != null
                    && dataContext.ConnectionGeometry[1] != null)
                {
                    // Geometry entry 0 supplies the properties ending in 1 and entry 1 those
                    // ending in 2.
                    this.bindingProperty(dataContext.ConnectionGeometry[0], null, Angle3JoinViewer.A11Property, "A11");
                    this.bindingProperty(dataContext.ConnectionGeometry[0], null, Angle3JoinViewer.A21Property, "A21");
                    this.bindingProperty(dataContext.ConnectionGeometry[1], null, Angle3JoinViewer.A12Property, "A12");
                    this.bindingProperty(dataContext.ConnectionGeometry[1], null, Angle3JoinViewer.A22Property, "A22");

                    this.bindingProperty(dataContext.ConnectionGeometry[0], null, Angle3JoinViewer.A31Property, "A31");
                    this.bindingProperty(dataContext.ConnectionGeometry[0], null, Angle3JoinViewer.A41Property, "A41");
                    this.bindingProperty(dataContext.ConnectionGeometry[1], null, Angle3JoinViewer.A32Property, "A32");
                    this.bindingProperty(dataContext.ConnectionGeometry[1], null, Angle3JoinViewer.A42Property, "A42");
                }


                // A direct cast throws InvalidCastException if the general information is another
                // type, and the same element_rotation drives both E1 and E2.
                ThreeElementTrussElementGeneralProxy E1_general_data = (ThreeElementTrussElementGeneralProxy)dataContext.GeneralElementInformation;
                this.bindingProperty(E1_general_data, null, Angle3JoinViewer.E1RotationInRadProperty, "element_rotation");
                this.bindingProperty(E1_general_data, null, Angle3JoinViewer.E2RotationInRadProperty, "element_rotation");
            }
        }
    }
}
