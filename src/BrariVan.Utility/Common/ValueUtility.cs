using System;

namespace BrariVan.Utility.Common
{
	/// <summary>
	/// Checks and comparisons of plain values.
	/// </summary>
	public static class ValueUtility
	{
		/// <summary>
		/// Throws an <see cref="ArgumentNullException"/> naming the argument when the value is null.
		/// </summary>
		public static void AssertNotNullObject(string name, object value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		/// <summary>
		/// True when both values are null or equal.
		/// </summary>
		public static bool AreValuesEqual(object value1, object value2)
		{
			return Equals(value1, value2);
		}
	}
}
