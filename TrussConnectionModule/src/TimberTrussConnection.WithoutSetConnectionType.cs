/*
 * Describes a timber-to-timber truss connection: it reports its name and menu label from shared
 * resource strings, swaps its logo between enabled and disabled images, and stores a chosen truss
 * type.
 */
using BaseConnectionModule;

using BaseConnectionModule.Resources;
using TrussConnectionModule.Resources;

namespace TrussConnectionModule
{
    public class TimberTrussConnection : TimberTimberConnection, ITrussConnection
    {
        #region Properites

        private Enums.TrussTypesEnum _trussType;
        
        #endregion
        
        #region Methods

        /// <summary>
        /// Sets the same name and menu strings that the two overrides below return, so the stored
        /// fields and the reported values agree.
        /// </summary>
        private void ConnectionBaseConstructorSetFields()
        {
            base.ConnectionName = CommonStrings.AngledWoodWoodType;
            base._connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            base.ConnectionMenuName = Strings.ShapeTypeKratownica;
        }

        public override string GetConnectionName()
        {
            return CommonStrings.AngledWoodWoodType;
        }

        public override string GetConnectionMenuName()
        {
            return Strings.ShapeTypeKratownica;
        }


        /// <summary>
        /// Only the logo field changes here; true selects the normal image, false the disabled one.
        /// </summary>
        public override void SetImage(bool enabled)
        {
            if (enabled)
            {
                base._connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                base._connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
               
            }
        }


        #endregion
        
        #region Properties

        /// <summary>
        /// Until assigned, this holds the enum's default zero value.
        /// </summary>
        public Enums.TrussTypesEnum TrussType
        {
            get { return _trussType; }
            set { _trussType = value; }
        }

        #endregion
    }
}
