/*
 * Defines the Norm enum with two members, PNB031502000 and PNEN199511, numbered 0 and 1.
 */
using BIMCommonUtils;

namespace BaseConnectionModule.BusinessObjects
{
    public enum Norm
    {
        PNB031502000,
        PNEN199511,
    }
}
