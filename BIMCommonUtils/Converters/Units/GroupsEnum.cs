namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Groups of the unit catalogue (Units.xml); each group has one internal unit (factor 1).
    /// </summary>
    public enum GroupsEnum
    {
        Length,
        Area,
        Force,
        Torque,
        Stress,
        Angle,
        Density,
        None,
        NoneInt
    }

    /// <summary>
    /// Attribute names of a unit definition element.
    /// </summary>
    public enum UnitAttributes
    {
        name,
        shortName,
        Symbol,
        factor,
        precision
    }
}
