/*
 * Six single-letter members, C, G, D, S, Q and T, numbered 0 to 5.
 */
namespace BaseConnectionModule.Enums
{
    public enum WoodMaterialThermEnum
    {
        C,
        G,
        D,
        S,
        Q,
        T
    }
}
