/*
 * Loads menu trees and per-user pre-order lists from encrypted XML files through DESCryptoService,
 * and keeps them in static fields shared by every caller. GetMenus and GetHangMenus read their
 * file only on the first call and cache the resulting list, and GetMenus also clears
 * GlobalData.HasFinance when the finance menu id is absent or collapsed. IndexOfParent and
 * FindInChildens search those trees by ID. LoadPreXml rebuilds the usage-keyed dictionary of
 * HangPreBuyModel lists from the current user's node, GetPreLst hands out or creates one list, and
 * SavePreXml writes the whole dictionary back under that user's node and re-encodes the file.
 */
using COM.Model;
using COM.Model.TradeModel;
using HSUCF.Tools;
using HSUCF.WPF.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;

namespace COM.XmlOperate
{
    public class SpotSaleXmlHelper
    {
        /// <summary>
        /// Stays null until the first GetMenus call; nothing here resets it, so later changes to
        /// the menu file are not picked up while the process runs.
        /// </summary>
        private static List<MenuInfo> allMenus = null;
        /// <summary>
        /// Filled by the first GetHangMenus call and reused afterwards, the same way as allMenus.
        /// </summary>
        private static List<MenuInfo> hangMenu = null;
        /// <summary>
        /// Maps a usage string to its list of pre-order rows for the current user; LoadPreXml
        /// replaces its contents and SavePreXml serializes every entry.
        /// </summary>
        private static Dictionary<string, ObservableCollection<HangPreBuyModel>> preBuy = new Dictionary<string, ObservableCollection<HangPreBuyModel>>();
        /// <summary>
        /// 获取指定id的父索引和索引对应的对象
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="id"></param>
        /// <param name="mi"></param>
        /// <returns></returns>
        public static int IndexOfParent(List<MenuInfo> dic, int id, out MenuInfo mi)
        {
            // Counts top-level entries only, so the returned value is a position in dic even when
            // the match sits deep in a subtree.
            int index = 0;
            foreach (MenuInfo i in dic)
            {
                if (i.ID == id)
                {
                    mi = i;
                    return index;
                }
                // A hit anywhere under i still returns i's own index; for dic = [A(ID 1), B(ID 2,
                // child C(ID 5))] and id 5, this gives 1 with mi = C.
                if (FindInChildens(i.Children, id, out mi))
                {
                    return index;
                }
                index++;
            }
            // Not found anywhere: the caller gets -1 and a null mi.
            mi = null;
            return -1;
        }

        /// <summary>
        /// Depth-first search that tests each node before its children, so the first matching node
        /// in document order wins and is returned through mi.
        /// </summary>
        private static bool FindInChildens(List<MenuInfo> childrens, int id, out MenuInfo mi)
        {
            foreach (MenuInfo i in childrens)
            {
                if (i.ID == id)
                {
                    mi = i;
                    return true;
                }
                // Leaves with a null Children list are simply skipped rather than recursed into.
                if (i.Children != null)
                {
                    if (FindInChildens(i.Children, id, out mi))
                    {
                        return true;
                    }
                }
            }
            mi = null;
            return false;
        }

        public static List<MenuInfo> GetMenus()
        {
            if (allMenus == null)
            {
                // If the file cannot be read, an empty list is cached here, which is non-null, so
                // the load is not retried on later calls.
                allMenus = GetMenu(SpotSaleElementConstants.SpotSaleFilePath, SpotSaleElementConstants.SelectMenuElement);
                MenuInfo mi;
                // The finance flag is only ever cleared, and only during this first load: it goes
                // false when the ID is missing, mi is null, or the matched node is collapsed.
                if (SpotSaleXmlHelper.IndexOfParent(allMenus, TradeDataContext.IDFinance, out mi) < 0 || mi == null || mi.IsVisible == System.Windows.Visibility.Collapsed)
                {
                    GlobalData.HasFinance = false;
                }
            }
            return allMenus;
        }

