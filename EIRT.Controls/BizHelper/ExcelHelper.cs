using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using COM.XmlOperate;

namespace EIRT.Controls.BizHelper
{
    /// <summary>
    /// 把表格数据导出为 Excel 可打开的 CSV 文件
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 导出列表：列取表格布局（功能号、表名）中的可见列，没有布局时取数据的全部列
        /// </summary>
        /// <param name="funcID">功能号</param>
        /// <param name="datagridName">表名</param>
        /// <param name="lst">数据（DataView 或对象列表）</param>
        /// <param name="file">文件路径</param>
        /// <param name="result">结果信息</param>
        public static bool GetExprotLst(int funcID, string datagridName, IEnumerable lst, string file, out string result)
        {
            if (lst == null)
            {
                result = "没有可导出的数据";
                return false;
            }
            List<object> items = lst.Cast<object>().ToList();
            List<Tuple<string, string>> cols = new List<Tuple<string, string>>();
            MyGroup group = MyColumnLayout.CreateInstance().FindGroupByName(funcID.ToString());
            MyGrid grid = group == null ? null : group.FindGridByName(datagridName);
            if (grid != null && grid.ColumnList != null)
            {
                cols.AddRange(grid.ColumnList.Where(a => a.Visible).OrderBy(a => a.DisplayIndex).Select(a => Tuple.Create(a.HeaderText, a.ColName)));
            }
            else if (lst is DataView)
            {
                cols.AddRange(((DataView)lst).Table.Columns.Cast<DataColumn>().Select(a => Tuple.Create(a.ColumnName, a.ColumnName)));
            }
            else if (items.Count > 0)
            {
                cols.AddRange(items[0].GetType().GetProperties().Where(a => a.PropertyType.IsValueType || a.PropertyType == typeof(string))
                    .Select(a => Tuple.Create(a.Name, a.Name)));
            }
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Join(",", cols.Select(a => Quote(a.Item1))));
                foreach (object item in items)
                {
                    sb.AppendLine(string.Join(",", cols.Select(a => Quote(GetField(item, a.Item2)))));
                }
                File.WriteAllText(file, sb.ToString(), new UTF8Encoding(true));
                result = "导出成功：" + file;
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        private static string GetField(object item, string name)
        {
            DataRowView view = item as DataRowView;
            if (view != null)
            {
                return view.Row.Table.Columns.Contains(name) ? Convert.ToString(view[name]) : string.Empty;
            }
            System.Reflection.PropertyInfo prop = item.GetType().GetProperty(name);
            return prop == null ? string.Empty : Convert.ToString(prop.GetValue(item, null));
        }

        private static string Quote(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
