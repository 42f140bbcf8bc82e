using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// The licence controller of MainForm (its field controller). col() asks for the licence
/// sign-in (LoginForm) once the window is idle and checks the credentials with the licence
/// server; com() ends it when the window closes. Each step is reported through the events
/// MainForm hooks with cnt, cob, cnv, cnx, cod and cnz. The server's address is the registry
/// setting LicenceServer; its default is the stand-in of stubs/ on this machine, which always
/// refuses. Nothing here sets the licence flag of the options.
/// </summary>
internal sealed class ActionHandler
{
	internal const string DefaultServer = "http://127.0.0.1:47190/licence/";

	private EventHandler started;
	private EventHandler finished;
	private EventHandler<c> failed;
	private EventHandler refused;
	private EventHandler<f> status;
	private EventHandler granted;
	private bool closed;

	internal void cnt(EventHandler handler) => started += handler;

	internal void cnv(EventHandler handler) => finished += handler;

	internal void cnx(EventHandler<c> handler) => failed += handler;

	internal void cnz(EventHandler handler) => refused += handler;

	internal void cob(EventHandler<f> handler) => status += handler;

	internal void cod(EventHandler handler) => granted += handler;

	internal static string ServerAddress => RegistrySettings.GetStringValue("LicenceServer", DefaultServer);

	internal void col()
	{
		closed = false;
		Application.Idle -= SignIn;
		Application.Idle += SignIn;
	}

	internal void com()
	{
		closed = true;
		Application.Idle -= SignIn;
	}

	private void SignIn(object sender, EventArgs e)
	{
		Application.Idle -= SignIn;
		if (closed)
			return;
		using (LoginForm login = new LoginForm())
		{
			if (login.ShowDialog() != DialogResult.OK)
				return;
			started?.Invoke(this, EventArgs.Empty);
			try
			{
				bool accepted = Check(login.UserName, login.Password, out string answer);
				status?.Invoke(this, new f(answer));
				(accepted ? granted : refused)?.Invoke(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				failed?.Invoke(this, new c(ex.GetBaseException().Message));
			}
			finally
			{
				finished?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>Posts the credentials to the licence server; true only when it accepts them.</summary>
	internal bool Check(string user, string password, out string answer)
	{
		using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
		using (FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { { "user", user }, { "password", password } }))
		using (HttpResponseMessage response = Task.Run(() => client.PostAsync(ServerAddress, form)).Result)
		{
			answer = response.Content.ReadAsStringAsync().Result;
			return response.IsSuccessStatusCode;
		}
	}
}

/// <summary>A status text of the controller (ActionHandler.cob).</summary>
internal sealed class f : EventArgs
{
	internal readonly string Text;

	internal f(string text)
	{
		Text = text;
	}
}

/// <summary>Why the controller could not finish (ActionHandler.cnx).</summary>
internal sealed class c : EventArgs
{
	internal readonly string Message;

	internal c(string message)
	{
		Message = message;
	}
}
