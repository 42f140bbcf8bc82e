using System;
using System.Windows.Forms;

internal static class Startup
{
	/// <summary>
	/// Starts the program: MODE DATANAME DATAPATH [FIRSTOPTION] [SECONDOPTION], a missing one
	/// taken as blank, and the whole command line kept as the arguments.
	/// </summary>
	[STAThread]
	internal static void Main(string[] args)
	{
		string Arg(int index) => index < args.Length ? args[index] : "";
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new MainForm(Arg(0), Arg(1), Arg(2), args, Arg(3), Arg(4)));
	}
}
