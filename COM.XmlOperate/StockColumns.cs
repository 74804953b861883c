/*
 * Plain data holder describing one plug: its type, its function type, an XML file path, a node
 * path and a string-to-string map of grid headers. It has no logic of its own, and every property
 * only reads or writes its backing field.
 */
using System;
using System.Collections.Generic;

namespace COM.XmlOperate
{
    /// <summary>
    /// 股票Plug信息
    /// </summary>
    public class StockColumns
    {
        /// <summary>
        /// Plug的类型
        /// </summary>
        private int plugType;

        /// <summary>
        /// Plug的类型
        /// </summary>
        public int PlugType
        {
            get { return plugType; }
            set { plugType = value; }
        }

        private int funcType;
        /// <summary>
        /// 功能类型 
        /// </summary>
        public int FuncType
        {
            get { return funcType; }
            set { funcType = value; }
        }

        private String xmlPath;
        /// <summary>
        /// xml文件地址
        /// </summary>
        public String XmlPath
        {
            get { return xmlPath; }
            set { xmlPath = value; }
        }

        private String nodePath;
        /// <summary>
        ///　节点名称
        /// </summary>
        public String NodePath
        {
            get { return nodePath; }
            set { nodePath = value; }
        }



        /// <summary>
        /// Stays null until a caller assigns a dictionary. The getter returns the same instance, so
        /// adding or removing entries through it changes this object's headers.
        /// </summary>
        private Dictionary<String, String> gridHeader;
        /// <summary>
        /// GridHeader键值对  显示
        /// </summary>
        public Dictionary<String, String> GridHeader
        {
            get { return gridHeader; }
            set { gridHeader = value; }
        }
    }
}
