/*
 * Loads display text from two configuration XML documents, each read through
 * DESCryptoService.GetDocument, into static caches and answers lookups against them. SaveMainTxt
 * reads the main document into an array of lists that runs parallel to nodeMain, and
 * GetMainContent and GetMainDictionary turn an xpath into an index in that array before searching
 * it. ReadTradeContent reads the spot-sale document once into a nested dictionary keyed by
 * business type and then by section name, and ReadXmlForTxt and ReadPagePart query that
 * dictionary. All caches are shared static state with no locking, so SaveMainTxt has to run before
 * the main lookups, and the spot-sale readers return empty or null until ReadTradeContent has run.
 * XMLCacheList gives a per-business-type view that caches whole sections and exposes single labels
 * from them.
 */
using HSUCF.Tools;
using HSUCF.WPF.Core;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
namespace COM.XmlOperate
{
    public class XMLForTxtHelper
    {
        /// <summary>
        /// Slot i holds the (apply, content) entries found for nodeMain[i]; it is null until
        /// SaveMainTxt runs, and any slot that GetTxtContent did not reach stays null.
        /// </summary>
        static List<DisplayModel>[] mainDisplayModels = null;
        static List<DisplayModel>[] spotSaleDisplayModels = null;
        //<report-type "enumBizType":<id "标识id":<标识情况:情况值>
        static Dictionary<enumBizType, Dictionary<string, List<Tuple<string, string>>>> reportTypeContents = null;
        //主题xml节点;  
        static string[] nodeMain = new[] { 
            "colbasic/col" , "colmsgbasic/col",
            "colmainquoteall/col",   "colmainother/col", "colopquoteall/col" ,"colbond/col",
            "spanmsgquery/col","spanquotequery/col","spanquoteout/col", "basetipmsg/col",
            "spantrade/col" , "condtrade/col", "condary/col" , "condcond/col", "condtrade/col",
            "spanint/col", "spanext/col", "alarmcond/col", "tradealert/col",
            "extendedHours/col", "trademsg/col", "extendedHistoryQuery/col", "ExtendH5/col"
        };
        #region API
        /// <summary>
        /// 获取元素的值
        /// </summary>
        /// <param name="xpath"></param>
        /// <param name="apply"></param>
        /// <returns></returns>
        public static string GetMainContent(string xpath, string apply)
        {
            // Returns an empty string when the xpath is not in nodeMain or when no entry carries
            // the given apply value.
            return ReadApplyContent(xpath, apply,nodeMain, mainDisplayModels );
        }

        /// <summary>
        /// 获取元素的Dictionary
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public static Dictionary<string , string> GetMainDictionary(string xpath)
        {
            return ReadMainDictionary(xpath, nodeMain, mainDisplayModels);
        }

        static string ReadApplyContent(string xpath, string apply, string[] nodes, List<DisplayModel>[] models)
        {
            // Index -1 means the xpath is unknown, and the empty default is then returned without
            // touching the models array.
            int index = IndexOfNode(nodes, xpath);

            string content = string.Empty;
            if (index> -1)
            {
                // The first entry with a matching apply wins, so later duplicates in the same
                // section are never returned.
                DisplayModel model = models[index].FirstOrDefault(m =>  m.Apply == apply);
                if (model != null)
                {
                    content = model.Content;
                }
            }            
            
                  
            return content;  

        }
        static Dictionary<string, string> ReadMainDictionary(string xpath, string[] nodes, List<DisplayModel>[] models)
        {    
           
            // A new dictionary is built on every call, so callers may change it without affecting
            // the cache.
            Dictionary<string, string> dic = new Dictionary<string, string>();            
   
            int index = IndexOfNode(nodes, xpath);

            if (index> -1)
            {
                // Dictionary.Add throws ArgumentException if two entries in the same section share
                // an apply value.
                models[index].ForEach(m=>   dic.Add(m.Apply, m.Content) );
            }

            return dic;

        }

