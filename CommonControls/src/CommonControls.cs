using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace CommonControls
{
    #region special folder

    namespace SpecialFolders
    {
        using System;
        using System.Runtime.InteropServices;
        using System.Security.Permissions;


        /// <summary>
        /// Wraps Win32 functions for special folders. 
        /// </summary>
        public static class SpecialFoldersHandler
        {
            // Helper function that wraps Win32 function SHGetFolderPath().
            [DllImport("shfolder.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
            static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, 
               int dwFlags, System.Text.StringBuilder lpszPath);

            // Returns the path of a special folder after demanding path discovery permission for it.
            public static string GetFolderPath(SpecialFolderEx folder)
            {
                if (!Enum.IsDefined(typeof(SpecialFolderEx), folder))
                    throw new ArgumentException("Unknown special folder: " + folder.ToString());
                
                StringBuilder sb = new StringBuilder(260);
                SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, sb);
                string path = sb.ToString();
                new FileIOPermission(FileIOPermissionAccess.PathDiscovery, path).Demand();
                return path;
            }
        }

    }
    #region//MessegeBoxAdditional.cs

        /// <summary>
        /// Hosts a Windows Forms text box.
        /// </summary>
        public class TextBoxForms : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
        {
            System.Windows.Forms.TextBox _InerrText = new System.Windows.Forms.TextBox();

            public TextBoxForms()
            {
                formsHost = new System.Windows.Forms.Integration.WindowsFormsHost();
                formsHost.Child = _InerrText;
                this.Content = formsHost;
            }

            public string InerrText
            {
                get
                {
                    return (string)this._InerrText.Text;
                }
                set
                {
                    this._InerrText.Text = value;
                }
            }



            internal System.Windows.Forms.Integration.WindowsFormsHost formsHost;
            private bool _contentLoaded;

            /// <summary>
            /// InitializeComponent
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void InitializeComponent()
            {
                if (_contentLoaded)
                {
                    return;
                }
                _contentLoaded = true;
                System.Uri resourceLocater = new System.Uri("ExceptionEx.ExceptionExtend.ExceptionExtendClass/customMessageBox.xaml", System.UriKind.Relative); ;


                System.Windows.Application.LoadComponent(this, resourceLocater);

            }

            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
            {
                if (connectionId == 1)
                {
                    this.formsHost = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
                    return;
                }
                this._contentLoaded = true;
            }




        }


    #endregion//MessegeBoxAdditional.cs
    #endregion
}
