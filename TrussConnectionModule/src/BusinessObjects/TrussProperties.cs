/*
 * Declares string keys for truss connection properties on top of CommonProperties. Each constant's
 * value equals its own name, except Element3Index and Element4Index, which hold "3" and "4".
 * ConnectionModules matches the name the truss results proxy raises when its GeometryControl or
 * NosnoscLacznikow setter is called.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Results;

namespace TrussConnectionModule.BusinessObjects
{
    public class TrussProperties : CommonProperties
    {
        public const string H1 = "H1";
        public const string H2 = "H2";
        public const string H3 = "H3";

        public const string Element3Index = "3";
        public const string Element4Index = "4";

        public const string Alpha1 = "Alpha1";
        public const string Alpha2 = "Alpha2";
        public const string Alpha3 = "Alpha3";

        public const string ld1 = "ld1";
        public const string ld2 = "ld2";
        public const string ld3 = "ld3";
        public const string ld4 = "ld4";

        public const string N1Forces = "N1Forces";
        public const string N2Forces = "N2Forces";
        public const string N3Forces = "N3Forces";
        public const string N4Forces = "N4Forces";
        public const string N5Forces = "N5Forces";

        public const string ConnectionModules = "ConnectionModules";
        public const string Side = "Side";

        /// <summary>
        /// Adds no state of its own; all setup comes from the CommonProperties constructor.
        /// </summary>
        public TrussProperties()
            : base()
        {
        }
    }
}
