using System.Windows.Forms;

internal static class UiPump
{
    internal static void qeb() => Application.DoEvents();
    internal static void DoEvents() => qeb();
    internal static void Pump() => qeb();
    internal static void Run() => qeb();
}
