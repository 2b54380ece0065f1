using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule
{
    /// <summary>
    /// Names of the property keys for bolted joints; each constant is the key string used to index
    /// Property, and its example shows the expected value type.
    /// </summary>
    public class BoltedProperties : CommonProperties
    {
        /// <summary>
        /// Drugi łącznik
        /// </summary>
        ///<example>
        /// double second = (double)Property[BoltedProperties.SecondElementConstant];
        ///</example>
        public const string SecondElementConstant = "SecondElementConstant";

        /// <summary>
        /// Klasa śruby
        /// </summary>
        ///<example>
        /// string boltClass = (string)Property[BoltedProperties.BoltClass];
        ///</example>
        public const string BoltClass = "BoltClass";
        /// <summary>
        /// Śruba
        /// </summary>
        ///<example>
        /// string bolt = (string)Property[BoltedProperties.Bolt];
        ///</example>
        public const string Bolt = "Bolt";
        /// <summary>
        /// Podkładka pod śrubę
        /// </summary>
        ///<example>
        /// string boltPad = (string)Property[BoltedProperties.BoltPad];
        ///</example>
        public const string BoltPad = "BoltPad";

        /// <summary>
        /// UID klasy
        /// </summary>
        ///<example>
        /// string boltClassUid = (string)Property[BoltedProperties.BoltClassUID];
        ///</example>
        public const string BoltClassUID = "BoltClassUID";
        /// <summary>
        /// UID śruby
        /// </summary>
        ///<example>
        /// string boltUid = (string)Property[BoltedProperties.BoltUID];
        ///</example>
        public const string BoltUID = "BoltUID";
        /// <summary>
        /// UID podkładki
        /// </summary>
        ///<example>
        /// string boltPadUid = (string)Property[BoltedProperties.BoltPadUID];
        ///</example>
        public const string BoltPadUID = "BoltPadUID";

        ///<example>
        /// Guid Station = (Guid)Property[BoltedProperties.Station];
        ///</example>
        public const string Station = "Station";

        ///<example>
        /// Guid Area = (Guid)Property[BoltedProperties.Area];
        ///</example>
        public const string Area = "Area";

        ///<example>
        /// bool IsInTheHoleCenter = (bool)Property[BoltedProperties.IsInTheHoleCenter];
        ///</example>
        public const string IsInTheHoleCenter = "IsInTheHoleCenter";

        /// <summary>
        /// iD хол, в которых расположены болты
        /// </summary>
        ///<example>
        /// int IdHole = (int)Property[BoltedProperties.IdHole];
        ///</example>
        public const string IdHole = "IdHole";

        ///<example>
        /// double Abt = (double)Property[BoltedProperties.Abt];
        ///</example>
        public const string Abt = "Abt";

        /// <summary>
        /// Между собой соседних рядов
        /// </summary>
        ///<example>
        /// double Aw = (double)Property[BoltedProperties.Aw];
        ///</example>
        public const string Aw = "Aw";


        /// <summary>
        /// Форма как боковых табличек
        /// </summary>
        ///<example>
        /// Guid Forma = (Guid)Property[BoltedProperties.TimberPlatesShape];
        ///</example>
        public const string TimberPlatesShape = "TimberPlatesShape";




        ///<example>
        /// double A32 = (double)Property[BoltedProperties.A32];
        ///</example>
        public const string A32 = "A32";


        ///<example>
        /// double A42 = (double)Property[BoltedProperties.A42];
        ///</example>
        public const string A42 = "A42";


        public BoltedProperties()
        {
        }

    }
}
