/*
 * Five members, STALE through CHWILOWE, numbered 0 to 4 in declared order.
 */
namespace BaseConnectionModule.Enums
{
    public enum LoadClassEnum
    {
        STALE,
        DLUGOTRWALE,
        SREDNIOTRWALE,
        KROTKOTRWALE,
        CHWILOWE
    }
}
