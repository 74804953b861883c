/*
 * Holds one column name together with its value as strings.
 */
using System;

namespace COM.XmlOperate
{
    public class MyColumn
    {
        public String colName;
        public String colValue;
    }
}
