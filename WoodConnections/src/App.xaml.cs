using System.Windows;

namespace WoodConnections
{
    public partial class App : Application { }
}
