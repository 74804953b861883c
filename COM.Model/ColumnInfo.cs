/*
 * Holds the settings for one display column as plain get/set properties: a name, two separate
 * integer positions, a width, a value path, a reflected property and four formatting-related
 * values. No member computes, checks or synchronizes anything, so every value is exactly what the
 * caller last assigned.
 */
using System;
using System.Reflection;

//////////////////////////////////////////////////////////////////////
// 说明:列信息格式类
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class ColumnInfo
    {
        /// <summary>
        /// 列名称
        /// </summary>
        private string _Name;
        /// <summary>
        /// 列名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 列显示位置
        /// </summary>
        private int _DisplayIndex;
        /// <summary>
        /// 列显示位置
        /// </summary>
        public int DisplayIndex
        {
            // DisplayIndex and Index are independent fields, so changing one leaves the other
            // untouched; code that reorders columns must set whichever one it relies on.
            get { return _DisplayIndex; }
            set { _DisplayIndex = value; }
        }

        /// <summary>
        /// 列序号
        /// </summary>
        private int _Index;
        /// <summary>
        /// 列序号
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        private double _Width;
        /// <summary>
        /// 宽度
        /// </summary>
        public double Width
        {
            // Width is a double and is not range-checked, so zero or negative values are stored as
            // given.
            get { return _Width; }
            set { _Width = value; }
        }

        /// <summary>
        /// 取值路径
        /// </summary>
        private string _DataPath;
        /// <summary>
        /// 取值路径
        /// </summary>
        public string DataPath
        {
            get { return _DataPath; }
            set { _DataPath = value; }
        }

        private PropertyInfo _Property;
        public PropertyInfo Property
        {
            // Property is not derived from DataPath or Name; a caller that uses reflection must
            // assign it separately, and it stays null until then.
            get { return _Property; }
            set { _Property = value; }
        }


        private string _Cvt;
        public string Cvt
        {
            get { return _Cvt; }
            set { _Cvt = value; }
        }
        private bool _UseFormat;
        public bool UseFormat
        {
            // UseFormat is a plain flag with no tie to StrFormat, Cvt or CvtPara; it starts as
            // false and the three strings start as null until set.
            get { return _UseFormat; }
            set { _UseFormat = value; }
        }

        private string _CvtPara;
        public string CvtPara
        {
            get { return _CvtPara; }
            set { _CvtPara = value; }
        }
        private string _StrFormat;
        public string StrFormat
        {
            get { return _StrFormat; }
            set { _StrFormat = value; }
        }
    }
}
