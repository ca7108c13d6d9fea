using System;

namespace BrariVan.Framework.ErrorHandling
{
	/// <summary>
	/// Thrown when the data read from the database does not make a valid business object.
	/// </summary>
	public class BOMInvalidException : Exception
	{
		public BOMInvalidException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
