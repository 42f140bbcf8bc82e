using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
	/// <summary>
	/// Runs a statement whose values stand as ? placeholders and are passed as parameters, on the
	/// connection of the current provider. False when it fails (shown as OpenConnection shows it) or
	/// changes no row.
	/// </summary>
	internal bool Execute(string statement, params object[] values)
	{
		try
		{
			DbCommand command = this.ProviderName2 == StringTable.GetString(226749) ? new OleDbCommand(statement, this.oleDbConnection) : (DbCommand)new SQLiteCommand(statement, this.ProviderName2 == StringTable.GetString(226737) ? this.sqliteConnection : this.sqlCeConnection?.Connection);
			foreach (object value in values)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.Value = value;
				command.Parameters.Add(parameter);
			}
			return command.ExecuteNonQuery() > 0;
		}
		catch (Exception exception)
		{
			MessageBox.Show(exception.Message, StringTable.GetString(297673), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
	}

	/// <summary>
	/// Whether the connection of the current provider is open; SessionContext checks it before an
	/// import or migration writes through this loader.
	/// </summary>
	internal bool IsOpen => (this.oleDbConnection != null && this.oleDbConnection.State == ConnectionState.Open) || (this.sqliteConnection != null && this.sqliteConnection.State == ConnectionState.Open) || (this.sqlCeConnection != null && this.sqlCeConnection.State == ConnectionState.Open);

	/// <summary>
	/// The tree summary's fetch (NorroRix/frmTreeSummary.cs). Nothing in the program shows which
	/// tables hold its card and plot rows, so it adds no rows; it fails only when an earlier step set
	/// HasError, which the form clears before calling.
	/// </summary>
	internal bool FetchRows(ref ArrayList rows, ref ArrayList treeNumbers, ref ArrayList fixedPlotTrees, ref ArrayList variablePlotTrees, ref ArrayList specialPlotTrees, ref Hashtable plotsNeedSpecialCalc, string card, int cardTreeCount) => !this.HasError;
}
