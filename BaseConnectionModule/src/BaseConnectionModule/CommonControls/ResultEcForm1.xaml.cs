using System.Windows;
using System.Windows.Controls;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using BIMCommonUtils;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// ResultEcForm1.xaml
    /// </summary>
    public partial class ResultEcForm1 : UserControl
    {
    }
}
