/*
 * Holds paging values, the current page and the page size, both as strings.
 */
namespace COM.Model
{
    public class FuncNo_302581_VarietyInfo_Param
    {
        public string currentPage { get; set; }
        public string pageSize { get; set; }
    }
}
