/*
 * Holds the inputs for laying out connectors in columns and rows (counts, spacing, rotations,
 * padding and connector settings) as plain get/set pairs with no checks or derived values.
 */
using System;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// [Serializable] lets the runtime serialize every private field, so renaming or retyping a
    /// field changes the serialized form.
    /// </summary>
    [Serializable]
    public class ConnectorLocationsInputData
    {
        /// <summary>
        /// Counts are doubles, not ints, so fractional or negative values are kept exactly as
        /// given; nothing here rounds or bounds them.
        /// </summary>
        private double columnCount;
        private double rowCount;
        private double distanceBetweenColumnConnectors;
        private double distanceBetweenRowConnectors;
        /// <summary>
        /// No conversion or normalization is done, so a rotation such as 2π is stored unchanged.
        /// </summary>
        private double rotationInRad;
        private double paddingAsPartOfFullRange;
        private ConnectorType connectionType;
        private ConnectorGeneral connectionGeneral;
        private double backRotationInRad;

        /// <summary>
        /// Each property reads or writes its backing field directly, so setters have no side
        /// effects and may be called in any order.
        /// </summary>
        public double ColumnCount
        {
            get { return columnCount; }
            set { columnCount = value; }
        }

        public double RowCount
        {
            get { return rowCount; }
            set { rowCount = value; }
        }

        public double DistanceBetweenColumnConnectors
        {
            get { return distanceBetweenColumnConnectors; }
            set { distanceBetweenColumnConnectors = value; }
        }

        public double DistanceBetweenRowConnectors
        {
            get { return distanceBetweenRowConnectors; }
            set { distanceBetweenRowConnectors = value; }
        }

        public double RotationInRad
        {
            get { return rotationInRad; }
            set { rotationInRad = value; }
        }

        public double PaddingAsPartOfFullRange
        {
            get { return paddingAsPartOfFullRange; }
            set { paddingAsPartOfFullRange = value; }
        }

        public ConnectorType ConnectionType
        {
            get { return connectionType; }
            set { connectionType = value; }
        }

        public ConnectorGeneral ConnectionGeneral
        {
            get { return connectionGeneral; }
            set { connectionGeneral = value; }
        }

        public double BackRotationInRad
        {
            get { return backRotationInRad; }
            set { backRotationInRad = value; }
        }
    }
}
