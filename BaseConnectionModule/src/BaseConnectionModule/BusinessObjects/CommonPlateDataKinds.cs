/*
 * Three serializable CommonPlateData subclasses each set up the element pair and connector
 * geometry for one connection kind, by overriding Initialize after the base setup has run. They
 * also react to change notifications from elements and forces. In the steel-timber case, a
 * ConnectionGeometry change copies the steel element's IsKorozja flag onto the plate geometry and
 * then recalculates the geometry. In the deck-timber case, the k values offered by Forces are
 * narrowed to match the panel's material category, class and type. Element handlers call the base
 * handler first, while the deck forces handler calls it last.
 */
using System;
using System.Collections.Generic;

using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Calculations;

using System.ComponentModel;
using System.Runtime.Serialization;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Zawiera informacje o połączeniu przypadku KXT
    /// </summary>
    [Serializable]
    public class SteelTimberData : CommonPlateData
    {
        public SteelTimberData(SteelTimberConnection connection) : base(connection)
        { }
        /// <summary>
        /// Deserialization constructor; all state is restored by the base class, since this class
        /// declares no fields of its own.
        /// </summary>
        public SteelTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// A steel plate (element 1) fastened to a timber member (element 2).
        /// </summary>
        protected override void Initialize()
        {
            // Base setup runs before the additions below. The order of additions matters because
            // the property handler reads Elements[0] as the steel element and
            // ConnectionGeometry[0] as the plate geometry.
            base.Initialize();
            GeneralElementInformation = new SteelStraightElementGeneral();
            Elements.Add(new SteelElement("1"));
            Elements.Add(new TimberElement("2"));
            ConnectionGeometry.Add(new SteelPlateConnectorGeometry("1") { MasterComponent = true });
            Results = new Results.SteelGeneralResults();
        }


        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(ConnectionGeometry):
                    // Guards the [0] lookups below; if either collection is empty, nothing is
                    // copied and no recalculation happens.
                    if (this.ConnectionGeometry.Count > 0 && this.Elements.Count > 0)
                    {
                        var geometry = this.ConnectionGeometry[0] as SteelPlateConnectorGeometry;
                        var element = this.Elements[0] as SteelElement;
                        if (geometry != null && element != null)
                        {
                            // The flag is copied before CalculateGeometry so that the calculation
                            // sees the element's current value.
                            geometry.IsKorozja = element.IsKorozja;
                        }
                        // Recalculation still runs when either cast above fails; only the flag
                        // copy is skipped.
                        calculations.CalculateGeometry(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds no behaviour; it only forwards to the base handler.
        /// </summary>
        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciążenia)
        {
            base._forces_OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciążenia);
        }
    }
    /// <summary>
    /// Zawiera informacje o połączeniu przypadku KXD
    /// </summary>
    [Serializable]
    public class TimberTimberData : CommonPlateData
    {
        public TimberTimberData(TimberTimberConnection connection)
            : base(connection)
        { }
        public TimberTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Two timber members (elements 1 and 2) lapped along their length.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            GeneralElementInformation = new StraightElementGeneral();
            Elements.Add(new TimberElement("1"));
            Elements.Add(new TimberElement("2"));
            ConnectionGeometry.Add(new CommonPlateConnectorGeometry("1") { MasterComponent = true });
        }

        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciążenia)
        {
            base._forces_OnKmodElementChanged(KlasaUzytkowaniaKonstrukcji, KlasaTrwaniaObciążenia);
        }

        /// <summary>
        /// Zwraca informacje o rozmieszczeniu łączników
        /// </summary>
        /// <returns></returns>
        public override ConnectorLocationsInputData GetConnectorLocationsData()
        {
            // Returns the base result unchanged.
            return base.GetConnectorLocationsData();
        }
    }

    /// <summary>
    /// Zawiera informacje o połączeniu przypadku KWŁL
    /// </summary>
    [Serializable]
    public class DeckTimberData : CommonPlateData
    {
        List<BaseConnectionModule.BusinessObjects.Forces.PlateKmodDefinition> PlateKmodDefinitions;

        public DeckTimberData(BaseConnection connection)
            : base(connection)
        { }
        public DeckTimberData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// A wood-based panel (element 1) fastened to a timber member (element 2).
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            GeneralElementInformation = new StraightElementGeneral();
            Elements.Add(new PlateTimberElement("1"));
            Elements.Add(new TimberElement("2"));
            ConnectionGeometry.Add(new CommonPlateConnectorGeometry("1") { MasterComponent = true });
        }

        /// <summary>
        /// Treats Elements[0] as the panel. If it is not a PlateTimberElement, nothing is filtered;
        /// with no Material set, the class falls back to 3.
        /// </summary>
        private void FilterKValues()
        {
            var plate = this.Elements[0] as PlateTimberElement;
            if (plate != null)
            {
                this.Forces.FilterKValues(plate.MaterialCategory, plate.Material != null ? plate.Material.PM_CLASS : 3, plate.MaterialType);
            }
        }
        /// <summary>
        /// Does not call the base handler, so a change of service or load-duration class only
        /// re-filters k values from the panel's material.
        /// </summary>
        protected override void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciążenia)
        {
            FilterKValues();
        }
        protected override void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string property ;
            switch (property = e.PropertyName)
            {
                // Re-filters only when UserDefinedKmod has just become false; while the user
                // supplies kmod, the list is left alone. The base handler then runs for every
                // property.
                case nameof(InternalForces.UserDefinedKmod):
                    if (!this.Forces.UserDefinedKmod)
                    {
                        FilterKValues();
                    }
                    break;
            }
            base._forces_PropertyChanged(sender, e);
        }
        protected override void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.element_PropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                // The category defaults to Wood and the class to 3 when no material is assigned.
                // Example: with no material, the call is FilterKValues(Wood, 3, MaterialType). If
                // the material's category parses to OSB or particleboard, a type change filters
                // nothing.
                case nameof(PlateTimberElement.MaterialType):
                    {
                        var element = sender as PlateTimberElement;
                        long massClass = 3;
                        if (element != null)
                        {
                            TimberMaterialEnum materialCategory = TimberMaterialEnum.Wood;
                            if (element.Material != null)
                            {
                                // The direct cast throws if Material is not a
                                // DALite.TimberPlateMaterial. Enum.Parse also throws when
                                // PM_CATEGORY does not name a TimberMaterialEnum member.
                                massClass = ((DALite.TimberPlateMaterial)element.Material).PM_CLASS;
                                materialCategory = (TimberMaterialEnum)Enum.Parse(typeof(TimberMaterialEnum), ((DALite.TimberPlateMaterial)element.Material).PM_CATEGORY);
                            }
                            switch (materialCategory)
                            {
                                case TimberMaterialEnum.OSB:
                                case TimberMaterialEnum.particleboard:
                                    break;
                                default:
                                    this.Forces.FilterKValues(materialCategory, massClass, element.MaterialType);
                                    break;
                            }
                        }
                    }
                    break;
                // Unlike the MaterialType branch, a material change always filters, including for
                // OSB and particleboard panels.
                case nameof(PlateTimberElement.Material):
                    if (sender as PlateTimberElement != null)
                    {
                        var element = sender as PlateTimberElement;
                        long massClass = 3;
                        TimberMaterialEnum materialCategory = TimberMaterialEnum.Wood;
                        if (element.Material != null)
                        {
                            // Same defaults and parsing as in the MaterialType branch: Wood and
                            // class 3 when the material is null.
                            materialCategory = (TimberMaterialEnum)Enum.Parse(typeof(TimberMaterialEnum), ((DALite.TimberPlateMaterial)element.Material).PM_CATEGORY);
                            massClass = ((DALite.TimberPlateMaterial)element.Material).PM_CLASS;
                        }
                        this.Forces.FilterKValues(materialCategory, massClass, element.MaterialType);
                    }

                    break;
            }
        }
    }
}
