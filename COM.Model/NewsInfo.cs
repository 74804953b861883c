/*
 * Defines data shapes for notices and messages: list rows and full records for display, and
 * parameter objects that carry a session identifier, paging values and filters for queries, read
 * confirmation and record counts. The notice query wrappers nest their criteria under
 * noticeInfoRequest, while the message parameters are flat. Paging, status and time values are all
 * held as strings.
 */
namespace COM.Model
{
    /// <summary>
    /// Summary row of a notice for list views; unlike NewsInfo it carries MarketName and ReadStatus
    /// but no content, creation time or recipient.
    /// </summary>
    public class NewsList
    {
        public long Id { get; set; }

        public string MarketId { get; set; }

        public string MarketName { get; set; }

        public string NoticeCode { get; set; }

        public string NoticeStatus { get; set; }

        public string NoticeTitle { get; set; }

        public string NoticeType { get; set; }

        public string GmtModify { get; set; }

        public string CreateOperator { get; set; }

        public string ReadStatus { get; set; }
    }

    /// <summary>
    /// Wraps a NewsListSnap so paging and notice type sit under noticeInfoRequest rather than at
    /// the top level.
    /// </summary>
    public class NewsListParam
    {
        /// <summary>
        /// 新闻查询条件
        /// </summary>
        public NewsListSnap noticeInfoRequest { get; set; }

    }

    /// <summary>
    /// Flat parameters for counting notices of one type within a session; it has no paging fields.
    /// </summary>
    public class NewsRecordCntParam
    {

        /**
    * session标识
    */
        public string sessionId { get; set; }
        /// <summary>
        /// 节点类型
        /// </summary>
        public string  noticeType { get; set; }
    }

    /// <summary>
    /// pageSize and pageNo are strings, so callers must convert numbers to text; nothing here
    /// checks the values.
    /// </summary>
    public class NewsListSnap
    {
        /// <summary>
        /// 每页显示多少条
        /// </summary>
        public string pageSize { get; set; }

        /// <summary>
        /// 当前页，默认为第1页
        /// </summary>
        public string pageNo { get; set; }

        /// <summary>
        /// 通知类型
        /// </summary>
        public string noticeType { get; set; }



    }
    /// <summary>
    /// Full notice record, adding NoticeContent, GmtCreate and UserId to the list fields; times
    /// stay as strings with no parsing here.
    /// </summary>
    public class NewsInfo
    {

        public string CreateOperator { get; set; }

        public string GmtCreate { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string GmtModify { get; set; }

        public long Id { get; set; }


        public string MarketId { get; set; }

        public string NoticeCode { get; set; }

        public string NoticeContent { get; set; }

        public string NoticeStatus { get; set; }

        public string NoticeTitle { get; set; }


        public string NoticeType { get; set; }

        /// <summary>
        /// 接收人
        /// </summary>
        public string UserId { get; set; }
    }

    /// <summary>
    /// Carries the noticeCode criteria under the same noticeInfoRequest name used by NewsListParam.
    /// </summary>
    public class NewsInfoParam
    {
        /// <summary>
        /// 消息查询条件
        /// </summary>
        public NewsInfoSnap noticeInfoRequest { get; set; }
    }

    /// <summary>
    /// id and readStatus are strings here, unlike the long id in MsgInfoParam.
    /// </summary>
    public class MsgConfirmParam
    {
        /**
     * session标识
     */
        public string sessionId { get; set; }

        /**
         * 消息id
         */
        public string id { get; set; }

        /**
         * 读取标志
         */
        public  string readStatus { get; set; }
    }


    public class NewsInfoSnap
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        public string noticeCode { get; set; }

    }


    /// <summary>
    /// Has no identifier field, so a MsgInfo alone cannot fill MsgInfoParam or MsgConfirmParam.
    /// Property names keep the spelling Reciver, so anything matching fields by name must use it.
    /// </summary>
    public class MsgInfo
    {
        /**
         * 发送人姓名
         */
        public string SenderName { get; set; }
        /**
         * 接收人
         */
        public string Reciver { get; set; }
        /**
         * 接收人姓名
         */
        public string ReciverName { get; set; }

        /**
         * 读取标志
         */
        public  string ReadStatus { get; set; }

        /**
         * 标题
         */
        public string Title { get; set; }

        /**
         * 内容
         */
        public string Message { get; set; }

        /**
         * 客户端标志
         */
        public string Client { get; set; }

        /**
         * 创建时间
         */
        public string GmtCreate { get; set; }

        /**
         * 消息类型
         */
        public string MsgType { get; set; }

        /**
         * 交易所名称
         */
        public string ExchangeId { get; set; }

        /**
         * 消息内容
         */
        public string Content { get; set; }

        /**
         * 一卡通账号
         */
        public string Map { get; set; }

        /**
         * 市场编码
         */
        public string MarketId { get; set; }

    }

    /// <summary>
    /// An unset id stays at the long default of 0.
    /// </summary>
    public class MsgInfoParam
    {
        /**
     * 消息编号
     */
        public long id { get; set; }

        /**
         * session标识
         */
        public string sessionId { get; set; }
    }

    /// <summary>
    /// Paging uses currentPage where NewsListSnap uses pageNo; both hold numbers as text.
    /// </summary>
    public class MsgListParam
    {
        /**
     * session标识
     */
        public string sessionId { get; set; }

        /**
         * 接收人编号
         */
        public string reciver { get; set; }

        /**
         * 每页记录条数
         */
        public string pageSize { get; set; }

        /**
         * 第几页
         */
        public string currentPage { get; set; }
    }

    /// <summary>
    /// Takes the same sessionId and reciver as MsgListParam but has no paging fields.
    /// </summary>
    public class MsgRecordCntParam
    {
        /**
     * session标识
     */
        public string sessionId { get; set; }
        /**
         * 接收人编号
         */
        public string reciver { get; set; }
    }
}
