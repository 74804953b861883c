/*
 * Maps market numbers to market MIC strings and back through two public static dictionaries. Its
 * lookup methods return -1 or an empty string for unknown keys instead of throwing. An incoming
 * MIC is first cut at its first dot, so a MIC with a suffix still resolves.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// H5行情公共数据类
    /// </summary>
    public class H5CommonData
    {
        //==============市场映射关联变量==================//
        /// <summary>
        /// 市场编号到Mic映射字典,1:CNAEQUEMKT,2:HKEQUTEMKT,3:CBNEQUTMKT,4:USNEQUTMKT,7:DZQIHVMKT,9:HSIAGQIHVMKT
        /// </summary>
        public static Dictionary<int, string> MarketNoMicDic =
            new Dictionary<int, string>() 
            { 
                { 1, "CNAEQUEMKT" }, 
                { 2, "HKEQUTEMKT" }, 
                { 3, "CBNEQUTMKT" }, 
                { 4, "USNEQUTMKT" }, 
                { 7, "DZQIHVMKT" }, 
                { 9, "HSIAGQIHVMKT" } 
            };

        /// <summary>
        /// 市场Mic到市场编号字典,CNAEQUEMKT:1,HKEQUTEMKT:2,CBNEQUTMKT:3,USNEQUTMKT:4,DZQIHVMKT:7,HSIAGQIHVMKT:9
        /// </summary>
        public static Dictionary<string, int> MicMarketNoDic =
            new Dictionary<string, int>() 
            { 
                { "CNAEQUEMKT", 1 },
                { "HKEQUTEMKT", 2 }, 
                { "CBNEQUTMKT", 3 }, 
                { "USNEQUTMKT", 4 }, 
                { "DZQIHVMKT", 7 }, 
                { "HSIAGQIHVMKT", 9 } 
            };

        /// <summary>
        /// 格式化Mic字符串
        /// </summary>
        /// <param name="mic"></param>
        /// <returns></returns>
        public static string FormatMicString(string mic)
        {
            // Keeps only the part before the first dot. For example, "HKEQUTEMKT.A.B" gives
            // "HKEQUTEMKT" and ".X" gives an empty string; a null mic throws.
            if (mic.Contains('.'))
                return mic.Split('.')[0];
            else
                return mic;
        }

        /// <summary>
        /// 通过Mic获取市场编号
        /// </summary>
        /// <param name="mic"></param>
        /// <returns></returns>
        public static int GetMarketNoByMic(string mic)
        {
            string Mic = FormatMicString(mic);
            // MicMarketNoDic is a separate table from MarketNoMicDic, so adding a market to only
            // one of them makes lookups work in one direction only.
            if (MicMarketNoDic.ContainsKey(Mic))
            {
                return MicMarketNoDic[Mic];
            }
            else
            {
                // -1 marks an unknown MIC, and callers must test for it, since no listed market
                // uses that number.
                return -1;
            }
        }

        /// <summary>
        /// 通过市场编号获取Mic
        /// </summary>
        /// <param name="marketNo"></param>
        /// <returns></returns>
        public static string GetMarketMicByNo(int marketNo)
        {
            if (MarketNoMicDic.ContainsKey(marketNo))
            {
                return MarketNoMicDic[marketNo];
            }
            else
            {
                // An unknown number such as 5 yields string.Empty. FutureSecu's constructor
                // behaves differently: it indexes the dictionary directly and throws.
                return string.Empty;
            }
        }
    }
}
