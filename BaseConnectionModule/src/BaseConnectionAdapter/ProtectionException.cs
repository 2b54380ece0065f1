/*
 * Exception type carrying no message or data, visible only within this assembly.
 */
namespace BaseConnectionAdapter
{
    internal class ProtectionException : System.Exception
    {
        public ProtectionException()
        {
        }
    }
}
