namespace BaseConnectionModule.ReportEngine
{
    /// <summary>
    /// Keywords of the report template tags (markers, conditions, images, controls): a run that
    /// holds one is collected for filling in. They are the prefixes of the tag patterns of
    /// ReportParser.
    /// </summary>
    internal static class ConstantKeyWords
    {
        public const string Marker = "MARKER_TAG";
        public const string CndForSheet = "CND_TAG";
        public const string CndForAllSheets = "CND_TAG";
        public const string CndForZone = "CND_TAG";
        public const string Image = "IMAGE_TAG";
        public const string UIElement = "UI_TAG";
    }
}
