/*
 * Declares only enumerations: one lists table names, one lists database kinds with fixed numbers,
 * and the rest list column identifiers grouped by name prefix. Members without explicit values are
 * numbered from zero in declaration order, so inserting or reordering them changes their integer
 * values.
 */
using System.Data.SQLite;
namespace DBUpdater
{
    /// <summary>
    /// Four prefixes (BT_, CL_, BL_, BP_) share one enum, so its values run on across them, 0 for
    /// BT_ID through 21 for BP_OPIS.
    /// </summary>
    public enum BoltsTableColumns
    {
        BT_ID,
        BT_BL_ID,
        BT_CL_ID,
        BT_DEFAULT,
        BT_UID,
        CL_ID,
        CL_SYMBOL,
        CL_RM,
        CL_UID,
        BL_ID,
        BL_SYMBOL,
        BL_DIAMETER,
        BL_SECTION_EFF,
        BL_UID,
        BP_ID,
        BP_BL_ID,
        BP_DEFAULT,
        BP_UID,
        BP_TYP,
        BP_POLE,
        BP_GRUBOSC,
        BP_OPIS,
    }
    /// <summary>
    /// Only enum here with explicit values, 0 to 7, so reordering members keeps their numbers; a
    /// new member without a value takes the previous value plus one.
    /// </summary>
    public enum DBTypesEnum
    {
        WOOD_PROFILES = 0,
        BOLTS = 1,
        WOOD_MATERIALS = 2,
        STEEL_MATERIALS = 3,
        PLATES = 4,
        TIMBER_PLATES = 5,
        NAILS = 6,
        SCREWS = 7
    }

    public enum MaterialsTableColumns
    {
        WM_NAME,
        WM_SECOND_NAME,
        WM_DESCRIPTION,
        WM_THERM,
        WM_DENSITY,
        WM_RE_AXTENS,
        WM_RE_TRCOMPR,
        WM_RE_SHEAR,
        WM_LVL_S,
        WM_LISCIASTE,
        WM_DREWNOPOCHODNY,
        WM_UID
    }

    public enum NailsTableColumns
    {
        /// <summary>
        /// Values run 0 for NG_ID through 12 for NA_NG_ID.
        /// </summary>
        NG_ID,
        NG_NAME,
        NG_DESCRIPTION,
        NG_DEFAULT,
        NG_UID,
        NA_ID,
        NA_OZNACZENIE,
        NA_SREDNICA,
        NA_DLUGOSC,
        NA_SRED_GLOWKI,
        NA_DEFAULT,
        NA_UID,
        NA_NG_ID
    }

    public enum ScrewsTableColumns
    {
        /// <summary>
        /// Values run 0 for SG_ID through 14 for SC_SG_ID.
        /// </summary>
        SG_ID,
        SG_NAME,
        SG_DESCRIPTION,
        SG_GWINT_NA_CALOSCI,
        SG_DEFAULT,
        SG_UID,
        SC_ID,
        SC_OZNACZENIE,
        SC_SREDNICA,
        SC_DLUGOSC,
        SC_SREDNICA_LBA,
        SC_SREDNICA_RDZENIA,
        SC_DEFAULT,
        SC_UID,
        SC_SG_ID
    }

    public enum TableColumns
    {
        IN_NAME,
        IN_VALUE,
        USER_DEFINED
    }

    /// <summary>
    /// Values run 0 for DBINFO through 14 for DataBaseTypes.
    /// </summary>
    public enum TableNames
    {
        DBINFO,
        NailCategories,
        Nails,
        ScrewCategories,
        Screws,
        BoltsTypes,
        BoltsClasses,
        Bolts,
        BoltsPads,
        WoodProfile,
        Materials,
        TimberPlateMaterials,
        TimberPlateThickness,
        DataBases,
        DataBaseTypes
    }

    public enum TimberPlateTableColumns
    {
        /// <summary>
        /// Values run 0 for PM_ID through 20 for PT_PM_ID.
        /// </summary>
        PM_ID,
        PM_NAME,
        PM_CATEGORY,
        PM_TYPE,
        PM_CLASS,
        PM_DEFAULT,
        PM_UID,
        PT_ID,
        PT_THICKNESS,
        PT_NO_PLIES,
        PT_DENSITY,
        PT_FC0K,
        PT_FC90K,
        PT_FT0K,
        PT_FT90K,
        PT_FVK,
        PT_DESCRIPTION,
        PT_DEFAULT,
        PT_UID,
        PT_S,
        PT_PM_ID,
    }

    public enum WoodProfilesTableColumns
    {
        WP_NAME,
        WP_NAME_REVIT,
        WP_NAME2,
        WP_NAME1,
        WP_B,
        WP_H,
        WP_UID
    }
}
