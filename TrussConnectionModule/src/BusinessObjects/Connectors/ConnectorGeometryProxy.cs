using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.ReportingServices;

namespace TrussConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// One geometry stands in for several: every A value is read from the first geometry and
    /// written to all of them, so geometries that differ show only the first one's values.
    /// </summary>
    [Serializable]
    public class ConnectorGeometryProxy : ConnectorGeometry
    {
        protected List<ConnectorGeometry> connectorGeometryCollection;
        public ConnectorGeometryProxy(List<ConnectorGeometry> connectorGeometry,string elementIndex) : base(elementIndex)
        {
            connectorGeometryCollection = new List<ConnectorGeometry>();
            // The list passed in is kept as is, not copied, so writes through this proxy reach the
            // caller's geometries and later changes to that list show up here; the empty list
            // created just before is dropped.
            connectorGeometryCollection = connectorGeometry;
        }

        /// <summary>
        /// A proxy read from a file stands for one geometry holding the values read.
        /// </summary>
        public ConnectorGeometryProxy(SerializationInfo info, StreamingContext context)
            : this(new List<ConnectorGeometry> { new ConnectorGeometry(info, context) }, info.GetString("ElementIndex"))
        {
        }

        /// <summary>
        /// Only base state is written; the wrapped geometries are not added here, so they are not
        /// part of what this override serializes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //Populate the properties
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// This Property specifies the Geometry1; it is read from the first geometry and set on all geometries
        /// </summary>
        public override Range A1
        {
            get
            {
                // Reading needs at least one geometry; an empty list throws
                // ArgumentOutOfRangeException and a null list throws NullReferenceException.
                return connectorGeometryCollection[0].A1;
            }
            set
            {
                // On an empty list the value is silently discarded, so a later read throws instead
                // of returning it.
                foreach(ConnectorGeometry connectorGeometry in connectorGeometryCollection)
                {
                    connectorGeometry.A1 = value;
                }
            }
        }

        /// <summary>
        /// This Property specifies the Geometry2; it is read from the first geometry and set on all geometries
        /// </summary>
        public override Range A2
        {
            get
            {
                return connectorGeometryCollection[0].A2;
            }
            set
            {
                foreach(ConnectorGeometry connectorGeometry in connectorGeometryCollection)
                {
                    connectorGeometry.A2 = value;
                }
            }
        }

        /// <summary>
        /// This Property specifies the Geometry3; it is read from the first geometry and set on all geometries
        /// </summary>
        public override Range A3
        {
            get
            {
                return connectorGeometryCollection[0].A3;
            }
            set
            {
                foreach(ConnectorGeometry connectorGeometry in connectorGeometryCollection)
                {
                    connectorGeometry.A3 = value;
                }
            }
        }

        /// <summary>
        /// This Property specifies the Geometry4; it is read from the first geometry and set on all geometries
        /// </summary>
        public override Range A4
        {
            get
            {
                return connectorGeometryCollection[0].A4;
            }
            set
            {
                foreach(ConnectorGeometry connectorGeometry in connectorGeometryCollection)
                {
                    connectorGeometry.A4 = value;
                }
            }
        }

        /// <summary>
        /// Adds the events after deserialization
        /// </summary>
        protected override void AddEvents()
        {
        }

        /// <summary>
        /// To add the report parameters for invoking the report
        /// </summary>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
        }
    }
}
