namespace CommunicationComponents
{
	using System.Drawing;
	using System.Windows.Controls;
	using System.Windows.Forms;

	using CommonControls.Configuration;
	using CommonControls.Containers;

	using CommunicationComponents.Properties;

    /// <summary>
    /// Set of functions related to the contacts functionnality.
    /// </summary>
    public class ContactHelper
    {
        /// <summary>
        /// Displays the control responsible for managing the phonebook.
        /// </summary>
        /// <param name="owner">The form containing the control.</param>
        /// <param name="settings">The application settings.</param>
        public static void ShowContactControl(IWin32Window owner, ICommonAppSettings settings)
        {
            // Passing a null icon leaves the caption icon to the host form.
            ShowContactControl(owner, settings, null);
        }

        /// <summary>
        /// Displays the control responsible for managing the phonebook.
        /// </summary>
        /// <param name="owner">The form containing the control.</param>
        /// <param name="settings">The application settings.</param>
        /// <param name="ico">The icon to use for the form caption.</param>
        public static void ShowContactControl(IWin32Window owner, ICommonAppSettings settings, Icon ico)
        {
            // A closed form is disposed and cannot be shown again, so a new one is built in that
            // case.
            if (contactForm == null || contactForm.IsDisposed) {
                ContactControl cc = new ContactControl(settings);
                contactForm = new WPFHost<ContactControl>(cc, Resources.ContactFormTitle, ico);
                contactForm.Width = 800;
                contactForm.Height = 440;
                contactForm.StartPosition = FormStartPosition.CenterScreen;
                contactForm.Padding = new Padding(0);
                contactForm.Show(owner);
            } else {
                // Only an open window reaches here; it is raised, not recreated.
                contactForm.BringToFront();
            }
        }

        /// <summary>
        /// One window shared by every caller; null until the first call and kept after the form is
        /// closed, which is why disposal is checked before reuse.
        /// </summary>
        private static WPFHost<ContactControl> contactForm;
	}
}
