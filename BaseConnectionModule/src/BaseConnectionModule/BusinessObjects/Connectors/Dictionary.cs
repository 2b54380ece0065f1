namespace BaseConnectionModule.BusinessObjects.Connectors
{
    /// <summary>
    /// Names of the plate geometry values: property and range names (A32, A42), serialization keys
    /// (PA32, PA42, PIsKorozja) and the parts of their report keys, which follow the form of the
    /// ConnectorGeometry keys ("A1_Min.Metric", "A1.Metric", "A1_Max.Metric").
    /// </summary>
    public static class Dictionary
    {
        public const string A32 = "A32";
        public const string A42 = "A42";
        public const string PA32 = "A32";
        public const string PA42 = "A42";
        public const string PIsKorozja = "IsKorozja";
        public const string RP = ".";
        public const string RPMin = "_Min.Metric";
        public const string RPValue = ".Metric";
        public const string RPMax = "_Max.Metric";
    }
}
