/*
 * Angled connection variants; AngledElementGeneral starts with SIMPLE.
 */
namespace AngledTimberTimberConnectionModule.Enums
{
    public enum AngledTypeEnum
    {
        SIMPLE,
        CONTINUOUS,
        CIRCLED,
        Truss3,
        Truss4
    }
}
