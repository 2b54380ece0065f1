/*
 * Two members, ZAKL_UKOSNE and ZAKL_PROSTE; an unset field holds 0, which is ZAKL_UKOSNE.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectionShapeEnum
    {
        ZAKL_UKOSNE,
        ZAKL_PROSTE
    }
}
