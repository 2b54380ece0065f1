/*
 * Holds a fixed set of brace-wrapped GUID strings in public static fields, grouped by name prefix.
 * The static constructor assigns every field before any of them is first read, so callers just
 * read values such as GUIDS.Nails_UserDef. No other code in the class touches them.
 */
namespace DBUpdater
{
    public class GUIDS
    {
        /// <summary>
        /// None of these fields is readonly, so any code can reassign one after the constructor has
        /// run, and every later reader then sees the new value.
        /// </summary>
        public static string Wood_BoisPro;
        public static string Wood_DrewPro;
        public static string Wood_WoodPro;
        public static string Wood_ProfUserDef;

        public static string Bolts_BazaSrubPN;
        public static string Bolts_BazaSrubEN;
        public static string Bolts_BazaSrubFR;
        public static string Bolts_UserDef;

        public static string Materials_BazaMaterialowPL;
        public static string Materials_BazaMaterialowEN;
        public static string Materials_BazaMaterialowFR;
        public static string Wood_MatUserDef;

        public static string Materials_BazaMaterialowStalowychPL;
        public static string Materials_BazaMaterialowStalowychEN;
        public static string Materials_BazaMaterialowStalowychFR;
        public static string Steel_MatUserDef;

        public static string TimberPlates_BazaMatDrewnopochodnychPL;
        public static string TimberPlates_BazaMatDrewnopochodnychEN;
        public static string TimberPlates_BazaMatDrewnopochodnychFR;
        public static string TimberPlates_BazaUzytkownikaMatDrewnopochodnychDef;

        public static string Screws_BazaWkretow;
        public static string Screws_UserDef;
       
        public static string Nails_BazaGwozdzi;
        public static string Nails_UserDef;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so a field
        /// read through the class never sees null. The assignments do not follow declaration order
        /// (FR is assigned before EN), which has no effect because each assignment stands alone.
        /// </summary>
        static GUIDS()
        {
            Wood_BoisPro = "{2F32F18A-AE90-42C2-A1D9-8DD522C534F0}";
            Wood_DrewPro = "{3070AFBB-74B9-49AE-BF92-F8A7DB5CEBE6}";
            Wood_WoodPro = "{A661B017-09FB-46FD-AC75-22BFF3089100}";
            Wood_ProfUserDef = "{662FE58B-9A5A-4C79-8376-474AEA46D1D6}";
            // Some values from here on contain lowercase hex letters. A case-sensitive string
            // comparison matches only this exact text, while Guid.Parse treats upper and lower
            // case as the same.
            Bolts_BazaSrubPN = "{439D72F0-2DB0-44d1-97C4-4B6041AB8BB9}";
            Bolts_BazaSrubEN = "{6BD58BE6-CF1A-43d3-8B9E-8749E109DBAE}";
            Bolts_BazaSrubFR = "{D5E1965A-EFF2-42bc-A4BC-EC6E2E8AE9C6}";
            Bolts_UserDef = "{C4B6D2A1-EF8E-40d7-9220-B72AAFB170EC}";
            Materials_BazaMaterialowPL = "{46D2CCFB-DAC9-46a9-ADFB-DFAFC4699B2C}";
            Materials_BazaMaterialowFR = "{01EF2908-A045-42a9-BC35-4836224707FA}";
            Materials_BazaMaterialowEN = "{19DEE99A-AD6F-4e1a-A980-355341408B6C}";
            Wood_MatUserDef = "{C039E959-A5F8-4bda-AB38-15AB15C2F756}";
            Materials_BazaMaterialowStalowychPL = "{3C375326-7AE9-431a-AEEC-800996FB9A1D}";
            Materials_BazaMaterialowStalowychFR = "{D2781526-0B38-4941-899E-A272BF2C4AE3}";
            Materials_BazaMaterialowStalowychEN = "{DC0524FD-6A87-4dbf-BCCF-EC0E7E079FC8}";
            Steel_MatUserDef = "{2FEE8E9B-3EB5-4d74-B320-321F31EF7E9E}";
            TimberPlates_BazaMatDrewnopochodnychPL = "{CDA4812C-10DA-4808-8176-59E573F0A544}";
            TimberPlates_BazaMatDrewnopochodnychEN = "{EB7F05EA-C742-47dd-913D-00FAE4F56F28}";
            TimberPlates_BazaMatDrewnopochodnychFR = "{9ED9491E-48A3-45b9-A210-53BCC76900A1}";
            TimberPlates_BazaUzytkownikaMatDrewnopochodnychDef = "{C06893DB-AE11-412b-AC7A-1B3A0D61F95B}";
            Screws_BazaWkretow = "{50B46339-1BB1-4185-ABEF-FED2BBC0E196}";
            Screws_UserDef = "{22319289-677D-4d6d-AE5D-0E80119F660D}";
            Nails_BazaGwozdzi = "{CCA3AEDF-1BF0-404b-BD6C-DFBA0034400F}";
            Nails_UserDef = "{15FB99DD-0AB2-43c8-8339-8EC4DED75507}";
        }
    }
}
