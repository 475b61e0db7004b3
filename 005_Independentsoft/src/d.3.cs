/*
 * Converts Exchange enum values to and from strings through paired Parse and ToString methods,
 * fetching every string by passing a numeric key to aa.ecv. Within each pair the same key stands
 * for the same member in both directions, so each listed member survives a round trip. Parsing
 * tests the input against each key in turn with the ordinal, case-sensitive string ==, and
 * unmatched input falls to a default member; writing uses a default key for members not listed.
 * Several keys are shared across enums, so what a string means depends on which Parse method reads
 * it.
 */
using Independentsoft.Exchange;

internal static partial class d
{
	/// <summary>
	/// Only Best and Text get their own keys; every other BodyType value, including any not named
	/// here, is written with key 13152.
	/// </summary>
	internal static string BodyTypeToString(BodyType value)
	{
		if (value == BodyType.Best)
		{
			return aa.ecv(13178);
		}
		if (value == BodyType.Text)
		{
			return aa.ecv(13157);
		}
		return aa.ecv(13152);
	}

	/// <summary>
	/// Each aa.ecv lookup happens only when its branch is reached, so a match on White costs five
	/// lookups; input that equals none of the five strings exactly, including one differing only in
	/// letter case, yields None.
	/// </summary>
	internal static NoteColor ParseNoteColor(string value)
	{
		if (value == aa.ecv(22959))
		{
			return NoteColor.Blue;
		}
		if (value == aa.ecv(24865))
		{
			return NoteColor.Green;
		}
		if (value == aa.ecv(15627))
		{
			return NoteColor.Pink;
		}
		if (value == aa.ecv(15669))
		{
			return NoteColor.Yellow;
		}
		if (value == aa.ecv(15629))
		{
			return NoteColor.White;
		}
		return NoteColor.None;
	}

	/// <summary>
	/// None and any unlisted value fall back to key 22959, the key Blue writes, so writing None and
	/// parsing it back with ParseNoteColor gives Blue, not None.
	/// </summary>
	internal static string NoteColorToString(NoteColor value)
	{
		if (value == NoteColor.Blue)
		{
			return aa.ecv(22959);
		}
		if (value == NoteColor.Green)
		{
			return aa.ecv(24865);
		}
		if (value == NoteColor.Pink)
		{
			return aa.ecv(15627);
		}
		if (value == NoteColor.Yellow)
		{
			return aa.ecv(15669);
		}
		if (value == NoteColor.White)
		{
			return aa.ecv(15629);
		}
		return aa.ecv(22959);
	}

	/// <summary>
	/// The first five keys are the ones the NoteColor pair uses, but here they stand for Red
	/// through Green, so the string written for NoteColor.Blue reads back through
	/// ParseCategoryColor as CategoryColor.Red.
	/// </summary>
	internal static string CategoryColorToString(CategoryColor value)
	{
		CategoryColor categoryColor = value;
		if (categoryColor == CategoryColor.Red)
		{
			return aa.ecv(22959);
		}
		if (categoryColor == CategoryColor.Orange)
		{
			return aa.ecv(24865);
		}
		if (categoryColor == CategoryColor.Peach)
		{
			return aa.ecv(15627);
		}
		if (categoryColor == CategoryColor.Yellow)
		{
			return aa.ecv(15669);
		}
		if (categoryColor == CategoryColor.Green)
		{
			return aa.ecv(15629);
		}
		if (categoryColor == CategoryColor.Teal)
		{
			return aa.ecv(15671);
		}
		if (categoryColor == CategoryColor.Olive)
		{
			return aa.ecv(13183);
		}
		if (categoryColor == CategoryColor.Blue)
		{
			return aa.ecv(15625);
		}
		if (categoryColor == CategoryColor.Purple)
		{
			return aa.ecv(13169);
		}
		if (categoryColor == CategoryColor.Maroon)
		{
			return aa.ecv(13171);
		}
		if (categoryColor == CategoryColor.Steel)
		{
			return aa.ecv(13173);
		}
		if (categoryColor == CategoryColor.DarkSteel)
		{
			return aa.ecv(13128);
		}
		if (categoryColor == CategoryColor.Gray)
		{
			return aa.ecv(13131);
		}
		if (categoryColor == CategoryColor.DarkGray)
		{
			return aa.ecv(13134);
		}
		if (categoryColor == CategoryColor.Black)
		{
			return aa.ecv(13121);
		}
		if (categoryColor == CategoryColor.DarkRed)
		{
			return aa.ecv(13124);
		}
		if (categoryColor == CategoryColor.DarkOrange)
		{
			return aa.ecv(13127);
		}
		if (categoryColor == CategoryColor.DarkPeach)
		{
			return aa.ecv(13146);
		}
		if (categoryColor == CategoryColor.DarkYellow)
		{
			return aa.ecv(13149);
		}
		if (categoryColor == CategoryColor.DarkGreen)
		{
			return aa.ecv(13136);
		}
		if (categoryColor == CategoryColor.DarkTeal)
		{
			return aa.ecv(13139);
		}
		if (categoryColor == CategoryColor.DarkOlive)
		{
			return aa.ecv(13142);
		}
		if (categoryColor == CategoryColor.DarkBlue)
		{
			return aa.ecv(13225);
		}
		if (categoryColor == CategoryColor.DarkPurple)
		{
			return aa.ecv(13228);
		}
		if (categoryColor == CategoryColor.DarkMaroon)
		{
			return aa.ecv(13231);
		}
		// None and unlisted values use key 13218, which is not among the keys ParseCategoryColor
		// compares against, so such values come back as None.
		return aa.ecv(13218);
	}

