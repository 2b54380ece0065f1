using System.Drawing;
using System.Windows.Forms;
using WindowInteropHelper = System.Windows.Interop.WindowInteropHelper;
using CommunicationComponents.Configuration.CommonLicenseSettings;

namespace CommunicationComponents.Helpers
{
    /// <summary>
    /// Shows the license mode dialog for an application's settings. Licenses delivered by the
    /// activation pages are refused: none is stored.
    /// </summary>
    public abstract class CommonLicenseHelper
    {
        /// <summary>
        /// The folder in which the dialog would store the user's registration info.
        /// </summary>
        public abstract string WorkingFolderPath { get; }

        /// <summary>
        /// The settings the dialog shows and changes.
        /// </summary>
        protected abstract ICommonLicenseSettings LicenseSettings { get; }

        public DialogResult ShowLicenseModeDialogBase(string title)
        {
            return ShowLicenseModeDialogBase(title, null, null);
        }

        public DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent)
        {
            return ShowLicenseModeDialogBase(title, parent, null);
        }

        public DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent, Icon ico)
        {
            using (LicenseModeWindow window = new LicenseModeWindow(LicenseSettings, title, ico))
            {
                window.LicenseControl.NodelockedLicenseDelivered += HandleNodelockedLicenseDelivered;
                window.LicenseControl.TrialLicenseDelivered += HandleTrialLicenseDelivered;
                if (parent != null)
                {
                    new WindowInteropHelper(window).Owner = parent.Handle;
                }
                return window.ShowDialog() == true ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A node-locked license delivered by the activation page: refused, nothing is stored.
        /// </summary>
        public void HandleNodelockedLicenseDelivered(string license)
        {
            MessageLogger.Log("Node-locked license refused.");
        }

        /// <summary>
        /// A trial license delivered by the trial page: refused, nothing is stored.
        /// </summary>
        public void HandleTrialLicenseDelivered(string license)
        {
            MessageLogger.Log("Trial license refused.");
        }
    }
}
