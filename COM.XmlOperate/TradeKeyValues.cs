/*
 * Keeps a static, process-wide list of named key/value entries for trade drop-downs and looks
 * values up by list name and key. LoadTradeKeyValuesFromXml and Add2Ex both append to the same
 * list. GetDictionValue then searches it in insertion order.
 */
using System.Collections.Generic;
using System.Linq;
using HSUCF.Tools;
using System.Xml;


namespace COM.XmlOperate
{
    /// <summary>
    /// 交易可下拉项数据
    /// </summary>
    public class TradeKeyValues
    {
        /// <summary>
        /// Shared by all callers. Entries are only ever appended, so loading the same file twice
        /// stores duplicates.
        /// </summary>
        private static List<TradeKeyValueModel> tradeKeyValueModels = new List<TradeKeyValueModel>();
        /// <summary>
        ///添加键值对
        /// </summary>
        /// <param name="model"></param>
        public static void Add2Ex(TradeKeyValueModel model)
        {
            // No duplicate check is made. If an entry already exists with the same name and key,
            // the earlier one still wins in lookups.
            tradeKeyValueModels.Add(model);
        }
        /// <summary>
        /// 加载交易KV值对
        /// </summary>
        /// <param name="xmlPath"></param>
        public static void LoadTradeKeyValuesFromXml(string xmlPath)
        {
            //构造
            HSXmlReader reader = new HSXmlReader();
            // Unlike T2FuncPara, the path is used as given, without prefixing the working
            // directory.
            XmlDocument xmlDoc = DESCryptoService.GetDocument(xmlPath);
            if (xmlDoc == null)
            {
                return;
            }
            reader.Document = xmlDoc;
            // Each dictionary element directly under the dictionarys root names one group. Each
            // element child of that group becomes one entry carrying the group's name.
            XmlNodeList rootNodeList = reader.GetXmlNodeList("/dictionarys/dictionary");
            foreach (XmlNode node in rootNodeList)
            {
                string name = node.Attributes["name"].Value;
                foreach (XmlNode item in node.ChildNodes)
                {
                    // Comments, text and whitespace nodes are skipped, so only element children
                    // need key and value attributes.
                    if (item.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    TradeKeyValueModel kv = new TradeKeyValueModel();
                    kv.Name = name;
                    // A missing key or value attribute throws, leaving the entries read before it
                    // in the list.
                    kv.Key = item.Attributes["key"].Value;
                    kv.Value = item.Attributes["value"].Value;
                    tradeKeyValueModels.Add(kv);
                }
            }
            
        }
        /// <summary>
        /// 根据集合KEY和数据项的Key 获取Value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetDictionValue(string name, string key)
        {
            // The comparison is ordinal and case-sensitive, and the first match in insertion order
            // is returned.
            TradeKeyValueModel vr = tradeKeyValueModels.FirstOrDefault(t => t.Name == name && t.Key == key);
            // When nothing matches, the caller gets an empty string rather than null.
            var value = string.Empty;
            if (vr != null)
            {
                value = vr.Value;
            }
            return value;
        }
    }
}
