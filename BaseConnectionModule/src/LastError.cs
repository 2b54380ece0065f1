/// <summary>
/// Wraps a uint code; implicit conversions let a uint be assigned as a LastError and read back, but
/// converting a null LastError throws.
/// </summary>
public class LastError
{
    private uint m_value;

    public uint Value
    {
        get { return m_value; }
        set { m_value = value; }
    }
    public static implicit operator LastError(uint val)
    {
        LastError _LastError = new LastError();
        _LastError.Value = val;

        return _LastError;
    }
    public static implicit operator uint(LastError val)
    {
        return val.Value;
    }
}
