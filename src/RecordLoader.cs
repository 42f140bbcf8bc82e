/*
 * Opens, checks, copies and closes a database through one of three ADO.NET providers: OLE DB,
 * SQLite or SQL Server Compact. Connect, VerifyDatabase and LoadRatio pick the provider by
 * comparing ProviderName2 with StringTable strings. Connect builds a connection string from
 * ConnectionString, opens the provider and checks it with VerifyDatabase. On the SQLite path it
 * also copies the whole file database into a second connection held in sqliteConnection, then
 * calls OpenConnection four times and LoadRatio. Save later copies that second connection back to
 * a file, and Disconnect closes whichever connections are open.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
	/// <summary>
	/// Shared by the SQLite open in Connect, the SQL CE connection string and both writes in Save;
	/// each of those retries without it when the attempt with it throws.
	/// </summary>
	private const string DatabasePassword = "DATABASE_PASSWORD_PLACEHOLDER";

	/// <summary>
	/// Empties every string field and sets ProviderName2 to a StringTable value, so Connect takes
	/// the branch matching that value unless a caller changes it first. Queries gets
	/// ConstantProvider.Get(32) slots filled at indexes also taken from ConstantProvider, and any
	/// slot not assigned stays null.
	/// </summary>
	internal RecordLoader()
	{
		this.ConnectionString = "";
		this.ConnectionString2 = "";
		this.LastQuery = "";
		this.ErrorMessage = "";
		this.ProviderName = StringTable.GetString(41065);
		string[] array = new string[ConstantProvider.Get(32)];
		array[ConstantProvider.Get(1)] = StringTable.GetString(41057);
		array[ConstantProvider.Get(3)] = StringTable.GetString(41047);
		array[ConstantProvider.Get(2)] = StringTable.GetString(41035);
		array[ConstantProvider.Get(12)] = StringTable.GetString(43006);
		array[ConstantProvider.Get(13)] = StringTable.GetString(42993);
		array[ConstantProvider.Get(17)] = StringTable.GetString(42978);
		array[ConstantProvider.Get(18)] = StringTable.GetString(42943);
		array[ConstantProvider.Get(19)] = StringTable.GetString(42369);
		array[ConstantProvider.Get(15)] = StringTable.GetString(47105);
		array[ConstantProvider.Get(16)] = StringTable.GetString(49144);
		array[ConstantProvider.Get(4)] = StringTable.GetString(49125);
		array[ConstantProvider.Get(35)] = StringTable.GetString(49117);
		array[ConstantProvider.Get(22)] = StringTable.GetString(49107);
		array[ConstantProvider.Get(21)] = StringTable.GetString(49096);
		array[ConstantProvider.Get(41)] = StringTable.GetString(49086);
		array[ConstantProvider.Get(52)] = StringTable.GetString(49075);
		array[ConstantProvider.Get(14)] = StringTable.GetString(49063);
		array[ConstantProvider.Get(117)] = StringTable.GetString(49047);
		array[ConstantProvider.Get(40)] = StringTable.GetString(49032);
		array[ConstantProvider.Get(94)] = StringTable.GetString(49008);
		array[ConstantProvider.Get(51)] = StringTable.GetString(48996);
		array[ConstantProvider.Get(20)] = StringTable.GetString(48981);
		array[ConstantProvider.Get(30)] = StringTable.GetString(48962);
		array[ConstantProvider.Get(95)] = StringTable.GetString(48947);
		array[ConstantProvider.Get(54)] = StringTable.GetString(50352);
		array[ConstantProvider.Get(97)] = StringTable.GetString(50338);
		array[ConstantProvider.Get(31)] = StringTable.GetString(50299);
		array[ConstantProvider.Get(96)] = StringTable.GetString(56906);
		array[ConstantProvider.Get(53)] = StringTable.GetString(56893);
		array[ConstantProvider.Get(34)] = StringTable.GetString(56743);
		array[ConstantProvider.Get(111)] = StringTable.GetString(56727);
		array[ConstantProvider.Get(121)] = StringTable.GetString(56713);
		this.Queries = array;
		this.Parameters = new Hashtable();
		this.Cache = new Hashtable();
		this.ProviderName2 = StringTable.GetString(56703);
		this.PageTable = new DataTable();
		this.ItemTable = new DataTable();
		this.KeyTable = new DataTable();
		this.IndexTable = new DataTable();
		this.StatusTable = new DataTable();
		this.LogTable = new DataTable();
	}

	/// <summary>
	/// Returns true once the selected provider's connection is open and, for SQLite, copied and set
	/// up. It returns false after a message box when opening fails, or when any OpenConnection call
	/// returns false. A previous connection of the same provider is closed first, so calling
	/// Connect again reconnects instead of keeping two open.
	/// </summary>
	internal bool Connect()
	{
		if (this.ProviderName2 == StringTable.GetString(56666))
		{
			if (this.oleDbConnection != null)
			{
				if (this.oleDbCommand.Connection.State.ToString() == StringTable.GetString(56626))
				{
					this.oleDbCommand.Connection.Close();
				}
				this.oleDbConnection.Close();
				this.oleDbConnection = null;
			}
			// ConnectionString2 keeps the full OLE DB string, a StringTable prefix followed by
			// ConnectionString.
			this.ConnectionString2 = StringTable.GetString(56621) + this.ConnectionString;
			this.oleDbConnection = new OleDbConnection(this.ConnectionString2);
			this.oleDbCommand = new OleDbCommand();
			this.oleDbCommand.Connection = this.oleDbConnection;
			// This branch has no try block, so an exception from Open reaches the caller of
			// Connect.
			this.oleDbCommand.Connection.Open();
		}
		else if (this.ProviderName2 == StringTable.GetString(56575))
		{
			if (this.sqliteConnection != null && this.sqliteConnection.State.ToString() == StringTable.GetString(56626))
			{
				this.sqliteConnection.Close();
			}
			string text = StringTable.GetString(56568) + this.ConnectionString;
			try
			{
				try
				{
					// IsLoaded is cleared before the password attempt and set only after
					// VerifyDatabase passes. If the catch fallback is used instead, it stays false
					// and Save then writes without a password.
					this.IsLoaded = false;
					SQLiteConnection sQLiteConnection = new SQLiteConnection(text);
					sQLiteConnection.SetPassword(DatabasePassword);
					sQLiteConnection.Open();
					this.VerifyDatabase(sQLiteConnection);
					this.IsLoaded = true;
					this.sqliteConnection = new SQLiteConnection(StringTable.GetString(58615));
					this.sqliteConnection.Open();
					// A page count of -1 copies every page in one step, so sqliteConnection holds
					// a full copy of the file before the file connection is closed.
					sQLiteConnection.BackupDatabase(this.sqliteConnection, StringTable.GetString(58594), StringTable.GetString(58594), -1, null, 0);
					sQLiteConnection.Close();
					// These four calls run in this order, and the first false return ends Connect
					// with false before LoadRatio runs.
					if (!this.OpenConnection(StringTable.GetString(58589)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58564)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58541)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58475)))
					{
						return false;
					}
					// LoadRatio's result is ignored; if it fails it shows its own message, but
					// Connect still returns true.
					this.LoadRatio();
				}
				catch
				{
					// Reached when anything on the password path throws, including VerifyDatabase.
					// It opens the same file without SetPassword and repeats the copy and setup
					// steps.
					SQLiteConnection sQLiteConnection2 = new SQLiteConnection(text);
					sQLiteConnection2.Open();
					this.sqliteConnection = new SQLiteConnection(StringTable.GetString(58615));
					this.sqliteConnection.Open();
					sQLiteConnection2.BackupDatabase(this.sqliteConnection, StringTable.GetString(58594), StringTable.GetString(58594), -1, null, 0);
					sQLiteConnection2.Close();
					if (!this.OpenConnection(StringTable.GetString(58589)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58564)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58541)))
					{
						return false;
					}
					if (!this.OpenConnection(StringTable.GetString(58475)))
					{
						return false;
					}
					this.LoadRatio();
				}
			}
			catch (Exception ex)
			{
				// Only reached when the unencrypted fallback also throws.
				MessageDisplay.Show(ExceptionFormatter.Format(ex), StringTable.GetString(58445), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}
		else
		{
			if (this.sqlCeConnection != null && this.sqlCeConnection.State.ToString() == StringTable.GetString(56626))
			{
				this.sqlCeConnection.Close();
			}
			// The SQL CE string is the prefix, ConnectionString, a StringTable separator and the
			// password, in that order.
			string text2 = StringTable.GetString(56568) + this.ConnectionString + StringTable.GetString(58439) + DatabasePassword;
			try
			{
				this.sqlCeConnection = new SqlCeConnection(text2);
				this.sqlCeConnection.Open();
				this.VerifyDatabase(null);
			}
			catch (Exception ex2)
			{
				// When the formatted error text contains a StringTable marker, the user gets a
				// Yes/No prompt and no retry is made. A matching answer calls
				// SelfInstanceHolder057.Run, and Connect returns false either way.
				if (StringIndexOf.Find(ExceptionFormatter.Format(ex2), StringTable.GetString(58394)) > -1)
				{
					DialogResult dialogResult = MessageDisplay.Show(StringTable.GetString(58380), StringTable.GetString(58445), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (dialogResult.ToString() == StringTable.GetString(64209))
					{
						SelfInstanceHolder057.Run(StringTable.GetString(64200));
					}
				}
				else
				{
					try
					{
						// Any other error retries once without the password, and success returns
						// true at once.
						text2 = StringTable.GetString(56568) + this.ConnectionString;
						this.sqlCeConnection = new SqlCeConnection(text2);
						this.sqlCeConnection.Open();
						this.VerifyDatabase(null);
						return true;
					}
					catch
					{
						// Shows the first exception, ex2, not the one from the retry.
						MessageDisplay.Show(ExceptionFormatter.Format(ex2), StringTable.GetString(58445), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns true unless a call throws. The OLE DB connection is closed whenever it exists, but
	/// SQL CE and SQLite are touched only when their state text matches the StringTable value. Only
	/// sqliteConnection is nulled, so a later Save skips its copy.
	/// </summary>
	internal bool Disconnect()
	{
		if (this.oleDbConnection != null)
		{
			if (this.oleDbCommand.Connection.State.ToString() == StringTable.GetString(62274))
			{
				this.oleDbCommand.Connection.Close();
			}
			this.oleDbConnection.Close();
		}
		if (this.sqlCeConnection != null && this.sqlCeConnection.State.ToString() == StringTable.GetString(62274))
		{
			this.sqlCeConnection.Dispose();
			this.sqlCeConnection.Close();
		}
		if (this.sqliteConnection != null && this.sqliteConnection.State.ToString() == StringTable.GetString(62274))
		{
			SelfInstanceHolder059.Release(this.sqliteConnection);
			this.sqliteConnection.Close();
			this.sqliteConnection = null;
		}
		return true;
	}

	/// <summary>
	/// Runs one StringTable query on the current provider and discards the rows. Its effect is that
	/// a failing query, or a missing column on OLE DB, throws to the caller. It does nothing when
	/// ConnectionString is empty. SQLite uses the connection argument and SQL CE the
	/// sqlCeConnection field, which is why Connect passes the file connection for SQLite and null
	/// for SQL CE.
	/// </summary>
	internal void VerifyDatabase(SQLiteConnection connection = null)
	{
		if (this.ConnectionString != "")
		{
			try
			{
				string text = StringTable.GetString(62054);
				if (this.ProviderName2 == StringTable.GetString(62009))
				{
					this.oleDbCommand.CommandText = text;
					OleDbDataReader reader = this.oleDbCommand.ExecuteReader(CommandBehavior.Default);
					try
					{
					if (reader.HasRows)
					{
						reader.Read();
						string name = StringTable.GetString(61981);
						// GetOrdinal throws when the named column is absent, which is the check;
						// its result is not kept.
						reader.GetOrdinal(name);
					}
					}
					finally
					{
						reader.Close();
					}
				}
				else
				{
					DataTable dataTable = new DataTable();
					if (this.ProviderName2 == StringTable.GetString(61964))
					{
						this.sqliteAdapter = new SQLiteDataAdapter(text, connection);
						this.sqliteAdapter.Fill(dataTable);
					}
					else
					{
						this.sqlCeAdapter = new SqlCeDataAdapter(text, this.sqlCeConnection);
						this.sqlCeAdapter.Fill(dataTable);
					}
					// Either adapter is disposed whenever its field is set, including one left
					// from an earlier call.
					dataTable.Dispose();
					if (this.sqlCeAdapter != null)
					{
						this.sqlCeAdapter.Dispose();
					}
					if (this.sqliteAdapter != null)
					{
						this.sqliteAdapter.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}

	/// <summary>
	/// Copies the database in sqliteConnection to the file at path, or at ConnectionString when
	/// path is empty, and returns true. When sqliteConnection is null, as before Connect or after
	/// Disconnect, it writes nothing and returns true. Only the ConnectionString target is checked
	/// with VerifyDatabase; a new path goes through PathHelper.Prepare instead.
	/// </summary>
	internal bool Save(string path = "")
	{
		try
		{
			if (this.sqliteConnection != null)
			{
				string text = DatabasePassword;
				try
				{
					// A false IsLoaded throws straight into the unencrypted retry, so a database
					// opened without the password in Connect is also saved without one.
					if (!this.IsLoaded)
					{
						throw new Exception();
					}
					string text2 = StringTable.GetString(61950);
					if (path != "")
					{
						PathHelper.Prepare(path);
						// The target string is a StringTable prefix, the path, a separator and the
						// password; SetPassword below uses the same password.
						text2 = text2 + path + StringTable.GetString(61934) + text;
					}
					else
					{
						text2 = text2 + this.ConnectionString + StringTable.GetString(61934) + text;
					}
					SQLiteConnection sQLiteConnection = new SQLiteConnection(text2);
					sQLiteConnection.SetPassword(text);
					sQLiteConnection.Open();
					if (path == "")
					{
						this.VerifyDatabase(sQLiteConnection);
					}
					this.sqliteConnection.BackupDatabase(sQLiteConnection, StringTable.GetString(61923), StringTable.GetString(61923), -1, null, 0);
					sQLiteConnection.Close();
				}
				catch (Exception)
				{
					try
					{
						string text3 = StringTable.GetString(61950);
						if (path != "")
						{
							PathHelper.Prepare(path);
							text3 += path;
						}
						else
						{
							text3 += this.ConnectionString;
						}
						SQLiteConnection sQLiteConnection2 = new SQLiteConnection(text3);
						sQLiteConnection2.Open();
						if (path == "")
						{
							this.VerifyDatabase(sQLiteConnection2);
						}
						this.sqliteConnection.BackupDatabase(sQLiteConnection2, StringTable.GetString(61923), StringTable.GetString(61923), -1, null, 0);
						sQLiteConnection2.Close();
					}
					catch (Exception ex2)
					{
						// The message and false return happen only when the unencrypted write
						// fails too.
						MessageDisplay.Show(ExceptionFormatter.Format(ex2), StringTable.GetString(61918), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
				}
				// Reached only after one of the two writes succeeded.
				if (this.Options != null)
				{
					this.Options.dob = false;
				}
			}
		}
		catch
		{
			// Any exception outside the inner handlers returns false without a message.
			return false;
		}
		return true;
	}

	/// <summary>
	/// Reads Ratio from a StringTable query and column. It returns false when ConnectionString is
	/// empty or the query fails (after a message box), and otherwise true, even with no rows, in
	/// which case Ratio keeps its old value. The adapter branch assigns Ratio once per row, so rows
	/// 1.5 then 2.0 leave it at 2.0, while the OLE DB branch reads only the first row.
	/// </summary>
	internal bool LoadRatio()
	{
		if (this.ConnectionString != "")
		{
			try
			{
				string text = StringTable.GetString(61534);
				if (this.ProviderName2 == StringTable.GetString(12153))
				{
					this.oleDbCommand.CommandText = text;
					OleDbDataReader reader = this.oleDbCommand.ExecuteReader(CommandBehavior.Default);
					try
					{
					if (reader.HasRows)
					{
						reader.Read();
						string name = StringTable.GetString(12139);
						int ordinal = reader.GetOrdinal(name);
						this.Ratio = SelfInstanceHolder068.ReadSingle(reader, ordinal);
					}
					}
					finally
					{
						reader.Close();
					}
				}
				else
				{
					DataTable dataTable = new DataTable();
					DataRow dataRow = null;
					if (this.ProviderName2 == StringTable.GetString(12022))
					{
						// Queries the copied sqliteConnection, not the file, so it sees the data
						// Connect copied in.
						this.sqliteAdapter = new SQLiteDataAdapter(text, this.sqliteConnection);
						this.sqliteAdapter.Fill(dataTable);
					}
					else
					{
						this.sqlCeAdapter = new SqlCeDataAdapter(text, this.sqlCeConnection);
						this.sqlCeAdapter.Fill(dataTable);
					}
					for (int num = 0; num < dataTable.Rows.Count; num++)
					{
						dataRow = dataTable.Rows[num];
						this.Ratio = SelfInstanceHolder069.ToSingle(dataRow[StringTable.GetString(12139)]);
					}
					dataTable.Dispose();
					if (this.sqlCeAdapter != null)
					{
						this.sqlCeAdapter.Dispose();
					}
					if (this.sqliteAdapter != null)
					{
						this.sqliteAdapter.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				MessageDisplay.Show(ExceptionFormatter.Format(ex), StringTable.GetString(11928), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// An empty value makes VerifyDatabase and LoadRatio skip their work and return without a
	/// query.
	/// </summary>
	internal string ConnectionString;

	internal string ConnectionString2;

	private OleDbConnection oleDbConnection;

	private OleDbCommand oleDbCommand;

	internal bool IsReady;

	internal string LastQuery;

	internal bool HasError;

	internal string ErrorMessage;

	internal string ProviderName;

	internal string[] Queries;

	internal Hashtable Parameters;

	internal Hashtable Cache;

	internal string ProviderName2;

	/// <summary>
	/// True only when the SQLite file opened with the password and passed VerifyDatabase; Save
	/// reads it to choose the encrypted write.
	/// </summary>
	private bool IsLoaded;

	private SqlCeConnection sqlCeConnection;

	/// <summary>
	/// Receives the full copy in Connect and is the source for Save; null before Connect and after
	/// Disconnect.
	/// </summary>
	private SQLiteConnection sqliteConnection;

	private SQLiteDataAdapter sqliteAdapter;

	private SqlCeDataAdapter sqlCeAdapter;

	/// <summary>
	/// Stays 0 until LoadRatio reads a row.
	/// </summary>
	internal float Ratio;

	private DataTable PageTable;

	private DataTable ItemTable;

	private DataTable KeyTable;

	private DataTable IndexTable;

	private DataTable StatusTable;

	private DataTable LogTable;

	/// <summary>
	/// May be null; Save sets its dob to false after a successful write.
	/// </summary>
	internal ReportModel Options;

	internal int PageSize;

	internal int LastIndex;
}
