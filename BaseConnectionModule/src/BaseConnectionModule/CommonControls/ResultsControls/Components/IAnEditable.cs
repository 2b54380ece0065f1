/*
 * Declares one parameterless method, SetAnStyle, which returns nothing.
 */
namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
    public interface IAnEditable
    {
        void SetAnStyle();
    }
}
