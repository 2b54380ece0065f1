/// <summary>
/// ResultDescription subclass holding one byte State; each construction bumps the shared message
/// counter.
/// </summary>
public sealed class CultureState : ResultDescription
{
    public byte State;
}
