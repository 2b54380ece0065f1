namespace BaseConnectionModule.Resources
{
    /// <summary>
    /// Property names of the timber plate element.
    /// </summary>
    public static class StringResources
    {
        public const string Thickness = "Thickness";
    }
}
