// Per-instance hook that the obfuscator put into constructors (a short-named call proxy whose
// target is not in the repository). The obfuscator runtime is not here: nothing to set up.
namespace CommonControls
{
    public partial class DataGridForms
    {
        private static void ns(object control)
        {
        }
    }
}
