/*
 * Serializable element results whose GetObjectData delegates entirely to ElementResults and adds
 * nothing of its own to the serialization info.
 */
using System;
using BaseConnectionModule.BusinessObjects.Results;
using System.Runtime.Serialization;

namespace BoltedConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class BoltedElementResults : ElementResults, ISerializable
    {
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
