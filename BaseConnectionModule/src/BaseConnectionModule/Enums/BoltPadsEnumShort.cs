/*
 * Holds only B and C, numbered 0 and 1, so its values don't match BoltPadsEnum: B is 0 here but 1
 * there, so convert between the two by name, not by number.
 */
namespace BaseConnectionModule.Enums
{
    public enum BoltPadsEnumShort
    {
        B,
        C
    }
}
