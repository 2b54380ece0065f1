/*
 * Declares the dialog buttons and the contract through which view models show or hide a button and
 * raise the application's message box.
 */
using System.Windows;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Platform.Views;
using Platform.Views.Dialogs;

namespace Platform.Interfaces
{
    enum Buttons
    {
        Other,
        Open,
        Save,
        Cancel
    }

    interface IDataContext 
    {
        void SetButtonVisibility(Buttons buttonId, bool visibility);

        void ShowNorvaRoMessageBox(string caption, string message,
                MessageBoxButton messageButtons, MessageBoxImage icon);
    }
}
