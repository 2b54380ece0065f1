/*
 * Extends the kmod definition with a timber material and a plate type. It writes both after the
 * base entries when serializing, and reads them back after the base constructor has restored the
 * other three fields.
 */
using System;
using System.Runtime.Serialization;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Forces
{
    /// <summary>
    /// SerializableAttribute is not inherited, so this class needs its own marking even though the
    /// base class has one.
    /// </summary>
    [Serializable]
    public class PlateKmodDefinition : KmodDefinition
    {
        private TimberMaterialEnum material;
        private TimberPlatesTypesEnum typ;

        public TimberMaterialEnum Material
        {
            get { return material; }
            set
            {
                material = value;
                NotifyPropertyChanged(CommonProperties.Material);
            }
        }

        public TimberPlatesTypesEnum Typ
        {
            get { return typ; }
            set
            {
                typ = value;
                NotifyPropertyChanged(CommonProperties.Typ);
            }
        }
        #region Overrides of KmodDefinition

        /// <summary>
        /// Adds the plate material and plate type to what the base class writes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CommonProperties.Material, Material);
            info.AddValue(CommonProperties.Typ, Typ);
        }
        #endregion

        /// <summary>
        /// Arguments come in a different order from the base constructor's, with kmodFactor last.
        /// Each assignment goes through a property setter, so five change notifications are raised.
        /// </summary>
        public PlateKmodDefinition(TimberMaterialEnum material, TimberPlatesTypesEnum typ, int klasaUzytkowaniaKonstrukcji, LoadClassEnum klasaTrwaniaObciazenia, double kmodFactor)
        {
            Material = material;
            Typ = typ;
            KlasaUzytkowaniaKonstrukcji = klasaUzytkowaniaKonstrukcji;
            KlasaTrwaniaObciazenia = klasaTrwaniaObciazenia;
            KmodFactor = kmodFactor;
        }

        /// <summary>
        /// base(info, context) reads the three base entries first. Material and Typ are then
        /// assigned to the fields directly, so no change notifications fire while loading.
        /// </summary>
        public PlateKmodDefinition(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            material = (TimberMaterialEnum)info.GetValue(CommonProperties.Material, typeof(TimberMaterialEnum));
            typ = (TimberPlatesTypesEnum)info.GetValue(CommonProperties.Typ, typeof(TimberPlatesTypesEnum));
        }
    }


}
