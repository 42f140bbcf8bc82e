using System;

/// <summary>
/// The error-text helper BackupForm.PlotImport reports with: clsError.clsErrHand.ErrorRecover(ex).
/// </summary>
internal static class clsError
{
	internal static class clsErrHand
	{
		internal static string ErrorRecover(Exception ex) => ExceptionFormatter.qbt(ex);
	}
}
