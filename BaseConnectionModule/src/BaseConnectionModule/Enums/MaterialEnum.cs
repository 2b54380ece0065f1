/*
 * Starts at STAL = 1, so INNE is 5, and the default value 0 names no member.
 */
namespace BaseConnectionModule.Enums
{
    public enum MaterialEnum
    {
        STAL = 1,
        BETON,
        ALUMINIUM,
        DREWNO,
        INNE
    }
}
