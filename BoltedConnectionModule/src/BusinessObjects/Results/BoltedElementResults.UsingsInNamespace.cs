/*
 * Results for one element of a bolted connection, kept serializable. Its only member is a
 * serialization override that writes exactly what ElementResults writes.
 */
namespace BoltedConnectionModule.BusinessObjects.Results
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Results;

    [Serializable]
    public class BoltedElementResults : ElementResults
    {
        /// <summary>
        /// NoInlining keeps this forwarding override as its own call frame under the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
