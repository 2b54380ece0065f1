/*
 * Two members, PROSTOKATNY and PRZESTAWIONY; an unset field defaults to PROSTOKATNY, which is 0.
 */
namespace BaseConnectionModule.Enums
{
    public enum ConnectionSetTypeEnum
    {
        PROSTOKATNY,
        PRZESTAWIONY
    }
}
