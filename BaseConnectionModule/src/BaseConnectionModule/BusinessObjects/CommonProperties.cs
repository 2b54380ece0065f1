/*
 * Defines the string keys that the business objects share as serialization entry names, property
 * change names and report parameter keys, plus a small holder that reduces six R values to one.
 * KmodDefinition and PlateKmodDefinition write and read their fields under these keys and pass
 * them to NotifyPropertyChanged, so a key's text is part of the saved data format.
 * RCalculationResults starts all six slots at double.MaxValue and computes R on every read by
 * passing a new list of them to BaseCalculations.GetMinValue.
 */
using System;
using System.Collections.Generic;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Every member is a const, so its value is copied into each assembly that uses it at compile
    /// time; a changed string reaches another assembly only after that assembly is rebuilt. Every
    /// value equals its constant's name except Element1Index and Element2Index.
    /// </summary>
    public class CommonProperties
    {
        #region Common properties

            /// <summary>
            /// Keep each new value distinct from the existing ones, since two constants with the
            /// same text would name the same serialized entry, the same change notification and the
            /// same report parameter.
            /// </summary>
            public const string Data = "Data";
            public const string Type = "Type";
            public const string Group = "Group";
            public const string ConnectionName = "ConnectionName";
            public const string ConnectionMenuName = "ConnectionMenuName";
            public const string ConnectionDescription = "ConnectionDescription";
            public const string ConnectionLogo = "ConnectionLogo";
            public const string Norm = "Norm";

            public const string Lbmin = "Lbmin";
            public const string Lb = "Lb";
            public const string D = "D";
            public const string Ex = "Ex";
            public const string Ez = "Ez";
            public const string Myad = "Myad";
            public const string ConnectorsLocations = "ConnectorsLocations";

            public const string ConnectionIdentifier = "ConnectionIdentifier";

            public const string YmConn = "YmConn";

            public const string Forces = "Forces";
            public const string GeneralElementInformation = "GeneralElementInformation";
            public const string Elements = "Elements";
            public const string ConnectionGeneral = "ConnectionGeneral";
            public const string ConnectionType = "ConnectionType";
            public const string ConnectionGeometry = "ConnectionGeometry";
            public const string ConnectionResults = "ConnectionResults";
            public const string Details = "Details";
            public const string ElementIndex = "ElementIndex";
            public const string Profile = "Profile";
            public const string ProfileUID = "ProfileUID";
            public const string ElementAngle = "ElementAngle";

            public const string W = "W";

            public const string Wood = "Wood";
            public const string WoodUID = "WoodUID";
            public const string MaterialName = "MaterialName";

            public const string WoodPlate = "WoodPlate";

             public const string B = "B";
            public const string H = "H";
            public const string L = "L";
            public const string Ftk = "Ftk";
            public const string Rok = "Rok";
            public const string Ym = "Ym";
            public const string Ym0 = "Ym0";
            public const string Fc90k = "Fc90k";
            public const string KlasaDrewna = "KlasaDrewna";

            public const string TimberPlateThickness = "TimberPlateThickness";
            public const string TimberPlateThicknessUID = "TimberPlateThicknessUID";

            public const string KlEnabled = "KlEnabled";
            public const string Kl = "Kl";
            public const string Lz = "Lz";
            /// <summary>
            /// ld1 and ld2 start with a lower-case letter, unlike most of their neighbours; use the
            /// constant rather than retyping the text, because a key with different letter case is
            /// a different string.
            /// </summary>
            public const string ld1 = "ld1";
            public const string ld2 = "ld2";
            public const string KlAvailable = "KlAvailable";

            public const string KhEnabled = "KhEnabled";
            /// <summary>
            /// KmodDefinition.PrepareReportParameters writes the load duration class text under
            /// this key, not under KlasaTrwaniaObciazenia, so that report parameter is named Kh.
            /// </summary>
            public const string Kh = "Kh";
            public const string KhAvailable = "KhAvailable";

            public const string MaterialCategory = "MaterialCategory";
            public const string MaterialType = "MaterialType";
            public const string Fvk = "Fvk";
            public const string fy = "fy";
            public const string fu = "fu";
            public const string LVLS = "LVLS";

            public const string SteelMaterial = "SteelMaterial";
            public const string SteelMaterialUID = "SteelMaterialUID";


            public const string Ym2 = "Ym2";
            public const string IsKorozja = "IsKorozja";

            public const string ConnectionShapeType = "ConnectionShapeType";

            public const string WoodType = "WoodType";

            public const string NForce = "NForce";
            public const string VzForce = "VzForce";
            public const string MyForce = "MyForce";

            /// <summary>
            /// KmodDefinition uses these three values as both its SerializationInfo entry names and
            /// its change notification names. Renaming one stops previously saved definitions from
            /// loading, because the deserializing constructor asks for the entry by this exact
            /// name; it also changes the property name that listeners receive.
            /// </summary>
            public const string KlasaUzytkowaniaKonstrukcji = "KlasaUzytkowaniaKonstrukcji";
            public const string KlasaTrwaniaObciazenia = "KlasaTrwaniaObciazenia";
            public const string KmodFactor = "KmodFactor";
            public const string KmodFactor1 = "KmodFactor1";
            public const string KmodFactor2 = "KmodFactor2";
            public const string UserDefinedKmod = "UserDefinedKmod";


            /// <summary>
            /// Material and Typ are the two entries PlateKmodDefinition adds on top of the base
            /// keys; its GetObjectData and its deserializing constructor both use them, so they
            /// must keep matching what saved data contains.
            /// </summary>
            public const string Material = "Material";
            public const string MaterialUID = "MaterialUID";
            public const string Typ = "Typ";

            public const string AvailableKlasaTrwaniaObciazenia = "AvailableKlasaTrwaniaObciazenia";
            public const string AvailableKlasaUzytkowaniaKonstrukcji = "AvailableKlasaUzytkowaniaKonstrukcji";

            public const string NVForces = "NVForces";
            public const string ForcesPairIndex = "ForcesPairIndex";

            public const string TotalN = "TotalN";
            public const string Gamma = "Gamma";

            public const string R = "R";

            public const string N = "N";
            public const string N1 = "N1";
            public const string N2 = "N2";

            public const string SetType = "SetType";

            public const string MinValue = "MinValue";
            public const string MaxValue = "MaxValue";
            public const string DisableValidation = "DisableValidation";

            public const string Value = "Value";

            public const string Yms = "Yms";

            public const string Fuk = "Fuk";

            public const string T1 = "T1";
            public const string T2 = "T2";

            public const string T1Modified = "T1Modified";
            public const string T2Modified = "T2Modified";

            public const string T1Index = "T1Index";
            public const string T2Index = "T2Index";

            public const string TSwitched = "TSwitched";

            public const string WorkType = "WorkType";

            public const string Locations = "Locations";

            public const string X = "X";
            public const string Z = "Z";
            public const string Row = "Row";
            public const string Column = "Column";
            public const string IsActive = "IsActive";

            public const string A1 = "A1";
            public const string A2 = "A2";
            public const string A3 = "A3";
            public const string A4 = "A4";

            public const string RangeName = "RangeName";

            public const string ValidateA3 = "ValidateA3";
            public const string Validate = "Validate";

            public const string A32 = "A32";
            public const string A42 = "A42";

            public const string MasterComponent = "MasterComponent";

            public const string Biuro = "Biuro";
            public const string Autor = "Autor";
            public const string Projekt = "Projekt";
            public const string Dla = "Dla";

            public const string ConnectionCustomName = "ConnectionCustomName";

            public const string NosnoscLacznikow = "NosnoscLacznikow";

            public const string WspolczynnikWytezenia = "WspolczynnikWytezenia";


            public const string NosnoscEl1Oslabionego = "NosnoscEl1Oslabionego";
            public const string Fd_Rd = "Fd_Rd";
            public const string Fd = "Fd";
            public const string Rd = "Rd";

            public const string Sigmat0d = "Sigmat0d";
            public const string ft0d = "ft0d";
            public const string An = "An";
            public const string AnLocationZ = "AnLocationZ";
            public const string UserDefinedAn = "UserDefinedAn";

            public const string GeometryControl = "GeometryControl";

            public const string Results = "Results";
            public const string ElementResult = "ElementResult";
        public const string Result = "Result";
        public const string FvRd = "FvRd";
        public const string FdHmax = "FdHmax";
        public const string FvRdH = "FvRdH";

            public const string ObciazeniePodKatemDoWlokien = "ObciazeniePodKatemDoWlokien";
            public const string ObciazenieWzdlozWlokien = "ObciazenieWzdlozWlokien";

            public const string NosnoscNaScinanie = "NosnoscNaScinanie";
            public const string NosnoscNaRozciaganie = "NosnoscNaRozciaganie";

            public const string Fvd = "Fvd";
            public const string Td = "Td";
            public const string FvEd = "FvEd";
            public const string F90Rd = "F90Rd";

            /// <summary>
            /// Unlike every other constant, these hold the digits "1" and "2" rather than their own
            /// names.
            /// </summary>
            public const string Element1Index = "1";
            public const string Element2Index = "2";

        public const string NcResult = "NcResult";
        public const string NtResult = "NtResult";
        public const string VzResult = "VzResult";
        public const string MyResult = "MyResult";

        public const string VcRd1 = "VcRd1";
        public const string FvVdMax = "FvVdMax";
        public const string NcRd = "NcRd";
        public const string Nc = "Nc";
        public const string Nt = "Nt";
        public const string NtRd = "NtRd";
        public const string My = "My";
        public const string McRd = "McRd";
        public const string VcRd2 = "VcRd2";
        public const string Vz = "Vz";
        public const string NosnoscNaScinanieBlokowe = "NosnoscNaScinanieBlokowe";
        public const string FbsRd = "FbsRd";

        #endregion
    }

    /// <summary>
    /// Holds six intermediate values and exposes R as the value GetMinValue returns for them. R is
    /// computed on each read and never cached, so setting any of R1 to R6 changes the next read of
    /// R.
    /// </summary>
    public class RCalculationResults
    {
        /// <summary>
        /// R1 to R6 are plain auto-properties with no change notification, and each starts at
        /// double.MaxValue from the constructor.
        /// </summary>
        [NotLabel]
        public double R1 { get; set; }
        [NotLabel]
        public double R2 { get; set; }
        [NotLabel]
        public double R3 { get; set; }
        [NotLabel]
        public double R4 { get; set; }
        [NotLabel]
        public double R5 { get; set; }
        [NotLabel]
        public double R6 { get; set; }

        [Label("R")]
        public double R
        {
                get
                {
                    // A new BaseCalculations and a new list are built on every get, and all six
                    // values are wrapped as double? with no nulls among them. The trailing .Value
                    // throws InvalidOperationException if GetMinValue returns null. Example: with
                    // R1 = 12.5, R2 = 8.0 and R3 to R6 left at their defaults, the list passed is
                    // 12.5, 8.0 and four copies of double.MaxValue.
                    return new Calculations.BaseCalculations().GetMinValue(new List<double?>() { R1, R2, R3, R4, R5, R6 }).Value;
                }
        }

        public RCalculationResults()
        {
            // The chained assignment evaluates right to left and stores double.MaxValue in all six
            // slots, so a slot that is never assigned holds the largest double rather than zero.
            // With every slot unset, the list handed to GetMinValue contains only double.MaxValue.
            R1 = R2 = R3 = R4 = R5 = R6 = double.MaxValue;
        }
    }
}
