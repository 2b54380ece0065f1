/*
 * Holds one connector position in the X–Z plane, along with its grid row, column and active flag.
 * The property setters raise change notifications, but the constructors and Clone write the fields
 * directly and raise none. GetObjectData and the SerializationInfo constructor use the same five
 * keys, so renaming a key on one side breaks reading saved data. Conversion to Point puts Z into
 * Point.Y.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using CommonControls;
using System.Runtime.Serialization;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    [Serializable()]
    public class ConnectorLocation : Connector
    {
        /// <summary>
        /// Gives the same result as ToPoint; a null argument throws NullReferenceException because
        /// c is dereferenced.
        /// </summary>
        public static implicit operator Point(ConnectorLocation c)
        {
            return new Point(c.X, c.Z);
        }

        /// <summary>
        /// New locations default to active, with row and column left at 0.
        /// </summary>
        public ConnectorLocation(double x, double z)
            : this(x, z, true)
        {
        }

        public ConnectorLocation(double x, double z, bool isActive)
        {
            this.x = x;
            this.z = z;
            this.isActive = isActive;
        }

        /// <summary>
        /// Row and column are assigned after the chained constructor has set X, Z and the active
        /// flag.
        /// </summary>
        public ConnectorLocation(double x, double z, int column, int row)
            : this(x, z, true)
        {
            this.column = column;
            this.row = row;
        }

        /// <summary>
        /// A location read from a file, under the keys that GetObjectData writes.
        /// </summary>
        public ConnectorLocation(SerializationInfo info, StreamingContext context)
        {
            x = info.GetDouble("X");
            z = info.GetDouble("Z");
            row = info.GetInt32("Row");
            column = info.GetInt32("Column");
            isActive = info.GetBoolean("IsActive");
        }

        #region Parameters

        double x;
        public double X
        {
            get { return x; }
            set
            {
                x = value;
                NotifyPropertyChanged("X");
            }
        }

        double z;
        public double Z
        {
            get { return z; }
            set
            {
                z = value;
                NotifyPropertyChanged("Z");
            }
        }

        int row;
        public int Row
        {
            get { return row; }
            set
            {
                row = value;
                NotifyPropertyChanged("Row");
            }
        }

        int column;
        public int Column
        {
            get { return column; }
            set
            {
                column = value;
                NotifyPropertyChanged("Column");
            } 
        }

        bool isActive;
        public bool IsActive
        {
            get { return isActive; }
            set 
            {
                isActive = value;
                NotifyPropertyChanged("IsActive"); 
            }
        }

        #endregion


        /// <summary>
        /// Squared distance from the origin, with Z in the Y role and no square root taken; for
        /// example, X = 3 and Z = 4 give 25.
        /// </summary>
        public double X2plusY2
        {
            get { return Math.Pow(X, 2) + Math.Pow(Z, 2); }
        }

        /// <summary>
        /// Copies the argument's values into this existing instance rather than creating a new one,
        /// and bypasses the setters, so no change notifications fire.
        /// </summary>
        public void Clone(ConnectorLocation connectorLocation)
        {
            x = connectorLocation.X;
            z = connectorLocation.Z;
            row = connectorLocation.Row;
            column = connectorLocation.Column;
            isActive = connectorLocation.IsActive;
        }

        public Point ToPoint()
        {
            return new Point(X, Z);
        }

        #region Serialization Constructors and Methods

        /// <summary>
        /// Base data is written first, followed by the five keys that the serialization constructor
        /// reads back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("X", X);
            info.AddValue("Z", Z);
            info.AddValue("Row", Row);
            info.AddValue("Column", Column);
            info.AddValue("IsActive", IsActive);
        }

        #endregion

        public override string ToString()
        {
            // When IsDevelopmentLog is off, every location prints as an empty string; when it is
            // on, the numbers are formatted with the current culture.
            if (BaseConnectionsSettings.Default.IsDevelopmentLog)
            {
                return "X:" + X.ToString() +
                                        " Z:" + Z.ToString() +
                                        " Rn:" + Row.ToString() +
                                        " Cn:" + Column.ToString() +
                                        " Ac:" + IsActive.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
