using System.Collections.Generic;

namespace StringTable
{
    /// <summary>
    /// 字符串表：编号 → 字符串（字段名与 T2 后台应答的列名、请求字段名一致）
    /// </summary>
    internal static class StringLookup
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            // 登录应答
            { 284, "user_id" }, { 302, "root_user_id" }, { 330, "secret_pwd" }, { 352, "session" }, { 376, "token" },
            { 400, "middle_man" }, { 424, "account" }, { 442, "user_full_name" }, { 474, "before_url" },
            { 496, "is_need_check_code" }, { 540, "is_first_login" }, { 580, "0" }, { 586, "password" },
            { 598, "init_date" }, { 618, "yyyyMMdd" },
            // 市场状态、盘中盘后、交易时间
            { 638, "market_code" }, { 660, "1" }, { 670, "获取市场状态" }, { 706, "调用功能号：" }, { 734, " 时间：" },
            { 740, "market_status" }, { 770, "市场状态：" }, { 788, " 返回时间：" },
            { 804, "market_type" }, { 824, "query_type" }, { 848, "1" }, { 872, "获取盘中盘后标志" }, { 898, "pick_flag" },
            { 930, "0" }, { 936, "begin_hour" }, { 968, "begin_minute" }, { 1004, "end_hour" }, { 1032, "end_minute" },
            // 密码变换、登录
            { 1064, "result" }, { 1080, "PC" }, { 1086, "pcClient" }, { 1106, "0" }, { 1112, "用户登录" },
            { 1126, "error_info" }, { 1148, "error_no" }, { 1172, "trademsg/col" }, { 1232, "loginFail" },
            { 1254, "密码加密失败" },
            // 开票信息
            { 1274, "获取操作员开票信息" }, { 1316, "exchange_id" }, { 1342, "user_name" }, { 1364, "full_name" },
            { 1386, "short_name" }, { 1410, "tax_register" }, { 1438, "address" }, { 1456, "phone" }, { 1470, "bank_name" },
            { 1492, "bank_account" }, { 1520, "contact" }, { 1538, "contact_telphone" }, { 1574, "contact_mobile" },
            { 1606, "退出登录" }, { 1630, "获取菜单信息" },
            // 公告、消息
            { 1656, "create_operator" }, { 1690, "gmt_create" }, { 1714, "gmt_modify" }, { 1738, "id" },
            { 1746, "notice_code" }, { 1772, "notice_content" }, { 1804, "notice_status" }, { 1834, "notice_title" },
            { 1862, "notice_type" }, { 1888, "心跳检查" }, { 1928, "mail_list" }, { 1942, "read_flag = '0'" },
            { 1982, "read_flag='0'" }, { 2022, "start_date" }, { 2046, "end_date" }, { 2066, "receive_user_id" },
            { 2084, "mail_title" }, { 2098, "page_size" }, { 2120, "page_no" }, { 2148, "request_num" },
            { 2172, "total_count" }, { 2196, "1" },
            // 验证码、修改密码
            { 2208, "通过账户获取手机号" }, { 2224, "sys_code" }, { 2246, "code_type" }, { 2258, "pcClient" },
            { 2268, "获取忘记密码验证码" }, { 2282, "pwd_type" }, { 2302, "old_password" }, { 2322, "new_password" },
            { 2350, "修改登录密码" }, { 2366, "修改交易密码" },
            // 发送 T2 的日志与错误
            { 2382, "异步发送T2信息失败，功能号：" }, { 2400, "，错误信息：" }, { 2426, "异步发送T2信息异常，功能号：" },
            { 2468, "T2请求失败" }, { 2486, "error_info" }, { 2510, "参数个数与参数值个数不一致" }, { 2524, "\"{0}\":\"{1}\"," },
            // 注册
            { 2552, "获取服务协议" }, { 2568, "reg_sys" }, { 2588, "reg_type" }, { 2604, "user_type" }, { 2622, "op_station" },
            { 2646, "full_name" }, { 2674, "reg_password" }, { 2694, "cert_type" }, { 2714, "cert_no" },
            { 2730, "zipcode" }, { 2754, "mobile_tel" }, { 2776, "email" }, { 2796, "reg_check_code" }, { 2820, "op_entrust_way" },
            { 2854, "medical" }, { 2898, "2" }, { 2916, "7" }, { 2940, "注册医保系统" }, { 2952, "json_param" },
            { 2976, "check_code" }, { 3002, "mobile" }, { 3038, "3" }, { 3062, "医保交易短信验证码" },
            // 商品、股东账号
            { 3076, "0000" }, { 3106, "30600008" }, { 3130, "stop_flag" }, { 3158, "1" }, { 3164, "bind_flag" },
            { 3188, "1" }, { 3194, "30600021" }, { 3226, "股东账号查询" }, { 3238, "查询股东账号" },
        };

        public static string GetString(int id)
        {
            string s;
            return strings.TryGetValue(id, out s) ? s : string.Empty;
        }
    }
}