        private static List<MenuInfo> GetMenu(string xmlName, string xpath)
        {
            List<MenuInfo> dic = new List<MenuInfo>();
            HSXmlReader _reader;
            XmlNode _mainXmlNode = null;

            _reader = new HSXmlReader();

            // A null document leaves dic empty, so callers receive an empty list rather than null.
            XmlDocument document = DESCryptoService.GetDocument(xmlName);

            if (document != null)
            {
                _reader.Document = document;
                foreach (XmlNode xmlNode in _reader.GetXmlNodeList(xpath))
                {

                    // Every node matched by xpath becomes one top-level MenuInfo, with null passed
                    // as the main node.
                    MenuInfo MI = XMLOperate.Instance.GetMenuFromXmlNode(xmlNode, _mainXmlNode);
                    dic.Add(MI);
                }
            }

            return dic;
        }

        public static List<MenuInfo> GetHangMenus()
        {
            if (hangMenu == null)
            {
                // Reads a different file and xpath from GetMenus but uses the same GetMenu
                // conversion.
                hangMenu = GetMenu(SpotSaleElementConstants.SpotSaleXsbdFilePath, SpotSaleElementConstants.SelectHangMenuElement);
            }
            return hangMenu;
        }

        public static ObservableCollection<HangPreBuyModel> GetPreLst(string usage)
        {
            // Linear scan by key, which returns the list object stored in the dictionary so that
            // edits to it are seen by SavePreXml.
            foreach (var item in preBuy)
            {
                if (item.Key == usage)
                {
                    return item.Value;
                }
            }
            // An unknown usage gets a new empty list that is registered at once, so later calls
            // return this same instance and anything added to it is saved.
            ObservableCollection<HangPreBuyModel> instance = new ObservableCollection<HangPreBuyModel>();
            preBuy.Add(usage, instance);
            return instance;
        }

        public static void LoadPreXml()
        {
            // Cleared before reading, so a missing file or a thrown exception leaves the
            // dictionary empty or only partly filled; lists handed out earlier by GetPreLst are no
            // longer in it.
            preBuy.Clear();
            HSXmlReader _reader = new HSXmlReader();
            try
            {
                XmlDocument document = DESCryptoService.GetDocument(SpotSaleElementConstants.SpotSalePreFilePath);
                if (document == null)
                {
                    return;
                }
                _reader.Document = document;
                XmlNodeList users = _reader.GetXmlNodeList(SpotSaleElementConstants.SelectPreUserElement);
                foreach (XmlNode user in users)
                {
                    // Only the first user node whose id attribute equals GlobalData.UserId is
                    // read; the break below stops the scan there.
                    if (user.Attributes[SpotSaleElementConstants.UserIdAttribute].Value == GlobalData.UserId)
                    {
                        foreach (XmlNode userKindSale in user.ChildNodes)
                        {
                            // Each child of the user node is one usage group; a repeated usage
                            // value makes preBuy.Add throw, and the catch then keeps only the
                            // groups already loaded.
                            string usage = userKindSale.Attributes[SpotSaleElementConstants.Usage].Value;

                            ObservableCollection<HangPreBuyModel> lst = new ObservableCollection<HangPreBuyModel>();
                            foreach (XmlNode stock in userKindSale.ChildNodes)
                            {
                                HangPreBuyModel item = new HangPreBuyModel();
                                // These conversions parse the strings that SavePreXml writes with
                                // ToString, so both sides must run under the same culture for
                                // prices to read back.
                                item.IsNoName = Convert.ToBoolean(stock.Attributes[SpotSaleElementConstants.IsNoNameAttribute].Value);
                                item.StockCode = stock.Attributes[SpotSaleElementConstants.Code].Value;
                                item.StockName = stock.Attributes[SpotSaleElementConstants.Name].Value;
                                item.TradeAccount = stock.Attributes[SpotSaleElementConstants.TradeAccount].Value;
                                item.OrderAmount = Convert.ToInt32(stock.Attributes[SpotSaleElementConstants.OrderCount].Value);
                                item.OrderPrice = Convert.ToDecimal(stock.Attributes[SpotSaleElementConstants.OrderPrice].Value);
                                item.JqNoInfo = stock.Attributes[SpotSaleElementConstants.JqNoInfo].Value;
                                item.JqNumInfo = stock.Attributes[SpotSaleElementConstants.JqNumInfo].Value;
                                item.MarkOrTransfer = stock.Attributes[SpotSaleElementConstants.MarkOrTransfer].Value;
                                lst.Add(item);
                            }
                            preBuy.Add(usage, lst);
                        }
                        break;//如果存在用户可跳出
                    }
                }
            }
            catch (Exception ex)
            {
                // Any malformed attribute or conversion error is only logged, and the method
                // returns normally.
                UcfContext.LogError(ex.ToString());
            }
        }

