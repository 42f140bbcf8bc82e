/*
 * Builds, once per instance, twenty-five sparse string arrays and twelve Hashtable fields, all
 * exposed as internal fields. Each array comes from BuildTable. BuildTable sizes the array with
 * ConstantProvider.ohc and fills it from StringTable.GetString, putting the i-th string ID at the
 * slot that ohc gives for the i-th entry of SlotKeys. Slots that no ID reaches stay null. The
 * lookups are created after the arrays, each from its own HashtableFactory.qer call.
 */
using System.Collections;

internal sealed class TextTables
{
	/// <summary>
	/// This is a shared positional slot map: in every table, the i-th ID passed to BuildTable goes
	/// to index ohc(SlotKeys[i]). Its 60 entries cap a table at 60 IDs. Reordering or inserting
	/// entries moves strings in every table at once.
	/// </summary>
	private static readonly int[] SlotKeys = new int[]
	{
		1, 3, 2, 12, 13, 17, 18, 19, 15, 16,
		4, 35, 22, 21, 41, 52, 14, 117, 40, 94,
		51, 20, 30, 95, 54, 97, 31, 96, 53, 34,
		111, 121, 32, 122, 123, 112, 55, 124, 113, 125,
		126, 127, 42, 128, 115, 109, 110, 129, 8, 27,
		7, 28, 130, 131, 29, 132, 133, 134, 135, 136
	};

	/// <summary>
	/// Strings01 to Strings25 are set only in the constructor. They are internal and not readonly,
	/// so other code in the assembly can replace them or their elements.
	/// </summary>
	internal string[] Strings01;

	internal string[] Strings02;

	internal string[] Strings03;

	internal string[] Strings04;

	internal string[] Strings05;

	internal string[] Strings06;

	internal string[] Strings07;

	internal string[] Strings08;

	internal string[] Strings09;

	internal string[] Strings10;

	internal string[] Strings11;

	internal string[] Strings12;

	internal string[] Strings13;

	internal string[] Strings14;

	internal string[] Strings15;

	internal string[] Strings16;

	internal string[] Strings17;

	internal string[] Strings18;

	internal string[] Strings19;

	internal string[] Strings20;

	internal string[] Strings21;

	internal string[] Strings22;

	internal string[] Strings23;

	internal string[] Strings24;

	internal string[] Strings25;

	/// <summary>
	/// These are non-generic Hashtables, so keys and values come back as object and need casting
	/// when read.
	/// </summary>
	internal Hashtable Lookup01;

	internal Hashtable Lookup02;

	internal Hashtable Lookup03;

	internal Hashtable Lookup04;

	internal Hashtable Lookup05;

	internal Hashtable Lookup06;

	internal Hashtable Lookup07;

	internal Hashtable Lookup08;

	internal Hashtable Lookup09;

	internal Hashtable Lookup10;

	internal Hashtable Lookup11;

	internal Hashtable Lookup12;

	/// <summary>
	/// Builds one table. Its length comes from ohc(sizeKey), and stringIds are placed by position
	/// through SlotKeys. stringIds.Length must not exceed 60, and each ohc(SlotKeys[i]) used must
	/// be below the length. Otherwise an IndexOutOfRangeException ends the constructor.
	/// </summary>
	private static string[] BuildTable(int sizeKey, params int[] stringIds)
	{
		// The length does not depend on how many IDs are passed, so any slot not reached by an ID
		// keeps null.
		string[] result = new string[ConstantProvider.ohc(sizeKey)];
		for (int i = 0; i < stringIds.Length; i++)
		{
			// Nothing checks whether a slot is already filled, so if two SlotKeys entries gave the
			// same index, the later ID's text would replace the earlier one.
			result[ConstantProvider.ohc(SlotKeys[i])] = StringTable.GetString(stringIds[i]);
		}
		return result;
	}

