/// <summary>
/// Holds the GraphicsWriter all printers draw through (spelled muj, Writer and Current by the
/// callers) and the section title MainForm.OnPrintPage sets before each page.
/// </summary>
internal sealed class PrintContext
{
    internal static GraphicsWriter muj = new GraphicsWriter();

    internal static GraphicsWriter Writer { get { return muj; } }

    internal static GraphicsWriter Current { get { return muj; } }

    internal static readonly PrintContext Instance = new PrintContext();

    /// <summary>The caption of the section whose first page is being drawn; empty on later pages.</summary>
    internal string Title = "";

    internal void SetTitle(string title)
    {
        Title = title;
    }
}
