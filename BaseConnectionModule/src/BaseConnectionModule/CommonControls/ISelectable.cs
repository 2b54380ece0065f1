/*
 * Declares one parameterless callback, Selected, which returns nothing.
 */
namespace BaseConnectionModule.CommonControls
{
    public interface ISelectable
    {
        void Selected();
    }
}
