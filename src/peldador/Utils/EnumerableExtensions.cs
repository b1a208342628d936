using System;
using System.Collections.Generic;

namespace peldador.Utils
{
	/// <summary>
	/// Sequence helpers the library and the game call without System.Linq.
	/// </summary>
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Calls the action for each element, in order.
		/// </summary>
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (T item in source)
			{
				action(item);
			}
		}

		/// <summary>
		/// The elements the predicate accepts, in order. The filter runs when the result is
		/// enumerated.
		/// </summary>
		public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate)
		{
			foreach (T item in source)
			{
				if (predicate(item))
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// Each element turned by the selector, in order. The selector runs when the result is
		/// enumerated.
		/// </summary>
		public static IEnumerable<TResult> Select<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
		{
			foreach (T item in source)
			{
				yield return selector(item);
			}
		}

		/// <summary>
		/// The first element. Throws InvalidOperationException when the sequence is empty.
		/// </summary>
		public static T First<T>(this IEnumerable<T> source)
		{
			foreach (T item in source)
			{
				return item;
			}
			throw new InvalidOperationException("The sequence contains no elements.");
		}

		/// <summary>
		/// The first element the predicate accepts. Throws InvalidOperationException when none
		/// does.
		/// </summary>
		public static T First<T>(this IEnumerable<T> source, Func<T, bool> predicate)
		{
			foreach (T item in source)
			{
				if (predicate(item))
				{
					return item;
				}
			}
			throw new InvalidOperationException("The sequence contains no matching element.");
		}

		/// <summary>
		/// A new array with the elements, in order.
		/// </summary>
		public static T[] ToArray<T>(this IEnumerable<T> source)
		{
			return new List<T>(source).ToArray();
		}

		/// <summary>
		/// Whether the predicate accepts any element; stops at the first one it accepts.
		/// </summary>
		public static bool Any<T>(this IEnumerable<T> source, Func<T, bool> predicate)
		{
			foreach (T item in source)
			{
				if (predicate(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The index of the first element equal to the item, or -1.
		/// </summary>
		public static int IndexOf<T>(this T[] array, T item)
		{
			return Array.IndexOf(array, item);
		}

		/// <summary>
		/// Whether an element equals the item, by the type's default equality.
		/// </summary>
		public static bool Contains<T>(this IEnumerable<T> source, T item)
		{
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			foreach (T element in source)
			{
				if (comparer.Equals(element, item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The elements in reverse order, copied when called.
		/// </summary>
		public static IEnumerable<T> Reverse<T>(this IEnumerable<T> source)
		{
			List<T> reversed = new List<T>(source);
			reversed.Reverse();
			return reversed;
		}

		/// <summary>
		/// Walks the list calling the action and then the predicate for each element; when the
		/// predicate returns true the walk starts over from the first element, so the predicate may
		/// change the list. Ends after a whole walk in which the predicate never returned true.
		/// </summary>
		public static void RepeatUntil<T>(this IList<T> list, Action<T> action, Func<T, bool> predicate)
		{
			bool startOver = true;
			while (startOver)
			{
				startOver = false;
				for (int i = 0; i < list.Count; i++)
				{
					T item = list[i];
					action(item);
					if (predicate(item))
					{
						startOver = true;
						break;
					}
				}
			}
		}
	}
}
