/*
 * Three members, ROUND, SQUARE and Steel, numbered 0 to 2.
 */
namespace BaseConnectionModule.Enums
{
    public enum TimberPlateShapeEnum
    {
        ROUND,
        SQUARE,
        Steel
    }
}
