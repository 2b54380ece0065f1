namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// A struct that holds the X value shared by identical connectors in a list, and the amount of times it appears in the list
    /// </summary>
    public struct IdenticalXCount
    {
        /// <summary>
        /// A struct, so copies taken from a list or array are independent; changing Count on a copy
        /// leaves the stored entry unchanged.
        /// </summary>
        public double X;
        public int Count;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="x">The X value of the identical connectors</param>
        /// <param name="count">The connectors count</param>
        public IdenticalXCount(double x, int count)
        {
            X = x;
            Count = count;
        }
    }
}
