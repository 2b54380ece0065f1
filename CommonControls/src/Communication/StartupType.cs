/*
 * Start modes as numeric codes; zero matches no named member.
 */
namespace CommonControls.Communication
{
    public enum StartupType
    {
        Revit = 1,
        Standalone = 2,
        NotAvailable = 999
    }

}