	/// <summary>
	/// Mirrors CategoryColorToString key for key across 25 colours; matching is sequential, so
	/// DarkMaroon is reached only after 25 comparisons.
	/// </summary>
	internal static CategoryColor ParseCategoryColor(string value)
	{
		if (value == aa.ecv(22959))
		{
			return CategoryColor.Red;
		}
		if (value == aa.ecv(24865))
		{
			return CategoryColor.Orange;
		}
		if (value == aa.ecv(15627))
		{
			return CategoryColor.Peach;
		}
		if (value == aa.ecv(15669))
		{
			return CategoryColor.Yellow;
		}
		if (value == aa.ecv(15629))
		{
			return CategoryColor.Green;
		}
		if (value == aa.ecv(15671))
		{
			return CategoryColor.Teal;
		}
		if (value == aa.ecv(13183))
		{
			return CategoryColor.Olive;
		}
		if (value == aa.ecv(15625))
		{
			return CategoryColor.Blue;
		}
		if (value == aa.ecv(13169))
		{
			return CategoryColor.Purple;
		}
		if (value == aa.ecv(13171))
		{
			return CategoryColor.Maroon;
		}
		if (value == aa.ecv(13173))
		{
			return CategoryColor.Steel;
		}
		if (value == aa.ecv(13128))
		{
			return CategoryColor.DarkSteel;
		}
		if (value == aa.ecv(13131))
		{
			return CategoryColor.Gray;
		}
		if (value == aa.ecv(13134))
		{
			return CategoryColor.DarkGray;
		}
		if (value == aa.ecv(13121))
		{
			return CategoryColor.Black;
		}
		if (value == aa.ecv(13124))
		{
			return CategoryColor.DarkRed;
		}
		if (value == aa.ecv(13127))
		{
			return CategoryColor.DarkOrange;
		}
		if (value == aa.ecv(13146))
		{
			return CategoryColor.DarkPeach;
		}
		if (value == aa.ecv(13149))
		{
			return CategoryColor.DarkYellow;
		}
		if (value == aa.ecv(13136))
		{
			return CategoryColor.DarkGreen;
		}
		if (value == aa.ecv(13139))
		{
			return CategoryColor.DarkTeal;
		}
		if (value == aa.ecv(13142))
		{
			return CategoryColor.DarkOlive;
		}
		if (value == aa.ecv(13225))
		{
			return CategoryColor.DarkBlue;
		}
		if (value == aa.ecv(13228))
		{
			return CategoryColor.DarkPurple;
		}
		if (value == aa.ecv(13231))
		{
			return CategoryColor.DarkMaroon;
		}
		return CategoryColor.None;
	}

