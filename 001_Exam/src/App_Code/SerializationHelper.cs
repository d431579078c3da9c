/*
 * Turns objects into XML or JSON text and back through one public pair, Serialize and Deserialize,
 * which pick the format from a Format value and hand off to a private helper for each direction.
 * The XML side writes without namespace declarations and reads by loading the text into an
 * XmlDocument first. The JSON side uses DataContractJsonSerializer over UTF-8 bytes in both
 * directions. The two formats fail differently: XML reading returns default(T) on any error, while
 * JSON reading lets exceptions reach the caller.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization.Json;

namespace Exam.App_Code
{
    public class SerializationHelper
    {
        /// <summary>
        /// 形成节点内容    
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static string XmlSerialize(object o)
        {
            // The serializer is built for the runtime type of o, so a derived instance is written
            // with its own members; a null o throws here.
            XmlSerializer serializer = new XmlSerializer(o.GetType());

            MemoryStream ms = new MemoryStream();
            // UTF-8 without a byte order mark, so the text reads back through XmlDeserialize.
            XmlTextWriter writer = new XmlTextWriter(ms, new UTF8Encoding(false));

            XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the xmlns:xsi and xmlns:xsd
            // attributes off the root element.
            nameSpace.Add("", "");

            serializer.Serialize(writer, o, nameSpace);

            // Closing the writer flushes its buffer into ms, so it has to come before ms.ToArray
            // or the text could be cut short.
            writer.Close();



            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// 节点信息  返回 类型 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        private static T XmlDeserialize<T>(string s)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // text.
            doc.XmlResolver = null;

            try
            {
                doc.LoadXml(s);
                XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                return (T)xmlSerializer.Deserialize(reader);
            }
            catch
            {
                // Null, empty or malformed text, or XML whose root does not match T, ends up here,
                // so callers get null for reference types and the zero value for value types.
                return default(T);
            }

        }

        private static string JsonSerialize(object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(o.GetType());
                serializer.WriteObject(ms, o);
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static T JsonDeserialize<T>(string s)
        {
            using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                // Malformed text or a mismatched type throws here, and nothing in this class
                // catches it.
                return (T)serializer.ReadObject(ms);
            }
        }

        #region 序列化操作

        public static string Serialize(object o, Format format)
        {
            // Any Format value other than Xml is written as JSON.
            if (format == Format.Xml)
            {
                return XmlSerialize(o);
            }
            else
            {
                return JsonSerialize(o);
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">泛型 类型</typeparam>
        /// <param name="s"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string s, Format format)
        {
            // As in Serialize, any value other than Xml is read as JSON, so the format must match
            // the one the text was written with.
            if (format == Format.Xml)
            {
                return XmlDeserialize<T>(s);
            }
            else
            {
                return JsonDeserialize<T>(s);
            }
        }

        #endregion 序列化操作
    }
}
