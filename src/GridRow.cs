using System.Collections.Generic;

/// <summary>
/// One record imported into GridEditorForm2.dataGrid: its id, its column values by field name and
/// its detail amounts by key. The editor's pieces use both the readable and the short spellings.
/// </summary>
internal sealed class GridRow
{
	internal int Id;
	internal Dictionary<string, string> Values = new Dictionary<string, string>();
	internal Dictionary<string, string> Extras = new Dictionary<string, string>();

	internal int oeg { get => Id; set => Id = value; }
	internal Dictionary<string, string> oeh => Values;
	internal Dictionary<string, string> oei => Extras;
}