	/// <summary>
	/// Key 13221 is also the Normal key in ParseSensitivity, so that one string parses to the
	/// Normal member of either enum.
	/// </summary>
	internal static Importance ParseImportance(string value)
	{
		if (value == aa.ecv(13221))
		{
			return Importance.Normal;
		}
		if (value == aa.ecv(13244))
		{
			return Importance.High;
		}
		if (value == aa.ecv(13233))
		{
			return Importance.Low;
		}
		return Importance.None;
	}

	/// <summary>
	/// The parameter is read both through value and through its copy importance; both hold the same
	/// value, so only the order of checks decides the result.
	/// </summary>
	internal static string ImportanceToString(Importance value)
	{
		Importance importance = value;
		if (importance == Importance.Normal)
		{
			return aa.ecv(13221);
		}
		if (value == Importance.High)
		{
			return aa.ecv(13244);
		}
		// Anything other than Normal, High or Low, including None, is written with key 1154, the
		// same fallback key the SharingDataType, Sensitivity, DayOfWeekIndex and Month writers
		// use; ParseImportance has no branch for it.
		if (value != Importance.Low)
		{
			return aa.ecv(1154);
		}
		return aa.ecv(13233);
	}

	/// <summary>
	/// There is no None result: the four keys are those ParseNoteColor uses for Green through
	/// White, and any string matching none of them becomes Last.
	/// </summary>
	internal static DayOrder ParseDayOrder(string value)
	{
		if (value == aa.ecv(24865))
		{
			return DayOrder.First;
		}
		if (value == aa.ecv(15627))
		{
			return DayOrder.Second;
		}
		if (value == aa.ecv(15669))
		{
			return DayOrder.Third;
		}
		if (value == aa.ecv(15629))
		{
			return DayOrder.Fourth;
		}
		return DayOrder.Last;
	}

	internal static string DayOrderToString(DayOrder value)
	{
		if (value == DayOrder.First)
		{
			return aa.ecv(24865);
		}
		if (value == DayOrder.Second)
		{
			return aa.ecv(15627);
		}
		if (value == DayOrder.Third)
		{
			return aa.ecv(15669);
		}
		if (value == DayOrder.Fourth)
		{
			return aa.ecv(15629);
		}
		// Last and any other value get key 15671, which ParseDayOrder does not test, so it reads
		// back through the fallback: Last gives 15671, which matches no branch, so it returns
		// Last.
		return aa.ecv(15671);
	}

	/// <summary>
	/// Only two keys are recognised; key 13237 gives Calendar, key 500 gives Contacts, and anything
	/// else gives None.
	/// </summary>
	internal static SharingDataType ParseSharingDataType(string value)
	{
		if (value == aa.ecv(13237))
		{
			return SharingDataType.Calendar;
		}
		if (value == aa.ecv(500))
		{
			return SharingDataType.Contacts;
		}
		return SharingDataType.None;
	}

	internal static string SharingDataTypeToString(SharingDataType value)
	{
		if (value == SharingDataType.Calendar)
		{
			return aa.ecv(13237);
		}
		if (value == SharingDataType.Contacts)
		{
			return aa.ecv(500);
		}
		// None and unlisted values get key 1154, which ParseSharingDataType does not test, so they
		// read back as None.
		return aa.ecv(1154);
	}

	/// <summary>
	/// Shares key 13221 with ParseImportance; the other three keys are distinct to this enum.
	/// </summary>
	internal static Sensitivity ParseSensitivity(string value)
	{
		if (value == aa.ecv(13221))
		{
			return Sensitivity.Normal;
		}
		if (value == aa.ecv(13198))
		{
			return Sensitivity.Personal;
		}
		if (value == aa.ecv(13191))
		{
			return Sensitivity.Private;
		}
		if (value == aa.ecv(13215))
		{
			return Sensitivity.Confidential;
		}
		return Sensitivity.None;
	}

