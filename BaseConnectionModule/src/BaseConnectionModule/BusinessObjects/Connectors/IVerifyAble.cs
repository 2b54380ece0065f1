
/*
 * Declares a single check, IsValid, which an implementing object answers with a boolean.
 */
namespace BaseConnectionModule.BusinessObjects.Connectors
{
    public interface IVerifyAble
    {
        bool IsValid();
    }
}
