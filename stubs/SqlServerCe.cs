// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which can't be had here: it is a
// Windows-only runtime with no package for this machine. These classes keep the names and the
// members RecordLoader calls, and hand each call on to System.Data.SQLite, so a .sdf file is
// opened as an SQLite file. Nothing else of SQL Server Compact is here (no SqlCeEngine).
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
	internal sealed class SqlCeConnection
	{
		internal readonly SQLiteConnection Connection;

		private bool disposed;

		internal SqlCeConnection(string connectionString)
		{
			this.Connection = new SQLiteConnection(connectionString);
		}

		// SQL Server Compact still answers State and Close after Dispose (RecordLoader.Disconnect
		// disposes before closing); SQLite throws there, so a disposed connection is simply closed.
		internal ConnectionState State => this.disposed ? ConnectionState.Closed : this.Connection.State;

		internal void Open() => this.Connection.Open();

		internal void Close()
		{
			if (!this.disposed)
			{
				this.Connection.Close();
			}
		}

		internal void Dispose()
		{
			this.disposed = true;
			this.Connection.Dispose();
		}
	}

	internal sealed class SqlCeCommand
	{
		private readonly SQLiteCommand command;

		internal SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			this.command = new SQLiteCommand(commandText, connection?.Connection);
		}

		internal string CommandText
		{
			get => this.command.CommandText;
			set => this.command.CommandText = value;
		}

		internal int ExecuteNonQuery() => this.command.ExecuteNonQuery();

		internal object ExecuteScalar() => this.command.ExecuteScalar();
	}

	// Fill(DataTable) and Dispose() come from DbDataAdapter, as they do for the real class. Without a
	// connection, as there, it fails at Fill, not here.
	internal sealed class SqlCeDataAdapter : DbDataAdapter
	{
		internal SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
		{
			this.SelectCommand = new SQLiteCommand(selectCommandText, connection?.Connection);
		}
	}
}
