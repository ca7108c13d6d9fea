// Stand-in for the non-generic set types of the old Iesi.Collections (ISet, Set, HashedSet),
// which the served Iesi.Collections 4 no longer has: only the members that the DAOs call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Iesi.Collections
{
	/// <summary>
	/// A collection that holds each element once.
	/// </summary>
	public interface ISet : ICollection
	{
		bool Add(object o);
	}

	/// <summary>
	/// Base of the sets: keeps the elements in the order they were first added.
	/// </summary>
	public abstract class Set : ISet
	{
		private readonly List<object> _items = new List<object>();
		private readonly HashSet<object> _seen = new HashSet<object>();

		public bool Add(object o)
		{
			if (!_seen.Add(o))
			{
				return false;
			}
			_items.Add(o);
			return true;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this; }
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)_items).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>
	/// A set whose elements are told apart by their Equals and GetHashCode.
	/// </summary>
	public class HashedSet : Set
	{
		public HashedSet()
		{
		}

		public HashedSet(ICollection initialValues)
		{
			foreach (object o in initialValues)
			{
				Add(o);
			}
		}
	}
}
