// 替身：HSUCF.Tools 的左倾红黑树 LeftLeaningRedBlackTree（按比较器排序的键值表，内部用 SortedDictionary）
using System;
using System.Collections.Generic;

namespace HSUCF.Tools
{
    public class LeftLeaningRedBlackTree<TKey, TValue>
    {
        private readonly SortedDictionary<TKey, TValue> _items;

        public LeftLeaningRedBlackTree(Comparison<TKey> keyComparison)
        {
            _items = new SortedDictionary<TKey, TValue>(Comparer<TKey>.Create(keyComparison));
        }

        /// <summary>加入键值，键已存在时替换其值</summary>
        public void Add(TKey key, TValue value)
        {
            _items[key] = value;
        }

        /// <summary>取键对应的值，键不存在时抛出 KeyNotFoundException</summary>
        public TValue GetValueForKey(TKey key)
        {
            return _items[key];
        }
    }
}
