/*
 * Pooled-object component; OnPoolElementActionFinished raises the event its Pool subscribes to
 * while the element is handed out.
 */
using UnityEngine;

namespace peldador.Utils
{
    public class PoolElement : MonoBehaviour
    {
        public event PoolElementHandler PoolElementActionFinished;

        public delegate void PoolElementHandler (PoolElement element);

        public void OnPoolElementActionFinished()
        {
            PoolElementActionFinished(this);
        }
    }
}
