/*
 * Keeps an in-memory tree of column settings, in which groups hold grids and grids hold columns,
 * and moves it to and from XML. ReadConfigXml clears the tree and rebuilds it from Group, Datagrid
 * and Column elements. UpdataGroup swaps in a new list, UpdataDatagridCol merges column changes
 * into one existing grid, and SaveConfigXml replaces the contents of a target node with the
 * current tree. Saving only edits the XmlDocument passed in, so writing it to disk is left to the
 * caller. Empty attribute values are read as defaults.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using HSUCF.Tools;
using System.Xml;
using HSUCF.WPF.Core;
using System.Linq;
using COM.Model;


namespace COM.XmlOperate
{
    /// <summary>
    /// 自选股表头操作类
    /// 表头Group 自选股，持仓
    /// 每个Group 包含 datagrid
    /// Datagrid 包含所有的Column
    /// Column 包含Name和排序次序
    /// </summary>
    public class DatagridColHelper
    {
        /// <summary>
        /// 在指定的分组中更新表格（如果是自选股->自选股，如果是双击->持仓）
        /// </summary>
        /// <param name="groupName">分组名称</param>
        /// <param name="gridName">表格名称</param>
        /// <param name="lstCol">列名列表</param>
        public void UpdataDatagridCol(string groupName, string gridName, IList<ConfigCol> lstCol)
        {
            // Group and grid names match exactly and case-sensitively; an unknown group or grid
            // makes the whole call do nothing. lstCol must not be null, since the foreach below
            // has no guard.
            var group = m_lstGroup.FirstOrDefault(a => a.GroupName == groupName);
            if (group == null)
                return;
            var datagrid = group.GetDatagrid(gridName);
            if (datagrid == null)
                return;
            foreach (var col in lstCol)
            {
                // UpdataCol matches by Name: an unknown name is appended and a known one has its
                // fields overwritten.
                datagrid.UpdataCol(col);
            }            
        }


        /// <summary>
        /// Null is ignored and the current tree is kept. ToList copies the list but not the
        /// ConfigGroup objects, so the caller and this helper share them.
        /// </summary>
        public void UpdataGroup(IList<ConfigGroup> lstGroup)
        {
            if (lstGroup != null)
                this.m_lstGroup = lstGroup.ToList();
        }

        public void SaveConfigXml(XmlDocument xmlDoc, string xpath = "UserSettings/DatagridGroup")
        {
            try
            {
                // If xpath matches nothing, node is null and the next line throws; the catch logs
                // it and the document stays unchanged.
                var node = xmlDoc.SelectSingleNode(xpath);
                //先删除再重建
                node.RemoveAll();
                // RemoveAll has already cleared the node's children and its own attributes, so an
                // exception inside these loops leaves it partly rebuilt, holding only what was
                // appended before the failure.
                foreach (var group in m_lstGroup)
                {
                    var xml_group = xmlDoc.CreateElement("Group");
                    xml_group.SetAttribute("Name", group.GroupName);
                    foreach (var datagrid in group.GetLstDatagrid())
                    {
                        var xml_datagrid = xmlDoc.CreateElement("Datagrid");
                        xml_datagrid.SetAttribute("Name", datagrid.GridName);
                        foreach (var col in datagrid.LstCols)
                        {
                            var xml_col = xmlDoc.CreateElement("Column");
                            xml_col.SetAttribute("Name", col.Name);
                            // Numbers and booleans are written with ToString, giving text such as
                            // "3", "80.5" or "True", which ReadConfigXml parses back with Convert
                            // in the current culture.
                            xml_col.SetAttribute("Order", col.Order.ToString());
                            xml_col.SetAttribute("DefaultOrder", col.DefaultOrder.ToString());
                            xml_col.SetAttribute("FontFamily", col.FontFamily);
                            xml_col.SetAttribute("Basic", col.Basic.ToString());
                            xml_col.SetAttribute("Header", col.Header.ToString());
                            xml_col.SetAttribute("Width", col.Width.ToString());
                            xml_col.SetAttribute("Vis",col.Vis.ToString());
                            xml_datagrid.AppendChild(xml_col);
                        }
                        xml_group.AppendChild(xml_datagrid);
                    }
                    // A group is appended only after all its grids are built, keeping the order of
                    // m_lstGroup.
                    node.AppendChild(xml_group);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Expects each Group element's children to be Datagrid elements and theirs to be Column
        /// elements, each carrying all eight attributes that SaveConfigXml writes.
        /// </summary>
        public void ReadConfigXml(HSXmlReader reader, string xpath = "UserSettings/DatagridGroup/Group")
        {

            try
            {
                // The list is cleared first, and a group is added only once it has been fully
                // read. A missing attribute makes .Value throw, which ends the read with only the
                // groups completed before the failure.
                this.m_lstGroup.Clear();
                XmlNodeList groupList = reader.GetXmlNodeList(xpath);
                foreach (XmlNode itemGroup in groupList)
                {
                    var config_group = new ConfigGroup();
                    config_group.GroupName = itemGroup.Attributes["Name"].Value;
                    foreach (XmlNode itemGrid in itemGroup.ChildNodes)
                    {
                        var config_datagrid = new ConfigDatagrid();
                        config_datagrid.GridName = itemGrid.Attributes["Name"].Value;
                        foreach (XmlNode itemCol in itemGrid.ChildNodes)
                        {
                            var config_col = new ConfigCol();
                            config_col.FontFamily = itemCol.Attributes["FontFamily"].Value;
                            // An empty Order or DefaultOrder becomes -1, which GetVisibleColumns
                            // never matches, so such a column is not shown; non-numeric text
                            // throws FormatException.
                            config_col.Order = itemCol.Attributes["Order"].Value == "" ? -1 : Convert.ToInt32(itemCol.Attributes["Order"].Value);
                            config_col.DefaultOrder = itemCol.Attributes["DefaultOrder"].Value == "" ? -1 : Convert.ToInt32(itemCol.Attributes["DefaultOrder"].Value);
                            // An empty Width becomes 0.
                            config_col.Width = itemCol.Attributes["Width"].Value == "" ? 0 : Convert.ToDouble(itemCol.Attributes["Width"].Value);
                            config_col.Name = itemCol.Attributes["Name"].Value;
                            config_col.Header = itemCol.Attributes["Header"].Value;
                            // An empty Basic or Vis defaults to true; Convert.ToBoolean accepts
                            // "True" or "False" in any case and throws on other text.
                            config_col.Basic = itemCol.Attributes["Basic"].Value == "" ? true : Convert.ToBoolean(itemCol.Attributes["Basic"].Value);
                            config_col.Vis= itemCol.Attributes["Vis"].Value == "" ? true : Convert.ToBoolean(itemCol.Attributes["Vis"].Value);
                            config_datagrid.AddCol(config_col);
                        }
                        config_group.AddDatagrid(config_datagrid);
                    }
                    this.m_lstGroup.Add(config_group);
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Created empty in the constructor and never set to null afterward, since UpdataGroup
        /// skips null.
        /// </summary>
        private List<ConfigGroup> m_lstGroup;

        /// <summary>
        /// Returns the live list, so callers that add or remove groups change what SaveConfigXml
        /// writes.
        /// </summary>
        public List<ConfigGroup> LstGroup
        {
            get { return m_lstGroup; }
        }

        public DatagridColHelper()
        {
           m_lstGroup = new List<ConfigGroup>();
        }

    }

    /// <summary>
    /// 自选股表头
    /// 表头Group 自选股，持仓
    /// 每个Group 包含 datagrid
    /// Datagrid 包含所有的Column
    /// Column 包含Name和排序次序
    /// </summary>
    public class ConfigGroup
    {
        private string m_strGroupName;

        public string GroupName
        {
            get { return m_strGroupName; }
            set
            {
                if (this.m_strGroupName != value)
                {
                    this.m_strGroupName = value;
                }
            }
        }
        /// <summary>
        /// Grid names are not checked for duplicates; GetDatagrid returns the first match, or null.
        /// </summary>
        private List<ConfigDatagrid> m_lstDatagrid;

        internal void AddDatagrid(ConfigDatagrid datagrid)
        {
            this.m_lstDatagrid.Add(datagrid);
        }

        public ConfigDatagrid GetDatagrid(string datagridName)
        {
            return m_lstDatagrid.FirstOrDefault(a => a.GridName == datagridName);
        }

        /// <summary>
        /// Returns the internal list itself, for SaveConfigXml to enumerate.
        /// </summary>
        internal List<ConfigDatagrid> GetLstDatagrid()
        {
            return m_lstDatagrid;
        }

        public ConfigGroup()
        {
            this.m_lstDatagrid = new List<ConfigDatagrid>();
        }
    }

    /// <summary>
    /// Holds one grid's columns in list order; lookups by Name or Header return the first match,
    /// and nothing prevents duplicate names.
    /// </summary>
    public class ConfigDatagrid
    {
        private string m_strGridName;

        public string GridName
        {
            get { return m_strGridName; }
            set
            {
                if (this.m_strGridName != value)
                {
                    this.m_strGridName = value;
                }
            }
        }

        private List<ConfigCol> m_lstCols;

        public List<ConfigCol> LstCols
        {
            get { return m_lstCols; }
        }

        /// <summary>
        /// 获取表格的所有列
        /// </summary>
        /// <returns>Name：Header</returns>
        public Dictionary<string, string> GetAllColumns()
        {
            // Keyed by Name, so two columns sharing a Name make Add throw ArgumentException.
            Dictionary<string, string> dctAll = new Dictionary<string, string>();
            foreach (var item in m_lstCols)
            {
                dctAll.Add(item.Name, item.Header);
            }
            return dctAll;
        }

        /// <summary>
        /// 返回列头（按显示顺序排序）
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetVisibleColumns()
        {
            // Only visible columns count, and a column is added only when its Order lies between 0
            // and the visible count minus one, in ascending Order. Example: visible columns with
            // Order 0, 2 and 5 give i = 0 to 2, so the columns with Order 0 and 2 are added and
            // the one with Order 5 is left out. Two columns with the same Order are both added;
            // two with the same Name throw.
            var lstCol = this.m_lstCols.Where(q => q.Vis).ToList();
            var dct = new Dictionary<string, string>();
            for (var i = 0; i < lstCol.Count; i++)
            {
                lstCol.ForEach(q =>
                {
                    if (q.Order == i)
                        dct.Add(q.Name, q.Header);
                });
            }
            return dct;
        }

        /// <summary>
        /// 添加或更新一个列
        /// </summary>
        /// <param name="col"></param>
        internal void UpdataCol(ConfigCol col)
        {
            // A new column is stored as the very object passed in, so later changes to that object
            // show in this grid; for an existing column, Basic is not copied.
            var c = GetCol(col.Name);
            if (c == null)
            {
                LstCols.Add(col);
            }
            else
            {
                c.Order = col.Order;
                c.DefaultOrder = col.DefaultOrder;
                c.Header = col.Header;
                c.Vis = col.Vis;
                c.Width = col.Width;
                c.FontFamily = col.FontFamily;
            }
        }

        /// <summary>
        /// 根据列名返回
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ConfigCol GetCol(string name)
        {
            // Exact, case-sensitive match; returns null when no column has that name.
            return LstCols.FirstOrDefault(a => a.Name == name);
        }

        public ConfigCol GetColByHeader(string header)
        {
            // Headers are not checked for uniqueness, so the first column in list order wins.
            return LstCols.FirstOrDefault(a => a.Header == header);
        }

        /// <summary>
        /// Appends without any check; ReadConfigXml uses this, while UpdataCol merges by Name
        /// instead.
        /// </summary>
        internal void AddCol(ConfigCol col)
        {
            this.m_lstCols.Add(col);
        }

        public ConfigDatagrid()
        {
            this.m_lstCols = new List<ConfigCol>();
        }
    }

    /// <summary>
    /// 自选股表头的仅包含的属性
    /// </summary>
    public class ConfigCol
    {
        #region 属性

        /// <summary>
        /// Stays 0 when the XML attribute was empty; it is written back with ToString in the
        /// current culture.
        /// </summary>
        private double m_dbWidth;
        /// <summary>
        /// 宽度
        /// </summary>
        public double Width
        {
            get
            {
                return m_dbWidth;
            }
            set
            {
                if (this.m_dbWidth != value)
                {
                    this.m_dbWidth = value;
                }
            }
        }

        private string m_strName;

        public string Name
        {
            get { return m_strName; }
            set
            {
                if (this.m_strName != value)
                {
                    this.m_strName = value;
                }
            }
        }

        private string m_strHeader;
        /// <summary>
        ///  表头名称
        /// </summary>
        public string Header
        {
            get { return m_strHeader; }
            set
            {
                if (this.m_strHeader != value)
                {
                    this.m_strHeader = value;
                }
            }
        }

        /// <summary>
        /// Columns with Vis false are left out of GetVisibleColumns but kept by GetAllColumns and
        /// SaveConfigXml.
        /// </summary>
        private bool m_bVis;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Vis
        {
            get { return m_bVis; }
            set
            {
                if (this.m_bVis != value)
                {
                    this.m_bVis = value;
                }
            }
        }

        /// <summary>
        /// Read and saved with the other attributes, but ConfigDatagrid.UpdataCol leaves it
        /// unchanged on an existing column.
        /// </summary>
        private bool m_bBasic;
        /// <summary>
        /// 是否基础列（需要UnitPanel插件）
        /// </summary>
        public bool Basic
        {
            get { return m_bBasic; }
            set { this.m_bBasic = value; }
        }

        private string m_strFontFamily;
        /// <summary>
        /// 字体系列
        /// </summary>
        public string FontFamily
        {
            get { return m_strFontFamily; }
            set
            {
                if (this.m_strFontFamily != value)
                {
                    this.m_strFontFamily = value;
                }
            }
        }

        /// <summary>
        /// Set to -1 when the XML attribute was empty; GetVisibleColumns places a visible column by
        /// this value.
        /// </summary>
        private int m_iOrder;
        /// <summary>
        /// 排序次序
        /// </summary>
        public int Order
{
            get { return m_iOrder; }
            set { m_iOrder = value; }
        }

        /// <summary>
        /// Here it is only read, saved and copied by UpdataCol; GetVisibleColumns orders by Order,
        /// not by this value.
        /// </summary>
        private int m_iDefaultOrder;

        public int DefaultOrder
        {
            get { return m_iDefaultOrder; }
            set { this.m_iDefaultOrder = value; }
        }
        #endregion
    }
}
