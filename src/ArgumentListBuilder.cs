using System.Linq;

internal sealed class ArgumentListBuilder
{
    /// <summary>
    /// Callers fill this table; the class itself never writes to it.
    /// </summary>
    internal System.Collections.Hashtable Lookup = HashtableFactory.Create();

    internal ArgumentListBuilder()
    {
    }
}
