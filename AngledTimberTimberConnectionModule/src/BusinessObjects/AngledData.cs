/*
 * Connection data for an angled timber joint: Initialize installs an AngledElementGeneral, whose
 * ElementAngle then sets connector spacing and rotation. A change to that angle makes
 * AngledCalculations recompute forces and then geometry.
 */
using System;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using System.ComponentModel;
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Runtime.Serialization;
using AngledTimberTimberConnectionModule.BusinessObjects.Calculations;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using BIMCommonUtils;
using BaseConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.Enums;

namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    [Serializable]
    public class AngledData : ConnectionData
    {
        /// <summary>
        /// Yields null when calculations is not an AngledCalculations, because of the as cast.
        /// </summary>
        protected AngledCalculations AngledCalculations => calculations as AngledCalculations;

        public AngledData(BaseConnection parentConnection)
            : base(parentConnection)
        {
        }

        public AngledData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Must run before the casts to AngledElementGeneral below, which throw if this holds
            // another type.
            GeneralElementInformation = new AngledElementGeneral();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

        }

        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            // Starts from the base input, so only the spacing and rotation set below are replaced.
            ConnectorLocationsInputData result = (ConnectorLocationsInputData)base.GetConnectorLocationsData();

            result.DistanceBetweenColumnConnectors = ConnectionGeometry[0].A2.Value;
            // Math.Sin takes radians, so ElementAngle is read in radians. For example, A1 = 100 at
            // an angle of π/6 gives a row spacing of 50.
            result.DistanceBetweenRowConnectors = (ConnectionGeometry[0].A1.Value * Math.Sin(((AngledElementGeneral)GeneralElementInformation).ElementAngle));
            result.RotationInRad = ((AngledElementGeneral)GeneralElementInformation).ElementAngle;

            return result;
        }


        protected override void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.PreEventAction(e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, "Type");

            base.GeneralElementInformation_PropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case (nameof(AngledElementGeneral.ElementAngle)):
                    {
                        // Forces are computed before geometry. In this override both run only for
                        // ElementAngle changes, between the Pre and Post event actions.
                        AngledCalculations.CalculateForces(this);
                        AngledCalculations.CalculateGeometry(this);

                        break;
                    }
            }

            base.PostEventAction(e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, "Type");
        }
    }
}
