namespace BaseConnectionModule.MathT
{
    /// <summary>
    /// common math function
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Returns true when valueA + precision &gt; valueB, or else when valueA - precision &lt;
        /// valueB.
        /// </summary>
        public static bool compareDouble(double valueA, double valueB, double precision)
        {
            bool result;
            if (valueA + precision > valueB)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            if (valueA - precision < valueB && result == false)
            {
                result = true;
            }

            return result;
        }
    }
}
