/*
 * Contract for objects tied to an XML node, keyed by Guid.
 */
using System;
using System.Xml;

namespace CommonControls.ODBMS
{
    public interface IXmlDBSerializable
    {
        Guid Identity { get; set; }
        XmlNode Node { get; set; }
        void Save(bool persistData);
    }
}
