/*
 * Turns the column layout held by MyColumnLayout into WPF DataGrid columns, and offers helpers
 * that format compact time and date strings and read typed values from DataTable rows.
 * DisplayDatagrid finds the group by function ID and then the grid by name. It orders the grid's
 * columns by DisplayIndex and hands each visible one to a Get*Column builder chosen by its
 * ColumnType. Text columns take their cell style from three alignment styles that InitHorAliStyle
 * caches from application resources; until that call succeeds, those styles are null. GetGrid and
 * GetT2OutParaDic read the same layout to map column names to their configured ColValue.
 */
using HSUCF.Tools;
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Collections;

namespace COM.XmlOperate
{
    public class FormatterHelper
    {
        // WPF 类型的静态字段放在嵌套类里：只取数据的方法（GetCol*Value）不因此加载 WPF
        static class Wpf
        {
            /// <summary>
            /// Each alignment style stays null until InitHorAliStyle finds it in the application
            /// resources, and getHorAliStyle hands out whatever reference is stored at call time.
            /// </summary>
            internal static Style horAliCtr = null;
            internal static Style horAliLeft = null;
            internal static Style horAliRight = null;
            /// <summary>
            /// One converter instance is shared by every text column whose CoverterPara is not
            /// empty; the parameter itself travels on each binding.
            /// </summary>
            internal static IValueConverter tradeValueConvert = new KeyValueCvt.String2TradeValue();
        }
        /// <summary>
        /// 字符串转换成时间格式
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DealTime(string time)
        {
            // Pads a compact digit string to HH:mm:ss by its length. Six or more characters are
            // read as HHmmss, and characters past the sixth are ignored. Five to one characters
            // are missing leading digits, which are filled with zeros. An empty string comes back
            // unchanged, and a null one throws NullReferenceException.
            if (time.Length >= 6)
            {
                String hour;
                //如果小时首位大于2，说明小时只有1位，特殊处理
                if (Convert.ToDecimal(time.Substring(0, 1)) > 2)
                {
                    // A leading digit above 2 cannot start a two-digit hour, so the hour is one
                    // digit: "930530" gives 09:30:53 and its last character is dropped.
                    // Convert.ToDecimal throws FormatException when the first character is not
                    // numeric.
                    hour = "0" + time.Substring(0, 1);
                    string minute = time.Substring(1, 2);
                    string second = time.Substring(3, 2);
                    return hour + ":" + minute + ":" + second;
                }
                else
                {
                    // "143052" gives 14:30:52.
                    hour = time.Substring(0, 2);
                    string minute = time.Substring(2, 2);
                    string second = time.Substring(4, 2);
                    return hour + ":" + minute + ":" + second;
                }
            }
            else if (time.Length == 5) //若时间为09:03:53格式 取值会丢一个0
            {
                // "93053" gives 09:30:53.
                String hour = "0" + time.Substring(0, 1);
                string minute = time.Substring(1, 2);
                string second = time.Substring(3, 2);
                return hour + ":" + minute + ":" + second;
            }
            else if (time.Length == 4)   //若时间值为0553格式
            {
                // "0553" gives 00:05:53.
                String hour = "00";
                string minute = time.Substring(0, 2);
                string second = time.Substring(2, 2);
                return hour + ":" + minute + ":" + second;
            }
            else if (time.Length == 3)   //若时间值为553格式
            {
                // "553" gives 00:05:53, with the one-digit minute padded to two.
                String hour = "00";
                string minute = "0" + time.Substring(0, 1);
                string second = time.Substring(1, 2);
                return hour + ":" + minute + ":" + second;
            }
            else if (time.Length == 2)   //若时间值为53格式
            {
                // "53" gives 00:00:53.
                String hour = "00";
                string minute = "00";
                string second = time.Substring(0, 2);
                return hour + ":" + minute + ":" + second;
            }
            else if (time.Length == 1)   //若时间值为3格式
            {
                // "3" gives 00:00:03.
                String hour = "00";
                string minute = "00";
                string second = "0" + time.Substring(0, 1);
                return hour + ":" + minute + ":" + second;
            }
            else
            {
                // Only the empty string reaches here, since every length from one upward is
                // handled above.
                return time;
            }
        }
        /// <summary>
        /// 日期格式转换
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string DealDate(string date)
        {
            // Splits an eight-character string 4-2-2 into year, month and day joined by hyphens,
            // so YYYYMMDD becomes YYYY-MM-DD. The characters are not checked, and a string of any
            // other length is returned unchanged.
            if (date.Length == 8)
            {
                string year = date.Substring(0, 4);
                string month = date.Substring(4, 2);
                string day = date.Substring(6, 2);
                return year + "-" + month + "-" + day;
            }
            else
            {
                return date;
            }
        }
        /// <summary>
        /// 获取水平对齐方式Style资源
        /// </summary>
        /// <param name="alignment"></param>
        /// <returns></returns>
        private static Style getHorAliStyle(string alignment)
        {
            // Any value other than Left or Center, including null or a misspelling, gets the
            // right-aligned style. The result is null if InitHorAliStyle has not cached the styles
            // yet.
            switch (alignment)
            {
                case "Left":
                    return Wpf.horAliLeft;
                case "Center":
                    return Wpf.horAliCtr;
                case "Right":
                    return Wpf.horAliRight;
                default:
                    return Wpf.horAliRight;
            }
        }
        /// <summary>
        /// 初始化水平对齐方式Style资源
        /// </summary>
        public static void InitHorAliStyle()
        {
            try
            {
                // FindResource throws when a key is missing, and the catch only logs it. Styles
                // assigned before the failing lookup stay set, and the rest keep their earlier
                // values.
                Wpf.horAliLeft = Application.Current.FindResource("LeftHorAliSty") as Style;
                Wpf.horAliCtr = Application.Current.FindResource("CtrHorAliSty") as Style;
                Wpf.horAliRight = Application.Current.FindResource("RightHorAliSty") as Style;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 根据xml配置显示datagrid
        /// </summary>
        /// <param name="columns">列集合</param>
        /// <param name="datagridName">表名</param>
        /// <param name="funcID">功能代码</param>
        public static void DisplayDatagrid(ObservableCollection<DataGridColumn> columns, string datagridName, int funcID)
        {
            // The group is matched on its Value attribute against the function ID as text, and the
            // layout is loaded on first use. Nothing is added when the group or the grid is
            // absent. Columns are appended to the caller's collection, which is not cleared first.
            MyColumnLayout ml = MyColumnLayout.CreateInstance();
            var group = ml.FindGroupByName(funcID.ToString());
            if (group == null)
            {
                return;
            }
            MyGrid grid = group.FindGridByName(datagridName); // grid 数据列表 columnList列表

            if (grid == null || grid.ColumnList == null)
            {
                return;
            }
            // OrderBy is stable, so columns with equal DisplayIndex keep their file order. Hidden
            // columns are skipped after sorting.
            var list = grid.ColumnList.OrderBy(b => b.DisplayIndex); //取出列的集合 orderby 返回数据源

            foreach (var col in list)
            {
                if (col.Visible)
                {
                    DataGridColumn dgcol;
                    // ColumnType comes from an unchecked integer cast, so a number outside the
                    // enum falls to the default branch and renders as a text column.
                    switch (col.ColumnType)
                    {
                        case ColType.TextBlock:
                            dgcol = GetTextblockColumn(col);
                            break;
                        case ColType.Button:
                            dgcol = GetButtonColumn(col);
                            break;
                        case ColType.CheckBox:
                            dgcol = GetCheckBoxColumn(col);
                            break;
                        case ColType.TextBox:
                            dgcol = GetTextBoxColumn(col);
                            break;
                        default:
                            dgcol = GetTextblockColumn(col);
                            break;
                    }
                    columns.Add(dgcol);
                }
            }
        }

        private static DataGridColumn GetCheckBoxColumn(MyGrid.Column col)
        {
            // The checkbox writes back on every toggle because the binding is two-way with
            // PropertyChanged. The column gets no header and is never sortable, whatever CanSort
            // says.
            DataTemplate dataTemp = new DataTemplate();
            Binding bind = new Binding(col.ColName);
            bind.Mode = BindingMode.TwoWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            FrameworkElementFactory tempFac = new FrameworkElementFactory(typeof(HsCheckBox));
            tempFac.SetValue(HsCheckBox.IsCheckedProperty, bind);
            dataTemp.VisualTree = tempFac;
            //创建列
            DataGridColumn dgcol = new DataGridTemplateColumn()
            {
                Width = col.Width,
                CanUserSort = false,
                CellTemplate = dataTemp
            };
            return dgcol;
        }


        private static DataGridColumn GetTextBoxColumn(MyGrid.Column col)
        {

            DataTemplate dataTemp = new DataTemplate();
            Binding bind = new Binding(col.ColName);
            bind.Mode = BindingMode.TwoWay;
            // LostFocus holds the edited text until the box loses focus, so the source is not
            // updated on each keystroke.
            bind.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            FrameworkElementFactory tempFac = new FrameworkElementFactory(typeof(HsTextBox));
            tempFac.SetValue(HsTextBox.TextProperty, bind);
            dataTemp.VisualTree = tempFac;
            //创建列
            DataGridColumn dgcol = new DataGridTemplateColumn()
            {
                Width = col.Width,
                Header = col.HeaderText,
                CanUserSort = false,
                CellTemplate = dataTemp
            };
            return dgcol;
        }

        private static DataGridColumn GetButtonColumn(MyGrid.Column col)
        {
            DataTemplate dataTemp = new DataTemplate();
            Binding bind = new Binding(col.ColName);
            // The button shows the bound value read-only and is made as wide as the configured
            // column.
            bind.Mode = BindingMode.OneWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            FrameworkElementFactory tempFac = new FrameworkElementFactory(typeof(HsButton));
            tempFac.SetValue(HsButton.ContentProperty, bind);
            tempFac.SetValue(HsButton.WidthProperty, col.Width);
            dataTemp.VisualTree = tempFac;
            DataGridColumn dgcol = new DataGridTemplateColumn()
            {
                Width = col.Width,
                Header = col.HeaderText,
                CanUserSort = false,
                CellTemplate = dataTemp
            };
            return dgcol;
        }

        private static DataGridColumn GetTextblockColumn(MyGrid.Column col)
        {
            DataGridTextColumn dgcol = new DataGridTextColumn();
            dgcol.Width = col.Width;
            dgcol.Header = col.HeaderText;
            // Cell alignment comes from the cached styles; when the Halignment attribute is
            // absent, the Const default is used.
            dgcol.CellStyle = getHorAliStyle(col.Halignment);
            // Columns stay sortable by default, and only CanSort false turns sorting off.
            if (!col.CanSort)
            {
                dgcol.CanUserSort = false;
            }
            Binding bind = new Binding(col.ColName);
            // LoadLayout sets CoverterPara to an empty string when the attribute is absent, so
            // only columns that name a parameter get the converter.
            if (col.CoverterPara != string.Empty)
            {
                bind.Converter = Wpf.tradeValueConvert;
                bind.ConverterParameter = col.CoverterPara;
            }
            bind.Mode = BindingMode.OneWay;
            // DisplayFormat is applied as the binding's StringFormat.
            bind.StringFormat = col.DisplayFormat;
            dgcol.Binding = bind;
            return dgcol;
        }

        /// <summary>
        /// 获取MyColumnLayout中指定表的配置
        /// </summary>
        /// <param name="funcID">功能代码</param>
        /// <param name="datagridName">表名</param>
        /// <returns></returns>
        public static MyGrid GetGrid(int funcID, string datagridName)
        {
            // Returns null when either the group or the grid is not found.
            MyColumnLayout ml = MyColumnLayout.CreateInstance();
            MyGroup group = ml.FindGroupByName(funcID.ToString());
            return group == null ? null : group.FindGridByName(datagridName);
        }
        /// <summary>
        /// 获取T2输出参数，
        /// </summary>
        /// <param name="funcID">功能号</param>
        /// <param name="datagridName">表名</param>
        /// <param name="listAttr">需要获取值的字段</param>
        /// <returns>如果没有则返回空值</returns>
        public static Dictionary<string, string> GetT2OutParaDic(int funcID, string datagridName, IEnumerable<string> listAttr)
        {
            // Every requested name gets an entry: the ColValue of the first column with that
            // ColName, or an empty string when no column or no grid matches. A name repeated in
            // listAttr makes Dictionary.Add throw ArgumentException.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            MyGrid grid = GetGrid(funcID, datagridName);
            foreach (var attr in listAttr)
            {
                var col = grid == null ? null : grid.ColumnList.FirstOrDefault(t => t.ColName == attr);
                if (col != null)
                {
                    dic.Add(attr, col.ColValue);//ColName 传进来AttributeName COL_都是XML中定义好的
                }
                else
                {
                    dic.Add(attr, string.Empty);
                }
            }
            return dic;
        }

        /// <summary>
        /// 从datatable指定行、指定列获取字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static string GetColStringValue(DataTable dt, DataRow row, string colName)
        {
            string retStr = string.Empty;
            // An empty or unknown column name yields an empty string, and a DBNull cell also
            // converts to an empty string.
            if (colName != string.Empty && dt.Columns.Contains(colName))
            {
                retStr = row[colName].ToString();
            }
            return retStr;
        }

        /// <summary>
        /// 从datatable指定行、指定列获取decimal
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static decimal GetColDecimalValue(DataTable dt, DataRow row, string colName)
        {
            // A missing column or unparseable text leaves 0, since TryParse sets the out value to
            // 0 on failure. Parsing follows the current culture.
            decimal value = 0;
            if (dt.Columns.Contains(colName))
            {
                decimal.TryParse(row[colName].ToString(), out value);
            }
            return value;
        }

        /// <summary>
        /// Treats a missing column, unparseable text and a real 0 alike: each becomes 0 and, when
        /// isUseDefault is true, is replaced by defaultValue. With the defaults, "5" gives 5, while
        /// "0", "abc" and "2.5" all give 1, because int.TryParse rejects decimals. With
        /// isUseDefault false, those three give 0.
        /// </summary>
        public static int GetColIntValue(DataTable dt, DataRow row, string colName, int defaultValue = 1, bool isUseDefault = true)
        {
            int value = 0;
            if (dt.Columns.Contains(colName))
            {
                int.TryParse(row[colName].ToString(), out value);
            }
            if (value == 0 && isUseDefault)
            {
                value = defaultValue;
            }
            return value;
        }

    }
}
