namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Updating event.
	/// </summary>
	public delegate void UpdatingEventHandler(object sender, UpdateEventArgs eventArgs);

}
