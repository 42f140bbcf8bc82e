/*
 * Decides whether a Hashtable record is high risk by first checking two screening fields against a
 * set of values, then counting how many of six further fields hold a flagged value. Field names
 * and comparison values are looked up in StringTable by numeric id, and every read and match goes
 * through ReadText and IsOneOf.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
	internal bool IsHighRisk(Hashtable b)
	{
		string[] screeningValues =
		{
			StringTable.GetString(169346),
			StringTable.GetString(173200),
			StringTable.GetString(177996)
		};
		// If neither screening field matches, the method returns early and the six scored fields
		// are never read.
		if (!IsOneOf(ReadText(b, 169364), screeningValues) && !IsOneOf(ReadText(b, 173210), screeningValues))
		{
			return ConstantProvider.GetValue(1) != 0;
		}

		string[] flaggedValues =
		{
			StringTable.GetString(169346),
			StringTable.GetString(173200),
			StringTable.GetString(180794),
			StringTable.GetString(177996),
			StringTable.GetString(180773),
			StringTable.GetString(182128)
		};
		int[] scoredKeys = { 180813, 187462, 187437, 189027, 188938, 188920 };

		int score = ConstantProvider.GetValue(1);
		foreach (int key in scoredKeys)
		{
			if (IsOneOf(ReadText(b, key), flaggedValues))
			{
				// Because of checked, an overflowing score throws instead of wrapping.
				score = checked(score + ConstantProvider.GetValue(3));
			}
		}

		// The total is compared against the same constant that each match adds.
		if (score > ConstantProvider.GetValue(3))
		{
			return ConstantProvider.GetValue(3) != 0;
		}
		return ConstantProvider.GetValue(1) != 0;
	}

	private static string ReadText(Hashtable values, int keyId)
	{
		return ObjectToString.Convert(HashtableReader.GetValue(values, StringTable.GetString(keyId)));
	}

	private static bool IsOneOf(string value, string[] candidates)
	{
		// Returns at the first match, so an empty candidate array yields false.
		foreach (string candidate in candidates)
		{
			if (StringEquality.AreEqual(value, candidate))
			{
				return true;
			}
		}
		return false;
	}
}
