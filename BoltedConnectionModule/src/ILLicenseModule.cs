/// <summary>
/// Declares an internal class with no fields and an empty constructor, so its instances carry no
/// state.
/// </summary>
internal class ILLicenseModule
{
    public ILLicenseModule()
    {
    }
}