	/// <summary>
	/// All BuildTable calls run here, so every GetString call for these tables happens when the
	/// instance is created. If any of them throws, no instance is produced.
	/// </summary>
	public TextTables()
	{
		// Example: the array gets ohc(2) slots. The text for 728001 lands at ohc(SlotKeys[0]) =
		// ohc(1), and the text for 727973 lands at ohc(SlotKeys[1]) = ohc(3).
		string[] array = BuildTable(2, 728001, 727973);
		Strings01 = array;
		string[] array2 = BuildTable(12, 727954, 727940, 727924);
		Strings02 = array2;
		string[] array3 = BuildTable(3, 727910);
		Strings03 = array3;
		// An ID can appear in several tables, each time as its own GetString call. Here 727910 is
		// third, so it lands at ohc(SlotKeys[2]) = ohc(2), while in Strings03 it is first and
		// lands at ohc(1).
		string[] array4 = BuildTable(4, 727890, 727872, 727910, 727851, 727831, 727803, 727780, 727757, 727739, 727718);
		Strings04 = array4;
		string[] array5 = BuildTable(52, 727695, 727954, 727681, 727662, 727646, 727630, 727614, 727940, 727593, 727566, 727543, 727924, 727518, 727504, 727477);
		Strings05 = array5;
		string[] array6 = BuildTable(4, 727954, 727458, 727662, 727646, 727630, 727940, 727593, 727433, 727924, 727973);
		Strings06 = array6;
		string[] array7 = BuildTable(19, 727954, 727414, 727940, 727386, 728001, 727372, 727973);
		Strings07 = array7;
		string[] array8 = BuildTable(13, 727910, 727353, 727780, 727311);
		Strings08 = array8;
		string[] array9 = BuildTable(17, 727695, 727954, 727414, 727278, 727259);
		Strings09 = array9;
		string[] array10 = BuildTable(2, 727235, 728001);
		Strings10 = array10;
		string[] array11 = BuildTable(13, 727695, 727662, 727646, 727477);
		Strings11 = array11;
		string[] array12 = BuildTable(4, 727235, 727954, 727458, 727662, 727222, 727646, 727630, 727940, 727433, 727924);
		Strings12 = array12;
		// These sixty IDs use every SlotKeys entry. The last one goes to ohc(SlotKeys[59]) =
		// ohc(136), and one more ID would run past SlotKeys.
		string[] array13 = BuildTable(120,
			727207, 727198, 727189, 727181, 727171, 727161, 727151, 727141, 727133, 727126,
			727119, 727112, 727105, 727096, 727087, 727078, 727069, 727060, 727053, 727044,
			729083, 729070, 729061, 729046, 729039, 729024, 729017, 729002, 728993, 728984,
			728977, 728970, 728963, 728954, 728945, 728932, 728924, 728909, 728901, 728888,
			728880, 728865, 728857, 728842, 728834, 728819, 728806, 728800, 728792, 728777,
			728771, 728756, 728748, 728733, 728727, 728712, 728697, 728689, 728674, 728666);
		Strings13 = array13;
		string[] array14 = BuildTable(30,
			728658, 728638, 728622, 728604, 728582, 728560, 728538, 728515, 728491, 728454,
			728426, 728394, 728353, 728330, 728307, 728284, 728258, 728220, 728180, 728142,
			728075, 726003);
		Strings14 = array14;
		string[] array15 = BuildTable(53,
			725982, 725964, 728604, 728582, 728560, 725935, 725917, 725780, 725762, 725743,
			725724, 725690, 725638, 725619, 725605, 725582, 725559, 725536, 725513, 725472,
			725459, 725426, 725407, 725376, 725324, 725302, 725231, 725170);
		Strings15 = array15;
		string[] array16 = BuildTable(14,
			725112, 725077, 725013, 727028, 726997, 726979, 726930, 726912, 726888, 726735,
			726689, 726665, 726643, 726625, 726566, 726544);
		Strings16 = array16;
		string[] array17 = BuildTable(96,
			726519, 726500, 726477, 726458, 725112, 726439, 726419, 726395, 726356, 726325,
			726300, 726271, 726225, 726202, 726155, 726130, 726092, 726073, 726054, 726023,
			732140, 732114, 732051, 732018, 731994, 731974, 726544);
		Strings17 = array17;
		string[] array18 = BuildTable(4, 731938, 731917, 731879, 731859, 731824, 726325, 731789, 731772, 731754, 731724);
		Strings18 = array18;
		string[] array19 = BuildTable(19, 731938, 731698, 731680, 731654, 731630, 731611, 731585);
		Strings19 = array19;
		string[] array20 = BuildTable(42,
			731555, 731538, 731517, 731497, 731480, 731879, 726439, 731442, 726419, 731421,
			731386, 731351, 731333, 731301, 731270, 726300, 731244, 731228, 731789, 726271,
			731210, 731180, 726202, 731162, 733174, 733156, 733137, 733118, 733075, 726073,
			733056, 733018, 732999, 732943, 732923, 732895, 732859, 732838, 732817, 732788,
			732763, 732731);
		Strings20 = array20;
		string[] array21 = BuildTable(94,
			732714, 732696, 725982, 732671, 726419, 732640, 732622, 732593, 732576, 732548,
			726300, 732522, 732507, 726155, 731162, 732487, 732469, 732450, 732427);
		Strings21 = array21;
		string[] array22 = BuildTable(97,
			732714, 732389, 732367, 732696, 732349, 732333, 732296, 732271, 732253, 732593,
			732576, 732220, 732201, 732183, 730102, 730079, 732507, 730048, 730024, 731162,
			729986, 729965, 729946, 732469, 729927);
		Strings22 = array22;
		string[] array23 = BuildTable(4, 729899, 728622, 732640, 728491, 729867, 729829, 732183, 728454, 729780, 729735);
		Strings23 = array23;
		string[] array24 = BuildTable(16, 729682, 728658, 729665, 732271, 729622, 729585, 729566, 729547, 729531);
		Strings24 = array24;
		string[] array25 = BuildTable(41,
			729487, 729455, 729420, 729397, 729379, 729341, 729322, 729296, 729277, 729248,
			729229, 729210, 729148, 729124);
		Strings25 = array25;
		// Each lookup holds the result of its own qer call, and the constructor puts no entries
		// into any of them.
		Lookup01 = HashtableFactory.qer();
		Lookup02 = HashtableFactory.qer();
		Lookup03 = HashtableFactory.qer();
		Lookup04 = HashtableFactory.qer();
		Lookup05 = HashtableFactory.qer();
		Lookup06 = HashtableFactory.qer();
		Lookup07 = HashtableFactory.qer();
		Lookup08 = HashtableFactory.qer();
		Lookup09 = HashtableFactory.qer();
		Lookup10 = HashtableFactory.qer();
		Lookup11 = HashtableFactory.qer();
		Lookup12 = HashtableFactory.qer();
	}

	// PathResolver.ResolveLookup01–12 fill one lookup, read it and clear it. The key/value pairs
	// each filled are lost (nothing in the code shows them), so the lookups stay empty and every
	// resolve gives "".
	internal void FillLookup01() { }
	internal void FillLookup02() { }
	internal void FillLookup03() { }
	internal void FillLookup04() { }
	internal void FillLookup05() { }
	internal void FillLookup06() { }
	internal void FillLookup07() { }
	internal void FillLookup08() { }
	internal void FillLookup09() { }
	internal void FillLookup10() { }
	internal void FillLookup11() { }
	internal void FillLookup12() { }
}
