using System;
using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;

namespace BaseConnectionModule
{
  /// <summary>
  /// Steel to timber connection module
  /// </summary>
  [Serializable()]
  public class SteelTimberConnection : BaseConnection
  {
    public SteelTimberConnection(Enums.ConnectionGroup group, Norm norm)
      : base(Enums.ConnectionTypeEnum.SteelTimber, group, norm)
    {
    }

    public SteelTimberConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Method to control enable disable look of connection dialog
    /// </summary>
    /// <param name="enabled">true for the enabled look</param>
    public override void SetImage(bool enabled)
    {
      // connection logo showed on dialog for enable/disable connection 
      if (enabled)
        _connectionLogo = Resources.CommonImagesSources.SteelTimberComponentLogo;
      else
        _connectionLogo = Resources.CommonImagesSources.SteelTimberDisabledComponentLogo;
    }

    /// <summary>
    /// Method to initializeData abstract class
    /// </summary>
    protected override ConnectionData CreateDataObject()
    {
      // The data object gets this connection as its owner, so each connection builds its own data
      // instance rather than sharing one.
      return new BusinessObjects.SteelTimberData(this);
    }

    /// <summary>
    /// Serialization method
    /// </summary>
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      // No extra fields are added here, so the serialized form is exactly what the base connection
      // writes.
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Method to identify connection 
    /// </summary>
    public override string GetConnectionName()
    {
      // The connection is identified by a resource string, so changing that resource also changes
      // the reported name.
      return Resources.CommonStrings.SteelWoodType;
    }

    /// <summary>
    /// Method to initialize Calculations object
    /// </summary>
    protected override BaseCalculations CreateCalculationObject()
    {
      // The steel-to-timber calculation type is created here and kept apart from the
      // timber-to-timber one.
      return new SteelTimberCalculations();
    }
  }
}
