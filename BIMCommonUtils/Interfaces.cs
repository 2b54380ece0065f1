namespace BIMCommonUtils
{
    /// <summary>
    /// Marks a member (element) of a connection.
    /// </summary>
    public interface IElement
    {
    }

    /// <summary>
    /// Marks a calculation result.
    /// </summary>
    public interface ICalculationResult
    {
    }
}
