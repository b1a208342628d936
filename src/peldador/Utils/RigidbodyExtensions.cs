/*
 * Limits a Rigidbody to the XY plane, turning only about Z; assigning constraints replaces any
 * that were set before.
 */
using UnityEngine;

namespace peldador.Utils
{
    public static class RigidbodyExtensions
    {
        public static void Set2DMode(this Rigidbody rigidBody)
        {
            rigidBody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
                                     RigidbodyConstraints.FreezeRotationY;
        }
    }
}
