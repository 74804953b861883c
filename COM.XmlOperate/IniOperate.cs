/*
 * Reads settings for a given business type through XMLForTxtHelper, and looks up values in the
 * key/value tuple lists it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace COM.XmlOperate
{
    public class IniOperate
    {
        /// <summary>
        /// Passes the arguments on in a different order, with bizType first.
        /// </summary>
        public static string GetDisplaySetting(string Section, string Key, enumBizType bizType)
        {
            return XMLForTxtHelper.ReadXmlForTxt(bizType, Section, Key);
        }

        /// <summary>
        /// 读取MainSection节
        /// </summary>
        /// <returns></returns>
        public static List<Tuple<String, String>> GetPagePartList(enumBizType bizType, string partName)
        {
            return XMLForTxtHelper.ReadPagePart(bizType, partName);
        }

        /// <summary>
        /// 获取pagepart中值
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetContentStr(IList<Tuple<String, String>> lst, string key)
        {
            // A null list gives an empty string rather than an exception.
            if (lst == null)
            {
                return string.Empty;
            }
            // Keys are compared with ordinal equality, and the first match wins. For example, with
            // [("a","1"),("a","2")] and key "a", the result is "1". A missing key also gives an
            // empty string, so callers cannot tell it apart from an empty value.
            Tuple<String, String> mainNode = lst.FirstOrDefault(a => a.Item1 == key);
            if (mainNode == null)
            {
                return string.Empty;
            }
            return mainNode.Item2;
        }
    }
}
