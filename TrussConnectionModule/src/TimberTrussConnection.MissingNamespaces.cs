/*
 * Defines the timber truss connection offered in menus. It builds on the timber-timber connection,
 * reports the angled wood-wood name and the truss menu label, and switches its logo between
 * enabled and disabled images.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TrussConnectionModule
{
    using BaseConnectionModule;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Calculations;
    using BaseConnectionModule.BusinessObjects.Model;
    using BaseConnectionModule.Resources;
    using BaseConnectionModule.Resources.Helpers;

    public class TimberTrussConnection : TimberTimberConnection, ITrussConnection
    {
        public TrussConnectionModule.Enums.TrussTypesEnum TrussType { get; set; }

        private void BaseConstruct()
        {
            // Sets the same name, logo and menu name that GetConnectionName, GetConnectionMenuName
            // and SetImage(true) give, so both routes agree.
            ConnectionName = BaseConnectionModule.Resources.CommonStrings.AngledWoodWoodType;
            _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
            ConnectionMenuName = TrussConnectionModule.Resources.Strings.ShapeTypeKratownica;
        }

        /// <summary>
        /// Empty hook that TrussTTData calls when its parent connection changes; it is virtual so
        /// derived classes can supply the behaviour.
        /// </summary>
        public virtual void SetConnectionType()
        {
        }

        public override string GetConnectionName()
        {
            return BaseConnectionModule.Resources.CommonStrings.AngledWoodWoodType;
        }

        public override string GetConnectionMenuName()
        {
            return TrussConnectionModule.Resources.Strings.ShapeTypeKratownica;
        }

        public override void SetImage(bool enabled)
        {
            // Only the logo changes; the name and menu name stay the same in both states.
            if (enabled)
            {
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                _connectionLogo = BaseConnectionModule.Resources.CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
    }
}
