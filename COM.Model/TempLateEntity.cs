/*
 * Holds a template record with an integer id, a name, a market number and name, and a SysInclude
 * string. Each property reads and writes its own backing field without checks, so every string
 * starts null and Id starts at 0.
 */
namespace COM.Model
{
    public class TempLateEntity
    {
        private int _id;
        

        private string _templateName;

        private string _marketNo;

        private string _marketName;

        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return this._templateName;
            }
            set
            {
                this._templateName = value;
            }
        }

        public string MarketNo
        {
            get
            {
                return this._marketNo;
            }
            set
            {
                this._marketNo = value;
            }
        }

        public string MarketName
        {
            get
            {
                return this._marketName;
            }
            set
            {
                this._marketName = value;
            }
        }
        /// <summary>
        /// 当存在系统替换符时:
        ///1@1,0,0@代表处于当日上涨的证券列表中的第1个
        ///如果是2,1,0则上市的证券列表中的第3个，如果9个证券序号代表全部，这里0,0代表不关心是自选股，全指数，其他三种
        ///sysIncludeContent:@4601.0@40@SS
        /// </summary>
        private string _sysInclude;
        /// <summary>
        /// Stored as raw text. This class does not split it into the @- and comma-separated parts
        /// described above, and any parsing happens outside it.
        /// </summary>
        public string SysInclude
        {
            get
            {
                return this._sysInclude;
            }
            set
            {
                this._sysInclude = value;
            }
        }
    }
}
