using System;
using System.Collections.Generic;

namespace HelperLibrary
{
	/// <summary>
	/// A key and its value, as held by MapArrayList.
	/// </summary>
	public class MapItem<TKey, TValue>
	{
		public TKey Key { get; set; }
		public TValue Value { get; set; }

		public MapItem(TKey key, TValue value)
		{
			Key = key;
			Value = value;
		}
	}

	/// <summary>
	/// A list of key/value items kept sorted by key. Equal keys are allowed; a new one goes after
	/// the items already there with the same key.
	/// </summary>
	public class MapArrayList<TKey, TValue> : ArrayList<MapItem<TKey, TValue>>
	{
		private static readonly IComparer<TKey> comparer = Comparer<TKey>.Default;

		/// <summary>
		/// The index of an item with this key, or the bitwise complement of where it belongs.
		/// </summary>
		public int BinarySearch(TKey key)
		{
			int lo = 0, hi = Count - 1;
			while (lo <= hi)
			{
				int mid = lo + (hi - lo) / 2;
				int c = comparer.Compare(this[mid].Key, key);
				if (c == 0)
					return mid;
				if (c < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return ~lo;
		}

		/// <summary>
		/// Inserts the pair at its sorted place and returns its index.
		/// </summary>
		public int BinaryAdd(TKey key, TValue value)
		{
			int lo = 0, hi = Count;
			while (lo < hi)
			{
				int mid = lo + (hi - lo) / 2;
				if (comparer.Compare(this[mid].Key, key) <= 0)
					lo = mid + 1;
				else
					hi = mid;
			}
			Insert(lo, new MapItem<TKey, TValue>(key, value));
			return lo;
		}
	}
}
