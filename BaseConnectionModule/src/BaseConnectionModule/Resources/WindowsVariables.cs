namespace BaseConnectionModule.Resources
{
    /// <summary>
    /// Label text of the bolts' partial factor (gamma M,s) and the font it is drawn in; the
    /// connector type tab of the bolted connections reads them.
    /// </summary>
    public static class WindowsVariables
    {
        public const string YMS = "γM,s";
        public const string YMSFont = "Times New Roman";
    }
}
