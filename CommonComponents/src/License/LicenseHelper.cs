using System.Windows.Forms;
using System.Xml.Serialization;
using CommunicationComponents.Helpers;
using CommonComponents.Configuration;

namespace CommonComponents.License
{
    /// <summary>
    /// A simple Singleton class to store the user request Free/License/Trial.
    /// </summary>
    public class LicenseHelper : CommonLicenseHelper
    {
        /// <summary>
        /// The default Singleton constructor
        /// </summary>
        public static LicenseHelper Instance()
        {
            // Every caller gets the same object, created once by the static constructor of Nested.
            return Nested.Instance;
        }
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <returns>DialogResult.OK if the user pressed Ok</returns>
        public static DialogResult ShowLicenseModeDialog(string title)
        {
            // The static overloads forward to the single shared object, so the dialog always sees
            // the same state.
            return Instance().ShowLicenseModeDialogBase(title);
        }
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="parent">The owner form.</param>
        /// <returns>DialogResult.OK if the user pressed Ok</returns>
        public static DialogResult ShowLicenseModeDialog(string title, IWin32Window parent)
        {
            return Instance().ShowLicenseModeDialogBase(title, parent);
        }
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="parent">The owner form.</param>
        /// <param name="ico">The icon to use.</param>
        /// <returns>DialogResult.OK if the user pressed Ok</returns>
        public static DialogResult ShowLicenseModeDialog(string title, IWin32Window parent, System.Drawing.Icon ico)
        {
            return Instance().ShowLicenseModeDialogBase(title, parent, ico);
        }

        /// <summary>
        /// Returns the path in which the dialog should store the user's registration info.
        /// </summary>
        public override string WorkingFolderPath
        {
            get
            {
                // Registration data goes in the same per-application working folder as the
                // settings file.
                return Data.DataHelper.WorkingFolderPath;
            }
        }

        /// <summary>
        /// The application settings, shown and changed by the dialog.
        /// </summary>
        protected override CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings LicenseSettings
        {
            get { return Settings.Instance(); }
        }

        /// <summary>
        /// The nested class delays creating the object until Instance is first called, and the
        /// runtime runs its static constructor only once, even with several threads.
        /// </summary>
        private class Nested
        {
            internal static readonly LicenseHelper Instance;

            /// <summary>
            /// An explicit static constructor keeps the runtime from running the initialization
            /// early.
            /// </summary>
            static Nested()
            {
                Instance = new LicenseHelper();
            }
        }
    }
}
