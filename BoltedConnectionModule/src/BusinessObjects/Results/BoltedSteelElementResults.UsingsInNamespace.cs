/*
 * Marks results for a steel element of a bolted connection as serializable, adding nothing to
 * SteelElementResults.
 */
namespace BoltedConnectionModule.BusinessObjects.Results
{
    using System;
    using System.Runtime.CompilerServices;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Results;

    [Serializable]
    public class BoltedSteelElementResults : SteelElementResults
    {
    }
}
