/*
 * Declares one method, GetWspolczynnikWytezenia, through which an implementing result object
 * returns a double.
 */
namespace BaseConnectionModule.BusinessObjects.Results
{
    public interface IWspolczynnikWytezenia
    {
        double GetWspolczynnikWytezenia();
    }
}
