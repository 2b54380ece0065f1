using System.Runtime.Serialization;
using System.Windows.Controls;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;

using System.Windows;
using BaseConnectionModule.Resources;
using TrussConnectionModule.Enums;
using TrussConnectionModule.Resources;
using Strings = TrussConnectionModule.Resources.Strings;

namespace TrussConnectionModule
{
    /// <summary>
    /// A truss joint made of timber members, which supplies the joint's name, its menu label and
    /// its icon.
    /// </summary>
    public class TimberTrussConnection : TimberTimberConnection, ITrussConnection
    {
        public TimberTrussConnection(ConnectionGroup group, Norm norm)
            : base(group, norm)
        {
        }

        public TimberTrussConnection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Metoda ustawia logo, nazwę i typ połączenia
        /// </summary>
        private void SetLogoNameType()
        {
            // These values must match what GetConnectionName and GetConnectionMenuName return, so
            // that the name and label agree everywhere.
            this.ConnectionName = CommonStrings.AngledWoodWoodType;
            base._connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            this.ConnectionMenuName = Strings.ShapeTypeKratownica;
        }
        /// <summary>
        /// Metoda zwraca nazwe połączenia, definiowaną w klasie bazowej
        /// </summary>
        /// <returns>Nazwa definiowana w klasie bazowej</returns>
        public override string GetConnectionName()
        {
            // This returns the shared resource directly instead of ConnectionName, so it stays the
            // same even if that property changes.
            return CommonStrings.AngledWoodWoodType;
        }
        /// <summary>
        /// Metoda zwraca związaną z przyciskiem startu połączenia nazwę
        /// </summary>
        /// <returns>Nazwa przypisana do połączenia</returns>
        public override string GetConnectionMenuName()
        {
            return Strings.ShapeTypeKratownica;
        }
        /// <summary>
        /// Zmienia logo przypisane do połączenia, na wersje dostępną lub niedostępną
        /// </summary>
        /// <param name="enabled">True - włączone logo, False - wyłączone</param>
        public override void SetImage(bool enabled)
        {
            // The icon changes only the logo field; the name and menu label stay the same in both
            // states.
            if (enabled)
            {
                base._connectionLogo = CommonImagesSources.TimberTimberComponentLogo;
            }
            else
            {
                base._connectionLogo = CommonImagesSources.TimberTimberDisabledComponentLogo;
            }
        }
        /// <summary>
        /// Typ kratownicy
        /// </summary>
        public TrussTypesEnum TrussType { get; set; }
        /// <summary>
        /// Ustawia typ projektowanego połączenia
        /// </summary>
        public virtual void SetConnectionType()
        {
        }
    }
}
