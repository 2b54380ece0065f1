/*
 * Holds connector locations on an X–Z plane, each with an IsActive flag and Row/Column indices,
 * and answers geometric questions about them. Most queries consider only active locations;
 * CentreAllLocation and the implicit List<Point> conversion use every location. Radial queries
 * compare squared distances from an offset point and take a square root only at the end.
 * RotateCoordinates builds a new rotated and moved collection and derives its Row and Column
 * indices by grouping sorted coordinates within a tolerance. GetNb builds on CalculateR and
 * GetNumberOfItemsInColumn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using BaseConnectionModule.ViewerElements;

namespace BaseConnectionModule.BusinessObjects.Connectors
{
    using System;

    using BIMCommonUtils;


    [Serializable]
    public class ConnectorLocationsCollection : ObservableCollectionEx<ConnectorLocation>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetDistanceSquared(ConnectorLocation location, double xOffset, double zOffset)
        {
            // Squared distance in the X–Z plane, with no square root. For example, location (X=3,
            // Z=4) with offset (0,0) gives 9 + 16 = 25.
            return Math.Pow(location.X - xOffset, 2) + Math.Pow(location.Z - zOffset, 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ConnectorLocationsCollection.Results FindFarthestLocation(double xOffset, double zOffset)
        {
            // Starting at double.MinValue lets the first active location always replace it. With
            // no active location, Location stays null and R is the square root of a negative
            // number, which is NaN.
            double maxDistance = double.MinValue;
            double distance = 0.0;
            ConnectorLocation farthest = null;
            for (int i = 0; i < this.Count; i++)
            {
                if (!base[i].IsActive)
                {
                    continue;
                }
                distance = GetDistanceSquared(base[i], xOffset, zOffset);
                if (distance > maxDistance)
                {
                    farthest = base[i];
                    maxDistance = distance;
                }
            }
            ConnectorLocationsCollection.Results results = default(ConnectorLocationsCollection.Results);
            // The square root is taken once, on the winning squared distance. For example, a
            // maximum of 25 gives R = 5.
            results.R = Math.Sqrt(maxDistance);
            results.Location = farthest;
            return results;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculateR(double xOffset, double zOffset)
        {
            // Only an empty collection short-circuits to 0. A non-empty collection with no active
            // entries still goes through FindFarthestLocation.
            if (Count == 0)
            {
                return 0.0;
            }
            Results results = FindFarthestLocation(xOffset, zOffset);
            return results.R;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double SumSquaredLocations(double xOffset, double zOffset)
        {
            // Adds the squared distances of active locations only. For example, active (1,0) and
            // (0,2) about the origin give 1 + 4 = 5.
            double sum = 0;
            for (int i = 0; i < this.Count; i++)
            {
                if (base[i].IsActive)
                {
                    sum += GetDistanceSquared(base[i], xOffset, zOffset);
                }
            }
            return sum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Point> ToListPoint(bool isActiveOnly)
        {
            List<Point> list = new List<Point>();
            for (int i = 0; i < this.Count; i++)
            {
                // When isActiveOnly is false, every location is included regardless of IsActive.
                if (!isActiveOnly || this[i].IsActive)
                {
                    list.Add(this[i].ToPoint());
                }
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator List<Point>(ConnectorLocationsCollection c)
        {
            // Unlike ToListPoint(true), this conversion includes inactive locations, using the
            // ConnectorLocation-to-Point cast.
            List<Point> list = new List<Point>();
            foreach (ConnectorLocation location in c)
            {
                list.Add((Point)location);
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNumberOfItemsInRow(int rowId)
        {
            // Counts active locations whose Row matches rowId under
            // ValueConversionUtils.ComplexEq.
            IEnumerable<ConnectorLocation> enumerable =
                from loc in this
                where ValueConversionUtils.ComplexEq(rowId, loc.Row) && loc.IsActive
                select loc;
            return enumerable.Count();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNumberOfItemsInColumn(int colId)
        {
            IEnumerable<ConnectorLocation> enumerable =
                from loc in this
                where ValueConversionUtils.ComplexEq(colId, loc.Column) && loc.IsActive
                select loc;
            return enumerable.Count();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ActiveCount()
        {
            IEnumerable<ConnectorLocation> enumerable =
                from loc in this
                where loc.IsActive
                select loc;
            return enumerable.Count();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int MaxRowId()
        {
            // Enumerable.Max on ints throws InvalidOperationException when no location is active.
            IEnumerable<int> ints =
                from loc in (
                    from loc in this
                    where loc.IsActive
                    select loc
                )
                select loc.Row;
            return ints.Max();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double? GetMaxActiveZ()
        {
            double? result = new double?();
            IEnumerable<double> values = InternalExtremum();
            // When no location is active the sequence is empty and the result stays null. The
            // query is enumerated once by Count and again by Max.
            if (values != null && values.Count() > 0)
            {
                result = new double?(values.Max());
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double? GetMinActiveZ()
        {
            double? result = new double?();
            IEnumerable<double> values = InternalExtremum();
            if (values != null && values.Count() > 0)
            {
                result = new double?(values.Min());
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IdenticalXCount> GetDiscreteX()
        {
            List<IdenticalXCount> list = new List<IdenticalXCount>();
            if (Count == 0)
            {
                return list;
            }
            // Only X values of active locations are grouped, so the method returns an empty list
            // when none is active.
            List<double> list2 =
                (from loc in (from loc in this where loc.IsActive select loc) select loc.X).ToList();
            if (list2.Count == 0)
            {
                return list;
            }
            list2.Sort();
            // double.MinValue acts as the value before any run, so the first sorted X opens the
            // first run.
            double num = double.MinValue;
            int num2 = 0;
            foreach (double x in list2)
            {
                // The counter is bumped before the comparison. When a new value appears, num2 - 1
                // is therefore the size of the run just ended.
                num2++;
                // The comparison is against num, the first value of the current run, not the
                // previous x. Tolerance is measured from where the run started.
                if (!ValueConversionUtils.Eq(x, num))
                {
                    if ((list.Count != 0))
                    {
                        // Replaces the provisional entry of the finished run with its real count.
                        list[list.Count - 1] = new IdenticalXCount(num, num2 - 1);
                    }
                    num = x;
                    num2 = 1;
                    list.Add(new IdenticalXCount(num, num2));
                }
            }
            // The loop records the last run only provisionally, so its final count is written
            // here. Trace with X = 1, 1, 2: (1,1) is added, then replaced by (1,2) when 2 appears,
            // (2,1) is added, and this line rewrites it as (2,1).
            list[list.Count - 1] = new IdenticalXCount(num, num2);
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<double> InternalExtremum()
        {
            IEnumerable<ConnectorLocation> active;
            IEnumerable<double> enumerable;
            // Returns a deferred query. Each enumeration re-reads the collection and the current
            // IsActive flags.
            active = this.Where(loc => loc.IsActive);
            enumerable = active.Select(loc => loc.Z);
            return enumerable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorLocationsCollection.NbResult GetNb(double xOffset, double yOffset)
        {
            // R is measured about the origin (0,0), not about the passed offsets.
            double r = CalculateR(0, 0);
            // Keeps active locations whose X2plusY2 equals R squared under ComplexEq, that is,
            // those at the outermost distance.
            IEnumerable<ConnectorLocation> enumerable =
                from loc in this
                where ValueConversionUtils.ComplexEq(loc.X2plusY2, Math.Pow(r, 2)) && loc.IsActive
                select loc;
            int numberOfItemsInColumn = 0;
            ConnectorLocation connectorLocation = null;
            // Picks the candidate whose column holds the most active items. The strict comparison
            // keeps the first one on a tie.
            foreach (ConnectorLocation current in enumerable)
            {
                int count = GetNumberOfItemsInColumn(current.Column);
                if (count > numberOfItemsInColumn)
                {
                    numberOfItemsInColumn = count;
                    connectorLocation = current;
                }
            }
            // At least one candidate must match above, since connectorLocation is dereferenced
            // here.
            return new ConnectorLocationsCollection.NbResult(connectorLocation.Row, numberOfItemsInColumn,
                connectorLocation.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddConnectorLocations(ConnectorLocationsCollection locations)
        {
            // Appends the given locations through the base collection's AddCollection.
            AddCollection(locations);
        }

        /// <summary>
        /// Number of distinct Row values among active locations. It is 0 when none is active.
        /// </summary>
        protected int ActiveN1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                IEnumerable<ConnectorLocation> enumerable =
                    from loc in this
                    where loc.IsActive
                    select loc;
                IEnumerable<int> ints =
                    from loc in enumerable
                    select loc.Row;
                IEnumerable<int> ints2 = ints.Distinct();
                return ints2.Count();
            }
        }

        /// <summary>
        /// Number of distinct Column values among active locations. It is 0 when none is active.
        /// </summary>
        protected int ActiveN2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                IEnumerable<ConnectorLocation> enumerable =
                    from loc in this
                    where loc.IsActive
                    select loc;
                IEnumerable<int> ints =
                    from loc in enumerable
                    select loc.Column;
                IEnumerable<int> ints2 = ints.Distinct();
                return ints2.Count();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point CentreAllLocation()
        {
            Point point = default(Point);
            if (this.Count == 0)
            {
                return point;
            }
            // Averages X and Z over all locations, with Z carried in the Point's Y. For example,
            // (0,0) and (2,4) give (1,2).
            double num = 0.0;
            foreach (ConnectorLocation connectorLocation in this)
            {
                point.X += connectorLocation.X;
                point.Y += connectorLocation.Z;
                num += 1.0;
            }
            return new Point(point.X/num, point.Y/num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point CentreActiveLocation()
        {
            Point point = default(Point);
            double num = 0.0;
            foreach (ConnectorLocation connectorLocation in this)
            {
                if (!connectorLocation.IsActive)
                {
                    continue;
                }
                point.X += connectorLocation.X;
                point.Y += connectorLocation.Z;
                num += 1.0;
            }
            // With no active location, the divisor is forced to 1, so the sums of 0 yield (0,0)
            // instead of dividing by zero.
            if (num == 0.0)
            {
                num = 1.0;
            }
            return new Point(point.X/num, point.Y/num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ConnectorLocationsCollection RotateCoordinates(double angleRad, double xMovement,
            double zMovement)
        {
            // An empty collection yields null, not an empty collection.
            if (this.Count == 0)
            {
                return null;
            }
            ConnectorLocationsCollection connectorLocationsCollection = new ConnectorLocationsCollection();
            Point point = default(Point);
            Dictionary<int, Point> dictionary = new Dictionary<int, Point>();
            int num = 0;
            foreach (ConnectorLocation objTemplate in this)
            {
                // Each point is rotated about the origin first and moved afterwards. The
                // dictionary stores the rotated, unmoved point under the same index as its copy in
                // the new collection.
                point = Mathtom.RotationPoint(new Point(objTemplate.X, objTemplate.Z), angleRad, false,
                    Mathtom.RotationMode.BothXY, Mathtom.RotationDirectionMode.ClockwiseFromY);
                connectorLocationsCollection.Add(new ConnectorLocation(point.X + xMovement,
                    point.Y + zMovement, objTemplate.IsActive));
                dictionary.Add(num++, point);
            }

            int count = 0;
            List<KeyValuePair<int, Point>> list =
                dictionary.OrderBy((KeyValuePair<int, Point> n) => n.Value.Y)
                    .ToList<KeyValuePair<int, Point>>();
            // Rows are assigned by walking points in ascending Y; row 0 holds the lowest Y. A new
            // row starts only when Y exceeds the current row's first Y by more than the tolerance.
            // For example, Y = 0, 0, 5 gives rows 0, 0, 1 when the tolerance is below 5. The moves
            // are left out here because they shift all points equally and don't change the
            // grouping.
            double num2 = list[0].Value.Y;
            foreach (KeyValuePair<int, Point> keyValuePair in list)
            {
                if (keyValuePair.Value.Y > num2 + Constants.DoublePrecissionDeltaInDoubleComparsion)
                {
                    count++;
                    num2 = keyValuePair.Value.Y;
                }
                connectorLocationsCollection[keyValuePair.Key].Row = count;
            }

            count = 0;
            // Columns are derived the same way from ascending rotated X.
            list =
                dictionary.OrderBy((KeyValuePair<int, Point> n) => n.Value.X)
                    .ToList<KeyValuePair<int, Point>>();
            num2 = list[0].Value.X;
            foreach (KeyValuePair<int, Point> keyValuePair2 in list)
            {
                if (keyValuePair2.Value.X > num2 + Constants.DoublePrecissionDeltaInDoubleComparsion)
                {
                    count++;
                    num2 = keyValuePair2.Value.X;
                }
                connectorLocationsCollection[keyValuePair2.Key].Column = count;
            }
            return connectorLocationsCollection;
        }

        /// <summary>
        /// GetNb's result: the Row and Z of the chosen outermost location and the active item count
        /// of its column.
        /// </summary>
        public struct NbResult
        {
            public int Row;
            public int Count;
            public double Z;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public NbResult(int row, int count, double z)
            {
                Row = row;
                Count = count;
                Z = z;
            }
        }

        /// <summary>
        /// FindFarthestLocation's result: R is the actual distance, not squared, and Location is
        /// the farthest active location or null.
        /// </summary>
        private struct Results
        {
            public double R;
            public ConnectorLocation Location;
        }
    }
}
