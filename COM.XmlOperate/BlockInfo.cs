using System.Collections.Generic;

namespace COM.XmlOperate
{
    /// <summary>
    /// 板块
    /// </summary>
    public class BlockInfo
    {
        public string Name;
        public int Level;
        public string Pcode;
        public string Code;
        public string Market;
        /// <summary>成分股</summary>
        public List<BlockMber> MemChildren = new List<BlockMber>();
        /// <summary>下级板块</summary>
        public List<BlockInfo> Children = new List<BlockInfo>();
    }

    /// <summary>
    /// 板块成分股
    /// </summary>
    public class BlockMber
    {
        public string code;
        public string marketCode;
        public string typeCode;
    }
}
