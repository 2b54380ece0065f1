/*
 * Twenty-eight members spread over three lines, EN_14374 through MDF_HL, numbered 0 to 27 in
 * order, so inserting one shifts every later value.
 */
namespace BaseConnectionModule.Enums
{
    public enum TimberPlatesTypesEnum
    {
        EN_14374, EN_14279, EN_636, P1, P2, P3, EN_300, OSB_2, OSB_3, OSB_4, EN_312,
        P4, P5, P6, P7, EN_622_2, HB_LA, HB_HLA_1, HB_HLA_2, EN_622_3, MBH_LA_1, MBH_LA_2, MBH_HLS_1, MBH_HLS_2,
        EN_622_5, MDF_LA, MDF_HLS, MDF_HL
    }
}
