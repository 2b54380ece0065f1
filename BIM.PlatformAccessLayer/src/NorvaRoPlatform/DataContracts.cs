// Data contracts of the platform SOAP service (namespace urn:soap_server), with the members the
// client and the Platform part read and set.
namespace BIM.PlatformAccessLayer.NorvaRoPlatform {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Element names come from the property names and are unqualified, so child elements carry no
    /// namespace. Only the type itself is in urn:soap_server.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="urn:soap_server")]
    public class ProjectInfo {

        /// <summary>
        /// XmlSerializer requires Order on every serialized member once one member has it. The
        /// numbers fix the element sequence, so a new member needs the next Order value.
        /// </summary>
        [XmlElement(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlElement(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Owner { get; set; }

        /// <summary>
        /// XmlArray wraps the items in a Documents element. A null array is left out, while an
        /// empty array writes an empty wrapper.
        /// </summary>
        [XmlArray(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentInfo[] Documents { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="urn:soap_server")]
    public class DocumentInfo {

        [XmlElement(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlElement(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Title { get; set; }

        [XmlElement(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Author { get; set; }

        [XmlArray(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] Tags { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="urn:soap_server")]
    public class Document {

        [XmlElement(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentInfo Info { get; set; }

        [XmlElement(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        /// <summary>
        /// DateTime is a value type, so it is always written. A missing element leaves
        /// DateTime.MinValue after deserialization.
        /// </summary>
        [XmlElement(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DateTime CreationDate { get; set; }

        [XmlElement(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Metadata { get; set; }

        [XmlArray(Order=4, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Attachment[] Attachments { get; set; }

        [XmlArray(Order=5, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Comment[] Comments { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="urn:soap_server")]
    public class Attachment {

        [XmlElement(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlElement(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Title { get; set; }

        [XmlElement(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ContentLink { get; set; }

        [XmlElement(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IME { get; set; }
    }

    [Serializable]
    [XmlType(Namespace="urn:soap_server")]
    public class Comment {

        [XmlElement(Order=0, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID { get; set; }

        [XmlElement(Order=1, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Title { get; set; }

        [XmlElement(Order=2, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Text { get; set; }

        [XmlElement(Order=3, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Author { get; set; }

        [XmlElement(Order=4, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DateTime CreationDate { get; set; }

        [XmlArray(Order=5, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Attachment[] Media { get; set; }
    }
}
