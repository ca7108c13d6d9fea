namespace BrariVan.Core.DAO
{
	#region Using Directives
		
    using BrariVan.Core.DataAccess;
	#endregion // Using Directives
	

	/// <summary>
	/// Represents the method that will handle the Updated event.
	/// </summary>
	public delegate void UpdatedEventHandler(object sender, UpdateEventArgs eventArgs);

}
