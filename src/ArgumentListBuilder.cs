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

    /// <summary>
    /// Fills the field specs and column names of one table. The layout text is not in the code:
    /// here it is the file named layout in the folder source, one field a line, as table, column
    /// and spec parted by (char)ohc(139), the spec being the rest of the line. No file, no fields.
    /// </summary>
    internal void Populate(string table, string layout, string source, ref System.Collections.ArrayList specs, ref System.Collections.ArrayList columns)
    {
        ListClearer.qet(specs);
        ListClearer.qet(columns);
        string path = System.IO.Path.Combine(source, layout);
        if (!IsNullOrEmpty.pne(path))
            return;
        foreach (string line in System.IO.File.ReadAllLines(path))
        {
            string[] parts = line.Split(new char[] { (char)ConstantProvider.ohc(139) }, 3);
            if (parts.Length == 3 && StringEquality.pmg(parts[0], table))
            {
                ListAppender.qex(columns, parts[1]);
                ListAppender.qex(specs, parts[2]);
            }
        }
    }
}
