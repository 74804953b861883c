/*
 * Holds a column layout, read from an encoded XML file, as a tree of groups, grids and columns
 * inside one lazily created shared instance. LoadLayout reads and decodes the file, parses it and
 * rebuilds GroupList. It fills each column's optional attributes from Const defaults or fixed
 * values. FindGroupByName loads the layout on first use when the list is empty, pointing the file
 * name at Resources\Core.xml under the application base directory. Callers then reach individual
 * column settings through MyGroup.FindGridByName and MyGrid's column lookups.
 */
using HSUCF.Tools;
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.IO;

namespace COM.XmlOperate
{
    public class MyColumnLayout
    {

        #region 属性------------------------------------------------------
        //单例
        static MyColumnLayout ins = null;
        //组列表
        private List<MyGroup> groupList;
        /// <summary>
        /// Rebuilt in place by LoadLayout; while it is empty, FindGroupByName reloads from
        /// Resources\Core.xml.
        /// </summary>
        public List<MyGroup> GroupList
        {
            get { return groupList; }
            set { groupList = value; }
        }

        //布局文件名
        private string layoutFileName;
        /// <summary>
        /// Read by LoadLayout. FindGroupByName overwrites it with the base-directory path when no
        /// groups are loaded.
        /// </summary>
        public string LayoutFileName
        {
            get { return layoutFileName; }
            set { layoutFileName = value; }
        }

        #endregion--------------------------------------------------------

        /// <summary>
        /// 构造函数，返回单例的实例
        /// </summary>
        private MyColumnLayout()
        {
            // The configured file name is used only if LoadLayout runs before FindGroupByName has
            // replaced it.
            layoutFileName = HSUCF.WPF.Core.UcfContext.ConfigSettings["LayoutFileName"];
            groupList = new List<MyGroup>();
        }

        /// <summary>
        /// 单例的实例化
        /// </summary>
        /// <returns></returns>
        public static MyColumnLayout CreateInstance()
        {
            // Created on the first call and reused afterwards, so every caller shares one layout
            // and its groups.
            if (ins == null)
            {
                ins = new MyColumnLayout();
            }
            return ins;
        }

