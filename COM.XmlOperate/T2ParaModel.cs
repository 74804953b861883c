/*
 * Name and value of one para element loaded by T2FuncPara.
 */
namespace COM.XmlOperate
{
    public class T2ParaModel
    {
        public string Name;
        public string Value;
    }
}
