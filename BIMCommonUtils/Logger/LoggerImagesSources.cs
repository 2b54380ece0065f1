using System.Windows.Media;
using BIMCommonUtils.Resources;

namespace BIMCommonUtils.Logger
{
    /// <summary>
    /// Status images of the log. The art is missing: each is a blank placeholder.
    /// </summary>
    public static class LoggerImagesSources
    {
        public static ImageSource AppliactionErrorImage { get { return BIMImagesSources.Blank(); } }

        public static ImageSource SuccessImage { get { return BIMImagesSources.Blank(); } }
    }
}
