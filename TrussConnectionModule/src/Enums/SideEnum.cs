/*
 * Identifies an element's position in a truss: left, right or center.
 */
namespace TrussConnectionModule.Enums
{
    public enum SideEnum
    {
        LeftElement,
        RightElement,
        CenterElement
    }
}
