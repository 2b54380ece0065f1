/*
 * Creating a license module runs Load at once, inside its constructor.
 */
namespace NorvaRo.Licensing
{
    internal partial class ILLicenseModule
    {
        #region Konstruktor ILLicenseModule

        public ILLicenseModule()
        {
            Load();
        }

        #endregion
    }
}
