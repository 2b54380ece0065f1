namespace BaseConnectionModule.MathT
{
    /// <summary>
    /// common math function
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Returns true when valueA + precision &gt; valueB and valueA - precision &lt; valueB,
        /// that is when the two values differ by less than the precision.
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

            if (valueA - precision >= valueB && result == true)
            {
                result = false;
            }

            return result;
        }
    }
}
