/*
 * Three members, TimberTimber, DeckTimber and SteelTimber, numbered 0 to 2 in declared order.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectionTypeEnum
    {
        TimberTimber,
        DeckTimber,
        SteelTimber
    }
}
