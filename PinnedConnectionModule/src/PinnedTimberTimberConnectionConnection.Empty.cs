/*
 * Subclasses BaseConnectionModule.TimberTimberConnection without adding or overriding members, so
 * all behaviour is inherited unchanged.
 */
namespace PinnedConnectionModule
{
    public class PinnedTimberTimberConnectionConnection : BaseConnectionModule.TimberTimberConnection
    {
    }
}
