// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：Python 字典与 .NET 模型之间的映射标记
using System;

namespace QUABERIX.Core.Python
{
    /// <summary>
    /// 属性对应的 Python 字典键
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PyPropertyAttribute : Attribute
    {
        public PyPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// 日期时间属性在 Python 端的字符串格式
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PyDateTimeAttribute : Attribute
    {
        public PyDateTimeAttribute(string format)
        {
            Format = format;
        }

        public string Format { get; private set; }
    }

    /// <summary>
    /// 属性对应 Python 的 list，逐项转换成数组元素
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PyArrayAttribute : Attribute
    {
    }
}