        /// <summary>
        /// Exact, case-sensitive linear search that returns the first match. "condtrade/col"
        /// appears twice in nodeMain, at 11 and 14, so looking it up always gives 11.
        /// </summary>
        static int IndexOfNode(string[] nodes, string xpath)
        {
            for (int i = 0; i < nodes.Length; i++)
            {
                if (xpath == nodes[i])
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion
       

        #region 内部反射调用
        /// <summary>
        /// Calling this again after a load has been attempted does nothing, because
        /// ReadTradeContent only loads while its cache is null.
        /// </summary>
        public static void SaveSpotSaleTxt()
        {
            ReadTradeContent();
        }
        public static void SaveMainTxt()
        {
            // Each call rereads the file and replaces the whole cache, so it can also be used to
            // reload.
            mainDisplayModels = GetTxtContent("UICfgTxt/XmlConfig/ExchangeExpressionText.xml", nodeMain);
        }
        /// <summary>
        /// Looks up one text by business type, then section name, then id. The result is an empty
        /// string if nothing has been loaded or any of the three levels has no match; for example,
        /// type X, section "ENTGTrustTipInput" and id "cancel" give the content of the first
        /// "cancel" entry in that section.
        /// </summary>
        internal static string ReadXmlForTxt(enumBizType type, string reportType, string Id)
        {
            string value = string.Empty;

            //报表类型:类型Id:value
            if (reportTypeContents == null)
                return value;
            // Dictionary keys are unique, so at most one outer entry matches; the walk exists only
            // to find it.
            foreach (KeyValuePair<enumBizType, Dictionary<string, List<Tuple<string, string>>>> item in reportTypeContents)
            {
                //根据报表类型（委托/条件单/交收/交割）获取配置信息
                if (item.Key == type)
                {
                    //遍历报表类型里的各种类型信息（ENTGENTrustSelect,ENTGTrustTipInput）
                    foreach (KeyValuePair<string, List<Tuple<string, string>>> item2 in item.Value)
                    {
                        if (item2.Key == reportType)
                        {
                            Tuple<string, string> divItem = item2.Value.FirstOrDefault(p => p.Item1 == Id);
                            if (divItem != null)
                            {
                                value = divItem.Item2;
                            }
                            // The search stops at the matching section even when the id is absent
                            // there, since section names are unique within a type.
                            return value;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the cached list object for a whole section, not a copy, so callers share it with
        /// the cache. The result is null when nothing is loaded or the type or section is absent.
        /// </summary>
        internal static List<Tuple<string, string>> ReadPagePart(enumBizType tradeType, string reportType)
        {
            //报表类型:类型Id:value
            List<Tuple<string, string>> dic = null;
            if (reportTypeContents == null)
            {
                return dic;
            }
            foreach (KeyValuePair<enumBizType, Dictionary<string, List<Tuple<string, string>>>> item in reportTypeContents)
            {
                //根据报表类型（委托/条件单/交收/交割）获取配置信息
                if (item.Key == tradeType)
                {
                    //遍历报表类型里的各种类型信息（ENTGENTrustSelect,ENTGTrustTipInput）
                    foreach (KeyValuePair<string, List<Tuple<string, string>>> item2 in item.Value)
                    {
                        if (item2.Key == reportType)
                        {
                            dic = item2.Value;
                            return dic;
                        }
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// Load-once guard: the dictionary is assigned before the file is read, so a missing
        /// document or a parse exception leaves an empty or partly filled cache, and later calls do
        /// not retry.
        /// </summary>
        public static void ReadTradeContent()
        {
            if (reportTypeContents == null)
            {
                reportTypeContents = new Dictionary<enumBizType, Dictionary<string, List<Tuple<string, string>>>>();
                HSXmlReader reader = new HSXmlReader();
                // If the document cannot be obtained, the method returns with the cache already
                // set to an empty dictionary.
                XmlDocument xml = DESCryptoService.GetDocument("TradeOrderConfig/ExchangeSpotSaleText.xml");
                if (xml == null) return;
                reader.Document = xml;
                try
                {
                    // Every ReportType element in the document is matched, at any depth; its
                    // element children are the sections and their element children are the
                    // entries.
                    foreach (XmlNode reportTypeXE in reader.GetXmlNodeList("//ReportType"))
                    {
                        // Enum.Parse is case-sensitive and throws on a name that is not an
                        // enumBizType member; a missing name attribute throws as well. Either
                        // exception ends the load, and the entries added so far are kept.
                        enumBizType type = (enumBizType)Enum.Parse(typeof(enumBizType), reportTypeXE.Attributes["name"].Value);

                        Dictionary<string, List<Tuple<string, string>>> reportTypeDic = new Dictionary<string, List<Tuple<string, string>>>();
                        foreach (XmlNode typeXE in reportTypeXE.ChildNodes)
                        {
                            // Comments, whitespace and text between elements are skipped so that
                            // only elements count as sections.
                            if (typeXE.NodeType != XmlNodeType.Element)
                            {
                                continue;
                            }
                            string typeName = typeXE.Attributes["name"].Value;
                            List<Tuple<string, string>> divList = new List<Tuple<string, string>>();

                            foreach (XmlNode divXE in typeXE.ChildNodes)
                            {
                                if (divXE.NodeType != XmlNodeType.Element)
                                {
                                    continue;
                                }
                                // Entries keep document order, which is why lookups with
                                // FirstOrDefault return the first duplicate id.
                                Tuple<string, string> item = Tuple.Create(divXE.Attributes["apply"].Value, divXE.Attributes["content"].Value);
                                divList.Add(item);
                            }
                            reportTypeDic.Add(typeName, divList);
                        }
                        reportTypeContents.Add(type, reportTypeDic);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged; callers learn of a failed load only through missing
                    // lookups.
                    UcfContext.LogError(ex.ToString());
                }
            }
        }
        /// <summary>
        /// 加载配置项，将节点  和节点字符串做tuple映射到对应类型的index
        /// </summary>
        /// <returns></returns>
        static List<DisplayModel>[] GetTxtContent(string path,string[] nodes)
        {
            // The result array has the same length as nodes, so the entries for nodes[i] land in
            // slot i; for example, entries read for "colbond/col" go to slot 5.
            int lenth = nodes.Length;

            List<DisplayModel>[] displayModels = new List<DisplayModel>[lenth];
            HSXmlReader reader = new HSXmlReader();
            XmlDocument xml = DESCryptoService.GetDocument(path);
            // When the document cannot be loaded, an array of null slots is returned rather than
            // null.
            if (xml != null)
            {
                reader.Document = xml;
                try
                {
                    for (int i = 0; i < lenth; i++)
                    {
                        List<DisplayModel> subDisplayModels = new List<DisplayModel>();

                        foreach (XmlNode atnode in reader.GetXmlNodeList(nodes[i]))
                        {
                            DisplayModel newoneModel = new DisplayModel()
                            {
                                Apply = atnode.Attributes["apply"].Value,
                                Content = atnode.Attributes["content"].Value
                            };

                            subDisplayModels.Add(newoneModel);
                        }

                        displayModels[i] = subDisplayModels;  
                    }                   
                }
                catch (Exception ex)
                {
                    // An exception leaves the current slot and every later slot null, while slots
                    // already filled keep their entries.
                    UcfContext.LogError(ex.ToString());
                }
            }
            return displayModels;
        }
        #endregion
    }

    /// <summary>
    /// View of the spot-sale texts for one business type. The list properties fetch their section
    /// through IniOperate.GetPagePartList on first read and keep it. The string properties look up
    /// one apply key, mostly in the "ENTGTrustSelect" section.
    /// </summary>
    public class XMLCacheList
    {
        enumBizType reportType;
        private List<Tuple<string, string>> entrustBase;
        private List<Tuple<string, string>> t2Return;
        private List<Tuple<string, string>> spanQueryBase;
        private List<Tuple<string, string>> tipBase;
        //按钮
        public XMLCacheList(enumBizType tradeType)
        {
            // The type is fixed for the life of the instance, so cached sections never need to be
            // invalidated for a different type.
            this.reportType = tradeType;
        }
        public List<Tuple<string, string>> LstEntrustBase
        {
            get
            {
                if (entrustBase == null)
                {
                    // Only a non-null result is kept; while the section is missing, each read
                    // calls GetPagePartList again.
                    entrustBase = IniOperate.GetPagePartList(reportType, "ENTGTrustSelect");
                }
                return entrustBase;
            }
        }
        public List<Tuple<string, string>> LstT2Return
        {
            get
            {
                if (t2Return == null)
                {
                    t2Return = IniOperate.GetPagePartList(reportType, "ENTGT2Return");
                }
                return t2Return;
            }

        }
        public List<Tuple<string, string>> LstSpanQueryBase
        {
            get
            {
                if (spanQueryBase == null)
                {
                    spanQueryBase = IniOperate.GetPagePartList(reportType, "ENTGQuery");
                }
                return spanQueryBase;
            }
        }
        public List<Tuple<string, string>> LstTipBase
        {
            get
            {
                if (tipBase == null)
                {
                    tipBase = IniOperate.GetPagePartList(reportType, "ENTGTrustTipInput");
                }
                return tipBase;
            }
        }

        /// <summary>
        /// 撤销
        /// </summary>        
        public string CancelOrder
        {
            get
            {
                // Unlike the other labels, this one is not cached and is looked up again on every
                // read.
                return IniOperate.GetDisplaySetting("ENTGTrustTipInput/col", "id|cancel",reportType);
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        public string SelectAll
        {
            // Goes through LstEntrustBase, so the first label read also loads the
            // "ENTGTrustSelect" section.
            get { return IniOperate.GetContentStr(LstEntrustBase, "selectAll"); ; }
        }
        /// <summary>
        /// 反选
        /// </summary>
        public string ReverseSelect
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "reverseSelect"); }
        }
        /// <summary>
        /// 清选
        /// </summary>
        public string ClearSelect
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "clearSelect"); }
        }

        /// <summary>
        /// 撤买
        /// </summary>
        public string CancelBuy
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "cancelBuy"); }
        }
        /// <summary>
        /// 撤卖
        /// </summary>
        public string CancelSell
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "cancelSell"); }
        }
        /// <summary>
        /// 清单
        /// </summary>
        public string CancelAll
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "cancelAll"); }
        }
        /// <summary>
        /// 删除单
        /// </summary>
        public string Delete
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "delete"); }
        }
        /// <summary>
        /// 删除全部
        /// </summary>
        public string DeleteAll
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "deleteAll"); }
        }
        /// <summary>
        /// 提交
        /// </summary>
        public string SubmitOrder
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "submit"); }
        }
        /// <summary>
        /// 只能提交选中
        /// </summary>
        public string SubmitAllOrder
        {
            // The property name and the key differ: this reads "submitAll".
            get { return IniOperate.GetContentStr(LstEntrustBase, "submitAll"); }
        }
        /// <summary>
        /// 卖全部
        /// </summary>
        public string SellAmountMTMax
        {
            // Property names here do not match the keys: SellAmountMTMax reads "sellAll", and
            // BuyAmountMTMax below reads "buyAll".
            get { return IniOperate.GetContentStr(LstEntrustBase, "sellAll"); }
        }
        /// <summary>
        /// 买全部
        /// </summary>
        public string BuyAmountMTMax
        {
            get { return IniOperate.GetContentStr(LstEntrustBase, "buyAll"); }
        }
    }
}
