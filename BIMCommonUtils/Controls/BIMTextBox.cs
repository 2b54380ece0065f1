using System.Windows.Controls;

namespace BIMCommonUtils.Controls
{
    /// <summary>
    /// Text box for values entered in the display unit (the rules of its binding do the checks).
    /// </summary>
    public class BIMTextBox : TextBox
    {
    }
}
