namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Deleting event.
	/// </summary>
	public delegate void DeletingEventHandler(object sender, DeleteEventArgs eventArgs);

}
