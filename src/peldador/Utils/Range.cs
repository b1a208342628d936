/*
 * Serializable float interval; RandomInsideInterval returns a Unity random value between Minimum
 * and Maximum.
 */
using System;
using UnityEngine;

namespace peldador.Utils
{
    [Serializable]
    public class Range
    {
        public float Minimum;
        public float Maximum;

        public float RandomInsideInterval()
        {
            return UnityEngine.Random.Range(Minimum, Maximum);
        }
    }
}
