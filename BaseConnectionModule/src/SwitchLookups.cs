/*
 * Holds three static string-to-int dictionaries visible across the assembly. None is created here,
 * so each stays null until some code assigns it.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Connectors;
using System.Collections.Generic;

internal class SwitchLookups
{
    internal static Dictionary<string, int> firstLookup;
    internal static Dictionary<string, int> secondLookup;
    internal static Dictionary<string, int> thirdLookup;
}
