/*
 * Two members, DWUCIETE and JEDNOCIETE; an unset field holds 0, which is DWUCIETE.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectorWorkTypeEnum
    {
        DWUCIETE,
        JEDNOCIETE
    }
}
