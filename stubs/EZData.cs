// Stand-in for NData's EZData binding types, which the screens' view models are built on.
// Not the library: each type keeps its values in memory, with only the members the game calls.
using System;
using System.Collections.Generic;

namespace EZData
{
	public class Context
	{
	}

	public class Property<T>
	{
		T _value;

		public T GetValue()
		{
			return this._value;
		}

		public void SetValue(T value)
		{
			this._value = value;
		}
	}

	public class Collection<T>
	{
		readonly List<T> _items = new List<T>();

		public Collection(Boolean autoSelect)
		{
		}

		public Int32 Count
		{
			get { return this._items.Count; }
		}

		public void Add(T item)
		{
			this._items.Add(item);
		}

		public T GetItem(Int32 index)
		{
			return this._items[index];
		}
	}
}
