/*
 * Loads application settings from XML files into the static holders XmlGrobal and GlobalData, and
 * writes user changes back. Most readers fetch the document through DESCryptoService.GetDocument
 * and walk it with HSXmlReader. They fill fresh local collections and assign them only afterwards,
 * so a missing document or a parse failure usually leaves the earlier values in place. The savers
 * reload the same file, clear the target node, rebuild its children from the in-memory state and
 * write the whole document back through DESCryptoService.Encode, so SaveTemParam and
 * SaveTradePanelHeight rely on ReadSysTemParam and ReadTradePanelHeight having filled that state
 * first. SyncStockStatus keeps a downloaded data file in step with a CRC recorded in a separate
 * data-check file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml;
using COM.Model;
using COM.XmlOperate.KeyValueCvt;
using HSUCF.Tools;
using HSUCF.WPF.Core;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;

namespace COM.XmlOperate
{
    /// <summary>
    /// Holds no settings itself; each method opens its own reader or document and puts its results
    /// into XmlGrobal or GlobalData.
    /// </summary>
    public class XMLOperate
    {
        /// <summary>
        /// Shared instance made once by the static constructor; the static GetMenuInfoByXml reaches
        /// the instance methods through it.
        /// </summary>
        static XMLOperate mInstance;
        public static XMLOperate Instance
        {
            get { return XMLOperate.mInstance; }
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the class is first used, so Instance
        /// is already set when any caller reads it.
        /// </summary>
        static XMLOperate()
        {
            mInstance = new XMLOperate();
        }

        /// <summary>
        /// Reads five child lists of /settings in Config\MarketSetting.xml. Four of them are keyed
        /// by element name, so two children with the same name make Dictionary.Add throw, and the
        /// method stops there. A missing section makes node.ChildNodes throw
        /// NullReferenceException. The first four results are published one by one as each loop
        /// finishes, so a failure in a later section leaves the earlier globals already replaced.
        /// </summary>
        public void ReadMarketSetting()
        {
            Dictionary<string, string> RightMenuCell = new Dictionary<string, string>();

            Dictionary<string, string> DelistRightCell = new Dictionary<string, string>();

            List<string> RightMenuHeader = new List<string>();
           
            Dictionary<string, string> marketMenus = new Dictionary<string, string>();

            Dictionary<string, string> marketFields = new Dictionary<string, string>();

            HSXmlReader hsXmlReader = new HSXmlReader();

            XmlDocument document = DESCryptoService.GetDocument("Config\\MarketSetting.xml");
            if (document != null)
            {
                hsXmlReader.Document = document;
                XmlNode node = hsXmlReader.GetXmlNode("/settings/MarketRightMenuItem", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    RightMenuCell.Add(item.Name, item.InnerText);
                }
                XmlGrobal.GB_RightMenuCell = RightMenuCell;

                node = hsXmlReader.GetXmlNode("/settings/DelistRightMenuItem", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    DelistRightCell.Add(item.Name, item.InnerText);
                }
                XmlGrobal.GB_DelistRightMenuCell = DelistRightCell;

                node = hsXmlReader.GetXmlNode("/settings/MarketQuotHeader", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    // Only the text is kept, in document order, so the header list keeps column
                    // order and may hold repeated values.
                    RightMenuHeader.Add(item.InnerText);
                }
                XmlGrobal.GB_RightMenuHeader = RightMenuHeader;

                node = hsXmlReader.GetXmlNode("/settings/MarketMenus", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    marketMenus.Add(item.Name, item.InnerText);
                }
                XmlGrobal.GB_MarketMenus = marketMenus;

                node = hsXmlReader.GetXmlNode("/settings/MarketQuotField", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    marketFields.Add(item.Name, item.InnerText);
                }

            }
            // Assigned outside the null check: when the document cannot be loaded, GB_MarQuotField
            // becomes an empty dictionary while the other four globals keep their earlier values.
            XmlGrobal.GB_MarQuotField = marketFields;
        }

        /// <summary>
        /// 读取板块配置
        /// </summary>
        public void ReadBlock()
        {
            // Works in two passes: the first turns every element under /settings/blocks into a
            // BlockInfo, and the second links them into a tree. Because linking waits until every
            // block exists, a child block may come before its parent in the file.
            HSXmlReader hsXmlReader = new HSXmlReader();
            // Loaded with HSXmlReader.Load, not DESCryptoService.GetDocument, and with no try, so
            // a missing file or a malformed entry reaches the caller.
            hsXmlReader.Load("Config\\BlockCfgs.xml");
            List<BlockInfo> blocks = new List<BlockInfo>();
            foreach (XmlNode item in hsXmlReader.GetXmlNode("/settings/blocks", 0).ChildNodes)
            {
                BlockInfo block = new BlockInfo();
                // Every block element must carry blockName, Grade, ParentCode, BlockCode and
                // MarketCode. A missing attribute throws NullReferenceException, and a Grade that
                // is not a number throws FormatException.
                block.Name = item.Attributes["blockName"].Value;
                block.Level = Convert.ToInt32(item.Attributes["Grade"].Value);
                block.Pcode = item.Attributes["ParentCode"].Value;
                block.Code = item.Attributes["BlockCode"].Value;
                block.Market = item.Attributes["MarketCode"].Value;
                if (item.ChildNodes!=null)
                {
                    List<BlockMber> bms = new List<BlockMber>();
                    // Every child of a block is read as a member and needs StockCode, MarketCode
                    // and TypeCode; a block with no children gets an empty member list.
                    foreach (XmlNode item1 in item.ChildNodes)
                    {
                        BlockMber bm = new BlockMber();
                        bm.code = item1.Attributes["StockCode"].Value;
                        bm.marketCode = item1.Attributes["MarketCode"].Value;
                        bm.typeCode = item1.Attributes["TypeCode"].Value;
                        bms.Add(bm);
                    }
                    block.MemChildren = bms;
                }
                blocks.Add(block);
            }
            foreach (BlockInfo item in blocks)
            {
                // Level 0 blocks become roots in GB_BlockDic, paired with their market code.
                // GB_BlockDic is not cleared here, so calling ReadBlock a second time adds the
                // roots again.
                if (item.Level == 0)//一级板块没有父级代码
                {
                    XmlGrobal.GB_BlockDic.Add(new Tuple<string, BlockInfo>(item.Market, item));
                }
                else
                {
                    // A lower-level block attaches to the first block whose Code equals its Pcode
                    // and whose Market equals its own. Example: a Grade 1 block with ParentCode B1
                    // and MarketCode M goes into the Children of block B1 in market M. Matching
                    // uses code and market only, not Grade, and a block with no such parent is
                    // attached nowhere.
                    foreach (BlockInfo p in blocks)
                    {
                        if (p.Code == item.Pcode && p.Market == item.Market)
                        {
                            p.Children.Add(item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 读取查询方案（方案名:查询条件）
        /// </summary>
        public void ReadQueryScheme()
        {
            // Maps scheme name to condition. Assigning through the indexer means a repeated name
            // keeps its last value instead of throwing, and a missing document yields an empty
            // dictionary.
            Dictionary<string, string> schemes = new Dictionary<string, string>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument(XmlPath.XMLPATH_SystemSetting);
            if (document != null)
            {
                hsXmlReader.Document = document;
                foreach (XmlNode item in hsXmlReader.GetXmlNodeList("/settings/QueryScheme/item"))
                {
                    schemes[item.Attributes["name"].Value] = item.Attributes["value"].Value;
                }
            }
            XmlGrobal.GB_QueryScheme = schemes;
        }

        /// <summary>
        /// Keeps the local stock-status data file in step with the server. The CRC last stored for
        /// XMLPATH_StockStatus is sent with the request. On an error reply the local file is
        /// deleted; on a reply carrying data the file is replaced and the reply CRC is stored; on
        /// an error-free reply with no data, both the file and the stored CRC stay as they were.
        /// </summary>
        public void SyncStockStatus()
        {
            string localLastModify = GetLocalLastModify(XmlPath.XMLPATH_StockStatus);
            // Created before the try so the checks below have an object to read if the request
            // throws; the branch taken then depends on the field values of this fresh MsgFile.
            MsgFile msgFile = new MsgFile();
            try
            {
                // Uses the first market of the first configured server; empty lists throw inside
                // the try and are only logged.
                string mic = XmlGrobal.H5_Server[0].Markets[0].Mic;
                // With no stored value, 0 is sent. Example: a stored "305419896" is sent as that
                // uint, while a value that is not numeric or is negative throws FormatException or
                // OverflowException, and the catch logs it.
                uint crc = string.IsNullOrEmpty(localLastModify) ? 0U : Convert.ToUInt32(localLastModify);
                msgFile = H5ServiceCaller.GetMsgFile(mic, 0U, XmlPath.XMLPATH_StockStatus, 5000U, crc, 5000, "W10081");
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            // A non-zero ErrorNo removes the local file but keeps the stored CRC.
            if (msgFile.ErrorNo != 0)
            {
                if (File.Exists(XmlPath.XMLPATH_Data_StockStatus))
                {
                    File.Delete(XmlPath.XMLPATH_Data_StockStatus);
                }
            }
            else if (msgFile.OriginalData != null && msgFile.OriginalData.Length != 0)
            {
                try
                {
                    // FileMode.OpenOrCreate does not truncate, so the old file is deleted first;
                    // otherwise a shorter download would leave trailing bytes from a longer
                    // earlier file.
                    if (File.Exists(XmlPath.XMLPATH_Data_StockStatus))
                    {
                        File.Delete(XmlPath.XMLPATH_Data_StockStatus);
                    }
                    using (FileStream fileStream = new FileStream(XmlPath.XMLPATH_Data_StockStatus, FileMode.OpenOrCreate))
                    {
                        fileStream.Write(msgFile.OriginalData, 0, msgFile.OriginalData.Length);
                    }
                    // Stored only after the write succeeds, so a failed write keeps the old CRC,
                    // and the next sync sends that CRC again; the boolean result is not checked.
                    CreateOrUpdateLocalLastModifyNode(XmlPath.XMLPATH_StockStatus, msgFile.CRC.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the Local_Last_Modify attribute of the first data-check entry whose Server_Path
        /// equals ServerPath. It returns an empty string when nothing matches, when the file is
        /// missing, or when an entry before the match lacks Server_Path; the last two cases are
        /// logged. The file is loaded as plain XML, not through DESCryptoService.
        /// </summary>
        private string GetLocalLastModify(string ServerPath)
        {
            string result = string.Empty;
            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                xmlDocument.Load(XmlPath.XMLPATH_DataCheck);
                foreach (XmlNode item in xmlDocument.SelectNodes(XmlPath.XMLNODEPATH_DataCheck))
                {
                    if (item.Attributes["Server_Path"].Value == ServerPath)
                    {
                        result = item.Attributes["Local_Last_Modify"].Value;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Sets Local_Last_Modify on the first entry that matches ServerPath, or appends a new
        /// DataFile element, then saves the file as plain XML. It returns false and changes nothing
        /// on disk when the file cannot be loaded, when a new entry is needed but the root is not
        /// named DataFiles, or when saving fails.
        /// </summary>
        private bool CreateOrUpdateLocalLastModifyNode(string ServerPath, string Local_Last_Modify)
        {
            bool result = false;
            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                xmlDocument.Load(XmlPath.XMLPATH_DataCheck);
                bool found = false;
                foreach (XmlNode item in xmlDocument.SelectNodes(XmlPath.XMLNODEPATH_DataCheck))
                {
                    if (item.Attributes["Server_Path"].Value == ServerPath)
                    {
                        found = true;
                        item.Attributes["Local_Last_Modify"].Value = Local_Last_Modify;
                        break;
                    }
                }
                if (!found)
                {
                    // Evaluated from the document, this path selects the root element only if the
                    // root is named DataFiles; otherwise it returns null and AppendChild throws.
                    XmlNode xmlNode = xmlDocument.SelectSingleNode("DataFiles");
                    XmlElement xmlElement = xmlDocument.CreateElement("DataFile");
                    xmlElement.SetAttribute("Server_Path", ServerPath);
                    xmlElement.SetAttribute("Local_Last_Modify", Local_Last_Modify);
                    xmlNode.AppendChild(xmlElement);
                }
                xmlDocument.Save(XmlPath.XMLPATH_DataCheck);
                result = true;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// base文件操作
        /// </summary>
        public void GetOptionExcelFileDic()
        {
            // Replaces any earlier dictionary with two fixed entries whose keys equal their
            // values, matching the attribute names GetOptionalPlate reads and SaveOptionalStock
            // writes.
            XmlGrobal.GB_OptionExcelFile = new Dictionary<string, string>();

            XmlGrobal.GB_OptionExcelFile.Add("ProdCode", "ProdCode");

            XmlGrobal.GB_OptionExcelFile.Add("HqTypeCode", "HqTypeCode");
        }

        /// <summary>
        /// 更新用户自选品种列表、提示框状态数据
        /// </summary>
        public void ReadSystemSetting()
        {
            // Both readers load the same settings file separately; the differing case of the
            // folder name resolves to the same file on the case-insensitive Windows file system.
            XmlGrobal.GB_OptionalPlate = GetOptionalPlate("config\\SystemSetting.xml", "/settings/CustomProducts");
            XmlGrobal.GB_MessageBoxDic = GetMSGBoxShowNode("Config\\SystemSetting.xml", "/settings/MessageBoxs");
        }

        /// <summary>
        /// Writes a default trade-panel file that holds TradePanelHeight and TradePanelHeightGP,
        /// both 0, under settings/KData/TradeUserConfig, the layout ReadTradePanelHeight and
        /// SaveTradePanelHeight expect. It returns false after logging if building or writing
        /// fails, and ReadTradePanelHeight ignores the result.
        /// </summary>
        public bool CreateTradePanelHeight()
        {
            bool b = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-8", "");
                doc.AppendChild(node);

                XmlNode nodes = doc.CreateElement("settings");
                XmlNode node1 = doc.CreateElement("KData");
                XmlNode node2 = doc.CreateElement("TradeUserConfig");
                XmlElement xe = doc.CreateElement("trade");
                xe.SetAttribute("name", "TradePanelHeight");
                xe.SetAttribute("value", "0");
                node2.AppendChild(xe);

                XmlElement xe2 = doc.CreateElement("trade");
                xe2.SetAttribute("name", "TradePanelHeightGP");
                xe2.SetAttribute("value", "0");
                node2.AppendChild(xe2);

                node1.AppendChild(node2);
                nodes.AppendChild(node1);
                doc.AppendChild(nodes);

                // The whole document, declaration included, goes through DESCryptoService.Encode,
                // matching the DESCryptoService.GetDocument call that reads the file back.
                string str = DESCryptoService.Encode(doc.InnerXml);

                File.WriteAllText(XmlPath.XMLPATH_TRANDE_PANLE, str);
                b = true;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return b;
        }

        /// <summary>
        /// On first run the default file is created and the method returns without reading it, so
        /// GlobalData.TradePanelHeight and TradePanelHeightGP keep their current values until the
        /// next call.
        /// </summary>
        public void ReadTradePanelHeight()
        {
            if (!File.Exists(XmlPath.XMLPATH_TRANDE_PANLE))
            {
                CreateTradePanelHeight();
                return;
            }
            Dictionary<string, string> LocTradePanelHeightXml = new Dictionary<string, string>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument(XmlPath.XMLPATH_TRANDE_PANLE);
            if (document != null)
            {
                hsXmlReader.Document = document;
                XmlNode node = hsXmlReader.GetXmlNode("/settings/KData/TradeUserConfig", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    // A repeated name throws from Dictionary.Add; entries other than the two
                    // heights are read but not used.
                    LocTradePanelHeightXml.Add(item.Attributes["name"].Value, item.Attributes["value"].Value);
                }

                if (LocTradePanelHeightXml.ContainsKey("TradePanelHeight"))
                {
                    GlobalData.TradePanelHeight = Convert.ToDouble(LocTradePanelHeightXml["TradePanelHeight"]);
                }
                if (LocTradePanelHeightXml.ContainsKey("TradePanelHeightGP"))
                {
                    GlobalData.TradePanelHeightGP = Convert.ToDouble(LocTradePanelHeightXml["TradePanelHeightGP"]);
                }
            }
        }

        /// <summary>
        /// Loads trade settings from the system settings file: general name/value options, shortcut
        /// keys, order combinations, trade keys, UI keys and button hot keys. The five XmlGrobal
        /// collections are assigned only after every section has been read, so an exception in a
        /// later section leaves all five unchanged. GlobalData.BtnHotKey is filled in place inside
        /// its own try.
        /// </summary>
        public void ReadSysTemParam()
        {
            //操作系统-
            Dictionary<string, string> sncp_system = new Dictionary<string, string>();
            //快捷键设置-
            List<ShortcutKeySet> shortcutKeySetList = new List<ShortcutKeySet>();
            //委托传入组合设置
            Dictionary<string, Dictionary<string, bool>> OrdRansactDic = new Dictionary<string, Dictionary<string, bool>>();
            //交易UI快捷键
            Dictionary<string, Dictionary<string, Key>> TradeKeyDic = new Dictionary<string, Dictionary<string, Key>>();
            //交易快捷起
            Dictionary<string, List<TradeKUiKeyModel>> UIKeyDict = new Dictionary<string, List<TradeKUiKeyModel>>();

            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument doc = DESCryptoService.GetDocument(XmlPath.XMLPATH_SystemSetting);
            if (doc != null)
            {
                hsXmlReader.Document = doc;

                // The grid helper reads from the same reader before any section here, and an
                // exception from it stops the whole method.
                XmlGrobal.HqDatagridHelper.ReadConfigXml(hsXmlReader);

                XmlNode node_sys = hsXmlReader.GetXmlNode("/settings/KData/TradeUserConfig", 0);
                foreach (XmlNode item in node_sys.ChildNodes)
                {
                    sncp_system.Add(item.Attributes["name"].Value, item.Attributes["value"].Value);
                }

                // Each child becomes a function-name and key-name pair, kept as text in file
                // order; SaveTemParam writes them back as shortcutKey elements.
                XmlNode node_key = hsXmlReader.GetXmlNode("/settings/ShortcutKey", 0);
                foreach (XmlNode item in node_key.ChildNodes)
                {
                    ShortcutKeySet shortcutKeySet = new ShortcutKeySet();
                    shortcutKeySet.FuncName = item.Attributes["name"].Value;
                    shortcutKeySet.ShortcutKeyName = item.Attributes["value"].Value;
                    shortcutKeySetList.Add(shortcutKeySet);
                }


                //交易快捷键修改读取需要KeyData的KeyCode和Content
                try
                {
                    XmlNode tradeKeyCfgNode = hsXmlReader.GetXmlNode(XmlPath.XMLNODEPATH_TradeKey, 0);
                    foreach (XmlNode item in tradeKeyCfgNode.ChildNodes)
                    {
                        // Only the child whose name attribute is HotKeyCfg feeds the button hot
                        // keys, and each of its entries also needs Key1, Key2 and DisplayName
                        // attributes.
                        if (item.Attributes["name"].Value == "HotKeyCfg")
                        {
                            foreach (XmlNode item1 in item.ChildNodes)
                            {
                                HotKeyModel hotKeyModel = new HotKeyModel();
                                hotKeyModel.Name = item1.Attributes["name"].Value;//key
                                hotKeyModel.DisplayName = item1.Attributes["DisplayName"].Value;
                                string key1 = item1.Attributes["Key1"].Value;
                                // An empty Key1 falls back to the value attribute. Enum.Parse is
                                // case-sensitive and throws on an unknown key name, which the
                                // catch below logs.
                                if (key1 == "")
                                {
                                    key1 = item1.Attributes["value"].Value;
                                }
                                hotKeyModel.HotKey = (Key)Enum.Parse(typeof(Key), key1);
                                string Key2 = item1.Attributes["Key2"].Value;
                                // Key2 is matched by substring, so several modifiers combine.
                                // Example: "Control, Shift", the form ModifierKeys.ToString gives
                                // when SaveTemParam writes it, yields Control | Shift, and
                                // "Ctrl+Alt" yields Control | Alt.
                                if (Key2.Contains("Ctrl") || Key2.Contains("Control"))
                                {
                                    hotKeyModel.ModiKeys = hotKeyModel.ModiKeys | ModifierKeys.Control;
                                }
                                if (Key2.Contains("Alt"))
                                {
                                    hotKeyModel.ModiKeys = hotKeyModel.ModiKeys | ModifierKeys.Alt;
                                }
                                if (Key2.Contains("Shift"))
                                {
                                    hotKeyModel.ModiKeys = hotKeyModel.ModiKeys | ModifierKeys.Shift;
                                }
                                // BtnHotKey is added to and never cleared here, so a second call
                                // throws on the first name already present. The catch logs it, the
                                // remaining hot keys are skipped, and the entries from the first
                                // call stay.
                                GlobalData.BtnHotKey.Add(hotKeyModel.Name, hotKeyModel);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, and reading goes on with the sections below.
                    UcfContext.LogError("读取交易快捷键失败：" + ex.Message);
                }

                XmlNodeList nodes = hsXmlReader.GetXmlNodeList("/settings/TradeKeyCfg/ord_ransact/item");
                foreach (XmlNode node in nodes)
                {
                    Dictionary<string, bool> keyValuePairs = new Dictionary<string, bool>();
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        bool temp = false;
                        // A value that is not a Boolean string is stored as false instead of
                        // failing.
                        bool.TryParse(subNode.Attributes["value"].Value, out temp);
                        keyValuePairs.Add(subNode.Attributes["name"].Value, temp);
                    }
                    OrdRansactDic.Add(node.Attributes["name"].Value, keyValuePairs);
                }

                XmlNodeList nodes1 = hsXmlReader.GetXmlNodeList("/settings/TradeKeyCfg/tradekey/item");
                foreach (XmlNode node in nodes1)
                {
                    Dictionary<string, Key> keyValuePairs = new Dictionary<string, Key>();
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // Unlike the order combinations, an unknown key name here throws, and
                        // nothing in this method catches it.
                        keyValuePairs.Add(subNode.Attributes["name"].Value, (Key)Enum.Parse(typeof(Key), (subNode.Attributes["value"].Value)));
                    }
                    TradeKeyDic.Add(node.Attributes["name"].Value, keyValuePairs);
                }

                //交易界面快捷键
                XmlNodeList node3 = hsXmlReader.GetXmlNodeList("/settings/TradeKeyCfg/TradeUIKeys/list");
                foreach (XmlNode node in node3)
                {
                    List<TradeKUiKeyModel> modelList = new List<TradeKUiKeyModel>();
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // Each entry needs name, value, a numeric id and a Key attribute;
                        // SaveTemParam writes the same four back.
                        modelList.Add(new TradeKUiKeyModel()
                        {
                            Name = subNode.Attributes["name"].Value,
                            Func = subNode.Attributes["value"].Value,
                            ID = Convert.ToInt32(subNode.Attributes["id"].Value),
                            FuncKey = (Key)Enum.Parse(typeof(Key), (subNode.Attributes["Key"].Value))
                        });
                    }
                    UIKeyDict.Add(node.Attributes["name"].Value, modelList);
                }


                XmlGrobal.OperateSystem = sncp_system;
                XmlGrobal.ShortcutKeySets = shortcutKeySetList;
                XmlGrobal.OrdRansact = OrdRansactDic;
                XmlGrobal.TradeKey = TradeKeyDic;
                XmlGrobal.TradeUI = UIKeyDict;
            }
        }

        /// <summary>
        /// Reads every section under the delist node into a list of HangConfig, keyed by the
        /// section's element name. Order is parsed as Int32, and Visible with Convert.ToBoolean,
        /// which accepts True or False in any case but not 1 or 0. A missing document returns
        /// before HangPlateList is touched, and a repeated section name throws.
        /// </summary>
        public void ReadDelistSettingXml()
        {
            Dictionary<string, List<HangConfig>> configsBySetion = new Dictionary<string, List<HangConfig>>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument(XmlPath.XMLPATH_DelistSetting);
            if (document == null)
            {
                return;
            }
            hsXmlReader.Document = document;

            XmlNode nodes = hsXmlReader.GetXmlNode(XmlPath.XMLNODEPATH_DelistSetting, 0);
            // Enumerating an XmlNode walks its child nodes, so every child of the delist node is
            // taken as a section.
            foreach (XmlNode section in nodes)
            {
                List<HangConfig> configList = new List<HangConfig>();
                var sectionName = section.Name;
                foreach (XmlNode item in section.ChildNodes)
                {
                    HangConfig hc = new HangConfig();
                    hc.Name = item.Attributes["name"].Value;
                    hc.Content = item.Attributes["value"].Value;
                    hc.Order = Convert.ToInt32(item.Attributes["Order"].Value);
                    hc.Visible = Convert.ToBoolean(item.Attributes["Visible"].Value);
                    configList.Add(hc);

                }
                configsBySetion.Add(sectionName, configList);
            }
            XmlGrobal.HangPlateList = configsBySetion;
        }

        /// <summary>
        /// Returns element name to inner text for the children of nodepath. The file is loaded with
        /// HSXmlReader.Load, and errors, including a repeated element name or a missing node, reach
        /// the caller.
        /// </summary>
        public Dictionary<string, string> ReadXmlNode(string path, string nodepath)
        {
            Dictionary<string, string> nodeValueOfXml = new Dictionary<string, string>();

            HSXmlReader hsXmlReader = new HSXmlReader();
            hsXmlReader.Load(path);

            foreach (XmlNode item in hsXmlReader.GetXmlNode(nodepath, 0).ChildNodes)
            {
                nodeValueOfXml.Add(item.Name, item.InnerText);
            }
            return nodeValueOfXml;
        }

        /// <summary>
        /// Replaces the children of the node that xpath selects with one element per dictionary
        /// entry, named by the key and holding the value as text, then saves the file as plain XML.
        /// When xpath matches nothing, the file is saved unchanged and true is still returned,
        /// because this method does not create the node. It returns false after logging when
        /// loading fails, an element name is invalid, or saving fails.
        /// </summary>
        public bool CreateOrUpdateXmlNodeByXPath(string xmlFileName, string xpath, Dictionary<string, string> nodes)
        {
            bool b = false;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlFileName);
                XmlNode node = doc.SelectSingleNode(xpath);
                //根据xpath指定的点，去掉该结点下所有子结点
                if (node != null)
                {
                    //去掉该结点下所有子结点
                    node.RemoveAll();
                    // XmlNode.RemoveAll above also drops the node's own attributes, not only its
                    // children.
                    foreach (var n in nodes)
                    {
                        XmlElement xe1 = doc.CreateElement(n.Key);//di 结点
                        xe1.InnerText = n.Value;//设置文本节点
                        node.AppendChild(xe1);
                    }
                }
                doc.Save(xmlFileName);

                b = true;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return b;
        }
        /// <summary>
        /// 读取用户自选配置
        /// </summary>
        /// <param name="path"></param>
        /// <param name="nodepath"></param>
        /// <returns></returns>
        public Dictionary<string, List<StockXMLIn>> GetOptionalPlate(string path, string nodepath)
        {
            // Builds list name to products from item elements, each holding Product children with
            // ProdCode and HqTypeCode. A missing document gives an empty dictionary.
            Dictionary<string, List<StockXMLIn>> optionalStocks = new Dictionary<string, List<StockXMLIn>>();


            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument(path);

            if (document != null)
            {
                hsXmlReader.Document = document;
                XmlNode xmlNode = hsXmlReader.GetXmlNode(nodepath, 0);

                foreach (XmlNode item in xmlNode.ChildNodes)
                {
                    string name = item.Attributes["name"].Value;
                    List<StockXMLIn> stocks = new List<StockXMLIn>();
                    foreach (XmlNode subNode in item.ChildNodes)
                    {
                        StockXMLIn st = new StockXMLIn();
                        st.ProdCode = subNode.Attributes["ProdCode"].Value;
                        st.HqTypeCode = subNode.Attributes["HqTypeCode"].Value;
                        stocks.Add(st);
                    }

                    // An empty name, or a name already seen, is skipped. Example: items named A,
                    // "" and A keep only the first A; the second A's products are read and then
                    // dropped.
                    if (!name.Equals(string.Empty) && !optionalStocks.ContainsKey(name))
                    {
                        optionalStocks.Add(name, stocks);
                    }
                }
            }

            return optionalStocks;
        }

        /// <summary>
        /// Maps each child element name under nodepath to its text. A repeated name throws, and a
        /// missing node throws NullReferenceException; this method catches neither.
        /// </summary>
        public Dictionary<string, string> GetMSGBoxShowNode(string path, string nodepath)
        {
            Dictionary<string, string> boxDictionary = new Dictionary<string, string>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument document = DESCryptoService.GetDocument(path);
            if (document != null)
            {
                hsXmlReader.Document = document;
                XmlNode xmlNode = hsXmlReader.GetXmlNode(nodepath, 0);
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    boxDictionary.Add(node.Name, node.InnerText);
                }
            }
            return boxDictionary;
        }
        /// <summary>
        /// 保存用户自选配置
        /// </summary>     
        /// <param name="optionalList"></param>
        public void SaveOptionalStock(Dictionary<string, ObservableCollection<Stock>> optionalList)
        {
            //读取XML内容
            XmlDocument doc = null;
            // Rebuilds the CustomProducts node from optionalList, one item element per list and
            // one Product per stock, the layout GetOptionalPlate reads back. A null document
            // returns without writing, and if the node is missing the file is rewritten unchanged.
            try
            {
                doc = DESCryptoService.GetDocument(XmlPath.XMLPATH_SystemSetting);
                if (doc == null) { return; }
                XmlNode node = doc.SelectSingleNode(XmlPath.XMLNODEPATH_CustomProducts_SystemSetting);

                //根据xpath指定的点，去掉该结点下所有子结点
                if (node != null)
                {
                    //去掉该结点下所有子结点
                    node.RemoveAll();
                    //遍历参数，在结点下创建新的子结点
                    foreach (var kv in optionalList)
                    {
                        XmlElement xe1 = doc.CreateElement("item");
                        xe1.SetAttribute("name", kv.Key);
                        foreach (Stock st in kv.Value)
                        {
                            XmlElement xmlElement = doc.CreateElement("Product");
                            xmlElement.SetAttribute("ProdCode", st.ProdCode);
                            xmlElement.SetAttribute("HqTypeCode", st.HqTypeCode);
                            xe1.AppendChild(xmlElement);
                        }

                        node.AppendChild(xe1);
                    }
                }
                string str = DESCryptoService.Encode(doc.InnerXml);
                // This path is rooted at the application base directory, while the read above and
                // the other savers use the relative path, which resolves against the current
                // working directory.
                File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + XmlPath.XMLPATH_SystemSetting, str);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Rewrites TradeUserConfig in the trade-panel file from GlobalData. Only heights above 0
        /// are written, so a height of 0 drops its entry, and the next ReadTradePanelHeight leaves
        /// that value as it is. A missing node throws NullReferenceException, which is logged, and
        /// nothing is written.
        /// </summary>
        public void SaveTradePanelHeight()
        {
            XmlDocument doc = DESCryptoService.GetDocument(XmlPath.XMLPATH_TRANDE_PANLE);
            if (doc == null) { return; }
            try
            {

                XmlNode node = doc.SelectSingleNode("/settings/KData/TradeUserConfig");

                //根据xpath指定的点，去掉该结点下所有子结点
                node.RemoveAll();

                if (GlobalData.TradePanelHeight > 0) // 0为不存储到线面版
                {
                    XmlElement xe4 = doc.CreateElement("trade");
                    xe4.SetAttribute("name", "TradePanelHeight");
                    xe4.SetAttribute("value", GlobalData.TradePanelHeight.ToString());
                    node.AppendChild(xe4);
                }

                if (GlobalData.TradePanelHeightGP > 0) // 0为不存储到线面版
                {
                    XmlElement xe4 = doc.CreateElement("trade");
                    xe4.SetAttribute("name", "TradePanelHeightGP");
                    xe4.SetAttribute("value", GlobalData.TradePanelHeightGP.ToString());
                    node.AppendChild(xe4);
                }

                string str = DESCryptoService.Encode(doc.InnerXml);

                File.WriteAllText(XmlPath.XMLPATH_TRANDE_PANLE, str);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveTemParam()
        {
            //读取XML内容
            XmlDocument doc = DESCryptoService.GetDocument(XmlPath.XMLPATH_SystemSetting);
            // Writes back the five collections ReadSysTemParam loaded, plus the button hot keys,
            // into the system settings file. Each target node is emptied and rebuilt, and the file
            // is written only if every step succeeds. Any exception, such as a missing node, is
            // logged and leaves the file as it was.
            if (doc == null) { return; }
            try
            {
                XmlNode node = doc.SelectSingleNode("/settings/KData/TradeUserConfig");

                node.RemoveAll();

                // TradeUserConfig entries are written as trade elements with name and value, the
                // shape ReadSysTemParam and GetNeverShowWelcome read.
                foreach (var kv in XmlGrobal.OperateSystem)
                {
                    XmlElement xe4 = doc.CreateElement("trade");
                    xe4.SetAttribute("name", kv.Key);
                    xe4.SetAttribute("value", kv.Value);
                    node.AppendChild(xe4);
                }



                node = doc.SelectSingleNode(XmlPath.XMLNODEPATH_ShortcutKey);
                //根据xpath指定的点，去掉该结点下所有子结点
                node.RemoveAll();
                // Shortcut keys are written as shortcutKey elements in list order.
                foreach (var shortcutKeySet in XmlGrobal.ShortcutKeySets)
                {
                    XmlElement xe5 = doc.CreateElement("shortcutKey");//设置键
                    //设置键的属性值
                    xe5.SetAttribute("name", shortcutKeySet.FuncName);
                    xe5.SetAttribute("value", shortcutKeySet.ShortcutKeyName);
                    node.AppendChild(xe5);
                }


                // Every node that matches the path receives the full set of order combinations.
                XmlNodeList nodes = doc.SelectNodes(XmlPath.XMLNODEPATH_RansactKey);

                foreach (XmlNode n in nodes)
                {
                    //根据xpath指定的点，去掉该结点下所有子结点
                    n.RemoveAll();
                    //遍历参数，在结点下创建新的子结点
                    foreach (string key in XmlGrobal.OrdRansact.Keys)
                    {
                        XmlElement xe1 = doc.CreateElement("item");//di 结点
                        xe1.SetAttribute("name", key);//设置di结点的属性
                        foreach (var ransInfo in XmlGrobal.OrdRansact[key])
                        {
                            XmlElement xe2 = doc.CreateElement("trade");//en 子结点
                            xe2.SetAttribute("name", ransInfo.Key);//en 子结点的属性
                            xe2.SetAttribute("value", ransInfo.Value.ToString());//en 子结点的属性
                            xe1.AppendChild(xe2);//添加结点到根节点
                        }
                        n.AppendChild(xe1);//添加结点到根节点
                    }
                }

                // TradeKey groups are written as item elements with shortcutKey children, and the
                // two checks below override some of their attributes.
                nodes = doc.SelectNodes(XmlPath.XMLNODEPATH_TradeKey);

                foreach (XmlNode n in nodes)
                {
                    //根据xpath指定的点，去掉该结点下所有子结点
                    n.RemoveAll();
                    //遍历参数，在结点下创建新的子结点
                    foreach (string key in XmlGrobal.TradeKey.Keys)
                    {
                        XmlElement xe1 = doc.CreateElement("item");//di 结点
                        xe1.SetAttribute("name", key);//设置di结点的属性
                        foreach (var ransInfo in XmlGrobal.TradeKey[key])
                        {
                            XmlElement xe2 = doc.CreateElement("shortcutKey");//en 子结点
                            xe2.SetAttribute("name", ransInfo.Key);//en 子结点的属性
                            // The value is the Key name from TradeKey, which ReadSysTemParam
                            // parses back with Enum.Parse.
                            xe2.SetAttribute("value", ransInfo.Value.ToString());//en 子结点的属性
                                                                                 //功能快捷键修改需要保存KeyCode和Content
                            if (ransInfo.Key == "KeyData")
                            {
                                // Any entry named KeyData, in any trade key group, takes its name,
                                // Key1, Key2 and DisplayName from BtnHotKey["HotKeyFormModel_6"].
                                // If that key is absent, the indexer throws KeyNotFoundException
                                // and the whole save is abandoned.
                                xe2.SetAttribute("name", GlobalData.BtnHotKey["HotKeyFormModel_6"].Name);
                                xe2.SetAttribute("Key1", GlobalData.BtnHotKey["HotKeyFormModel_6"].HotKey.ToString());
                                xe2.SetAttribute("Key2", GlobalData.BtnHotKey["HotKeyFormModel_6"].ModiKeys.ToString());
                                xe2.SetAttribute("DisplayName", GlobalData.BtnHotKey["HotKeyFormModel_6"].DisplayName);
                            }



                            // In the HotKeyCfg group, each entry is overwritten from the first
                            // BtnHotKey whose key contains the entry name, ignoring case. Example:
                            // an entry Model_1 matches HotKeyFormModel_1 but also
                            // HotKeyFormModel_12, and whichever the dictionary enumerates first
                            // wins. ReadSysTemParam reads Key1 before value, so these attributes
                            // decide which hot keys are loaded.
                            if (key == "HotKeyCfg")
                            {

                                foreach (KeyValuePair<string, HotKeyModel> val in GlobalData.BtnHotKey)
                                {
                                    if (val.Key.ToString().ToUpper().Contains(ransInfo.Key.ToUpper()))
                                    {
                                        xe2.SetAttribute("name", val.Value.Name);
                                        xe2.SetAttribute("Key1", val.Value.HotKey.ToString());
                                        xe2.SetAttribute("Key2", val.Value.ModiKeys.ToString());
                                        xe2.SetAttribute("DisplayName", val.Value.DisplayName);
                                        break;
                                    }
                                }
                            }

                            xe1.AppendChild(xe2);//添加结点到根节点
                        }
                        n.AppendChild(xe1);//添加结点到根节点
                    }
                }

                //交易界面快捷键保存
                nodes = doc.SelectNodes(XmlPath.XMLNODEPATH_TradeKeyUI);
                foreach (XmlNode n in nodes)
                {
                    //根据xpath指定的点，去掉该结点下所有子结点
                    n.RemoveAll();
                    //遍历参数，在结点下创建新的子结点
                    foreach (string key in XmlGrobal.TradeUI.Keys)
                    {
                        // UI keys are written as list elements holding item children with name,
                        // id, value and Key, mirroring what ReadSysTemParam reads.
                        XmlElement xl = doc.CreateElement("list");//di 结点
                        xl.SetAttribute("name", key);//设置di结点的属性
                        foreach (var ransInfo in XmlGrobal.TradeUI[key])
                        {
                            XmlElement xe2 = doc.CreateElement("item");//en 子结点
                            xe2.SetAttribute("name", ransInfo.Name);//en 子结点的属性
                            xe2.SetAttribute("id", ransInfo.ID.ToString());//en 子结点的属性
                            xe2.SetAttribute("value", ransInfo.Func);//en 子结点的属性
                            xe2.SetAttribute("Key", ransInfo.FuncKey.ToString());//en 子结点的属性
                            xl.AppendChild(xe2);//添加结点到根节点
                        }
                        n.AppendChild(xl);//添加结点到根节点
                    }
                }

                string str = DESCryptoService.Encode(doc.InnerXml);
                // Written to the relative path, unlike SaveOptionalStock.
                File.WriteAllText(XmlPath.XMLPATH_SystemSetting, str);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

        }


        /// <summary>
        /// Builds the top-level menus from /settings/menu in Config\MenusSetting.xml, and langNode
        /// is null on every call. A missing document returns an empty list.
        /// </summary>
        public List<MenuInfo> GetSystemMenus()
        {
            List<MenuInfo> menus = new List<MenuInfo>();

            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlNode langNode = null;
            XmlDocument doc = DESCryptoService.GetDocument("Config\\MenusSetting.xml");
            if (doc != null)
            {
                hsXmlReader.Document = doc;
                var nodes = hsXmlReader.GetXmlNodeList("/settings/menu");

                foreach (XmlNode node in nodes)
                {
                    MenuInfo menu = GetMenuFromXmlNode(node, langNode);
                    menus.Add(menu);
                }
            }

            return menus;
        }

        /// <summary>
        /// Loads the menu tree into GB_menuInfoList, then reads the same file again for the
        /// market-to-menu mapping. Menu must be an integer, and a missing document leaves both
        /// GB_menuInfoList and marketBelongList empty.
        /// </summary>
        public void GetMarketMenuList()
        {
            XmlGrobal.GB_menuInfoList = GetSystemMenus();

            List<MarketBelong> marketBelongs = new List<MarketBelong>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument doc = DESCryptoService.GetDocument("Config\\MenusSetting.xml");
            if (doc != null)
            {
                hsXmlReader.Document = doc;
                var nodes = hsXmlReader.GetXmlNodeList("/settings/MarketMenuOfUMServerForMessage/MarketMenu");
                foreach (XmlNode item in nodes)
                {
                    marketBelongs.Add(new MarketBelong()
                    {
                        Name = item.Attributes["name"].Value,
                        MenuID = Convert.ToInt32(item.Attributes["Menu"].Value),
                        MarketCode = item.Attributes["markets"].Value
                    });
                }
            }
            XmlGrobal.marketBelongList = marketBelongs;
        }

        /// <summary>
        /// Converts a menu element and all its descendants recursively. id, name and icon are
        /// required; IndexURL defaults to empty, IsVisible to Visible, and FuncType to Forward.
        /// Enum.Parse is case-sensitive, so Visible parses but visible throws. Every child node is
        /// treated as a menu, so a comment child, whose Attributes is null, throws
        /// NullReferenceException. Children stays unset on leaf menus.
        /// </summary>
        public MenuInfo GetMenuFromXmlNode(XmlNode node, XmlNode langNode)
        {
            MenuInfo menu = new MenuInfo
            {
                ID = Convert.ToInt32(node.Attributes["id"].Value),
                Name = node.Attributes["name"].Value,
                IconResourceKey = node.Attributes["icon"].Value,
            };

            XmlAttribute att = node.Attributes["IndexURL"];
            if (att == null)
            {
                menu.IndexURL = string.Empty;
            }
            else
            {
                menu.IndexURL = att.Value;
            }

            att = node.Attributes["IsVisible"];
            if (att == null)
            {
                menu.IsVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                menu.IsVisible = (System.Windows.Visibility)Enum.Parse(typeof(System.Windows.Visibility), att.Value);
            }

            att = node.Attributes["FuncType"];
            if (att == null)
            {
                menu.FuncType = FuncType.Forward;
            }
            else
            {
                menu.FuncType = (FuncType)Enum.Parse(typeof(FuncType), att.Value);
            }

            if (node.ChildNodes != null && node.ChildNodes.Count > 0)
            {
                List<MenuInfo> menuItems = new List<MenuInfo>();
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    menuItems.Add(GetMenuFromXmlNode(subNode, langNode));
                }
                menu.Children = menuItems;
            }

            return menu;
        }


        /// <summary>
        /// Works like GetMenuFromXmlNode but uses a string id and a parentIndex that every
        /// descendant inherits unchanged. Example: all submenus under the third top-level menu
        /// carry 2. A child whose id is LiveTransfer, with its subtree, is kept only when
        /// GlobalData.MiddleMan equals the literal checked below; the node passed in is not
        /// filtered.
        /// </summary>
        public MenuInfoStrID GetMenuFromXmlNodeForStrID(XmlNode node, XmlNode langNode, int parntIndex)
        {
            MenuInfoStrID menu = new MenuInfoStrID
            {
                ID = node.Attributes["id"].Value,
                Name = node.Attributes["name"].Value,
                IconResourceKey = node.Attributes["icon"].Value,
                parentIndex = parntIndex
            };

            if (node.ChildNodes != null && node.ChildNodes.Count > 0)
            {
                List<MenuInfoStrID> menuItems = new List<MenuInfoStrID>();
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    if (subNode.Attributes["id"].Value == "LiveTransfer")
                    {
                        if (GlobalData.MiddleMan == "gyjk")
                        {
                            menuItems.Add(GetMenuFromXmlNodeForStrID(subNode, langNode, parntIndex));
                        }
                    }
                    else
                    {
                        menuItems.Add(GetMenuFromXmlNodeForStrID(subNode, langNode, parntIndex));
                    }
                }
                menu.Children = menuItems;
            }

            return menu;
        }

        /// <summary>
        /// Loads xmlPath and converts each node matching menuPath through the shared instance,
        /// giving each one its position as parentIndex, counted from 0 in document order. A missing
        /// document returns an empty list.
        /// </summary>
        public static List<MenuInfoStrID> GetMenuInfoByXml(string xmlPath, string menuPath)
        {
            List<MenuInfoStrID> menus = new List<MenuInfoStrID>();
            HSXmlReader hsXmlReader = new HSXmlReader();
            XmlDocument doc = DESCryptoService.GetDocument(xmlPath);
            if (doc != null)
            {
                XmlNode langNode = null;
                hsXmlReader.Document = doc;
                System.Xml.XmlNodeList nodes = hsXmlReader.GetXmlNodeList(menuPath);
                int parentIndex = 0;
                foreach (XmlNode node in nodes)
                {
                    MenuInfoStrID menu = Instance.GetMenuFromXmlNodeForStrID(node, langNode, parentIndex);
                    menus.Add(menu);
                    parentIndex++;
                }
            }

            return menus;
        }

        /// <summary>
        /// H5 品种代码对应的Mic
        /// </summary>
        public void LoadDic2No()
        {
            // Each child maps its market attribute to an integer value. A repeated market, a
            // missing attribute or a value that is not numeric is logged, and the entries added
            // before it are still published in H5_Mic.
            Dictionary<string, int> dic_2No = new Dictionary<string, int>();
            try
            {
                HSXmlReader hsXmlReader = new HSXmlReader();
                hsXmlReader.Load("Config\\HQColConfig.xml");

                XmlNode node = hsXmlReader.GetXmlNode("/settings/H5클AppID", 0);
                foreach (XmlNode item in node.ChildNodes)
                {
                    dic_2No.Add(item.Attributes["market"].Value, Convert.ToInt32(item.Attributes["value"].Value));
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            XmlGrobal.H5_Mic = dic_2No;
        }

        //不提示
        public void GetNeverShowWelcome()
        {
            // Stays false when the document, the node or the NeverShowWelcome entry is missing.
            bool isShowPnl = false;
            try
            {
                HSXmlReader hsXmlReader = new HSXmlReader();
                XmlDocument document = DESCryptoService.GetDocument(XmlPath.XMLPATH_SystemSetting);
                if (document != null)
                {
                    hsXmlReader.Document = document;
                    XmlNode node = hsXmlReader.GetXmlNode("/settings/KData/TradeUserConfig", 0);
                    foreach (XmlNode item in node.ChildNodes)
                    {
                        if (item.Attributes["name"].Value == "NeverShowWelcome")
                        {
                            // The stored flag is negated, so XmlGrobal.NeverShowWelcome ends up
                            // holding the opposite of what String2Bool yields for the stored
                            // value; the loop stops at the first matching entry.
                            isShowPnl = !String2Value.String2Bool(item.Attributes["value"].Value);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            XmlGrobal.NeverShowWelcome = isShowPnl;
        }

        /// <summary>
        /// 获取默认显示板块名称
        /// </summary>
        public void GetInfoType()
        {
            // A missing document returns before the assignment and keeps the previous InfoType,
            // while an exception still assigns the empty string.
            string infoType = string.Empty;
            try
            {
                HSXmlReader hsXmlReader = new HSXmlReader();
                XmlDocument document = DESCryptoService.GetDocument("config\\URLParam.xml");
                if (document == null) { return; }
                hsXmlReader.Document = document;
                infoType = hsXmlReader.GetXmlNode("click", 0).InnerText;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            XmlGrobal.InfoType = infoType;
        }

        /// <summary>
        /// 读取股票不允许交易的品种
        /// </summary>
        public void GetStatusStockList()
        {
            // Reads the ProdCode-to-Val stock map and three flags from URLParam.xml. A missing
            // document returns without touching StatusStockList or the flags.
            Dictionary<string, string> dicStockStatus = new Dictionary<string, string>();
            try
            {
                HSXmlReader hsXmlReader = new HSXmlReader();
                XmlDocument document = DESCryptoService.GetDocument("config\\URLParam.xml");
                if (document == null) { return; }
                hsXmlReader.Document = document;

                XmlNode nodes = hsXmlReader.GetXmlNode("settings/UpDownLimitStocks", 0);
                foreach (XmlNode node in nodes.ChildNodes)
                {
                    // A repeated ProdCode throws, and the map built so far is still assigned after
                    // the catch.
                    dicStockStatus.Add(node.Attributes["ProdCode"].Value, node.Attributes["Val"].Value);//一字涨跌停
                }
                // Any text other than 0, including an empty string, counts as true. The flags are
                // set in order, so a missing node stops the later ones and leaves them at their
                // previous values.
                GlobalData.IsTradeGetOnePrice = (hsXmlReader.GetXmlNode("settings/IsTradeGetOnePrice", 0).InnerText == "0" ? false : true);//是否当前价委托
                GlobalData.CanNoName = (hsXmlReader.GetXmlNode("settings/CanNoName", 0).InnerText == "0" ? false : true);//是否不记名委托
                GlobalData.ShowZiXun = (hsXmlReader.GetXmlNode("settings/ShowZiXun", 0).InnerText == "0" ? false : true);//是否显示资讯
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            XmlGrobal.StatusStockList = dicStockStatus;
        }
    }
}
