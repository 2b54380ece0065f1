/*
 * Connects a four-bar angle connection's data to the properties of an Angle4JoinViewer by
 * repeatedly calling the inherited bindingProperty with a source object, an optional converter and
 * a target property. DataContextChanged runs the base handling first, then fills the join and
 * verification table cells from the parent connection and results. When the data is a
 * BoltedTrussTTData it goes on to OverrideDataContextChanged for element rotations, sizes and
 * counts. Connector locations, bolt size and connector dimensions are added only when the viewer's
 * flags ask for them.
 */
namespace BoltedConnectionModule.Controls.Viewers.Logic
{
    #region

    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.Converters;
    using static BaseConnectionModule.ViewerElements.Entity;

    using BoltedConnectionModule.BusinessObjects;

    using TrussConnectionModule.BusinessObjects.Elements;

    #endregion

    /// <summary>
    ///     The viewer logic for the four-bar angle connection.
    /// </summary>
    public class ViewerLogicAngle4Bar : ViewerLogic
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ViewerLogicAngle4Bar" /> class.
        /// </summary>
        /// <param name="control">
        ///     The control.
        /// </param>
        public ViewerLogicAngle4Bar(Angle4JoinViewer control)
            : base(control)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     This method is executed when the data context is set
        /// </summary>
        /// <param name="data">
        ///     The data that is set.
        /// </param>
        public override void DataContextChanged(ConnectionData data)
        {
            // The base handling runs before any binding here, so these bindings are added on top
            // of whatever the base class sets up.
            base.DataContextChanged(data);

            ConnectionData dataContext = data;

            // A null context skips every table binding; the as-cast below then also yields null,
            // so nothing further is bound.
            if (dataContext != null)
            {
                // The header is converted through BoltedConnectionShapeConverter from the general
                // element information, while the cells below take the parent connection with or
                // without a converter.
                this.bindingProperty(
                    dataContext.ParentConnection.Data.GeneralElementInformation,
                    new BoltedConnectionShapeConverter(),
                    Angle4JoinViewer.TableJoinHeaderProperty);

                this.bindingProperty(dataContext.ParentConnection, null, Angle4JoinViewer.TableJoinCell01Property);

                this.bindingProperty(
                    dataContext.ParentConnection,
                    new NormEnumElementConverter(),
                    Angle4JoinViewer.TableJoinCell11Property);

                // The same header property is bound a second time here, now from the parent
                // connection with no converter.
                this.bindingProperty(dataContext.ParentConnection, null, Angle4JoinViewer.TableJoinHeaderProperty);

                // The verification header and its image both take the results object unconverted;
                // the two verification cells below pass it through ConnectionResultConverter.
                this.bindingProperty(
                    dataContext.Results,
                    null,
                    Angle4JoinViewer.TableVerificationHeaderProperty);

                this.bindingProperty(
                    dataContext.Results,
                    null,
                    Angle4JoinViewer.TableVerificationHeaderImageProperty);

                this.bindingProperty(dataContext.Results, new ConnectionResultConverter(), Angle4JoinViewer.TableVerificationCell01Property);

                this.bindingProperty(dataContext.Results, new ConnectionResultConverter(), Angle4JoinViewer.TableVerificationCell11Property);
            }

            // Only BoltedTrussTTData gets the element and connector bindings; any other
            // ConnectionData type stops after the table bindings.
            var bolted = data as BoltedTrussTTData;

            if (bolted != null)
            {
                BoltedTrussTTData data2 = bolted;
                this.OverrideDataContextChanged(data2);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     This method is executed when the data context is changed
        /// </summary>
        /// <param name="dataContext">
        ///     The data context.
        /// </param>
        protected void OverrideDataContextChanged(ConnectionData dataContext)
        {
            // Returns before any cast or indexing, so a null context binds nothing.
            if (dataContext == null)
            {
                return;
            }

            // A direct cast, so general information of any other non-null type throws
            // InvalidCastException here.
            var generalInfo = (FourElementTrussElementGeneralProxy)dataContext.GeneralElementInformation;

            // The three rotation properties all take the same general-information object; only E1
            // to E3 have a rotation.
            this.bindingProperty(
                generalInfo,
                null,
                Angle4JoinViewer.E1RotationInRadProperty);

            this.bindingProperty(
                generalInfo,
                null,
                Angle4JoinViewer.E2RotationInRadProperty);

            this.bindingProperty(
                generalInfo,
                null,
                Angle4JoinViewer.E3RotationInRadProperty);

            //// E1

            this.bindingProperty(
                dataContext.Elements[0],
                null,
                Angle4JoinViewer.E1HeightProperty);

            //// E2

            this.bindingProperty(
                dataContext.Elements[0],
                null,
                Angle4JoinViewer.E2HeightProperty);

            //// E3

            this.bindingProperty(
                dataContext.Elements[0],
                null,
                Angle4JoinViewer.E3HeightProperty);

            // Elements[0] supplies the heights of E1, E2 and E3 and their shared thickness and
            // amount, so the context needs at least one element or indexing throws.
            this.bindingProperty(
                dataContext.Elements[0],
                null,
                Angle4JoinViewer.E123ThicknessProperty);

            this.bindingProperty(
                dataContext.Elements[0],
                null,
                Angle4JoinViewer.E123AmountProperty);

            //// E4

            this.bindingProperty(
                dataContext.Elements[1],
                null,
                Angle4JoinViewer.E4HeightProperty);

            // Elements[1] supplies E4's height, thickness and amount, so at least two elements
            // must exist.
            this.bindingProperty(
                dataContext.Elements[1],
                null,
                Angle4JoinViewer.E4ThicknessProperty);

            this.bindingProperty(
                dataContext.Elements[1],
                null,
                Angle4JoinViewer.E4AmountProperty);

            // The cast assumes the viewer control is an Angle4JoinViewer; its DrawConnector and
            // VisibleDimensionForConnectors flags decide which optional bindings follow.
            var viewer = (Angle4JoinViewer)this._viewerControl;

            // Connector locations and bolt size are bound only when the viewer draws connectors.
            // The casts below assume BoltedTrussTTData. DataContextChanged only
            // passes that type, but any other caller of this protected method must do the same, or
            // the casts throw InvalidCastException.
            if (viewer.DrawConnector != DrawConnectorEnum.None)
            {
                this.bindingProperty(
                    ((BoltedTrussTTData)dataContext).Element1Data.ConnectionType,
                    null,
                    Angle4JoinViewer.E1LocationsProperty);

                this.bindingProperty(
                    ((BoltedTrussTTData)dataContext).Element2Data.ConnectionType,
                    null,
                    Angle4JoinViewer.E2LocationsProperty);

                this.bindingProperty(
                    ((BoltedTrussTTData)dataContext).Element3Data.ConnectionType,
                    null,
                    Angle4JoinViewer.E3LocationsProperty);

                // Bolt diameter and bolt length both take the connection type as their source and
                // go to properties declared on BaseViewer.
                this.bindingProperty(
                    dataContext.ConnectionType,
                    null,
                    BaseViewer.BoltDiameterProperty);
                this.bindingProperty(
                    dataContext.ConnectionType,
                    null,
                    BaseViewer.BoltLengthProperty);
            }

            // Dimensions need two connector geometries; for example a list with a Count of 1
            // returns here, so none of the eight A properties are bound.
            if (!viewer.VisibleDimensionForConnectors
                || dataContext.ConnectionGeometry == null
                || dataContext.ConnectionGeometry.Count <= 1)
            {
                return;
            }

            // The first geometry feeds A11, A21, A31 and A41, and the second feeds A12, A22, A32
            // and A42.
            ConnectorGeometry cgA11 = dataContext.ConnectionGeometry[0];
            ConnectorGeometry cgA12 = dataContext.ConnectionGeometry[1];

            // A null entry in either of the first two positions skips all eight dimension
            // bindings, not only the ones that use it.
            if (cgA11 == null || cgA12 == null)
            {
                return;
            }

            //// Geometry A11

            this.bindingProperty(
                cgA11,
                null,
                Angle4JoinViewer.A11Property);

            //// Geometry A21

            this.bindingProperty(
                cgA11,
                null,
                Angle4JoinViewer.A21Property);

            //// Geometry A31

            this.bindingProperty(
                cgA11,
                null,
                Angle4JoinViewer.A31Property);

            //// Geometry A41

            this.bindingProperty(
                cgA11,
                null,
                Angle4JoinViewer.A41Property);

            //// Geometry A12

            this.bindingProperty(
                cgA12,
                null,
                Angle4JoinViewer.A12Property);

            //// Geometry A22

            this.bindingProperty(
                cgA12,
                null,
                Angle4JoinViewer.A22Property);

            //// Geometry A32

            this.bindingProperty(
                cgA12,
                null,
                Angle4JoinViewer.A32Property);

            //// Geometry A42

            this.bindingProperty(
                cgA12,
                null,
                Angle4JoinViewer.A42Property);
        }

        #endregion
    }
}
