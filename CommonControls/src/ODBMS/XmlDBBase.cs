/*
 * Base class for objects kept in an XML database whose storage is handled entirely by XmlDBState.
 * Each new instance gets a fresh GUID and registers itself with XmlDBState. Save, Delete and the
 * static Search and GetSingle methods all forward to XmlDBState. The XML node backing the object
 * is kept out of both XML and binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace CommonControls.ODBMS
{
    /// <summary>
    /// 在Xml数据库系统中，数据类型应当继承自XmlDBBase。
    /// </summary>
    [Serializable()]
    public class XmlDBBase : IXmlDBSerializable
    {
        private Guid _Identity;
        /// <summary>
        /// NonSerialized keeps the node out of binary serialization, and XmlIgnore on Node keeps it
        /// out of XmlSerializer output.
        /// </summary>
        [NonSerialized]
        private XmlNode _Node;

        public XmlDBBase()
        {
            // The GUID is set before registration so XmlDBState sees a keyed object. When
            // XmlSerializer deserializes, it runs this constructor, so the public Identity setter
            // then replaces this GUID with the stored one.
            Identity = Guid.NewGuid();
            XmlDBState.AddObject(this);
        }
        /// <summary>
        /// 删除对象（直接更新数据库）。
        /// </summary>
        public void Delete()
        {
            // The parameterless overload performs a shallow delete.
            Delete(false);
        }
        /// <summary>
        /// 删除对象，执行深度删除（直接更新数据库）。
        /// </summary>
        public void Delete(bool deep)
        {
            XmlDBState.Delete(this, deep);
        }

        /// <summary>
        /// 直接保存数据。侵入式保存（直接更新）。
        /// 会及时更新内存数据库和磁盘数据库。
        /// </summary>
        public void Save()
        {
            // The parameterless overload also writes the change through to the disk database.
            Save(true);
        }

        /// <summary>
        /// 直接保存数据。侵入式保存（直接更新）。
        /// </summary>
        /// <param name="persistData">及时更新Xml磁盘数据库？</param>
        public void Save(bool persistData)
        {
            XmlDBState.SaveObject(this, persistData);
        }
        /// <summary>
        /// 查询数据库。
        /// </summary>
        /// <typeparam name="DynamicType">数据类型</typeparam>
        /// <param name="searchFunction">查询方法</param>
        /// <returns></returns>
        public static List<DynamicType> Search<DynamicType>(Predicate<DynamicType> searchFunction) where DynamicType : IXmlDBSerializable
        {
            return XmlDBState.Search<DynamicType>(searchFunction);
        }
        /// <summary>
        /// 查询数据库。
        /// </summary>
        /// <typeparam name="DynamicType">数据类型</typeparam>
        /// <param name="query">查询字符串</param>
        /// <returns>数据列表</returns>
        public static List<DynamicType> Search<DynamicType>(string query) where DynamicType : IXmlDBSerializable
        {
            return XmlDBState.Search<DynamicType>(query);
        }

        public static DynamicType GetSingle<DynamicType>(Predicate<DynamicType> searchFunction) where DynamicType : IXmlDBSerializable
        {
            List<DynamicType> list = XmlDBState.Search<DynamicType>(searchFunction);
            // Returns the first match in the order XmlDBState gives, or default, which is null for
            // reference types, when nothing matches.
            if (list.Count != 0)
            {
                return list[0];
            }
            else
            {
                return default(DynamicType);
            }
        }
        /// <summary>
        /// XML节点。
        /// </summary>
        [XmlIgnore()]
        public XmlNode Node
        {
            get
            {
                return _Node;
            }
            set
            {
                _Node = value;
            }
        }
        /// <summary>
        /// 类的每一个实例都有一个独立的GUID主键。
        /// </summary>
        public Guid Identity
        {
            get
            {
                return _Identity;
            }
            set
            {
                _Identity = value;
            }
        }
    }
}