        /// <summary>
        /// 从xml文件中装载设置档
        /// </summary>
        public bool LoadLayout()
        {
            // Returns false when reading, decoding or parsing fails, leaving groups from an
            // earlier load untouched. Errors while walking the nodes are not caught here and reach
            // the caller.
            XmlDocument doc = new XmlDocument();

            try
            {

                // Trailing NUL characters are trimmed before the text goes to
                // DESCryptoService.Decode, whose output is then parsed as XML.
                string fileText = File.ReadAllText(layoutFileName, Encoding.UTF8).TrimEnd('\0');
                fileText = DESCryptoService.Decode(fileText);

                StringReader strReader = new StringReader(fileText);
                
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreComments = true; // 忽略文档里面的注释
                // Dropping comments matters because a comment node would be walked like a group,
                // and its null Attributes would throw.
                XmlReader reader = XmlReader.Create(strReader, readerSettings);

                doc.Load(reader);
            }
            catch (Exception)
            {
                return false;
            }

            //节点列表
            XmlNodeList groupNodeList = doc.DocumentElement.ChildNodes;
            // Groups from a previous load are cleared here, so each successful load replaces them
            // completely.
            if (groupList.Count >= 0)
            {
                groupList.Clear();
            }
            foreach (XmlNode groupNode in groupNodeList)
            {
                MyGroup group = new MyGroup();
                // Name and Value are required on every group element, and Name on every grid
                // element; a missing one throws NullReferenceException. Groups are later matched
                // on Value and grids on Name.
                group.GroupName = groupNode.Attributes["Name"].Value;
                group.GroupValue = groupNode.Attributes["Value"].Value;
                foreach (XmlNode gridNode in groupNode.ChildNodes)
                {
                    MyGrid grid = new MyGrid();
                    grid.GridName = gridNode.Attributes["Name"].Value;

                    foreach (XmlNode colNode in gridNode.ChildNodes)
                    {
                        MyGrid.Column col = new MyGrid.Column();
                        // ColName, ColValue, DisplayIndex and HeaderText are required. The other
                        // attributes are optional and fall back to defaults.
                        col.ColName = colNode.Attributes["ColName"].Value;
                        col.ColValue = colNode.Attributes["ColValue"].Value;
                        if (colNode.Attributes["DataType"] != null)
                        {
                            // An absent or empty DataType becomes 0. Otherwise Convert.ToInt16
                            // parses it and throws FormatException on non-numeric text.
                            if(string.IsNullOrEmpty(colNode.Attributes["DataType"].Value))
                            {
                                col.DataType = 0;
                            }
                            else
                            {
                                col.DataType = Convert.ToInt16(colNode.Attributes["DataType"].Value);
                            }
                        }
                        else
                        {
                            col.DataType = 0;
                        }
                        col.DisplayIndex = Convert.ToInt32(colNode.Attributes["DisplayIndex"].Value);
                        col.HeaderText = colNode.Attributes["HeaderText"].Value;

                        XmlAttribute attribute = colNode.Attributes["Visible"];
                        if (attribute != null)
                        {
                            // Convert.ToBoolean accepts True or False in any letter case; text
                            // such as 1 throws FormatException.
                            col.Visible = Convert.ToBoolean(attribute.Value);
                        }
                        else
                        {
                            col.Visible = COM.XmlOperate.Const.defaultVisible;
                        }

                        attribute = colNode.Attributes["Frozen"];
                        if (attribute != null)
                        {
                            col.Frozen = Convert.ToBoolean(attribute.Value);
                        }
                        else
                        {
                            col.Frozen = COM.XmlOperate.Const.defaultFrozen;
                        }

                        attribute = colNode.Attributes["Width"];
                        if (attribute != null)
                        {
                            // Width is parsed with the current culture.
                            col.Width = Convert.ToDouble(attribute.Value);
                        }
                        else
                        {
                            col.Width = COM.XmlOperate.Const.defaultWidth;
                        }

                        attribute = colNode.Attributes["Halignment"];
                        if (attribute != null)
                        {
                            col.Halignment = attribute.Value;
                        }
                        else
                        {
                            col.Halignment = COM.XmlOperate.Const.defaultHalignment;
                        }

                        attribute = colNode.Attributes["SummaryDispalyFormat"];
                        if (attribute != null)
                        {
                            col.SummaryDispalyFormat = attribute.Value;
                        }
                        else
                        {
                            col.SummaryDispalyFormat = COM.XmlOperate.Const.defaultSummaryDispalyFormat;
                        }

                        attribute = colNode.Attributes["SummaryType"];
                        if (attribute != null)
                        {
                            col.SummaryType = Convert.ToInt32(attribute.Value);
                        }
                        else
                        {
                            col.SummaryType = COM.XmlOperate.Const.defaultSummaryType;
                        }

                        attribute = colNode.Attributes["DisplayFormat"];
                        if (attribute != null)
                        {
                            col.DisplayFormat = attribute.Value;
                        }
                        else
                        {
                            col.DisplayFormat = COM.XmlOperate.Const.defaultDisplayFormat;
                        }

                        attribute = colNode.Attributes["CoverterPara"];
                        if (attribute != null)
                        {
                            col.CoverterPara = attribute.Value;
                        }
                        else
                        {
                            // Empty rather than null, because GetTextblockColumn decides on the
                            // converter by comparing with string.Empty.
                            col.CoverterPara = string.Empty;
                        }

                        attribute = colNode.Attributes["CanSort"];
                        if (attribute != null)
                        {
                            col.CanSort = Convert.ToBoolean(attribute.Value);
                        }
                        else
                        {
                            // Columns are sortable unless the CanSort attribute says otherwise.
                            col.CanSort = true;
                        }

                        attribute = colNode.Attributes["DisplayColType"];

                        if (attribute != null)
                        {
                            // The integer is cast without a range check, so an undefined number is
                            // stored as is and later rendered as a text column.
                            col.ColumnType = (ColType)(Convert.ToInt32(attribute.Value));

                        }
                        else
                        {
                            col.ColumnType = ColType.TextBlock;
                        }

                        
                        // Columns keep file order here; display order comes from DisplayIndex when
                        // the grid is built.
                        grid.ColumnList.Add(col);
                    }
                    group.GridList.Add(grid);
                }
                groupList.Add(group);
            }
            return true;
        }

        /// <summary>
        /// 根据Group名称查找
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public MyGroup FindGroupByName(string name)
        {
            MyGroup retGroup = null;
            // An empty list triggers a load from Resources\Core.xml under the application base
            // directory, replacing the configured file name. If that load fails, the list stays
            // empty, the search returns null, and the next call tries to load again.
            if (groupList == null || groupList.Count <= 0)
            {
                layoutFileName = System.AppDomain.CurrentDomain.BaseDirectory + "Resources\\Core.xml";
                LoadLayout();
            }

            if(groupList == null)
            {
                return null;
            }

            foreach (MyGroup kp in groupList)
            {
                // Matching is on GroupValue, not GroupName, and the first match wins;
                // FormatterHelper passes the function ID as text.
                if (kp.GroupValue == name)
                {
                    retGroup = kp;
                    break;
                }
            }
            return retGroup;
        }
    }

