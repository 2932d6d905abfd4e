using System;
using System.Collections;
using System.Collections.Generic;

namespace HelperLibrary
{
	/// <summary>
	/// Carries the item that was inserted into or removed from an ArrayList&lt;T&gt;.
	/// </summary>
	public class ArrayListEventArgs<T> : EventArgs
	{
		private T item;
		public T Item { get { return item; } }

		public ArrayListEventArgs(T item)
		{
			this.item = item;
		}
	}

	/// <summary>
	/// A typed System.Collections.ArrayList: callers may still cast it to ArrayList and Sort it.
	/// Every insertion and removal raises ItemInserted / ItemRemoved.
	/// </summary>
	public class ArrayList<T> : ArrayList, IEnumerable<T>
	{
		public delegate void ArrayListItemChanged(ArrayListEventArgs<T> e);

		public event ArrayListItemChanged ItemInserted;
		public event ArrayListItemChanged ItemRemoved;

		public ArrayList() { }

		public ArrayList(int capacity) : base(capacity) { }

		public new T this[int index]
		{
			get { return (T)base[index]; }
			set { base[index] = value; }
		}

		public int Add(T item)
		{
			return Add((object)item);
		}

		public override int Add(object value)
		{
			int index = base.Add(value);
			OnItemInserted((T)value);
			return index;
		}

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}

		public void Insert(int index, T item)
		{
			Insert(index, (object)item);
		}

		public override void Insert(int index, object value)
		{
			base.Insert(index, value);
			OnItemInserted((T)value);
		}

		public override void RemoveAt(int index)
		{
			T item = this[index];
			base.RemoveAt(index);
			OnItemRemoved(item);
		}

		public override void Remove(object obj)
		{
			int index = IndexOf(obj);
			if (index >= 0)
				RemoveAt(index);
		}

		public override void Clear()
		{
			T[] items = ToArray();
			base.Clear();
			foreach (T item in items)
				OnItemRemoved(item);
		}

		public bool Contains(T item)
		{
			return base.Contains(item);
		}

		public new T[] ToArray()
		{
			return (T[])base.ToArray(typeof(T));
		}

		/// <summary>
		/// Linear search with Equals; the index of the first match, or -1.
		/// </summary>
		public int Search(T item)
		{
			return IndexOf(item);
		}

		/// <summary>
		/// Binary search of a list kept sorted; a negative result is the bitwise complement of the
		/// index where the item belongs.
		/// </summary>
		public int BinarySearch(T item)
		{
			return base.BinarySearch(item);
		}

		/// <summary>
		/// Inserts the item at its sorted place and returns that index.
		/// </summary>
		public int BinaryAdd(T item)
		{
			int index = BinarySearch(item);
			if (index < 0)
				index = ~index;
			Insert(index, item);
			return index;
		}

		public new IEnumerator<T> GetEnumerator()
		{
			foreach (object item in (ArrayList)this)
				yield return (T)item;
		}

		protected virtual void OnItemInserted(T item)
		{
			ItemInserted?.Invoke(new ArrayListEventArgs<T>(item));
		}

		protected virtual void OnItemRemoved(T item)
		{
			ItemRemoved?.Invoke(new ArrayListEventArgs<T>(item));
		}
	}
}
