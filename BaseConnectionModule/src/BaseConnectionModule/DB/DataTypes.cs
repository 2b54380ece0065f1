/*
 * Enumerates seven data categories, from Nails to SteelMaterials, numbered 0 to 6 in order.
 */
namespace BaseConnectionModule.DB
{
    public enum DataTypes
    {
        Nails,
        Screws,
        Bolts,
        WoodProfiles,
        Materials,
        TimberPlateMaterials,
        SteelMaterials
    }
}
