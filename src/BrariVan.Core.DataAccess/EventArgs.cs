using System;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// Carries the object being created.
	/// </summary>
	public class CreateEventArgs : EventArgs
	{
		public CreateEventArgs(object o)
		{
			Object = o;
		}

		public object Object { get; private set; }
	}

	/// <summary>
	/// Carries the object being updated.
	/// </summary>
	public class UpdateEventArgs : EventArgs
	{
		public UpdateEventArgs(object o)
		{
			Object = o;
		}

		public object Object { get; private set; }
	}

	/// <summary>
	/// Carries the object being deleted.
	/// </summary>
	public class DeleteEventArgs : EventArgs
	{
		public DeleteEventArgs(object o)
		{
			Object = o;
		}

		public object Object { get; private set; }
	}
}
