namespace BaseConnectionModule.Resources
{
    /// <summary>
    /// Property names raised by the timber element. The WM_* names are the values that a change
    /// notification carries: the material values (C: Fc90k, D: density Rok, G: Ftk, S: Fvk, Q: LVLS)
    /// and the profile dimensions (Q13: H, T: B).
    /// </summary>
    public static class ElementStrings
    {
        public const string TimberElement_Wood_Profile = "Profile";
        public const string TimberElement_Wood = "Wood";
        public const string TimberElement_Wood_Type = "WoodType";
        public const string TimberElement_Kh = "Kh";
        public const string TimberElement_W = "W";
        public const string TimberElement_KhAvailable = "KhAvailable";
        public const string TimberElement_KhEnabled = "KhEnabled";
        public const string Element_MATERIAL_NAME = "MaterialName";
        public const string Element_MATERIAL_NAMECODE = "MaterialName";

        public const string WM_C = "Fc90k";
        public const string WM_D = "Rok";
        public const string WM_G = "Ftk";
        public const string WM_S = "Fvk";
        public const string WM_Q = "LVLS";
        public const string WM_Q13 = "H";
        public const string WM_T = "B";
    }
}
