/*
 * Serializable results type for bolted elements; it adds no state, so serialization writes only
 * what ElementResults records.
 */
using System;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects.Results;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedElementResults : ElementResults
    {
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
