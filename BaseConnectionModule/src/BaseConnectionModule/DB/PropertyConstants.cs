namespace BaseConnectionModule.DB
{
    /// <summary>
    /// Fixed column values of the catalogue tables.
    /// </summary>
    public static class PropertyConstants
    {
        /// <summary>
        /// BP_TYP of a BoltsPads row that describes the bolt itself rather than one of its
        /// washers.
        /// </summary>
        public const string BCRT_BOLT_BOLT_TYPE_BOLT = "BOLT";
    }
}
