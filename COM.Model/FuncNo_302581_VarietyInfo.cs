/*
 * Carries one variety record as plain data: a numeric id, market id and name, variety code and
 * name, orgin, specification, and hq code and name. Each property only stores into and returns its
 * private field, with no checks or conversion, so the strings stay null and id stays 0 until
 * assigned.
 */
namespace COM.Model
{
    public class FuncNo_302581_VarietyInfo
    {
        /// <summary>
        /// Defaults to 0, and nothing here enforces uniqueness or any valid range.
        /// </summary>
        private long _id;

        private string _market_id;

        private string _market_name;

        private string _variety_code;

        private string _variety_name;

        private string _orgin;

        private string _specification;

        private string _hq_code;

        private string _hq_name;

        public long id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string market_id
        {
            set { _market_id = value; }
            get { return _market_id; }
        }

        public string market_name
        {
            set { _market_name = value; }
            get { return _market_name; }
        }

        public string variety_code
        {
            set { _variety_code = value; }
            get { return _variety_code; }
        }

        public string variety_name
        {
            set { _variety_name = value; }
            get { return _variety_name; }
        }

        /// <summary>
        /// The spelling orgin is the member name itself, so any code or name-based mapping that
        /// reads this value must use it exactly.
        /// </summary>
        public string orgin
        {
            set { _orgin = value; }
            get { return _orgin; }
        }

        public string specification
        {
            set { _specification = value; }
            get { return _specification; }
        }

        public string hq_code
        {
            set { _hq_code = value; }
            get { return _hq_code; }
        }

        public string hq_name
        {
            set { _hq_name = value; }
            get { return _hq_name; }
        }
    }
}
