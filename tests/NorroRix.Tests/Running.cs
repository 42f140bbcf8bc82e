using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using Xunit;

// The windows share one display connection and the program keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's main window the way Main does and reaches its private members, so a test
/// drives the program's own handlers.
/// </summary>
internal static class Running
{
    // 451842 is the mode whose start skips the licence sign-in (MainForm's constructor).
    internal static MainForm Start() => new MainForm("451842", "cfg", "db", new[] { "451842", "cfg", "db" }, "", "");

    internal static T Get<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    internal static void Set(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    internal static object Call(object target, string name, params object[] arguments) =>
        target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, arguments);

    /// <summary>
    /// Queues the sections and hands one page after another to MainForm.OnPrintPage, as a print
    /// run does, on a letter-sized page; stops, as a print run does, when no more pages are asked
    /// for or the run is cancelled, or else at the limit. Gives the last page's arguments.
    /// </summary>
    internal static PrintPageEventArgs PrintPages(MainForm form, int limit, out int pages, params string[] sections)
    {
        // A database counts as open once the options hold its loader (OpenFile's RegisterLoader).
        Get<ReportModel>(form, "options").Loader = Get<RecordLoader>(form, "databaseLoader");
        Set(form, "itemNames", new List<string>(sections));
        pages = 0;
        PrintPageEventArgs page;
        using (Bitmap bitmap = new Bitmap(850, 1100))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            do
            {
                page = new PrintPageEventArgs(graphics, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                Call(form, "OnPrintPage", null, page);
                pages++;
            }
            while (page.HasMorePages && !page.Cancel && pages < limit);
        }
        return page;
    }
}