    public class MyGrid
    {
        /// <summary>
        /// One column's settings from a column element. LoadLayout sets each of its properties, and
        /// FormatterHelper reads them to build DataGrid columns and to look up ColValue by ColName.
        /// </summary>
        public class Column
        {
            private string colName;
            private string colValue;
            private int dataType;
            private string headerText;
            private bool visible;
            private string coverterPara;
            /// <summary>
            /// Orders columns when DisplayDatagrid builds them. Uniqueness is not checked, so equal
            /// values keep file order.
            /// </summary>
            private int displayIndex;
            private bool frozen;
            /// <summary>
            /// Used as the DataGrid column width and, for button columns, as the button's own
            /// width.
            /// </summary>
            private double width;
            private int summaryType;
            private string summaryDispalyFormat;
            /// <summary>
            /// Expected to be Left, Center or Right; any other text gets the right-aligned style.
            /// </summary>
            private string halignment;
            private string displayFormat;
            private bool canSort;
            private ColType colType;

            public string ColName
            {
                get { return colName; }
                set { colName = value; }
            }

            public string ColValue
            {
                get { return colValue; }
                set { colValue = value; }
            }
            public int DataType
            {
                get { return dataType; }
                set { dataType = value; }
            }
            public string HeaderText
            {
                get { return headerText; }
                set { headerText = value; }
            }
            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }

            public string CoverterPara
            {
                get { return coverterPara; }
                set { coverterPara = value; }
            }

            public int DisplayIndex
            {
                get { return displayIndex; }
                set { displayIndex = value; }
            }
            public bool Frozen
            {
                get { return frozen; }
                set { frozen = value; }
            }

            public double Width
            {
                get { return width; }
                set { width = value; }
            }

            public int SummaryType
            {
                get { return summaryType; }
                set { summaryType = value; }
            }

            public string SummaryDispalyFormat
            {
                get { return summaryDispalyFormat; }
                set { summaryDispalyFormat = value; }
            }

            public string Halignment
            {
                get { return halignment; }
                set { halignment = value; }
            }

            public string DisplayFormat
            {
                get { return displayFormat; }
                set { displayFormat = value; }
            }

            public bool CanSort
            {
                get { return canSort; }
                set { canSort = value; }
            }

            public ColType ColumnType
            {
                get
                {
                    return colType;
                }
                set
                {
                    colType = value;
                }
            }

        }

        #region 属性-----------------------------
        private List<Column> columnList;
        /// <summary>
        /// Starts as an empty list from the constructor and is filled by LoadLayout in file order.
        /// </summary>
        public List<Column> ColumnList
        {
            get { return columnList; }
            set { columnList = value; }
        }

        private string gridName;
        public string GridName
        {
            get { return gridName; }
            set { gridName = value; }
        }
        #endregion


        public MyGrid()
        {
            columnList = new List<Column>();
        }
        /// <summary>
        /// 字段是否存在
        /// </summary>
        public Boolean isColumnExist(string columnName)
        {
            Boolean isExist = false;
            // Linear scan by ColName that returns true on the first exact, case-sensitive match.
            for (int ii = 0; ii < this.columnList.Count; ii++)
            {
                if (columnList[ii].ColName == columnName)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        /// <summary>
        /// 根据字段内容获取一个字段
        /// </summary>
        public Column findColumnByName(string columnName)
        {
            Column column = null;
            // Returns the first column whose ColName matches exactly, or null when none does.
            for (int ii = 0; ii < this.columnList.Count; ii++)
            {
                if (columnList[ii].ColName == columnName)
                {
                    column = columnList[ii];
                    break;
                }
            }
            return column;
        }
    }

    public class MyGroup
    {
        /// <summary>
        /// 根据数据表格名称查找
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public MyGrid FindGridByName(string name)
        {
            // Returns the first grid whose GridName matches, or null. When names repeat, later
            // grids with the same name are never returned.
            MyGrid retGrid = null;
            foreach (MyGrid grid in gridList)
            {
                if (grid.GridName == name)
                {
                    retGrid = grid;
                    break;
                }
            }
            return retGrid;
        }
        //组里面的数据表格列表
        private List<MyGrid> gridList;
        /// <summary>
        /// Filled by LoadLayout from the children of a group element.
        /// </summary>
        public List<MyGrid> GridList
        {
            get { return gridList; }
            set { gridList = value; }
        }

        private string groupName;
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        private string groupValue;

        /// <summary>
        /// Holds the group element's Value attribute, which FindGroupByName compares with the
        /// function ID text.
        /// </summary>
        public string GroupValue
        {
            get { return groupValue; }
            set { groupValue = value; }
        }

        public MyGroup()
        {
            gridList = new List<MyGrid>();
        }
    }
}
