/*
 * Generic serializable pair of a time and a struct value. The extensions split arrays of these
 * into parallel time and value arrays, or take the first value. The struct constraint is what lets
 * GetValues box each value as ValueType.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace peldador.Utils
{
	[Serializable]
	public struct TimeAndValue<T> where T : struct
	{
		[SerializeField]
		private float _time;
		[SerializeField]
		private T _value;
		
		public TimeAndValue(float time, T value)
		{
			_time = time;
			_value = value;
		}
		
		public float Time
		{
			get
			{
				return _time;
			}
		}
		
		public T Value
		{
			get
			{
				return _value;
			}
		}
	}
	
	public static class TimeAndValueExtensions
	{
		public static float[] GetTimes<T>(this TimeAndValue<T>[] timeAndValues) where T : struct
		{
			List<float> times = new List<float>();
			// Times come out in array order, matching the order of GetValues.
			foreach (TimeAndValue<T> timeAndScale in timeAndValues)
			{
				times.Add(timeAndScale.Time);	
			}
			return times.ToArray();
		}
		
		public static ValueType[] GetValues<T>(this TimeAndValue<T>[] timeAndValues) where T : struct
		{
			List<ValueType> values = new List<ValueType>();
			foreach (TimeAndValue<T> timeAndScale in timeAndValues)
			{
				// Each value is boxed into a ValueType slot, in the same order as GetTimes.
				values.Add(timeAndScale.Value);	
			}
			return values.ToArray();
		}
		
		public static T GetFirstValue<T>(this TimeAndValue<T>[] timeAndValues) where T : struct
		{
			// Throws IndexOutOfRangeException on an empty array.
			return timeAndValues[0].Value;
		}
	}
}
