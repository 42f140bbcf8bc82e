/*
 * Event handlers for the form's command buttons, all built the same way. Each handler works on the
 * shared itemNames field. It first passes itemNames to GroupHelper.qgh, then passes it to
 * ListAdder.qdh together with a text fetched from StringTable by a numeric key, and finally calls
 * RefreshPrintPreview. The 25 handlers differ only in that key, and no two use the same one, so
 * the text handed to qdh is the only thing that tells them apart. Both preview arguments are
 * worked out at call time from ConstantProvider.ohc(1) compared with zero, not written as
 * literals. None of the handlers reads sender or e.
 */
#nullable disable
#pragma warning disable
internal sealed partial class MainForm : global::System.Windows.Forms.Form
{
	private void OnRefreshClick(object sender, global::System.EventArgs e)
	{
		// qgh runs first, so qdh on the next line receives itemNames in whatever state qgh leaves
		// it; swapping the two calls would change what qdh sees.
		GroupHelper.qgh(this.itemNames);
		// Key 756198 selects this handler's text; every other handler makes this same call with
		// its own key.
		ListAdder.qdh(this.itemNames, StringTable.GetString(756198));
		// Both arguments are the same expression, so RefreshPrintPreview always gets two equal
		// booleans: true when ohc(1) returns anything other than zero, and false only when it
		// returns zero.
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Same three steps as OnRefreshClick, with only the key 756160 different, so a change to the
	/// shared steps has to be repeated in every handler.
	/// </summary>
	private void OnSaveClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(756160));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnLoadClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(756117));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnExportClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(756076));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Keys do not follow handler order: 757282 is larger than the keys of the handlers above it,
	/// so a key cannot be derived from a handler's position.
	/// </summary>
	private void OnImportClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(757282));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnDeleteClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(757255));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnEditClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(757200));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnCopyClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(756753));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Key 754669 begins a run of keys that fall steadily through each following handler, down to
	/// 753948 in OnCloseClick.
	/// </summary>
	private void OnPasteClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754669));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnUndoClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754635));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnRedoClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754600));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnSortClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754565));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnFilterClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754529));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnPrintClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754495));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnPreviewClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754458));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Runs the same steps as the other handlers; nothing in this method ends the application or
	/// closes the form.
	/// </summary>
	private void OnExitClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754410));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnHelpClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754347));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnAboutClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754306));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnResetClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754261));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnApplyClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754215));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnCancelClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754171));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnConfirmClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754128));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnSearchClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(754086));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	private void OnSelectAllClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(753999));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Last handler, using key 753948. Like OnExitClick, it only updates itemNames and refreshes
	/// the preview, so the form stays open.
	/// </summary>
	private void OnCloseClick(object sender, global::System.EventArgs e)
	{
		GroupHelper.qgh(this.itemNames);
		ListAdder.qdh(this.itemNames, StringTable.GetString(753948));
		this.RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
	}
}
