using System.IO;

/// <summary>
/// The target check before an import or migration writes into a database: first the target file
/// must be there, then the loader set in Loader must have it open.
/// </summary>
internal sealed class SessionContext
{
	internal RecordLoader Loader;

	/// <summary>
	/// Every provider here opens a file, so the target can be reached when its file exists.
	/// </summary>
	internal bool CanConnect(string connectionString, string providerName) => File.Exists(connectionString);

	/// <summary>
	/// A file holds one database, so the name needs no selecting: the check is that Loader opened it.
	/// </summary>
	internal bool EnsureDatabase(string databaseName) => this.Loader != null && this.Loader.IsOpen;
}