	internal static string SensitivityToString(Sensitivity value)
	{
		Sensitivity sensitivity = value;
		if (sensitivity == Sensitivity.Normal)
		{
			return aa.ecv(13221);
		}
		if (sensitivity == Sensitivity.Personal)
		{
			return aa.ecv(13198);
		}
		if (sensitivity == Sensitivity.Private)
		{
			return aa.ecv(13191);
		}
		// Confidential is tested last by inequality, so None or any unlisted value gets key 1154,
		// which ParseSensitivity has no branch for and answers with None.
		if (value != Sensitivity.Confidential)
		{
			return aa.ecv(1154);
		}
		return aa.ecv(13215);
	}

	/// <summary>
	/// Uses its own five keys, distinct from ParseDayOrder's, and returns None rather than Last for
	/// unmatched input.
	/// </summary>
	internal static DayOfWeekIndex ParseDayOfWeekIndex(string value)
	{
		if (value == aa.ecv(13292))
		{
			return DayOfWeekIndex.First;
		}
		if (value == aa.ecv(13282))
		{
			return DayOfWeekIndex.Second;
		}
		if (value == aa.ecv(13305))
		{
			return DayOfWeekIndex.Third;
		}
		if (value == aa.ecv(13311))
		{
			return DayOfWeekIndex.Fourth;
		}
		if (value == aa.ecv(13302))
		{
			return DayOfWeekIndex.Last;
		}
		return DayOfWeekIndex.None;
	}

	internal static string DayOfWeekIndexToString(DayOfWeekIndex value)
	{
		if (value == DayOfWeekIndex.First)
		{
			return aa.ecv(13292);
		}
		if (value == DayOfWeekIndex.Second)
		{
			return aa.ecv(13282);
		}
		if (value == DayOfWeekIndex.Third)
		{
			return aa.ecv(13305);
		}
		if (value == DayOfWeekIndex.Fourth)
		{
			return aa.ecv(13311);
		}
		if (value == DayOfWeekIndex.Last)
		{
			return aa.ecv(13302);
		}
		// None and unlisted values get key 1154, which ParseDayOfWeekIndex does not compare
		// against, so they come back as None.
		return aa.ecv(1154);
	}

	/// <summary>
	/// Compares against twelve keys in calendar order, so a December string is found only after
	/// twelve aa.ecv lookups; anything else yields None.
	/// </summary>
	internal static Month ParseMonth(string value)
	{
		if (value == aa.ecv(13259))
		{
			return Month.January;
		}
		if (value == aa.ecv(13251))
		{
			return Month.February;
		}
		if (value == aa.ecv(13276))
		{
			return Month.March;
		}
		if (value == aa.ecv(13266))
		{
			return Month.April;
		}
		if (value == aa.ecv(12328))
		{
			return Month.May;
		}
		if (value == aa.ecv(12332))
		{
			return Month.June;
		}
		if (value == aa.ecv(12321))
		{
			return Month.July;
		}
		if (value == aa.ecv(12326))
		{
			return Month.August;
		}
		if (value == aa.ecv(12349))
		{
			return Month.September;
		}
		if (value == aa.ecv(12343))
		{
			return Month.October;
		}
		if (value == aa.ecv(12303))
		{
			return Month.November;
		}
		if (value == aa.ecv(12312))
		{
			return Month.December;
		}
		return Month.None;
	}

	internal static string MonthToString(Month value)
	{
		if (value == Month.January)
		{
			return aa.ecv(13259);
		}
		if (value == Month.February)
		{
			return aa.ecv(13251);
		}
		if (value == Month.March)
		{
			return aa.ecv(13276);
		}
		if (value == Month.April)
		{
			return aa.ecv(13266);
		}
		if (value == Month.May)
		{
			return aa.ecv(12328);
		}
		if (value == Month.June)
		{
			return aa.ecv(12332);
		}
		if (value == Month.July)
		{
			return aa.ecv(12321);
		}
		if (value == Month.August)
		{
			return aa.ecv(12326);
		}
		if (value == Month.September)
		{
			return aa.ecv(12349);
		}
		if (value == Month.October)
		{
			return aa.ecv(12343);
		}
		if (value == Month.November)
		{
			return aa.ecv(12303);
		}
		if (value == Month.December)
		{
			return aa.ecv(12312);
		}
		// None and any value outside January to December get key 1154, which ParseMonth does not
		// test, so they read back as None.
		return aa.ecv(1154);
	}
}
