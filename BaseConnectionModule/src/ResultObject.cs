/// <summary>
/// ResultDescription subclass carrying a text Description; each construction increments the shared
/// message counter.
/// </summary>
public sealed class ResultObject : ResultDescription
{
    public string Description;
}
