/*
 * Base for the angled timber-timber connections. It adds an angle type setting and switches the
 * connection logo between the enabled and disabled timber-timber images.
 */
using System;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Resources;
using AngledTimberTimberConnectionModule.Enums;

namespace AngledTimberTimberConnectionModule
{
    [Serializable]
    public class AngledConnection : TimberTimberConnection
    {
        public AngledTypeEnum AngleType { get; set; }

        /// <summary>
        /// Set image source for angled wood connection
        /// </summary>
        public override void SetImage(bool enabled)
        {
            // Sets the _connectionLogo field itself rather than the ConnectionLogo property.
            // Passing false selects the disabled image.
            if (enabled)
                this._connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            else
                this._connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
        }
    }
}
