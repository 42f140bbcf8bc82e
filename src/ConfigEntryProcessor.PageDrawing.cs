/*
 * Draws one page of a printed table from a print page event. It first picks four parallel string
 * arrays, for row labels, units, lookup keys and number formats, using one of three layouts chosen
 * by Context.ReportMode and Context.UseAlternate. It measures one header text to size the label
 * and value columns, has Context.TitlePrinter draw the header, and counts how many value columns
 * fit. It then draws each row by looking the row's key up in CurrentGroup and each entry of
 * Columns up in that result. YPosition, HeaderIndex, LastHeaderIndex, TopMargin and CurrentText
 * are instance state shared by these steps, and a LastHeaderIndex above ohc(1) makes every column
 * loop jump ahead to that index. After drawing, ProcessEntries may run to prepare the next
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
internal sealed partial class ConfigEntryProcessor
{
	/// <summary>
	/// Runs once per page event and changes instance state as it goes. YPosition ends below the
	/// last drawn row, HeaderIndex ends at the index reached by the last column loop, and
	/// CurrentText holds the last text handled.
	/// </summary>
	private void RenderPage(System.Drawing.Printing.PrintPageEventArgs e)
	{
		// The shared writer in PrintContext gets this event's value in eaq before the local alias
		// is taken, so it is updated before any measure or draw call through writer below.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		// Margins come from the event's page bounds. MarginMath.sur on them gives the left start
		// used here and again at the start of every row and every nested sub-row.
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float xPos = MarginMath.sur(margins);
		// All three widths start from the ohe(0) constant. labelWidth and columnWidth are replaced
		// only after the header text is measured, and fullWidth only after the column-counting
		// loop, so none of them holds a real width before those points.
		float labelWidth = ConstantProvider.ohe(0);
		float columnWidth = ConstantProvider.ohe(0);
		float fullWidth = ConstantProvider.ohe(0);
		System.Drawing.SizeF textSize;
		textSize = default(SizeF);
		// Each StringFormat gets its alignment from a different ohc constant. labelFormat is
		// passed with every label draw, and valueFormat with every unit and value draw.
		System.Drawing.StringFormat extraFormat = StringFormatFactory.suz();
		System.Drawing.StringFormat valueFormat = StringFormatFactory.suz();
		System.Drawing.StringFormat labelFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(extraFormat, (StringAlignment)ConstantProvider.ohc(3));
		AlignmentSetter.svb(valueFormat, (StringAlignment)ConstantProvider.ohc(2));
		AlignmentSetter.svb(labelFormat, (StringAlignment)ConstantProvider.ohc(1));
		// The four arrays are read in parallel by row index. Each layout below must give them the
		// same length and put a row's label, unit, key and format at the same index constant.
		// Slots a layout never assigns stay null.
		Hashtable valueTable = null;
		string[] rowLabels = null;
		string[] rowUnits = null;
		string[] rowKeys = null;
		string[] rowFormats = null;
		// modelText is read from Context.SegmentLength and only appears in the label built in the
		// second layout.
		string modelText = SelfInstanceHolder082.qsz(ref this.Context.SegmentLength);
		// suffixText starts as a default text. In the first two layouts it ends up in the label of
		// the row whose key is the 155544 text.
		string suffixText = StringTable.GetString(131725);
		// When both flags are set, the later assignment wins, so Context.AlternateRate takes priority over
		// Context.UseAlternate.
		if (this.Context.UseAlternate)
		{
			suffixText = StringTable.GetString(131681);
		}
		if (this.Context.AlternateRate)
		{
			suffixText = StringTable.GetString(131676);
		}
		// Three layouts follow. The first is used when ReportMode equals the 131671 text and
		// UseAlternate is set, the second when it equals that text without UseAlternate, and the
		// third for any other ReportMode. Only the third fills the ohc(97) and ohc(31) index
		// constants.
		if (StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(131671)))
		{
			if (this.Context.UseAlternate)
			{
				// Arrays in this layout are sized by the ohc(97) constant and filled at the listed
				// index constants. The index for a row is the same in all four arrays, and that
				// shared index is what ties a label to its unit, key and format.
				string[] labels = new string[ConstantProvider.ohc(97)];
				labels[ConstantProvider.ohc(1)] = StringTable.GetString(131668);
				labels[ConstantProvider.ohc(3)] = StringTable.GetString(131649);
				labels[ConstantProvider.ohc(2)] = StringTable.GetString(131641);
				labels[ConstantProvider.ohc(12)] = StringTable.GetString(131632);
				labels[ConstantProvider.ohc(13)] = StringTable.GetString(131624);
				labels[ConstantProvider.ohc(17)] = StringTable.GetString(131616);
				labels[ConstantProvider.ohc(18)] = StringTable.GetString(131595);
				labels[ConstantProvider.ohc(19)] = StringTable.GetString(131576);
				labels[ConstantProvider.ohc(15)] = StringTable.GetString(131541);
				labels[ConstantProvider.ohc(16)] = StringTable.GetString(131525);
				labels[ConstantProvider.ohc(4)] = StringTable.GetString(131508);
				labels[ConstantProvider.ohc(35)] = StringTable.GetString(131471);
				labels[ConstantProvider.ohc(22)] = StringTable.GetString(131437);
				labels[ConstantProvider.ohc(21)] = StringTable.GetString(131417);
				labels[ConstantProvider.ohc(41)] = StringTable.GetString(131408);
				labels[ConstantProvider.ohc(52)] = StringTable.GetString(131389);
				labels[ConstantProvider.ohc(14)] = StringTable.GetString(131365);
				labels[ConstantProvider.ohc(117)] = StringTable.GetString(131323);
				labels[ConstantProvider.ohc(40)] = StringTable.GetString(136974);
				labels[ConstantProvider.ohc(94)] = StringTable.GetString(136943);
				labels[ConstantProvider.ohc(51)] = StringTable.GetString(136936);
				labels[ConstantProvider.ohc(20)] = StringTable.GetString(136926);
				labels[ConstantProvider.ohc(30)] = StringTable.GetString(136919);
				labels[ConstantProvider.ohc(95)] = StringTable.GetString(147149);
				// This row's label is suffixText followed by a fixed text, so the suffix chosen
				// from UseAlternate and AlternateRate shows on the page here.
				labels[ConstantProvider.ohc(54)] = StringAppender.ovq(suffixText, StringTable.GetString(150450));
				rowLabels = labels;
				// An empty unit means that row's unit cell is drawn with no text.
				string[] units = new string[ConstantProvider.ohc(97)];
				units[ConstantProvider.ohc(1)] = "";
				units[ConstantProvider.ohc(3)] = StringTable.GetString(150441);
				units[ConstantProvider.ohc(2)] = StringTable.GetString(150441);
				units[ConstantProvider.ohc(12)] = StringTable.GetString(150441);
				units[ConstantProvider.ohc(13)] = StringTable.GetString(148974);
				units[ConstantProvider.ohc(17)] = "";
				units[ConstantProvider.ohc(18)] = StringTable.GetString(148972);
				units[ConstantProvider.ohc(19)] = StringTable.GetString(148972);
				units[ConstantProvider.ohc(15)] = StringTable.GetString(148916);
				units[ConstantProvider.ohc(16)] = StringTable.GetString(148916);
				units[ConstantProvider.ohc(4)] = StringTable.GetString(148916);
				units[ConstantProvider.ohc(35)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(22)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(21)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(41)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(52)] = StringTable.GetString(148972);
				units[ConstantProvider.ohc(14)] = StringTable.GetString(148972);
				units[ConstantProvider.ohc(117)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(40)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(94)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(51)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(20)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(30)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(95)] = StringTable.GetString(148861);
				units[ConstantProvider.ohc(54)] = "";
				rowUnits = units;
				// Each key names an entry of CurrentGroup. Rows with an empty key get a filled
				// label cell, the 155544 key is drawn as nested sub-rows, and other keys are read
				// in the row loop as a Hashtable keyed by column name.
				string[] keys = new string[ConstantProvider.ohc(97)];
				keys[ConstantProvider.ohc(1)] = "";
				keys[ConstantProvider.ohc(3)] = StringTable.GetString(148648);
				keys[ConstantProvider.ohc(2)] = StringTable.GetString(153903);
				keys[ConstantProvider.ohc(12)] = StringTable.GetString(153797);
				keys[ConstantProvider.ohc(13)] = StringTable.GetString(153776);
				keys[ConstantProvider.ohc(17)] = "";
				keys[ConstantProvider.ohc(18)] = StringTable.GetString(153752);
				keys[ConstantProvider.ohc(19)] = StringTable.GetString(153724);
				keys[ConstantProvider.ohc(15)] = StringTable.GetString(153694);
				keys[ConstantProvider.ohc(16)] = StringTable.GetString(153685);
				keys[ConstantProvider.ohc(4)] = StringTable.GetString(153672);
				keys[ConstantProvider.ohc(35)] = StringTable.GetString(153661);
				keys[ConstantProvider.ohc(22)] = StringTable.GetString(153643);
				keys[ConstantProvider.ohc(21)] = StringTable.GetString(153625);
				keys[ConstantProvider.ohc(41)] = StringTable.GetString(153604);
				keys[ConstantProvider.ohc(52)] = StringTable.GetString(155636);
				keys[ConstantProvider.ohc(14)] = StringTable.GetString(155580);
				keys[ConstantProvider.ohc(117)] = StringTable.GetString(155570);
				keys[ConstantProvider.ohc(40)] = StringTable.GetString(136974);
				keys[ConstantProvider.ohc(94)] = StringTable.GetString(136943);
				keys[ConstantProvider.ohc(51)] = StringTable.GetString(136936);
				keys[ConstantProvider.ohc(20)] = StringTable.GetString(136926);
				keys[ConstantProvider.ohc(30)] = StringTable.GetString(155566);
				keys[ConstantProvider.ohc(95)] = StringTable.GetString(147149);
				keys[ConstantProvider.ohc(54)] = StringTable.GetString(155544);
				rowKeys = keys;
				// Each format is the pattern handed to NumberParser2.FormatDouble for that row's
				// values. The first six rows here carry an empty format.
				string[] formats = new string[ConstantProvider.ohc(97)];
				formats[ConstantProvider.ohc(1)] = "";
				formats[ConstantProvider.ohc(3)] = "";
				formats[ConstantProvider.ohc(2)] = "";
				formats[ConstantProvider.ohc(12)] = "";
				formats[ConstantProvider.ohc(13)] = "";
				formats[ConstantProvider.ohc(17)] = "";
				formats[ConstantProvider.ohc(18)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(19)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(15)] = StringTable.GetString(155496);
				formats[ConstantProvider.ohc(16)] = StringTable.GetString(155496);
				formats[ConstantProvider.ohc(4)] = StringTable.GetString(155496);
				formats[ConstantProvider.ohc(35)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(22)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(21)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(41)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(52)] = StringTable.GetString(155491);
				formats[ConstantProvider.ohc(14)] = StringTable.GetString(155491);
				formats[ConstantProvider.ohc(117)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(40)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(94)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(51)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(20)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(30)] = StringTable.GetString(155442);
				formats[ConstantProvider.ohc(95)] = StringTable.GetString(155499);
				formats[ConstantProvider.ohc(54)] = StringTable.GetString(155499);
				rowFormats = formats;
			}
			else
			{
				// This layout is sized by ohc(54). Compared with the first layout, label 131417
				// and key 153625 are dropped, and the later entries move one index constant
				// earlier. The label built from modelText takes the place that label 131365 holds
				// in the first layout, and it is paired with the same key 155580.
				string[] array5 = new string[ConstantProvider.ohc(54)];
				array5[ConstantProvider.ohc(1)] = StringTable.GetString(131668);
				array5[ConstantProvider.ohc(3)] = StringTable.GetString(131649);
				array5[ConstantProvider.ohc(2)] = StringTable.GetString(131641);
				array5[ConstantProvider.ohc(12)] = StringTable.GetString(131632);
				array5[ConstantProvider.ohc(13)] = StringTable.GetString(131624);
				array5[ConstantProvider.ohc(17)] = StringTable.GetString(131616);
				array5[ConstantProvider.ohc(18)] = StringTable.GetString(131595);
				array5[ConstantProvider.ohc(19)] = StringTable.GetString(131576);
				array5[ConstantProvider.ohc(15)] = StringTable.GetString(131541);
				array5[ConstantProvider.ohc(16)] = StringTable.GetString(131525);
				array5[ConstantProvider.ohc(4)] = StringTable.GetString(131508);
				array5[ConstantProvider.ohc(35)] = StringTable.GetString(131471);
				array5[ConstantProvider.ohc(22)] = StringTable.GetString(131437);
				array5[ConstantProvider.ohc(21)] = StringTable.GetString(131408);
				array5[ConstantProvider.ohc(41)] = StringTable.GetString(131389);
				// ConcatThree puts modelText between two fixed texts.
				array5[ConstantProvider.ohc(52)] = StringJoiner.ConcatThree(StringTable.GetString(155427), modelText, StringTable.GetString(155420));
				array5[ConstantProvider.ohc(14)] = StringTable.GetString(131323);
				array5[ConstantProvider.ohc(117)] = StringTable.GetString(136974);
				array5[ConstantProvider.ohc(40)] = StringTable.GetString(136943);
				array5[ConstantProvider.ohc(94)] = StringTable.GetString(136936);
				array5[ConstantProvider.ohc(51)] = StringTable.GetString(136926);
				array5[ConstantProvider.ohc(20)] = StringTable.GetString(136919);
				array5[ConstantProvider.ohc(30)] = StringTable.GetString(147149);
				// Here the suffix label sits at the ohc(95) slot, which matches the 155544 key
				// placed at that slot below.
				array5[ConstantProvider.ohc(95)] = StringAppender.ovq(suffixText, StringTable.GetString(150450));
				rowLabels = array5;
				string[] array6 = new string[ConstantProvider.ohc(54)];
				array6[ConstantProvider.ohc(1)] = "";
				array6[ConstantProvider.ohc(3)] = StringTable.GetString(150441);
				array6[ConstantProvider.ohc(2)] = StringTable.GetString(150441);
				array6[ConstantProvider.ohc(12)] = StringTable.GetString(150441);
				array6[ConstantProvider.ohc(13)] = StringTable.GetString(148974);
				array6[ConstantProvider.ohc(17)] = "";
				array6[ConstantProvider.ohc(18)] = StringTable.GetString(148972);
				array6[ConstantProvider.ohc(19)] = StringTable.GetString(148972);
				array6[ConstantProvider.ohc(15)] = StringTable.GetString(148916);
				array6[ConstantProvider.ohc(16)] = StringTable.GetString(148916);
				array6[ConstantProvider.ohc(4)] = StringTable.GetString(148916);
				array6[ConstantProvider.ohc(35)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(22)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(21)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(41)] = StringTable.GetString(148972);
				array6[ConstantProvider.ohc(52)] = StringTable.GetString(148972);
				array6[ConstantProvider.ohc(14)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(117)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(40)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(94)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(51)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(20)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(30)] = StringTable.GetString(148861);
				array6[ConstantProvider.ohc(95)] = "";
				rowUnits = array6;
				string[] array7 = new string[ConstantProvider.ohc(54)];
				array7[ConstantProvider.ohc(1)] = "";
				array7[ConstantProvider.ohc(3)] = StringTable.GetString(148648);
				array7[ConstantProvider.ohc(2)] = StringTable.GetString(153903);
				array7[ConstantProvider.ohc(12)] = StringTable.GetString(153797);
				array7[ConstantProvider.ohc(13)] = StringTable.GetString(153776);
				array7[ConstantProvider.ohc(17)] = "";
				array7[ConstantProvider.ohc(18)] = StringTable.GetString(153752);
				array7[ConstantProvider.ohc(19)] = StringTable.GetString(153724);
				array7[ConstantProvider.ohc(15)] = StringTable.GetString(153694);
				array7[ConstantProvider.ohc(16)] = StringTable.GetString(153685);
				array7[ConstantProvider.ohc(4)] = StringTable.GetString(153672);
				array7[ConstantProvider.ohc(35)] = StringTable.GetString(153661);
				array7[ConstantProvider.ohc(22)] = StringTable.GetString(153643);
				array7[ConstantProvider.ohc(21)] = StringTable.GetString(153604);
				array7[ConstantProvider.ohc(41)] = StringTable.GetString(155636);
				array7[ConstantProvider.ohc(52)] = StringTable.GetString(155580);
				array7[ConstantProvider.ohc(14)] = StringTable.GetString(155570);
				array7[ConstantProvider.ohc(117)] = StringTable.GetString(136974);
				array7[ConstantProvider.ohc(40)] = StringTable.GetString(136943);
				array7[ConstantProvider.ohc(94)] = StringTable.GetString(136936);
				array7[ConstantProvider.ohc(51)] = StringTable.GetString(136926);
				array7[ConstantProvider.ohc(20)] = StringTable.GetString(155566);
				array7[ConstantProvider.ohc(30)] = StringTable.GetString(147149);
				// Because this key is the 155544 text, the ohc(95) row takes the nested sub-row
				// path in the row loop.
				array7[ConstantProvider.ohc(95)] = StringTable.GetString(155544);
				rowKeys = array7;
				string[] array8 = new string[ConstantProvider.ohc(54)];
				array8[ConstantProvider.ohc(1)] = "";
				array8[ConstantProvider.ohc(3)] = "";
				array8[ConstantProvider.ohc(2)] = "";
				array8[ConstantProvider.ohc(12)] = "";
				array8[ConstantProvider.ohc(13)] = "";
				array8[ConstantProvider.ohc(17)] = "";
				array8[ConstantProvider.ohc(18)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(19)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(15)] = StringTable.GetString(155496);
				array8[ConstantProvider.ohc(16)] = StringTable.GetString(155496);
				array8[ConstantProvider.ohc(4)] = StringTable.GetString(155496);
				array8[ConstantProvider.ohc(35)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(22)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(21)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(41)] = StringTable.GetString(155491);
				array8[ConstantProvider.ohc(52)] = StringTable.GetString(155491);
				array8[ConstantProvider.ohc(14)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(117)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(40)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(94)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(51)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(20)] = StringTable.GetString(155442);
				array8[ConstantProvider.ohc(30)] = StringTable.GetString(155499);
				array8[ConstantProvider.ohc(95)] = StringTable.GetString(155499);
				rowFormats = array8;
			}
		}
		else
		{
			// This layout is sized by ohc(96) and adds rows at the ohc(97) and ohc(31) index
			// constants. It has no 155544 key, so no row in this layout uses the nested sub-row
			// drawing.
			string[] array9 = new string[ConstantProvider.ohc(96)];
			array9[ConstantProvider.ohc(1)] = StringTable.GetString(131668);
			array9[ConstantProvider.ohc(3)] = StringTable.GetString(131649);
			array9[ConstantProvider.ohc(2)] = StringTable.GetString(131641);
			array9[ConstantProvider.ohc(12)] = StringTable.GetString(131632);
			array9[ConstantProvider.ohc(13)] = StringTable.GetString(131624);
			array9[ConstantProvider.ohc(17)] = StringTable.GetString(131616);
			array9[ConstantProvider.ohc(18)] = StringTable.GetString(131595);
			array9[ConstantProvider.ohc(19)] = StringTable.GetString(131576);
			array9[ConstantProvider.ohc(15)] = StringTable.GetString(131541);
			array9[ConstantProvider.ohc(16)] = StringTable.GetString(131525);
			array9[ConstantProvider.ohc(4)] = StringTable.GetString(131508);
			array9[ConstantProvider.ohc(35)] = StringTable.GetString(131471);
			array9[ConstantProvider.ohc(22)] = StringTable.GetString(131437);
			array9[ConstantProvider.ohc(21)] = StringTable.GetString(131408);
			array9[ConstantProvider.ohc(41)] = StringTable.GetString(131389);
			array9[ConstantProvider.ohc(52)] = StringTable.GetString(155342);
			array9[ConstantProvider.ohc(14)] = StringTable.GetString(131323);
			array9[ConstantProvider.ohc(117)] = StringTable.GetString(136974);
			array9[ConstantProvider.ohc(40)] = StringTable.GetString(136943);
			array9[ConstantProvider.ohc(94)] = StringTable.GetString(136936);
			array9[ConstantProvider.ohc(51)] = StringTable.GetString(136926);
			array9[ConstantProvider.ohc(20)] = StringTable.GetString(147149);
			array9[ConstantProvider.ohc(30)] = StringTable.GetString(155309);
			array9[ConstantProvider.ohc(95)] = StringTable.GetString(155270);
			array9[ConstantProvider.ohc(54)] = StringTable.GetString(155240);
			array9[ConstantProvider.ohc(97)] = StringTable.GetString(155205);
			array9[ConstantProvider.ohc(31)] = StringTable.GetString(155151);
			rowLabels = array9;
			string[] array10 = new string[ConstantProvider.ohc(96)];
			array10[ConstantProvider.ohc(1)] = "";
			array10[ConstantProvider.ohc(3)] = StringTable.GetString(150441);
			array10[ConstantProvider.ohc(2)] = StringTable.GetString(150441);
			array10[ConstantProvider.ohc(12)] = StringTable.GetString(150441);
			array10[ConstantProvider.ohc(13)] = StringTable.GetString(148974);
			array10[ConstantProvider.ohc(17)] = "";
			array10[ConstantProvider.ohc(18)] = StringTable.GetString(148972);
			array10[ConstantProvider.ohc(19)] = StringTable.GetString(148972);
			array10[ConstantProvider.ohc(15)] = StringTable.GetString(148916);
			array10[ConstantProvider.ohc(16)] = StringTable.GetString(148916);
			array10[ConstantProvider.ohc(4)] = StringTable.GetString(148916);
			array10[ConstantProvider.ohc(35)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(22)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(21)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(41)] = StringTable.GetString(148972);
			array10[ConstantProvider.ohc(52)] = StringTable.GetString(148972);
			array10[ConstantProvider.ohc(14)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(117)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(40)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(94)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(51)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(20)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(30)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(95)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(54)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(97)] = StringTable.GetString(148861);
			array10[ConstantProvider.ohc(31)] = StringTable.GetString(159161);
			rowUnits = array10;
			string[] array11 = new string[ConstantProvider.ohc(96)];
			array11[ConstantProvider.ohc(1)] = "";
			array11[ConstantProvider.ohc(3)] = StringTable.GetString(148648);
			array11[ConstantProvider.ohc(2)] = StringTable.GetString(153903);
			array11[ConstantProvider.ohc(12)] = StringTable.GetString(153797);
			array11[ConstantProvider.ohc(13)] = StringTable.GetString(153776);
			array11[ConstantProvider.ohc(17)] = "";
			array11[ConstantProvider.ohc(18)] = StringTable.GetString(153752);
			array11[ConstantProvider.ohc(19)] = StringTable.GetString(153724);
			array11[ConstantProvider.ohc(15)] = StringTable.GetString(153694);
			array11[ConstantProvider.ohc(16)] = StringTable.GetString(153685);
			array11[ConstantProvider.ohc(4)] = StringTable.GetString(153672);
			array11[ConstantProvider.ohc(35)] = StringTable.GetString(153661);
			array11[ConstantProvider.ohc(22)] = StringTable.GetString(153643);
			array11[ConstantProvider.ohc(21)] = StringTable.GetString(153604);
			array11[ConstantProvider.ohc(41)] = StringTable.GetString(155636);
			array11[ConstantProvider.ohc(52)] = StringTable.GetString(155580);
			array11[ConstantProvider.ohc(14)] = StringTable.GetString(155570);
			array11[ConstantProvider.ohc(117)] = StringTable.GetString(136974);
			array11[ConstantProvider.ohc(40)] = StringTable.GetString(136943);
			array11[ConstantProvider.ohc(94)] = StringTable.GetString(136936);
			array11[ConstantProvider.ohc(51)] = StringTable.GetString(136926);
			array11[ConstantProvider.ohc(20)] = StringTable.GetString(147149);
			// The empty key here gives the ohc(30) row a filled label cell in the row loop.
			array11[ConstantProvider.ohc(30)] = "";
			array11[ConstantProvider.ohc(95)] = StringTable.GetString(159031);
			array11[ConstantProvider.ohc(54)] = StringTable.GetString(163625);
			array11[ConstantProvider.ohc(97)] = StringTable.GetString(163586);
			array11[ConstantProvider.ohc(31)] = StringTable.GetString(163554);
			rowKeys = array11;
			string[] array12 = new string[ConstantProvider.ohc(96)];
			array12[ConstantProvider.ohc(1)] = "";
			array12[ConstantProvider.ohc(3)] = "";
			array12[ConstantProvider.ohc(2)] = "";
			array12[ConstantProvider.ohc(12)] = "";
			array12[ConstantProvider.ohc(13)] = "";
			array12[ConstantProvider.ohc(17)] = "";
			array12[ConstantProvider.ohc(18)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(19)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(15)] = StringTable.GetString(155496);
			array12[ConstantProvider.ohc(16)] = StringTable.GetString(155496);
			array12[ConstantProvider.ohc(4)] = StringTable.GetString(155496);
			array12[ConstantProvider.ohc(35)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(22)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(21)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(41)] = StringTable.GetString(155491);
			array12[ConstantProvider.ohc(52)] = StringTable.GetString(155491);
			array12[ConstantProvider.ohc(14)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(117)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(40)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(94)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(51)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(20)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(30)] = "";
			array12[ConstantProvider.ohc(95)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(54)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(97)] = StringTable.GetString(155499);
			array12[ConstantProvider.ohc(31)] = StringTable.GetString(155499);
			rowFormats = array12;
		}
		this.CurrentText = StringTable.GetString(163412);
		// ebf returns the size of CurrentText in HeaderFont, and this one measured size sets the
		// whole grid.
		textSize = writer.ebf(this.CurrentText, this.HeaderFont);
		// The measured width becomes labelWidth, the width of the label column of every row.
		labelWidth = SizeReader.sje(ref textSize);
		// The measured height becomes TopMargin. It serves as the height of every cell and as the
		// step YPosition moves per row.
		this.TopMargin = SizeHelper.qmh(ref textSize);
		// columnWidth is labelWidth divided by the ohe(163) constant, so every value column scales
		// with the measured header text. Doubling that text's width doubles each value column.
		columnWidth = labelWidth / ConstantProvider.ohe(163);
		// columnWidth divided by ohe(157) is the width of the unit cell drawn in each row, so this
		// xPos is the left edge of the first value column, and it is what the header printer
		// receives.
		xPos = xPos + labelWidth + columnWidth / ConstantProvider.ohe(157);
		// headerMode is the last argument to gqb, and it keeps this default unless the Settings
		// checks below change it.
		string headerMode = StringTable.GetString(163370);
		// headerMode has three states. It takes one value when Settings holds the first text but not
		// the second, another when it holds both, and stays at the default otherwise.
		if (SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(163354)) && !SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(163322)))
		{
			headerMode = StringTable.GetString(163315);
		}
		else
		{
			if (SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(163354)) && SelfInstanceHolder176.rag(this.Context.Settings, StringTable.GetString(163322)))
			{
				headerMode = StringTable.GetString(163269);
			}
		}
		// The header row is drawn by TitlePrinter.gqb, which returns the Y position below the header. Body
		// rows start from that returned value, not from the Y position held before the call.
		this.YPosition = this.Context.TitlePrinter.gqb(e, this.HeaderFont, this.BodyFont, this.TextBrush, this.BorderPen, this.CurrentGroup, this.Columns, this.YPosition, this.LastHeaderIndex, columnWidth, labelWidth, xPos, headerMode);
		// After the header call, xPos is advanced by the label and unit widths again. The counting
		// loop then adds one columnWidth for each counted column.
		xPos = xPos + labelWidth + columnWidth / ConstantProvider.ohe(157);
		// columnCount starts at the ohc(1) constant and grows by the ohc(3) step per column, which
		// is the same start and step as the column index.
		int columnCount = ConstantProvider.ohc(1);
		int colIndex;
		// This loop only counts how many value columns fit on this page. It draws nothing. It
		// stops once columnCount passes Context.ColumnsPerPage, which is the per-page column limit. That
		// count later fixes fullWidth.
		for (colIndex = ConstantProvider.ohc(1); colIndex < ListCounter.qdr(this.Columns); colIndex += ConstantProvider.ohc(3))
		{
			// xPos grows by one columnWidth per counted column, but each row resets it, so only
			// columnCount carries forward from this loop.
			xPos += columnWidth;
			// HeaderIndex follows the column index, so it ends at the column this page stops at.
			this.HeaderIndex += ConstantProvider.ohc(3);
			columnCount += ConstantProvider.ohc(3);
			// The same constant is added on both sides, so this test is the same as columnCount >
			// Context.ColumnsPerPage. It matches the check in the nested loop below.
			if (columnCount + ConstantProvider.ohc(12) > this.Context.ColumnsPerPage + ConstantProvider.ohc(12))
			{
				break;
			}
			// When LastHeaderIndex is above ohc(1) and the index equals the ohc(2) constant, the
			// index is set to LastHeaderIndex minus the step. The loop's own increment then lands
			// the next pass exactly on LastHeaderIndex, so the columns in between are skipped, and
			// HeaderIndex is moved there too. The same jump appears in all three column loops,
			// which keeps the counted and drawn columns in step.
			if (this.LastHeaderIndex > ConstantProvider.ohc(1) && colIndex == ConstantProvider.ohc(2))
			{
				colIndex = this.LastHeaderIndex - ConstantProvider.ohc(3);
				this.HeaderIndex = this.LastHeaderIndex;
			}
		}
		// fullWidth covers columnCount value columns plus the unit cell. For example, with
		// columnWidth 40, columnCount 5 and a unit cell of width u, fullWidth is 200 plus u. It is
		// the border width for rows at index ohc(121) and above.
		fullWidth = columnWidth * (float)columnCount + columnWidth / ConstantProvider.ohe(157);
		// Rows are read from the ohc(17) index and stepped by ohc(3), with rowLabels.Length
		// bounding all four arrays. Each row starts again at the left margin.
		for (int row = ConstantProvider.ohc(17); row < rowLabels.Length; row += ConstantProvider.ohc(3))
		{
			xPos = MarginMath.sur(margins);
			this.CurrentText = rowLabels[row];
			// When ReportMode equals the 163262 text, a row whose label equals the 155566 text is
			// skipped with continue before any drawing, so it takes no vertical space.
			if (StringEquality.pmg(this.CurrentText, StringTable.GetString(155566)) && StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(163262)))
			{
				continue;
			}
			// A row with an empty key or the 155544 key gets its label cell filled with TextBrush
			// before the border and text are drawn over it.
			if (StringEquality.pmg(rowKeys[row], "") || StringEquality.pmg(rowKeys[row], StringTable.GetString(155544)))
			{
				writer.ebc(this.TextBrush, xPos, this.YPosition, labelWidth, this.TopMargin);
			}
			// Every drawn row gets a bordered label cell. The label is written in HeaderFont with
			// labelFormat from the cell's left edge, and xPos then moves past the cell.
			writer.ebd(this.BorderPen, xPos, this.YPosition, labelWidth, this.TopMargin);
			writer.ebe(this.CurrentText, this.HeaderFont, BrushProvider.qmb(), xPos, this.YPosition, labelFormat);
			xPos += labelWidth;
			if (StringEquality.pmg(rowKeys[row], StringTable.GetString(155544)))
			{
				// The 155544 entry of CurrentGroup must hold a dictionary from names to per-column
				// float values. The cast throws InvalidCastException if another type is stored
				// there.
				Dictionary<string, Dictionary<string, float>> dictionary = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(this.CurrentGroup, rowKeys[row]);
				// Sub-rows are drawn only when qzj on the dictionary reports more than ohc(1).
				// Otherwise this row shows only its label.
				if (SelfInstanceHolder165.qzj(dictionary) > ConstantProvider.ohc(1))
				{
					// The first sub-row goes one row below the label row, so the nested block
					// starts on its own line.
					this.YPosition += this.TopMargin;
					// The key enumerator is driven by hand and disposed in the finally block, even
					// when drawing throws.
					Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator();
					try
					{
						while (SelfInstanceHolder173.qzz(ref enumerator))
						{
							string current = SelfInstanceHolder172.qzx(ref enumerator);
							xPos = MarginMath.sur(margins);
							this.CurrentText = current;
							// Each sub-row's label cell spans the label and unit widths. It holds
							// the name plus a CultureTags label for it, wrapped in two fixed texts
							// and offset by columnWidth divided by ohe(3).
							writer.ebd(this.BorderPen, xPos, this.YPosition, labelWidth + columnWidth / ConstantProvider.ohe(157), this.TopMargin);
							writer.ebe(current, this.HeaderFont, BrushProvider.qmb(), xPos, this.YPosition, labelFormat);
							writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(163248), CultureTags.GetLabel(current, this.Context), StringTable.GetString(163220)), this.HeaderFont, BrushProvider.qmb(), xPos + columnWidth / ConstantProvider.ohe(3), this.YPosition, labelFormat);
							xPos += labelWidth;
							xPos += columnWidth / ConstantProvider.ohe(157);
							// The indexer finds current because current came from dictionary's own
							// key set. dictionary2 maps column names to the float for this name.
							Dictionary<string, float> dictionary2 = dictionary[current];
							// The column counters are reset per sub-row, so each sub-row covers
							// the same columns as the counting loop.
							this.HeaderIndex = ConstantProvider.ohc(1);
							columnCount = ConstantProvider.ohc(1);
							for (int subColumn = ConstantProvider.ohc(1); subColumn < ListCounter.qdr(this.Columns); subColumn += ConstantProvider.ohc(3))
							{
								this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.Columns, subColumn));
								writer.ebd(this.BorderPen, xPos, this.YPosition, columnWidth, this.TopMargin);
								// The cell border is drawn for every column, but text is drawn
								// only for columns present in dictionary2.
								if (ContainsCheck.qhr(dictionary2, this.CurrentText))
								{
									float value = DictionaryGetter.qdn(dictionary2, this.CurrentText);
									// The float is formatted with the 155499 pattern. If the
									// result matches any of the four texts checked next, it is
									// replaced by an empty string and the cell stays blank.
									this.CurrentText = FloatFormatter.qen(ref value, StringTable.GetString(155499));
									if (StringEquality.pmg(this.CurrentText, StringTable.GetString(233109)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233091)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233082)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233064)))
									{
										this.CurrentText = "";
									}
									// The text is placed at xPos plus columnWidth, which is the
									// cell's right edge, and its position within the cell comes
									// from valueFormat's alignment.
									writer.ebe(this.CurrentText, this.HeaderFont, BrushProvider.qmb(), xPos + columnWidth, this.YPosition, valueFormat);
								}
								xPos += columnWidth;
								this.HeaderIndex += ConstantProvider.ohc(3);
								columnCount += ConstantProvider.ohc(3);
								// This test has no added constant, but it stops at the same
								// columnCount as the counting loop, so sub-rows draw as many cells
								// as were counted.
								if (columnCount > this.Context.ColumnsPerPage)
								{
									break;
								}
								if (this.LastHeaderIndex > ConstantProvider.ohc(1) && subColumn == ConstantProvider.ohc(2))
								{
									subColumn = this.LastHeaderIndex - ConstantProvider.ohc(3);
									this.HeaderIndex = this.LastHeaderIndex;
								}
							}
							// Each sub-row moves YPosition down one row height.
							this.YPosition += this.TopMargin;
						}
					}
					finally
					{
						enumerator.Dispose();
					}
					// One row height is taken back because the end of the row loop adds TopMargin
					// again. With three names, the block takes the label row plus three sub-rows,
					// four row heights in all.
					this.YPosition -= this.TopMargin;
				}
			}
			else
			{
				// This branch draws the unit cell, then one value cell per column from the
				// Hashtable stored under the row's key in CurrentGroup.
				if (StringComparer2.pho(rowKeys[row], ""))
				{
					this.CurrentText = rowUnits[row];
					// Rows before the ohc(121) index get a narrow border around the unit cell and
					// a border per value cell. Rows at or after it get one fullWidth border
					// covering the unit cell and all value cells, with no per-cell borders.
					if (row < ConstantProvider.ohc(121))
					{
						writer.ebd(this.BorderPen, xPos, this.YPosition, columnWidth / ConstantProvider.ohe(157), this.TopMargin);
					}
					else
					{
						writer.ebd(this.BorderPen, xPos, this.YPosition, fullWidth, this.TopMargin);
					}
					writer.ebe(this.CurrentText, this.HeaderFont, BrushProvider.qmb(), xPos + columnWidth / ConstantProvider.ohe(157), this.YPosition, valueFormat);
					// xPos moves past the unit cell to the first value column.
					xPos += columnWidth / ConstantProvider.ohe(157);
					this.CurrentText = rowKeys[row];
					// The row's entry in CurrentGroup is cast to Hashtable, which throws if
					// another type is stored under that key.
					valueTable = (Hashtable)HashtableReader.ppc(this.CurrentGroup, this.CurrentText);
					// HeaderIndex and columnCount are reset per row, so every row walks the same
					// column sequence as the counting loop.
					this.HeaderIndex = ConstantProvider.ohc(1);
					columnCount = ConstantProvider.ohc(1);
					for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.Columns); column += ConstantProvider.ohc(3))
					{
						this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.Columns, column));
						// A column missing from valueTable leaves its cell blank.
						if (KeyChecker.ppa(valueTable, this.CurrentText))
						{
							this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(valueTable, this.CurrentText));
							if (StringComparer2.pho(rowFormats[row], ""))
							{
								// The stored text is parsed as a double and reformatted with the
								// row's pattern. The four texts checked next blank the cell after
								// this formatting.
								this.CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.CurrentText), rowFormats[row]);
							}
							if (StringEquality.pmg(this.CurrentText, StringTable.GetString(233109)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233091)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233082)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(233064)))
							{
								this.CurrentText = "";
							}
							// For the 147149 row, values are blanked unless CurrentGroup's entry
							// under 232916, read as a string, contains the 232811 text. IndexOf
							// gives -1 when that text is absent.
							if (StringEquality.pmg(rowKeys[row], StringTable.GetString(147149)) && StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(this.CurrentGroup, StringTable.GetString(232916))), StringTable.GetString(232811)) == -1)
							{
								this.CurrentText = "";
							}
							// For the 155566 row, the columns named by the 232775 and 232769 texts
							// are left blank.
							if (StringEquality.pmg(ObjectToString.ovo(rowKeys[row]), StringTable.GetString(155566)) && (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.Columns, column)), StringTable.GetString(232775)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.Columns, column)), StringTable.GetString(232769))))
							{
								this.CurrentText = "";
							}
						}
						else
						{
							this.CurrentText = "";
						}
						// Per-cell borders are drawn only for rows before ohc(121), matching the
						// unit-cell choice above, and the text is drawn either way.
						if (row < ConstantProvider.ohc(121))
						{
							writer.ebd(this.BorderPen, xPos, this.YPosition, columnWidth, this.TopMargin);
						}
						writer.ebe(this.CurrentText, this.HeaderFont, BrushProvider.qmb(), xPos + columnWidth, this.YPosition, valueFormat);
						xPos += columnWidth;
						this.HeaderIndex += ConstantProvider.ohc(3);
						columnCount += ConstantProvider.ohc(3);
						// The loop stops at the same columnCount limit as the counting loop, so
						// the drawn cells line up with the width that fullWidth was built from.
						if (columnCount + ConstantProvider.ohc(12) > this.Context.ColumnsPerPage + ConstantProvider.ohc(12))
						{
							break;
						}
						if (this.LastHeaderIndex > ConstantProvider.ohc(1) && column == ConstantProvider.ohc(2))
						{
							column = this.LastHeaderIndex - ConstantProvider.ohc(3);
							this.HeaderIndex = this.LastHeaderIndex;
						}
					}
				}
			}
			// Every row that was not skipped advances YPosition by one row height, after any
			// nested block.
			this.YPosition += this.TopMargin;
		}
		// The next entries are prepared only after the whole page is drawn, so this page is
		// rendered from the current group and columns. The preparation runs only when Context.CollectExportRows
		// is set and Context.UseStoredPages is not.
		if (!this.Context.UseStoredPages && this.Context.CollectExportRows)
		{
			// ProcessEntries gets a bool from comparing the ohc(1) constant with zero. When
			// ScenarioResults holds CurrentName with a sorted dictionary whose count equals
			// ohc(3), PreviousName is set to the GroupNames entry at ohc(1), and ProcessEntries
			// runs again with the bool from ohc(3).
			this.ProcessEntries(ConstantProvider.ohc(1) != 0);
			// The entry under CurrentName is cast to SortedDictionary<string, Hashtable>, and the
			// cast throws if another type is stored there.
			if (KeyChecker.ppa(this.Context.ScenarioResults, this.CurrentName) && SortedCountHelper.syd((SortedDictionary<string, Hashtable>)HashtableReader.ppc(this.Context.ScenarioResults, this.CurrentName)) == ConstantProvider.ohc(3))
			{
				this.PreviousName = ObjectToString.ovo(ListAccess.qdb(this.GroupNames, ConstantProvider.ohc(1)));
				this.ProcessEntries(ConstantProvider.ohc(3) != 0);
			}
		}
	}
}
