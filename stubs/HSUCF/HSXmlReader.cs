// 替身：HSUCF.Tools 的 XML 读取器 HSXmlReader（载入文档，按 XPath 取节点）
using System.Xml;

namespace HSUCF.Tools
{
    public class HSXmlReader
    {
        /// <summary>当前文档</summary>
        public XmlDocument Document { get; set; }

        /// <summary>载入 XML 文件</summary>
        public void Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Document = doc;
        }

        /// <summary>按 XPath 取第 index 个节点，没有时返回 null</summary>
        public XmlNode GetXmlNode(string xpath, int index)
        {
            XmlNodeList list = GetXmlNodeList(xpath);
            return list != null && index < list.Count ? list[index] : null;
        }

        /// <summary>按 XPath 取节点列表；相对路径先从根元素下找，找不到再从文档找</summary>
        public XmlNodeList GetXmlNodeList(string xpath)
        {
            if (Document == null || Document.DocumentElement == null)
            {
                return null;
            }
            XmlNodeList list = Document.DocumentElement.SelectNodes(xpath);
            return list.Count > 0 ? list : Document.SelectNodes(xpath);
        }
    }
}
