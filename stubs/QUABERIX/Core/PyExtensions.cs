// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：把 Python 推回的对象转成 .NET 字典，再按 PyProperty 标记填充模型
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Python.Runtime;

namespace QUABERIX.Core.Python
{
    public static class PyExtensions
    {
        public static DateTime ToDateTime(this PyObject value, string format)
        {
            return DateTime.ParseExact(value.ToString(), format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// dict 转成 Dictionary，list/tuple 转成 List，其余转成对应的 .NET 值（调用方持有 GIL）
        /// </summary>
        public static Dictionary<string, object> ToDict(this PyDict dict)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (PyObject key in dict.Keys())
            {
                result[key.ToString()] = ToValue(dict.GetItem(key));
            }
            return result;
        }

        private static object ToValue(PyObject value)
        {
            if (value.IsNone())
            {
                return null;
            }
            if (PyDict.IsDictType(value))
            {
                return new PyDict(value).ToDict();
            }
            if (PyList.IsListType(value) || PyTuple.IsTupleType(value))
            {
                return new PyIterable(value).Select(ToValue).ToList();
            }
            if (PyFloat.IsFloatType(value))
            {
                return value.As<double>();
            }
            if (PyInt.IsIntType(value))
            {
                return value.As<long>();
            }
            return value.ToString();
        }

        public static object GetItem(this IDictionary<string, object> data, string key)
        {
            return data[key];
        }

        /// <summary>
        /// 按属性上的 PyProperty 键取值填充 type 的新实例；字典里没有的键保持默认值
        /// </summary>
        public static object Deserialize(this IDictionary<string, object> data, Type type)
        {
            object result = Activator.CreateInstance(type);
            foreach (PropertyInfo property in type.GetProperties())
            {
                PyPropertyAttribute key = property.GetCustomAttribute<PyPropertyAttribute>();
                object value;
                if (key == null || !data.TryGetValue(key.Name, out value) || value == null)
                {
                    continue;
                }
                if (property.IsDefined(typeof(PyArrayAttribute)))
                {
                    property.SetValue(result, ToArray((IEnumerable<object>)value, property.PropertyType.GetElementType()));
                }
                else
                {
                    PyDateTimeAttribute date = property.GetCustomAttribute<PyDateTimeAttribute>();
                    property.SetValue(result, Convert(value, property.PropertyType, date == null ? null : date.Format));
                }
            }
            return result;
        }

        private static Array ToArray(IEnumerable<object> items, Type elementType)
        {
            List<object> list = items.ToList();
            Array array = Array.CreateInstance(elementType, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                array.SetValue(Convert(list[i], elementType, null), i);
            }
            return array;
        }

        private static object Convert(object value, Type type, string format)
        {
            if (value is IDictionary<string, object>)
            {
                return ((IDictionary<string, object>)value).Deserialize(type);
            }
            if (type == typeof(DateTime))
            {
                return format == null ? System.Convert.ToDateTime(value, CultureInfo.InvariantCulture)
                    : DateTime.ParseExact(value.ToString(), format, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, System.Convert.ToInt64(value));
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
