/*
 * Loads a list of numbered functions, each with its ordered parameter values, from an XML file
 * into static memory, then returns those values by function id. ReadT2Para must run first. It
 * fills a shared tree keyed by each func element's value attribute. It also copies that id into
 * the static field whose name matches the element's name attribute. GetT2Para later reads the
 * tree, and GetT2FunctionID cuts a large id down to its last six digits. All state is static, so
 * one load serves the whole process.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using HSUCF.Tools;

namespace COM.XmlOperate
{
    public class T2FuncPara
    {
        /// <summary>
        /// Each of these fields holds the id read from the func element whose name attribute equals
        /// the field name. It stays 0 until ReadT2Para runs, and also if the file has no such
        /// element.
        /// </summary>
        public static int QueryHangList;
        public static int HangTrade;
        public static int QueryWhreceiptToStockAmount;
        public static int QueryInfo;
        public static int FinanceMatchCancel;
        public static int QueryFinance;
        public static int SaveFinanceOrder;
        public static int FinanceMatch;
        public static int FinanceEvaluate;
        public static int SubmitApply;
        public static int QueryCanApply;
        public static int QueryGoodInfo;
        public static int GetMaxEntrust;
        public static int SubmitApplyCancel;
        public static int SubmitCancel;
        public static int SubmitIntime;
        public static int SubmitEntrustFs;
        public static int SubmitEntrust;
        public static int FunCancelWithhold;
        public static int FunCancelOffset;
        public static int SubmitDeliver;
        public static int QueryLuck;
        public static int QueryMatch;
        public static int SubmitRation;
        public static int QueryHistoryDeal;
        public static int QueryHistoryOrder;
        public static int QueryFundsDetail;
        public static int HangQueryTodayDeal;
        public static int QueryTodayDeal;
        public static int QueryTodayOrder;
        public static int QueryConfirmAddition;
        public static int QueryDelivery;
        public static int QueryCancelApply;
        public static int QueryCancelOrder;
        public static int QueryAsset;
        public static int QueryHold;
        public static int QueryReceipt;

        public static int GetBizRole;

        public static int GetMarketInfo;
        public static int GetNoticeInfoByCode;
        public static int GetNoticeInfoList;
        public static int GetMailInfoList;
        public static int GetMailInfoById;
        public static int Login;
        public static int Exit;
        public static int HeartBeat;
        //收益互转 划入划出
        public static int SubmitTransfer;
        public static int QueryTransfer;

        /// <summary>
        /// 函数ID对应的参数
        /// </summary>
        private static LeftLeaningRedBlackTree<int, List<T2ParaModel>> t2InputParas;
        /// <summary>
        /// Used to turn an id that may carry extra leading digits into the id form kept in the
        /// file. It is pure arithmetic and does not consult the loaded tree.
        /// </summary>
        public static int GetT2FunctionID(int id)
        {
            int tempId = id;
            // Ids of seven or more digits keep only their lower six. For example, 1331001 %
            // 1000000 gives 331001, while 999999 and any negative id are returned unchanged.
            if (id > 999999)
            {
                tempId = id % 1000000;
            }
            return tempId;
        }
        /// <summary>
        /// 从内存获取T2的参数传入入口
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<String> GetT2Para(int id)
        {
            // A new list is built on every call, so callers can change it without affecting the
            // stored parameter models.
            List<String> paras = new List<string>();
            // Before ReadT2Para has run, the tree is null and an empty list is returned.
            if (t2InputParas == null)
            {
                return paras;
            }
            // Any exception during the lookup or the loop is swallowed. The caller then gets the
            // values gathered so far instead of an error.
            try
            {
                List<T2ParaModel> T2Para = t2InputParas.GetValueForKey(id);
                // Values come back in the same order as the para elements appeared under their
                // func element.
                foreach (T2ParaModel tm in T2Para)
                {
                    paras.Add(tm.Value);
                }
            }
            catch
            {
            }
            return paras;
        }
        /// <summary>
        /// 初始化T2的参数传入到内存
        /// </summary>
        /// <param name="xmlPath"></param>
        public static void ReadT2Para(string xmlPath)
        {
            // This check makes loading happen once per process. Later calls return here, so only
            // the first path given is ever read.
            if (T2FuncPara.t2InputParas != null)
            {
                return;
            }
            // The tree is assigned before the file is read, with keys ordered by plain integer
            // comparison. If the document cannot be loaded, the tree stays empty but non-null, and
            // the guard above prevents a retry.
            t2InputParas = new LeftLeaningRedBlackTree<int, List<T2ParaModel>>((a, b) => { return a.CompareTo(b); });
            // The path is taken relative to the current working directory. A value such as
            // "cfg\\t2.xml" becomes the working directory plus "\\cfg\\t2.xml", so the result
            // depends on where the process was started.
            XmlDocument doc = DESCryptoService.GetDocument(Directory.GetCurrentDirectory() + "\\" + xmlPath);
            if (doc == null)
            {
                return;
            }
            // GetElementsByTagName searches all descendants of the root, so func elements nested
            // at any depth are included.
            XmlNodeList funcNode = doc.DocumentElement.GetElementsByTagName("func");
            foreach (XmlNode xmln in funcNode)
            {
                // A func element missing its name or value attribute throws here. Nothing in this
                // method catches it, so entries already added stay loaded and the rest are
                // skipped.
                string funName = xmln.Attributes["name"].Value;
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for numbers outside the int range.
                int funcKey = Convert.ToInt32(xmln.Attributes["value"].Value);
                List<T2ParaModel> childNodes = new List<T2ParaModel>();
                XmlElement xmln1 = (XmlElement)xmln;
                // This searches only within the current func element, and document order is kept
                // in the resulting list.
                XmlNodeList childNodeList = xmln1.GetElementsByTagName("para");
                foreach (XmlNode cxmln in childNodeList)
                {
                    T2ParaModel para = new T2ParaModel();
                    para.Name = cxmln.Attributes["name"].Value;
                    para.Value = cxmln.Attributes["value"].Value;
                    childNodes.Add(para);
                }
                // The parameters are stored before the name is matched, so a func whose name has
                // no case below can still be read by its numeric id.
                t2InputParas.Add(funcKey, childNodes);
                //根据节点名  加载对应的id
                switch (funName)
                {
                    case "Login":
                        Login = funcKey;
                        break;
                    case "Exit":
                        Exit = funcKey;
                        break;
                    case "HeartBeat":
                        HeartBeat = funcKey;
                        break;
                    case "GetNoticeInfoList":
                        GetNoticeInfoList = funcKey;
                        break;
                    case "GetNoticeInfoByCode":
                        GetNoticeInfoByCode = funcKey;
                        break;
                    case "GetMailInfoList":
                        GetMailInfoList = funcKey;
                        break;
                    case "GetMailInfoById":
                        GetMailInfoById = funcKey;
                        break;
                    case "GetMarketInfo":
                        GetMarketInfo = funcKey;
                        break;
                    case "GetBizRole":
                        GetBizRole = funcKey;
                        break;
                    case "QueryReceipt":
                        QueryReceipt = funcKey;
                        break;
                    case "QueryHold":
                        QueryHold = funcKey;
                        break;
                    case "QueryAsset":
                        QueryAsset = funcKey;
                        break;
                    case "QueryCancelOrder":
                        QueryCancelOrder = funcKey;
                        break;
                    case "QueryCancelApply":
                        QueryCancelApply = funcKey;
                        break;
                    case "QueryDelivery":
                        QueryDelivery = funcKey;
                        break;
                    case "QueryConfirmAddition":
                        QueryConfirmAddition = funcKey;
                        break;
                    case "QueryTodayOrder":
                        QueryTodayOrder = funcKey;
                        break;
                    case "QueryTodayDeal":
                        QueryTodayDeal = funcKey;
                        break;
                    case "HangQueryTodayDeal":
                        HangQueryTodayDeal = funcKey;
                        break;
                    case "QueryHistoryDeal":
                        QueryHistoryDeal = funcKey;
                        break;
                    case "QueryHistoryOrder":
                        QueryHistoryOrder = funcKey;
                        break;
                    case "QueryFundsDetail":
                        QueryFundsDetail = funcKey;
                        break;
                    case "SubmitRation":
                        SubmitRation = funcKey;
                        break;
                    case "QueryMatch":
                        QueryMatch = funcKey;
                        break;
                    case "QueryLuck":
                        QueryLuck = funcKey;
                        break;
                    case "SubmitDeliver":
                        SubmitDeliver = funcKey;
                        break;
                    case "SubmitEntrust":
                        SubmitEntrust = funcKey;
                        break;
                    case "SubmitEntrustFs":
                        SubmitEntrustFs = funcKey;
                        break;
                    case "FunCancelWithhold":
                        FunCancelWithhold = funcKey;
                        break;
                    case "FunCancelOffset":
                        FunCancelOffset = funcKey;
                        break;
                    case "SubmitIntime":
                        SubmitIntime = funcKey;
                        break;
                    case "SubmitCancel":
                        SubmitCancel = funcKey;
                        break;
                    case "SubmitApplyCancel":
                        SubmitApplyCancel = funcKey;
                        break;
                    case "GetMaxEntrust":
                        GetMaxEntrust = funcKey;
                        break;
                    case "QueryCanApply":
                        QueryCanApply = funcKey;
                        break;
                    case "QueryGoodInfo":
                        QueryGoodInfo = funcKey;
                        break;
                    case "SubmitApply":
                        SubmitApply = funcKey;
                        break;
                    case "FinanceEvaluate":
                        FinanceEvaluate = funcKey;
                        break;
                    case "FinanceMatch":
                        FinanceMatch = funcKey;
                        break;
                    case "SaveFinanceOrder":
                        SaveFinanceOrder = funcKey;
                        break;
                    case "QueryFinance":
                        QueryFinance = funcKey;
                        break;
                    case "FinanceMatchCancel":
                        FinanceMatchCancel = funcKey;
                        break;
                    case "QueryInfo":
                        QueryInfo = funcKey;
                        break;

                    case "QueryWhreceiptToStockAmount":
                        QueryWhreceiptToStockAmount = funcKey;
                        break;
                    case "HangTrade":
                        HangTrade = funcKey;
                        break;
                    case "QueryHangList":
                        QueryHangList = funcKey;
                        break;
                    case "QueryTransfer":
                        QueryTransfer = funcKey;
                        break;
                    case "SubmitTransfer":
                        SubmitTransfer = funcKey;
                        break;
                    // Unknown names are ignored here. Their parameters remain reachable only
                    // through GetT2Para.
                    default:
                        break;
                }


            }
        }
    }
}
