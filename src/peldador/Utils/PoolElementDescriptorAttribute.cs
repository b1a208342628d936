/*
 * Class attribute carrying a pool's resource path, element count and optional alias; quantity
 * defaults to 1 and alias to null.
 */
using System;
using UnityEngine;

namespace peldador.Utils
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PoolElementDescriptorAttribute : Attribute
    {
        private string _mPath;
        private int _mQuantity;
        private string _mAlias;

        public string Path
        {
            get { return _mPath; }
        }

        public int Quantity
        {
            get { return _mQuantity; }
        }

        public string Alias
        {
            get { return _mAlias; }
        }

        public bool HasAlias
        {
            // An empty alias counts as no alias, the same as null.
            get { return !string.IsNullOrEmpty(Alias); }
        }

        public PoolElementDescriptorAttribute(string path, int quantity = 1, string alias = null)
        {
            _mPath = path;
            _mQuantity = quantity;
            _mAlias = alias;
        }
    }
}
