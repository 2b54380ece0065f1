/*
 * Nine members, Settings through Memo, numbered 0 to 8; an unset field holds 0, which is Settings.
 */
namespace BaseConnectionModule.Enums
{
    public enum SelectionTypes
    {
        Settings,
        DataBase,
        ConnectionCustomControl,
        ConnectionTypes,
        Connectors,
        Forces,
        Elements,
        Verification,
        Memo
    }
}
