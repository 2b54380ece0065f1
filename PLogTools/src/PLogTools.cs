/*
 * Defines XML-serializable log record types that share a title and a creation timestamp, plus
 * LogMethods, whose Pack turns any record into bytes. Pack serializes with an XmlSerializer built
 * for the record's runtime type, so each subclass's own fields are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace PLogTools
{
    [Serializable]
    public class PLoggerElement
    {
        public string Title;                    // Заголовок
        /// <summary>
        /// Set when the object is constructed, so each record carries the local time it was created
        /// unless a caller overwrites it.
        /// </summary>
        public DateTime Time = DateTime.Now;    // Время
    }

    [Serializable]
    public class PLoggerIDs : PLoggerElement
    {
        public List<string> arrID;
        public List<string> arrDesc;
        /// <summary>
        /// Both lists start empty rather than null, so callers can add entries right away.
        /// </summary>
        public PLoggerIDs()
            : base()
        {
            arrID = new List<string>();
            arrDesc = new List<string>();
        }
    }

    [Serializable]
    public class PLoggerCrashDump : PLoggerElement
    {
        public List<string> arrStack;
        public string Message;
        // Конструктор
        public PLoggerCrashDump()
            : base()
        {
            arrStack = new List<string>();
        }
    }

    [Serializable]
    public class PLoggerTextEntry : PLoggerElement
    {
        public string Text;
    }

    [Serializable]
    public class PLoggerDongle : PLoggerElement
    {
        public string Message;
    }

    [Serializable]
    public class PLoggerBasicEvent : PLoggerElement
    {
        public int Count;
        public int Result;
        public string Feature;
    }

    [Serializable]
    public class PLoggerAppActivity : PLoggerElement
    {
        public string StatusDescription;
    }

    [Serializable]
    public class PLoggerNetwork : PLoggerElement
    {
        public int Count;
        public int Result;
        public string Feature;
        public ulong ChSumFeature;
    }

    [Serializable]
    public class PLoggerError : PLoggerElement
    {
        public string Message;
    }

    public class LogMethods
    {
        public static byte[] Pack( PLoggerElement Element )
        {
            byte[] bBody = null;
            // Using the runtime type rather than PLoggerElement makes the serializer write the
            // subclass's fields and name the root element after the subclass.
            XmlSerializer xml = new XmlSerializer( Element.GetType() );
            MemoryStream ms = new MemoryStream();

            xml.Serialize( ms, Element );
            // ToArray copies the whole buffer whatever the stream position, so the returned bytes
            // are the complete XML document.
            bBody = ms.ToArray();
            ms.Close();

            string s = Element.ToString();
            var HdrBuf = Encoding.ASCII.GetBytes( s );
            // Throws OverflowException if the ASCII text from ToString is longer than 255 bytes.
            byte lenTitle = Convert.ToByte( HdrBuf.Length );
            var FullBuf = new byte[ 1 + HdrBuf.Length + bBody.Length ];
            FullBuf[ 0 ] = lenTitle;
            HdrBuf.CopyTo( FullBuf, 1 );
            bBody.CopyTo( FullBuf, 1 + HdrBuf.Length );
            return bBody;
        }

        public static PLoggerElement Unpack( byte[] BytesElement )
        {
            PLoggerElement Element = null;
            return Element;
        }
    }
}
