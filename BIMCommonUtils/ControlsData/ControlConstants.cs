namespace BIMCommonUtils.ControlsData
{
    /// <summary>
    /// Keys of the styles in Themes/Generic.xaml.
    /// </summary>
    public static class ControlConstants
    {
        public const string BIMTextBoxStyle = "BIMTextBoxStyle";

        public const string ReadOnly_BIMTextBoxStyle = "ReadOnly_BIMTextBoxStyle";
    }
}
