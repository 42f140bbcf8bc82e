using System.IO;

/// <summary>
/// The target check before an import or migration writes into a database: first the target file
/// must be there, then the loader set in Loader must have it open. The callers use four spellings
/// of the same three members.
/// </summary>
internal sealed class SessionContext
{
	internal RecordLoader Loader;

	internal RecordLoader erq { get => this.Loader; set => this.Loader = value; }

	internal RecordLoader Connection { get => this.Loader; set => this.Loader = value; }

	/// <summary>
	/// Every provider here opens a file, so the target can be reached when its file exists.
	/// </summary>
	internal bool erv(string connectionString, string providerName) => File.Exists(connectionString);

	internal bool CanConnect(string connectionString, string providerName) => this.erv(connectionString, providerName);

	internal bool Connect(string connectionString, string providerName) => this.erv(connectionString, providerName);

	internal bool TryConnect(string connectionString, string providerName) => this.erv(connectionString, providerName);

	/// <summary>
	/// A file holds one database, so the name needs no selecting: the check is that Loader opened it.
	/// </summary>
	internal bool erw(string databaseName) => this.Loader != null && this.Loader.IsOpen;

	internal bool Authenticate(string databaseName) => this.erw(databaseName);

	internal bool UseDatabase(string databaseName) => this.erw(databaseName);

	internal bool EnsureDatabase(string databaseName) => this.erw(databaseName);
}
