// Stand-in for the licence server, which can't be had here. ActionHandler posts each
// sign-in to the address of the registry setting LicenceServer, whose default
// (ActionHandler.DefaultServer) is this machine. This listener answers every request there with
// 403 "refused", so no sign-in is ever accepted; with no listener the sign-in fails to connect,
// which refuses it as well. Start it with LicenceServerStandIn.Start() and stop it with Dispose.
using System;
using System.Net;
using System.Text;

internal sealed class LicenceServerStandIn : IDisposable
{
	private readonly HttpListener listener = new HttpListener();

	private LicenceServerStandIn(string prefix)
	{
		listener.Prefixes.Add(prefix);
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	internal static LicenceServerStandIn Start(string prefix = ActionHandler.DefaultServer) => new LicenceServerStandIn(prefix);

	private void Answer(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Answer, null);
		}
		catch (Exception)
		{
			// The listener was stopped.
			return;
		}
		byte[] body = Encoding.UTF8.GetBytes("refused");
		context.Response.StatusCode = 403;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	public void Dispose() => listener.Close();
}
