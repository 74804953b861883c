// ReSharper disable All 

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 文件包
    /// </summary>
    public class MsgFile
    {
        /// <summary>
        /// 返回错误码，0-正确，其他根据错误码提示失败信息
        /// </summary>
        public int ErrorNo { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public int FileType { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件长度
        /// </summary>
        public int FileLength { get; set; }

        /// <summary>
        /// 文件偏移量
        /// </summary>
        public long FileOffSet { get; set; }

        /// <summary>
        /// CRC校验码
        /// </summary>
        public int CRC { get; set; }

        /// <summary>
        /// 源文件的字节
        /// </summary>
        public byte[] OriginalData { get; set; }
    }
}
