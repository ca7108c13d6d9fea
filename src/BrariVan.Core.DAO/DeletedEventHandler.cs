namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Deleted event.
	/// </summary>
	public delegate void DeletedEventHandler(object sender, DeleteEventArgs eventArgs);

}
