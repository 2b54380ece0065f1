/*
 * Subclasses BaseConnectionModule.DeckTimberConnection without adding or overriding members, so
 * all behaviour is inherited unchanged.
 */
namespace PinnedConnectionModule
{
    public class PinnedDeckTimberConnectionConnection : BaseConnectionModule.DeckTimberConnection
    {
    }
}
