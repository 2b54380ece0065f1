/*
 * Eight members, LVL through Wood, numbered 0 to 7; name parsing is case-sensitive by default, so
 * plywood and particleboard must stay lowercase.
 */
namespace BaseConnectionModule.Enums
{
    public enum TimberMaterialEnum
    {
        LVL,
        plywood,
        OSB,
        particleboard,
        MBH,
        HB,
        MDF,
        Wood
    }
}
