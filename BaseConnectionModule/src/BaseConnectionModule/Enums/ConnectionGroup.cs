/*
 * Lists four members, Nailed, Bolted, Screwed and Pinned, numbered 0 to 3.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectionGroup
    {
        Nailed,
        Bolted,
        Screwed,
        Pinned
    }
}
