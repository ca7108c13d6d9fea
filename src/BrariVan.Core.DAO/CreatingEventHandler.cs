namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Creating event.
	/// </summary>
	public delegate void CreatingEventHandler(object sender, CreateEventArgs eventArgs);

}
