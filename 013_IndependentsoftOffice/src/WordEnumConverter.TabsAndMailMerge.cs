/*
 * Converts between the enum values for mail merge, content locking, calendars, font pitch and tabs
 * and the strings obtained from jv.vtr, mostly as Parse/Format pairs. Each Parse method compares
 * its input against a fixed sequence of jv.vtr keys with string equality and returns the member
 * for the first match, or a fallback member. Each Format method tests the same members and returns
 * the string for the key its Parse partner checks for that member, or a fallback string. The
 * methods keep no state and call nothing but jv.vtr, so they can be used in any order. Several
 * enums share keys, for example 4364 for Center and 52125 for Dot.
 */
using System;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fonts;
using Independentsoft.Office.Word.MailMerge;

internal partial class WordEnumConverter
{
	/// <summary>
	/// Only the formatting direction exists for MailMergeDocumentType. Any member not tested below
	/// gets the string for key 53194, the same fallback that most Format methods in this class use.
	/// </summary>
	internal static string FormatMailMergeDocumentType(MailMergeDocumentType value)
	{
		if (value == MailMergeDocumentType.Catalog)
		{
			return jv.vtr(51238);
		}
		if (value == MailMergeDocumentType.Email)
		{
			// Key 51262 is also the key FormatMailMergeSourceType uses for
			// MailMergeSourceType.Email, so both Email members are written with the same string.
			return jv.vtr(51262);
		}
		if (value == MailMergeDocumentType.Envelope)
		{
			return jv.vtr(51248);
		}
		if (value == MailMergeDocumentType.Fax)
		{
			return jv.vtr(51214);
		}
		if (value == MailMergeDocumentType.FormLetter)
		{
			return jv.vtr(51202);
		}
		if (value == MailMergeDocumentType.MailingLabel)
		{
			return jv.vtr(51230);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Matching uses C# string ==, which is ordinal and case-sensitive. Input that differs from a
	/// key only in case or whitespace is not recognized and yields LockingType.None. For each
	/// member, the key tested here is the one FormatLockingType emits; for example, Content
	/// corresponds to 51688 in both methods.
	/// </summary>
	internal static LockingType ParseLockingType(string value)
	{
		if (value == jv.vtr(51688))
		{
			return LockingType.Content;
		}
		if (value == jv.vtr(51706))
		{
			return LockingType.StructuredDocumentTagAndContent;
		}
		if (value == jv.vtr(51657))
		{
			return LockingType.StructuredDocumentTag;
		}
		if (value == jv.vtr(51655))
		{
			return LockingType.Unlocked;
		}
		return LockingType.None;
	}

	/// <summary>
	/// LockingType.None and any unlisted value are written with key 53194, not with one of the four
	/// keys that ParseLockingType accepts.
	/// </summary>
	internal static string FormatLockingType(LockingType value)
	{
		if (value == LockingType.Content)
		{
			return jv.vtr(51688);
		}
		if (value == LockingType.StructuredDocumentTagAndContent)
		{
			return jv.vtr(51706);
		}
		if (value == LockingType.StructuredDocumentTag)
		{
			return jv.vtr(51657);
		}
		if (value == LockingType.Unlocked)
		{
			return jv.vtr(51655);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// The ten calendar keys are checked in the same order FormatCalendarType uses. For example,
	/// the string for key 51562 returns SakaEra, and a string that matches no key returns
	/// CalendarType.None.
	/// </summary>
	internal static CalendarType ParseCalendarType(string value)
	{
		if (value == jv.vtr(51678))
		{
			return CalendarType.Gregorian;
		}
		if (value == jv.vtr(51668))
		{
			return CalendarType.GregorianTransliteratedEnglish;
		}
		if (value == jv.vtr(51647))
		{
			return CalendarType.GregorianTransliteratedFrench;
		}
		if (value == jv.vtr(51587))
		{
			return CalendarType.Hebrew;
		}
		if (value == jv.vtr(51588))
		{
			return CalendarType.Hijri;
		}
		if (value == jv.vtr(51614))
		{
			return CalendarType.JapaneseEmperorEra;
		}
		if (value == jv.vtr(51600))
		{
			return CalendarType.KoreanTangunEra;
		}
		if (value == jv.vtr(51562))
		{
			return CalendarType.SakaEra;
		}
		if (value == jv.vtr(51565))
		{
			return CalendarType.Taiwan;
		}
		if (value == jv.vtr(51558))
		{
			return CalendarType.Thai;
		}
		return CalendarType.None;
	}

	/// <summary>
	/// This method uses the same member-to-key pairing as ParseCalendarType, so Hijri is formatted
	/// with jv.vtr(51588), the key that method tests for Hijri.
	/// </summary>
	internal static string FormatCalendarType(CalendarType value)
	{
		if (value == CalendarType.Gregorian)
		{
			return jv.vtr(51678);
		}
		if (value == CalendarType.GregorianTransliteratedEnglish)
		{
			return jv.vtr(51668);
		}
		if (value == CalendarType.GregorianTransliteratedFrench)
		{
			return jv.vtr(51647);
		}
		if (value == CalendarType.Hebrew)
		{
			return jv.vtr(51587);
		}
		if (value == CalendarType.Hijri)
		{
			return jv.vtr(51588);
		}
		if (value == CalendarType.JapaneseEmperorEra)
		{
			return jv.vtr(51614);
		}
		if (value == CalendarType.KoreanTangunEra)
		{
			return jv.vtr(51600);
		}
		if (value == CalendarType.SakaEra)
		{
			return jv.vtr(51562);
		}
		if (value == CalendarType.Taiwan)
		{
			return jv.vtr(51565);
		}
		if (value == CalendarType.Thai)
		{
			return jv.vtr(51558);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Pitch.Default is a real member matched by key 52101. It is separate from Pitch.None, which
	/// is returned when nothing matches.
	/// </summary>
	internal static Pitch ParsePitch(string value)
	{
		if (value == jv.vtr(52101))
		{
			return Pitch.Default;
		}
		if (value == jv.vtr(51577))
		{
			return Pitch.Fixed;
		}
		if (value == jv.vtr(51571))
		{
			return Pitch.Variable;
		}
		return Pitch.None;
	}

	internal static string FormatPitch(Pitch value)
	{
		if (value == Pitch.Default)
		{
			return jv.vtr(52101);
		}
		if (value == Pitch.Fixed)
		{
			return jv.vtr(51577);
		}
		if (value == Pitch.Variable)
		{
			return jv.vtr(51571);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Unlike most Format methods here, the fallback is key 32000, not 53194. That is the key
	/// FormatTabType uses for TabType.Left, so Left and every member other than Center and Right
	/// are written as the Left string.
	/// </summary>
	internal static string FormatAbsolutePositionTabAlignment(AbsolutePositionTabAlignment value)
	{
		if (value == AbsolutePositionTabAlignment.Center)
		{
			return jv.vtr(4364);
		}
		if (value == AbsolutePositionTabAlignment.Right)
		{
			return jv.vtr(32027);
		}
		return jv.vtr(32000);
	}

	/// <summary>
	/// There is no None result. Any string that is neither the Center key nor the Right key,
	/// including an unknown one, parses to Left, which matches the fallback of
	/// FormatAbsolutePositionTabAlignment.
	/// </summary>
	internal static AbsolutePositionTabAlignment ParseAbsolutePositionTabAlignment(string value)
	{
		if (value == jv.vtr(4364))
		{
			return AbsolutePositionTabAlignment.Center;
		}
		if (value == jv.vtr(32027))
		{
			return AbsolutePositionTabAlignment.Right;
		}
		return AbsolutePositionTabAlignment.Left;
	}

	/// <summary>
	/// Uses the same four leader keys as ParseTabLeaderCharacter but has no Heavy case. Key 51542,
	/// which means Heavy there, yields None here.
	/// </summary>
	internal static AbsolutePositionTabLeader ParseAbsolutePositionTabLeader(string value)
	{
		if (value == jv.vtr(52125))
		{
			return AbsolutePositionTabLeader.Dot;
		}
		if (value == jv.vtr(52505))
		{
			return AbsolutePositionTabLeader.Hyphen;
		}
		if (value == jv.vtr(51530))
		{
			return AbsolutePositionTabLeader.Underscore;
		}
		if (value == jv.vtr(51527))
		{
			return AbsolutePositionTabLeader.CenteredDot;
		}
		return AbsolutePositionTabLeader.None;
	}

	internal static string FormatAbsolutePositionTabLeader(AbsolutePositionTabLeader value)
	{
		if (value == AbsolutePositionTabLeader.Dot)
		{
			return jv.vtr(52125);
		}
		if (value == AbsolutePositionTabLeader.Hyphen)
		{
			return jv.vtr(52505);
		}
		if (value == AbsolutePositionTabLeader.Underscore)
		{
			return jv.vtr(51530);
		}
		if (value == AbsolutePositionTabLeader.CenteredDot)
		{
			return jv.vtr(51527);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// There are only two outcomes: Indent gives key 51549, and every other value, Margin included,
	/// gives key 53163.
	/// </summary>
	internal static string FormatAbsolutePositionTabPositioningBase(AbsolutePositionTabPositioningBase value)
	{
		if (value == AbsolutePositionTabPositioningBase.Indent)
		{
			return jv.vtr(51549);
		}
		return jv.vtr(53163);
	}

	/// <summary>
	/// Any string other than the Indent key parses to Margin, so the Margin key 53163 never needs
	/// its own test.
	/// </summary>
	internal static AbsolutePositionTabPositioningBase ParseAbsolutePositionTabPositioningBase(string value)
	{
		if (value == jv.vtr(51549))
		{
			return AbsolutePositionTabPositioningBase.Indent;
		}
		return AbsolutePositionTabPositioningBase.Margin;
	}

	/// <summary>
	/// Extends the AbsolutePositionTabLeader mapping with Heavy under key 51542. The other four
	/// members use the same keys as FormatAbsolutePositionTabLeader.
	/// </summary>
	internal static string FormatTabLeaderCharacter(TabLeaderCharacter value)
	{
		if (value == TabLeaderCharacter.Dot)
		{
			return jv.vtr(52125);
		}
		if (value == TabLeaderCharacter.Hyphen)
		{
			return jv.vtr(52505);
		}
		if (value == TabLeaderCharacter.Underscore)
		{
			return jv.vtr(51530);
		}
		if (value == TabLeaderCharacter.CenteredDot)
		{
			return jv.vtr(51527);
		}
		if (value == TabLeaderCharacter.Heavy)
		{
			return jv.vtr(51542);
		}
		return jv.vtr(53194);
	}

	internal static TabLeaderCharacter ParseTabLeaderCharacter(string value)
	{
		if (value == jv.vtr(52125))
		{
			return TabLeaderCharacter.Dot;
		}
		if (value == jv.vtr(52505))
		{
			return TabLeaderCharacter.Hyphen;
		}
		if (value == jv.vtr(51530))
		{
			return TabLeaderCharacter.Underscore;
		}
		if (value == jv.vtr(51527))
		{
			return TabLeaderCharacter.CenteredDot;
		}
		if (value == jv.vtr(51542))
		{
			return TabLeaderCharacter.Heavy;
		}
		return TabLeaderCharacter.None;
	}

	/// <summary>
	/// Left is tested explicitly, so it returns key 32000 instead of the 53194 fallback used for
	/// None and unlisted members. Center and Right share keys 4364 and 32027 with the absolute
	/// position tab alignment methods.
	/// </summary>
	internal static string FormatTabType(TabType value)
	{
		if (value == TabType.Bar)
		{
			return jv.vtr(31372);
		}
		if (value == TabType.Center)
		{
			return jv.vtr(4364);
		}
		if (value == TabType.Clear)
		{
			return jv.vtr(21501);
		}
		if (value == TabType.Decimal)
		{
			return jv.vtr(915);
		}
		if (value == TabType.List)
		{
			return jv.vtr(51496);
		}
		if (value == TabType.Right)
		{
			return jv.vtr(32027);
		}
		if (value == TabType.Left)
		{
			return jv.vtr(32000);
		}
		return jv.vtr(53194);
	}

	/// <summary>
	/// Worked case: the string for key 915 fails the first three tests, matches the fourth and
	/// returns Decimal; FormatTabType emits key 915 for Decimal. Unlike
	/// ParseAbsolutePositionTabAlignment, an unknown string here gives TabType.None rather than
	/// Left.
	/// </summary>
	internal static TabType ParseTabType(string value)
	{
		if (value == jv.vtr(31372))
		{
			return TabType.Bar;
		}
		if (value == jv.vtr(4364))
		{
			return TabType.Center;
		}
		if (value == jv.vtr(21501))
		{
			return TabType.Clear;
		}
		if (value == jv.vtr(915))
		{
			return TabType.Decimal;
		}
		if (value == jv.vtr(51496))
		{
			return TabType.List;
		}
		if (value == jv.vtr(32027))
		{
			return TabType.Right;
		}
		if (value == jv.vtr(32000))
		{
			return TabType.Left;
		}
		return TabType.None;
	}

	/// <summary>
	/// Nine source-type keys are tested. Email shares key 51262 with MailMergeDocumentType.Email,
	/// and key 65188 selects TextFile. Any string that matches no key returns
	/// MailMergeSourceType.None.
	/// </summary>
	internal static MailMergeSourceType ParseMailMergeSourceType(string value)
	{
		if (value == jv.vtr(51500))
		{
			return MailMergeSourceType.AddressBook;
		}
		if (value == jv.vtr(51512))
		{
			return MailMergeSourceType.Database;
		}
		if (value == jv.vtr(51511))
		{
			return MailMergeSourceType.AlternateDocumentFormat1;
		}
		if (value == jv.vtr(51469))
		{
			return MailMergeSourceType.AlternateDocumentFormat2;
		}
		if (value == jv.vtr(51262))
		{
			return MailMergeSourceType.Email;
		}
		if (value == jv.vtr(51483))
		{
			return MailMergeSourceType.LegacyDocumentFormat;
		}
		if (value == jv.vtr(51484))
		{
			return MailMergeSourceType.Aggregate;
		}
		if (value == jv.vtr(51477))
		{
			return MailMergeSourceType.Native;
		}
		if (value == jv.vtr(65188))
		{
			return MailMergeSourceType.TextFile;
		}
		return MailMergeSourceType.None;
	}

	/// <summary>
	/// Each branch emits the key that ParseMailMergeSourceType tests for the same member. None and
	/// unlisted values fall back to key 53194.
	/// </summary>
	internal static string FormatMailMergeSourceType(MailMergeSourceType value)
	{
		if (value == MailMergeSourceType.AddressBook)
		{
			return jv.vtr(51500);
		}
		if (value == MailMergeSourceType.Database)
		{
			return jv.vtr(51512);
		}
		if (value == MailMergeSourceType.AlternateDocumentFormat1)
		{
			return jv.vtr(51511);
		}
		if (value == MailMergeSourceType.AlternateDocumentFormat2)
		{
			return jv.vtr(51469);
		}
		if (value == MailMergeSourceType.Email)
		{
			return jv.vtr(51262);
		}
		if (value == MailMergeSourceType.LegacyDocumentFormat)
		{
			return jv.vtr(51483);
		}
		if (value == MailMergeSourceType.Aggregate)
		{
			return jv.vtr(51484);
		}
		if (value == MailMergeSourceType.Native)
		{
			return jv.vtr(51477);
		}
		if (value == MailMergeSourceType.TextFile)
		{
			return jv.vtr(65188);
		}
		return jv.vtr(53194);
	}
}
