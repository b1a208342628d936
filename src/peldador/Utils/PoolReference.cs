/*
 * Serializable database entry naming a pool's alias, resource path and size.
 */
using System;

namespace peldador.Utils
{
    [Serializable]
    public class PoolReference
    {
        public string Alias;
        public string Path;
        public int Quantity;
    }
}
