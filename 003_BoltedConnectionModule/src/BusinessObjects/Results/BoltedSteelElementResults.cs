using System;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    /// <summary>
    /// The Serializable attribute is not inherited, so it is repeated here.
    /// </summary>
    [Serializable]
    public class BoltedSteelElementResults : SteelElementResults
    {
    }
}
