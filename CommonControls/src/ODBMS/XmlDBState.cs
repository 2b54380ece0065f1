/*
 * Keeps a single static XmlDocument as an object store: a "Database" root element holds one child
 * element per type name, and each of those holds XmlSerializer output for that type's instances.
 * OpenDatabase or OpenDatabaseXml must run first so MainNode is set. SaveObject and Delete first
 * detach the object's previous element, which is tracked in its Node property, then either
 * re-serialize the object or leave it removed, walking public properties to cascade into nested
 * IXmlDBSerializable objects and lists. Search deserializes matching elements and attaches each
 * source node to its result, so a later save replaces that element in place.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using System.Reflection;
using System.Collections.Generic;

namespace CommonControls.ODBMS
{
    #region XmlDBState

    public abstract class XmlDBState
    {
        const string DBRoot = "Database";

        public static XmlDocument Database { get; set; }
        public static XmlNode MainNode {get; set;}
        public static string Path { get; private set; }
        private static readonly List<IXmlDBSerializable> objects = new List<IXmlDBSerializable>();

        static XmlDBState()
        {
            Database = new XmlDocument();
        }

        public static void OpenDatabase(string path)
        {
            Path = path;
            // A missing or zero-length file skips loading, so Database keeps whatever it already
            // holds, such as the empty document from the static constructor.
            if (File.Exists(path) && new FileInfo(path).Length > 0)
            {
                Database.Load(path);
            }
            if (Database.ChildNodes.Count > 0)
            {
                MainNode = Database.SelectSingleNode(DBRoot);
            }
            else
            {
                MainNode = Database.CreateElement(DBRoot);
            }
            // A freshly created root is not yet in the document, so it is appended here; a loaded
            // root is found and left alone.
            if (Database.SelectSingleNode(DBRoot) == null)
            {
                Database.AppendChild(MainNode);
            }
        }
        public static void AddObject(IXmlDBSerializable data)
        {
            objects.Add(data);
        }
        public static XmlNode RemoveCurrentObject(string typeString, IXmlDBSerializable data)
        {
            
            // The container element is named by Type.ToString(), the full type name. It is null
            // until the first SaveObject of that type creates it.
            XmlNode n = MainNode.SelectSingleNode(typeString);
            if (data.Node != null)
            {
                try{
                    // Any failure here is swallowed, for example when the stored node is not a
                    // child of this container or the container is null, so removing an object that
                    // is not present does nothing.
                    n.RemoveChild(data.Node);
                }catch{

                }
            }
            return n;
        }

        public static void OpenDatabaseXml(string xmlContent)
        {
            // A null Path makes later saves and deletes change only the in-memory document.
            Path = null;
            try
            {
                Database.LoadXml(xmlContent);
            }
            catch (XmlException)
            {
                // Malformed XML is replaced by an empty document with just the root, rather than
                // propagating the exception.
                Database.RemoveAll();
                var root = Database.CreateElement(DBRoot);
                Database.AppendChild(root);
            }
            if (Database.ChildNodes.Count > 0)
            {
                MainNode = Database.SelectSingleNode(DBRoot);
            }
            else
            {
                MainNode = Database.CreateElement(DBRoot);
            }
            if (Database.SelectSingleNode(DBRoot) == null)
            {
                Database.AppendChild(MainNode);
            }
        }
        public static void Delete(IXmlDBSerializable data, bool deep)
        {
            if (deep)
            {
                // Deep deletion recurses into every public property that is itself serializable. A
                // list is only followed when its first element is serializable.
                foreach (PropertyInfo x in data.GetType().GetProperties())
                {
                    object e = x.GetValue(data, null);
                    if (e is IXmlDBSerializable)
                    {
                        Delete((IXmlDBSerializable)e, deep);
                    }
                    //For list enumerable
                    else if (e is System.Collections.ICollection)
                    {
                        System.Collections.IList item = e as System.Collections.IList;
                        if (item != null)
                        {
                            if (item.Count > 0 && item[0] is IXmlDBSerializable)
                            {
                                foreach (IXmlDBSerializable d in item)
                                {
                                    Delete(d, true);
                                }
                            }
                        }
                    }
                }
            }
            RemoveCurrentObject(data.GetType().ToString(), data);
            if (Path != null)
            {
                // Every Delete call, nested ones included, writes the whole document when a file
                // path is set.
                Database.Save(Path);
            }

        }
        public static void SaveObject(IXmlDBSerializable data, bool persistData)
        {
            Type type = data.GetType();
            string typeName = type.ToString();
            XmlNode currentNode = null;
            
                
                // The old element is removed before nested objects are saved, and the returned
                // container is reused for the new element.
                currentNode = RemoveCurrentObject(typeName, data);
            
            foreach (PropertyInfo propertyInf in type.GetProperties())
            {
                object item = propertyInf.GetValue(data, null);
                //for object IXmlDBSerializable
                if (item is IXmlDBSerializable)
                {
                    ((IXmlDBSerializable)item).Save(persistData);
                }
                //For list enumerable
                else
                {
                    var l = item as System.Collections.IList;
                    if (l != null)
                    {
                        if (l.Count > 0 && l[0] is IXmlDBSerializable)
                        {
                            foreach (IXmlDBSerializable d in l)
                            {
                                d.Save(persistData);
                            }
                        }
                    }
                }
            }
            if (currentNode == null)
            {
                currentNode = Database.CreateElement(typeName);
                MainNode.AppendChild(currentNode);
            }
            XmlSerializer ser = new XmlSerializer(type);
            StringWriter writer = new StringWriter();
            XmlDocument xDoc = new XmlDocument();
            ser.Serialize(writer, data);
            xDoc.InnerXml = writer.ToString();
            if (xDoc.ChildNodes.Count > 0)
            {
                // Index 1 skips the XML declaration that XmlSerializer writes at index 0, taking
                // the serialized root element. ImportNode copies it into Database so it can be
                // appended there.
                data.Node = Database.ImportNode(xDoc.ChildNodes[1] , true);
                currentNode.AppendChild(data.Node);
            }


            if (persistData && Path != null)
            {
                Database.Save(Path);
            }

        }

        public static System.Collections.Generic.List<DynamicType> Search <DynamicType> ( Predicate<DynamicType> searchFunction ) where DynamicType : IXmlDBSerializable
        {
            Type t = typeof ( DynamicType );
            // For a type Foo.Bar this selects //Bar[@type='Foo.Bar'], meaning every element named
            // by the short type name whose type attribute holds the full name, anywhere in the
            // document.
            XmlNodeList nodes = Database.SelectNodes(String.Format("//{1}[@type='{0}']" , t.FullName , t.Name ));
            List<DynamicType> objs = ProcessNodeList<DynamicType> ( nodes );
            return objs.FindAll ( searchFunction );
        }
        public static System.Collections.Generic.List<DynamicType> Search<DynamicType>(string query) where DynamicType : IXmlDBSerializable
        {
            Type t = typeof(DynamicType);
            List<DynamicType> objs = new List<DynamicType>();
            // Encoded spaces are deleted, not turned into spaces, before the query is used.
            query = query.Replace("%20", "");
            string path = "//{1}[@type=\"{0}\"]";
            // The caller's query is appended to the base path as extra XPath. For example,
            // "[Name='x']" gives //Bar[@type="Foo.Bar"][Name='x'].
            string xpath = string.Format(path, t.FullName, t.Name) + query;
            try
            {
                XmlNodeList nodes = Database.SelectNodes(xpath);
                if (nodes != null)
                {
                    objs = ProcessNodeList<DynamicType>(nodes);

                }
            }
            catch (Exception ex)
            {
                // XPath errors and deserialization errors both surface as this wrapped exception.
                throw new Exception ( "Invalid search query" , ex );
            }
            
            return objs;
        }
        private static List<DynamicType> ProcessNodeList<DynamicType> ( XmlNodeList nodes ) where DynamicType : IXmlDBSerializable
        {
            XmlSerializer ser = new XmlSerializer ( typeof ( DynamicType ) );
            List<DynamicType> objs = new List<DynamicType> ( );
            foreach ( XmlNode node in nodes )
            {
                StringReader sr = new StringReader ( node.OuterXml );
                // Each element's OuterXml is deserialized on its own. Setting Node links the
                // object back to its element for later updates or removal.
                DynamicType obj = ( DynamicType ) ser.Deserialize ( sr );
                obj.Node = node;
                objs.Add ( obj );
            }
            return objs;
        }
       
      
    }
    #endregion
}
