/*
 * Implemented by a truss data object's parent connection so that its connection type can be set.
 */
namespace TrussConnectionModule
{
  public interface ITrussConnection
  {
    void SetConnectionType();

  }
}
