/*
 * Serializable results type for bolted steel elements that adds no members and inherits everything
 * from SteelElementResults.
 */
using System;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;
using TrussConnectionModule.BusinessObjects.Elements;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedSteelElementResults : SteelElementResults
    {
    }
}
