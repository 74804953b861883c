// 替身：HSUCF.Tools 的左倾红黑树 LeftLeaningRedBlackTree（按比较器排序的键值表）
using System;
using System.Collections.Generic;

namespace HSUCF.Tools
{
    public class LeftLeaningRedBlackTree<TKey, TValue>
    {
        private class Node
        {
            public TKey Key;
            public TValue Value;
            public Node Left;
            public Node Right;
            public bool IsBlack;
        }

        private readonly Comparison<TKey> _keyComparison;
        private Node _root;

        public LeftLeaningRedBlackTree(Comparison<TKey> keyComparison)
        {
            if (keyComparison == null)
                throw new ArgumentNullException("keyComparison");
            _keyComparison = keyComparison;
        }

        /// <summary>加入键值，键已存在时替换其值</summary>
        public void Add(TKey key, TValue value)
        {
            _root = Add(_root, key, value);
            _root.IsBlack = true;
        }

        /// <summary>取键对应的值，键不存在时抛出 KeyNotFoundException</summary>
        public TValue GetValueForKey(TKey key)
        {
            Node node = _root;
            while (node != null)
            {
                int cmp = _keyComparison(key, node.Key);
                if (cmp == 0)
                    return node.Value;
                node = cmp < 0 ? node.Left : node.Right;
            }
            throw new KeyNotFoundException("Key not present: " + key);
        }

        private Node Add(Node node, TKey key, TValue value)
        {
            if (node == null)
                return new Node { Key = key, Value = value };
            int cmp = _keyComparison(key, node.Key);
            if (cmp < 0)
                node.Left = Add(node.Left, key, value);
            else if (cmp > 0)
                node.Right = Add(node.Right, key, value);
            else
                node.Value = value;
            if (IsRed(node.Right) && !IsRed(node.Left))
                node = Rotate(node, false);
            if (IsRed(node.Left) && IsRed(node.Left.Left))
                node = Rotate(node, true);
            if (IsRed(node.Left) && IsRed(node.Right))
            {
                node.IsBlack = false;
                node.Left.IsBlack = true;
                node.Right.IsBlack = true;
            }
            return node;
        }

        private static bool IsRed(Node node)
        {
            return node != null && !node.IsBlack;
        }

        /// <summary>右旋（toRight）或左旋</summary>
        private static Node Rotate(Node node, bool toRight)
        {
            Node top = toRight ? node.Left : node.Right;
            if (toRight)
            {
                node.Left = top.Right;
                top.Right = node;
            }
            else
            {
                node.Right = top.Left;
                top.Left = node;
            }
            top.IsBlack = node.IsBlack;
            node.IsBlack = false;
            return top;
        }
    }
}
