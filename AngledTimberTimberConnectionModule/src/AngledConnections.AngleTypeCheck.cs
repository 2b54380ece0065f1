namespace AngledTimberTimberConnectionModule
{
    using System;
    using System.Runtime.Serialization;

    
    using AngledTimberTimberConnectionModule.Enums;

    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;

    /// <summary>
    /// This data file contains connection's user input variables. 
    /// </summary>
    [Serializable]
    public class AngledConnection : TimberTimberConnection
    {
        /// <summary>
        /// Returns if the connection is circled or continouss.
        /// </summary>
        public AngledTypeEnum AngleType
        {
            // Only CircledConnection is tested in SetImage; any other value is treated as
            // continuous.
            get; set;
        }

        #region Overrided Methods

        /// <summary>
        /// Sets component image for connection type.
        /// sets _connectionLogo variable, which follow if it's enalbed, or disabled.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            // if connection is enabled
            if (enabled)
            {
                // it's circled connection
                if (AngleType == AngledTypeEnum.CircledConnection)
                {
                    // set for circles image
                    _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
                }
                // it's continous connection
                else
                {
                    // set for continous
                    _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
                }
            }
                // in all other cases
            else
            {
                // set for disabled
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
        #endregion

        #region Class constructors

        /// <summary>
        /// Creates the connection for the given group and norm.
        /// </summary>
        public AngledConnection(BaseConnectionModule.Enums.ConnectionGroup group, Norm norm) : base(group, norm) { }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected AngledConnection(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }

    [Serializable]
    public class AngledCircledConnection : AngledConnection
    {
        /// <summary>
        /// The name is stored once at construction, while the continuous variant returns it from
        /// GetConnectionName instead.
        /// </summary>
        public AngledCircledConnection(BaseConnectionModule.Enums.ConnectionGroup group, Norm norm) : base(group, norm)
        {
            ConnectionName = BaseConnectionModule.Resources.CommonStrings.AngledWoodWoodType;
        }

        /// <summary>
        /// Unlike the other constructor, this one does not assign ConnectionName.
        /// </summary>
        public AngledCircledConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class AngledContinousConnection : AngledConnection
    {
        /// <summary>
        /// This is the only constructor, so instances of this type are created through
        /// deserialization, taking group and norm from the stored data.
        /// </summary>
        public AngledContinousConnection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Overrided Methods
        /// <summary>
        /// The resource string is read on every call rather than held in a field.
        /// </summary>
        public override string GetConnectionName()
        {
            return BaseConnectionModule.Resources.CommonStrings.AngledContinousWoodWoodType;
        }

        /// <summary>
        /// Sets component image for the continous connection.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            // The logo depends only on the enabled flag, and AngleType is not consulted here as it
            // is in the base SetImage.
            if (enabled)
            {
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
        #endregion
    }
}
