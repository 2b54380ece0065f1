using System.Windows.Controls;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Calculations;

namespace BaseConnectionModule
{
  /// <summary>
  /// Timber to timber connection module
  /// </summary>
  public class TimberTimberConnection : BaseConnection
  {
    public TimberTimberConnection(Enums.ConnectionGroup group, Norm norm)
      : base(Enums.ConnectionTypeEnum.TimberTimber, group, norm)
    {
    }

    public TimberTimberConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        _connectionLogo = Resources.CommonImagesSources.TimberTimberComponentLogo;
      else
        _connectionLogo = Resources.CommonImagesSources.TimberTimberDisabledComponentLogo;
    }

    /// <summary>
    /// Method to initializeData abstract class
    /// </summary>
    protected override ConnectionData CreateDataObject()
    {
      // The data object receives this connection as its owner, so data and connection are created
      // in pairs.
      return new BusinessObjects.TimberTimberData(this);
    }

    /// <summary>
    /// Serialization method
    /// </summary>
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      // Only the base state is serialized; nothing specific to timber-to-timber is added.
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Method to identify connection 
    /// </summary>
    public override string GetConnectionName()
    {
      // The name comes from the wood-wood resource string, so it follows that resource rather than
      // a literal.
      return Resources.CommonStrings.WoodWoodType;
    }

    /// <summary>
    /// Event for change the data related to shape 
    /// </summary>
    protected override void Data_OnConnectionShapeChanged(object sender, Enums.ConnectionShapeEnum newShape)
    {
      // Only delegates to the base handler, so shape changes are handled just as for any base
      // connection.
      base.Data_OnConnectionShapeChanged(sender, newShape);
    }

    /// <summary>
    /// Method to initialize Calculations object
    /// </summary>
    protected override BaseCalculations CreateCalculationObject()
    {
      // Each call returns a new calculation object, so none is shared between connections.
      return new TimberTimberCalculations();
    }
  }
}