        public static void SavePreXml()
        {
            // Without a user id there is no node to write under, so nothing is saved.
            if (string.IsNullOrEmpty(GlobalData.UserId))
            {
                return;
            }

            // The file is read again rather than built from scratch, so the nodes of other users
            // in it are kept when it is written back.
            XmlDocument document = DESCryptoService.GetDocument(SpotSaleElementConstants.SpotSalePreFilePath);

            if (document == null)
            {
                return;
            }
            try
            {
                // Three cases follow: the users container holds this user, it exists without this
                // user, or there is no container yet.
                XmlNode items = document.SelectSingleNode(SpotSaleElementConstants.SelectPreUsersElement);
                if (items != null)
                {
                    foreach (XmlNode child in items.ChildNodes)//获取用户
                    {
                        if (child.Attributes[SpotSaleElementConstants.UserIdAttribute].Value == GlobalData.UserId)
                        {
                            //去除原有节点
                            for (int j = 0; j < child.ChildNodes.Count; j++)
                            {
                                // Decrementing j after each removal keeps the index at 0, so every
                                // time the loop removes the first remaining child until the user
                                // node is empty.
                                child.ChildNodes[j].ParentNode.RemoveChild(child.ChildNodes[j--]);
                            }
                            while (child.ChildNodes.Count > 0)
                            {
                                child.ParentNode.RemoveChild(child.ChildNodes[0]);
                            }
                            // Rebuilds the user's content from the in-memory dictionary, one usage
                            // element per key with one stock element per row.
                            foreach (var item in preBuy)//添加新节点
                            {
                                XmlElement userKindNode = document.CreateElement(SpotSaleElementConstants.PreUsageElement);
                                userKindNode.SetAttribute(SpotSaleElementConstants.Usage, item.Key);

                                foreach (HangPreBuyModel stock in item.Value)
                                {
                                    XmlElement stockNode = document.CreateElement(SpotSaleElementConstants.PreStockElement);
                                    stockNode.SetAttribute(SpotSaleElementConstants.Code, stock.StockCode);
                                    stockNode.SetAttribute(SpotSaleElementConstants.Name, stock.StockName);
                                    stockNode.SetAttribute(SpotSaleElementConstants.IsNoNameAttribute, stock.IsNoName.ToString());
                                    stockNode.SetAttribute(SpotSaleElementConstants.TradeAccount, stock.TradeAccount);
                                    stockNode.SetAttribute(SpotSaleElementConstants.OrderPrice, stock.OrderPrice.ToString());
                                    stockNode.SetAttribute(SpotSaleElementConstants.OrderCount, stock.OrderAmount.ToString());
                                    // Null strings are written as empty attributes so that
                                    // LoadPreXml, which reads every attribute without a check,
                                    // finds them present.
                                    stockNode.SetAttribute(SpotSaleElementConstants.JqNoInfo, stock.JqNoInfo == null ? string.Empty : stock.JqNoInfo);
                                    stockNode.SetAttribute(SpotSaleElementConstants.JqNumInfo, stock.JqNumInfo == null ? string.Empty : stock.JqNumInfo);
                                    stockNode.SetAttribute(SpotSaleElementConstants.MarkOrTransfer, stock.MarkOrTransfer);
                                    userKindNode.AppendChild(stockNode);
                                }
                                child.AppendChild(userKindNode);
                            }
                            {
                                string data = DESCryptoService.Encode(document.InnerXml);
                                // The encoded text is written to the path under the application
                                // base directory.
                                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + SpotSaleElementConstants.SpotSalePreFilePath, data, Encoding.UTF8);
                            }
                            // Returning here keeps the fallback below from also appending a second
                            // node for the same user.
                            return;
                        }
                    }
                    //未存在用户节点，则添加
                    {
                        // No node matched the current user id, so a new user element is built with
                        // the same layout and appended to the existing container.
                        XmlElement child = document.CreateElement(SpotSaleElementConstants.PreUserElement);
                        child.SetAttribute(SpotSaleElementConstants.UserIdAttribute, GlobalData.UserId);
                        foreach (var item in preBuy)//添加新节点
                        {
                            XmlElement userKindNode = document.CreateElement(SpotSaleElementConstants.PreUsageElement);
                            userKindNode.SetAttribute(SpotSaleElementConstants.Usage, item.Key);

                            foreach (HangPreBuyModel stock in item.Value)
                            {
                                XmlElement stockNode = document.CreateElement(SpotSaleElementConstants.PreStockElement);
                                stockNode.SetAttribute(SpotSaleElementConstants.Code, stock.StockCode);
                                stockNode.SetAttribute(SpotSaleElementConstants.Name, stock.StockName);
                                stockNode.SetAttribute(SpotSaleElementConstants.IsNoNameAttribute, stock.IsNoName.ToString());
                                stockNode.SetAttribute(SpotSaleElementConstants.TradeAccount, stock.TradeAccount);
                                stockNode.SetAttribute(SpotSaleElementConstants.OrderPrice, stock.OrderPrice.ToString());
                                stockNode.SetAttribute(SpotSaleElementConstants.OrderCount, stock.OrderAmount.ToString());
                                stockNode.SetAttribute(SpotSaleElementConstants.JqNoInfo, stock.JqNoInfo == null ? string.Empty : stock.JqNoInfo);
                                stockNode.SetAttribute(SpotSaleElementConstants.JqNumInfo, stock.JqNumInfo == null ? string.Empty : stock.JqNumInfo);
                                stockNode.SetAttribute(SpotSaleElementConstants.MarkOrTransfer, stock.MarkOrTransfer);
                                userKindNode.AppendChild(stockNode);
                            }
                            child.AppendChild(userKindNode);
                        }
                        items.AppendChild(child);
                        {
                            string data = DESCryptoService.Encode(document.InnerXml);
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + SpotSaleElementConstants.SpotSalePreFilePath, data, Encoding.UTF8);
                        }
                    }
                }
                else//无数据创建数据
                {
                    // The container element is created under the document's root and receives a
                    // single node for the current user.
                    XmlNode PreRoot = document.SelectSingleNode(SpotSaleElementConstants.RootName);
                    XmlElement users = document.CreateElement(SpotSaleElementConstants.PreUsersElement);
                    XmlElement child = document.CreateElement(SpotSaleElementConstants.PreUserElement);
                    child.SetAttribute(SpotSaleElementConstants.UserIdAttribute, GlobalData.UserId);
                    foreach (var item in preBuy)//添加新节点
                    {
                        XmlElement userKindNode = document.CreateElement(SpotSaleElementConstants.PreUsageElement);
                        userKindNode.SetAttribute(SpotSaleElementConstants.Usage, item.Key);

                        foreach (HangPreBuyModel stock in item.Value)
                        {
                            XmlElement stockNode = document.CreateElement(SpotSaleElementConstants.PreStockElement);
                            stockNode.SetAttribute(SpotSaleElementConstants.Code, stock.StockCode);
                            stockNode.SetAttribute(SpotSaleElementConstants.Name, stock.StockName);
                            stockNode.SetAttribute(SpotSaleElementConstants.IsNoNameAttribute, stock.IsNoName.ToString());
                            stockNode.SetAttribute(SpotSaleElementConstants.TradeAccount, stock.TradeAccount);
                            stockNode.SetAttribute(SpotSaleElementConstants.OrderPrice, stock.OrderPrice.ToString());
                            stockNode.SetAttribute(SpotSaleElementConstants.OrderCount, stock.OrderAmount.ToString());
                            stockNode.SetAttribute(SpotSaleElementConstants.JqNoInfo, stock.JqNoInfo == null ? string.Empty : stock.JqNoInfo);
                            stockNode.SetAttribute(SpotSaleElementConstants.JqNumInfo, stock.JqNumInfo == null ? string.Empty : stock.JqNumInfo);
                            stockNode.SetAttribute(SpotSaleElementConstants.MarkOrTransfer, stock.MarkOrTransfer);
                            userKindNode.AppendChild(stockNode);
                        }
                        child.AppendChild(userKindNode);
                    }
                    users.AppendChild(child);
                    PreRoot.AppendChild(users);

                    // Same encode-and-write step as in the other two cases; an exception before it
                    // means the file is not touched.
                    string data = DESCryptoService.Encode(document.InnerXml);
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + SpotSaleElementConstants.SpotSalePreFilePath, data, Encoding.UTF8);

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell whether the save
                // happened.
                UcfContext.LogError(ex.ToString());
            }
        }
    }
}
