/*
 * Defines three members, A, B and C, numbered 0, 1 and 2.
 */
namespace BaseConnectionModule.Enums
{
    public enum BoltPadsEnum
    {
        A,
        B,
        C
    }
}
