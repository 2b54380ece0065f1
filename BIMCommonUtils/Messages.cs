namespace BIMCommonUtils
{
    /// <summary>
    /// Messages of the calculation log and result titles.
    /// </summary>
    public static class Messages
    {
        public static string COULD_NOT_CALCULATE { get { return "Could not calculate {0}."; } }

        public static string RESULT_ELEMENT1 { get { return "Element 1"; } }

        public static string RESULT_ELEMENT2 { get { return "Element 2"; } }
    }
}
