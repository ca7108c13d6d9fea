using NHibernate.Type;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// A named parameter of a query; a collection value binds as a parameter list.
	/// </summary>
	public class NamedParameter
	{
		public NamedParameter(string name, object value)
			: this(name, value, null)
		{
		}

		public NamedParameter(string name, object value, IType type)
		{
			Name = name;
			Value = value;
			Type = type;
		}

		public string Name { get; private set; }

		public object Value { get; set; }

		public IType Type { get; private set; }
	}
}
