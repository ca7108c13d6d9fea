namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Created event.
	/// </summary>
	public delegate void CreatedEventHandler(object sender, CreateEventArgs eventArgs);

}
