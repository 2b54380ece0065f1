using System.Globalization;
using System.Threading;

namespace BIMCommonUtils.Resources
{
    /// <summary>
    /// Culture used for the texts of this library: the current UI culture unless one is set.
    /// </summary>
    public static class CultureInfoResourceManager
    {
        static CultureInfo cultureInfo;

        public static CultureInfo CultureInfo
        {
            get { return cultureInfo ?? Thread.CurrentThread.CurrentUICulture; }
            set { cultureInfo = value; }
        }
    }
}
