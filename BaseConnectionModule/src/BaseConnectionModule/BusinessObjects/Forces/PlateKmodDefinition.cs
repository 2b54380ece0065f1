using System;
using System.Runtime.Serialization;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.BusinessObjects.Forces
{
    /// <summary>
    /// Adds plate material and plate type to the service class, load-duration class and factor it
    /// inherits.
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
        /// Adds no entries of its own, so the stored data holds only what the base class writes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            
        }
        #endregion

        public PlateKmodDefinition(TimberMaterialEnum material, TimberPlatesTypesEnum typ, int klasaUzytkowaniaKonstrukcji, LoadClassEnum klasaTrwaniaObciazenia, double kmodFactor)
        {
            Material = material;
            Typ = typ;
            KlasaUzytkowaniaKonstrukcji = klasaUzytkowaniaKonstrukcji;
            KlasaTrwaniaObciazenia = klasaTrwaniaObciazenia;
            KmodFactor = kmodFactor;
        }

        public PlateKmodDefinition(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }


}
