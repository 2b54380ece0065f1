/*
 * Three members, VERIFIED, NOT_VERIFIED and NA; an unset field holds 0, which is VERIFIED.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectionResultEnum
    {
        VERIFIED,
        NOT_VERIFIED,
        NA
    }
}
