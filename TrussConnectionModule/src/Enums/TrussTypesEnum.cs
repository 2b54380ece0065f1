/*
 * Distinguishes trusses built from three elements from trusses built from four.
 */
namespace TrussConnectionModule.Enums
{
    public enum TrussTypesEnum
    {
        THREE_ELEMENTS,
        FOUR_ELEMENTS
    }
}
