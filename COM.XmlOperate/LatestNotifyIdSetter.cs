/*
 * Reads and writes the text of the news/lastnewsid node. Get loads historynews.xml through
 * DESCryptoService into a new HSXmlReader. Set edits a reader that the caller has already loaded.
 */
using System.Windows;
using System.Xml;
using HSUCF.Tools;

namespace COM.XmlOperate
{
    /// <summary>
    /// 证券公告最新ID
    /// </summary>
    public class LatestNotifyIdSetter
    {
        /// <summary>
        /// 设置最新ID
        /// </summary>
        public static void Set(HSXmlReader reader, string id)
        {
            // Set only changes the node in the reader's in-memory document and writes nothing to
            // disk. When the node is absent, nothing changes.
            XmlNode node = reader.GetXmlNode("news/lastnewsid", 0);
            if (node == null)
            {
                return;
            }
            node.InnerText = id;          
        }

        /// <summary>
        /// 获取最新Id
        /// </summary>
        /// <returns></returns>
        public static string Get()
        {
            // Stays empty when the document cannot be loaded or the node is missing.
            string lastId = string.Empty;
            HSXmlReader reader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument("historynews.xml");
            if (document != null)
            {
                reader.Document = document;
                XmlNode node = reader.GetXmlNode("news/lastnewsid", 0);
                if (node != null)
                {
                    lastId = node.InnerText;
                }
            }
            return lastId;
        }
    }
}
