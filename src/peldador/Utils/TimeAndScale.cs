/*
 * Serializable pair of a time and a scale, with helpers that split an array of them into separate
 * arrays of times and scales. The resulting arrays share the original index order.
 */
using System;
using System.Linq;
using UnityEngine;

namespace peldador.Utils
{
	[Serializable]
	public struct TimeAndScale
	{
		[SerializeField]
		private float _time;
		[SerializeField]
		private Vector3 _scale;
		
		public TimeAndScale(float time, Vector3 scale)
		{
			_time = time;
			_scale = scale;
		}
		
		public float Time
		{
			get
			{
				return _time;
			}
		}
		
		public Vector3 Scale
		{
			get
			{
				return _scale;
			}
		}
	}
	
	public static class TimeAndScaleExtensions
	{
		public static float[] GetTimes(this TimeAndScale[] timeAndScales)
		{
			return timeAndScales.Select(timeAndScale => timeAndScale.Time).ToArray();
		}
		
		public static ValueType[] GetScales(this TimeAndScale[] timeAndScales)
		{
			// Each Vector3 is boxed as ValueType, so the result can go where values of mixed
			// struct types are expected.
			return timeAndScales.Select(timeAndScale => (ValueType)timeAndScale.Scale).ToArray();
		}
		
		public static Vector3 GetFirstScale(this TimeAndScale[] timeAndScales)
		{
			// Throws IndexOutOfRangeException on an empty array.
			return timeAndScales[0].Scale;
		}
	}
}
