/*
 * A WPF user control whose code-behind only builds the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using BIMCommonUtils;
using BIMCommonUtils.Controls;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// MemoLayout.xaml
    /// </summary>
    public partial class MemoLayout : UserControl
    {
        public MemoLayout()
        {
            // Loads the XAML markup; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
