/*
 * Two members, CIAGLY and NIECIAGLY; an unset field holds 0, which is CIAGLY.
 */
namespace BaseConnectionModule.Enums
{
    public enum ElementTypeEnum
    {
        CIAGLY,
        NIECIAGLY
    }
}
