/*
 * Bolted-module steel element results that add nothing to SteelElementResults: one constructor
 * passes the index string on, the other rebuilds from serialized data through the base.
 */
using System;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedSteelElementResults : SteelElementResults
    {
        public BoltedSteelElementResults(string index)
            : base(index)
        {
        }

        public BoltedSteelElementResults(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
