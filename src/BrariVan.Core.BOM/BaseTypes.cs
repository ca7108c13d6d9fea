using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;

namespace BrariVan.Core.BOM
{
	/// <summary>
	/// An object told apart by its Id.
	/// </summary>
	public interface IIdentifiable<T>
	{
		T Id { get; set; }
	}

	/// <summary>
	/// An object whose record can be locked for one client session.
	/// </summary>
	public interface ILockableObject
	{
		bool WasLocked { get; set; }

		bool WasAlreadyLockedBySelf { get; set; }

		/// <summary>
		/// The lock name (COMPFLAG) of the client session that holds the record.
		/// </summary>
		string LockedBy { get; set; }

		bool IsCurrentlyLocked { get; set; }
	}

	/// <summary>
	/// Base of the business objects: saved objects are equal when their class and Id are.
	/// </summary>
	public abstract class BusinessObject : IIdentifiable<int>
	{
		public virtual int Id { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			BusinessObject other = obj as BusinessObject;
			return other != null && Id != 0 && Id == other.Id
				&& NHibernateUtil.GetClass(this) == NHibernateUtil.GetClass(other);
		}

		public override int GetHashCode()
		{
			return Id == 0 ? base.GetHashCode() : NHibernateUtil.GetClass(this).GetHashCode() ^ Id;
		}
	}

	/// <summary>
	/// Base of the business objects whose records can be locked.
	/// </summary>
	public abstract class LockableBusinessObject : BusinessObject, ILockableObject
	{
		public virtual bool WasLocked { get; set; }

		public virtual bool WasAlreadyLockedBySelf { get; set; }

		public virtual string LockedBy { get; set; }

		public virtual bool IsCurrentlyLocked { get; set; }
	}

	/// <summary>
	/// A list of record ids.
	/// </summary>
	public class IdCollection : List<int>
	{
		public IdCollection()
		{
		}

		public IdCollection(IEnumerable<int> ids)
			: base(ids)
		{
		}

		/// <summary>
		/// The ids, each once, in the order first seen.
		/// </summary>
		public IdCollection GetUniqueValues()
		{
			return new IdCollection(this.Distinct());
		}
	}

	/// <summary>
	/// Base of the typed collections of business objects.
	/// </summary>
	public class BOMCollection<T> : List<T>
	{
		public BOMCollection()
		{
		}

		/// <summary>
		/// Takes the items of a list that the data-access layer returned.
		/// </summary>
		public BOMCollection(IList list)
		{
			foreach (object o in list)
			{
				Add((T)o);
			}
		}
	}
}
