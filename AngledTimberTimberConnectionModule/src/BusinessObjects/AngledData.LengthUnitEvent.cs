namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    using System;
    using System.Runtime.Serialization;

    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Annotations;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.BusinessObjects.Connectors;
    using BaseConnectionModule.BusinessObjects.Elements;

    using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
    using AngledTimberTimberConnectionModule.BusinessObjects.Elements;

    /// <summary>
    /// This class holds the information for an angled timber timber connection.
    /// This include input data, calculations, connecotrs and annotations.
    /// </summary>
    [Serializable]
    public class AngledData : ConnectionData
    {
        #region Private Properties

        /// <summary>
        /// Typed view of the calculations field; it returns null when the field holds another
        /// calculation type, since the as-cast does not throw.
        /// </summary>
        protected AngledCalculations AngledCalculations
        {
            get
            {
                return calculations as AngledCalculations;
            }
        }

        #endregion

        #region Overridden Methods

        protected override void Initialize()
        {
            // Base initialization runs first, then GeneralElementInformation is replaced by the
            // angled type that GetConnectorLocationsData casts to and dereferences.
            base.Initialize();
            GeneralElementInformation = new AngledElementGeneral();
        }

        /// <summary>
        /// Set the serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds no fields of its own, so all state is written by the base.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// Gets the column and column symbol location input.
        /// </summary>
        /// <returns></returns>
        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            // Column spacing is A2 of the first geometry entry, and row spacing is A1 projected by
            // the sine of ElementAngle, which is in radians because it is also used as
            // RotationInRad. For example, A1 = 100 at an angle of π/6 gives a row spacing of 50.
            // ConnectionGeometry must hold at least one entry.
            ConnectorLocationsInputData inputData = (ConnectorLocationsInputData)base.GetConnectorLocationsData();

            // get base column connector
            AngledElementGeneral generalElementInformation = base.GeneralElementInformation as AngledElementGeneral;

            // distance between connectors of base column
            inputData.DistanceBetweenColumnConnectors = ConnectionGeometry[0].A2.Value;

            // distance between connectors of base row
            inputData.DistanceBetweenRowConnectors = ConnectionGeometry[0].A1.Value * Math.Sin(generalElementInformation.ElementAngle);

            // set rotation
            inputData.RotationInRad = generalElementInformation.ElementAngle;

            return inputData;
        }

        /// <summary>
        /// Will be called after any input data is changed. 
        /// Calculation should be made here.
        /// </summary>
        protected override void GeneralElementInformation_PropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Pre event actions
            base.PreEventAction(e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, Enums.Methods.METHOD_ANGLED_TIMBER_TIMBER_PRE_PROCESS);

            // Base handling runs before the angled recalculation.
            base.GeneralElementInformation_PropertyChanged(sender, e);

            string propertyName = e.PropertyName;

            // Only a length unit change triggers recalculation, and other properties go straight
            // to the post action.
            switch (propertyName)
            {
                case Enums.EventMessages.EVENT_LENGTH_UNIT_CHANGED:
                    // Forces are recalculated before geometry.
                    AngledCalculations.CalculateForces(this);
                    AngledCalculations.CalculateGeometry(this);
                    break;
            }

            // Post event actions
            PostEventAction((string)e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, Enums.Methods.METHOD_ANGLED_TIMBER_TIMBER_POST_PROCESS);
        }

        #endregion
    }
}
