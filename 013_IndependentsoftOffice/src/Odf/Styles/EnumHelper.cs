/*
 * Converts between the attribute string values used in ODF style markup and the library's enum
 * types, with one parse method and one matching GetString overload per enum. Parsing compares the
 * input against each known literal in turn using C#'s ordinal, case-sensitive string equality. Any
 * unmatched input, including null, falls through to the enum's None (or Nothing) member. Writing
 * maps each named member back to the same literal, so a recognised string survives GetX followed
 * by GetString unchanged. All methods are static and touch no shared state, so they can be called
 * in any order.
 */
namespace Independentsoft.Office.Odf.Styles
{
	internal partial class EnumHelper
	{
		/// <summary>
		/// Only the exact lowercase literals match; "Label-Alignment" or a tag with surrounding
		/// spaces returns None, because == does no trimming or case folding.
		/// </summary>
		internal static ListLevelPositionAndSpaceMode GetListLevelPositionAndSpaceMode(string tag)
		{
			if (tag == "label-alignment")
			{
				return ListLevelPositionAndSpaceMode.LabelAlignment;
			}
			else if (tag == "label-width-and-position")
			{
				return ListLevelPositionAndSpaceMode.LabelWidthAndPosition;
			}

			return ListLevelPositionAndSpaceMode.None;
		}

		/// <summary>
		/// Inverse of GetListLevelPositionAndSpaceMode. None, and any integer cast to the enum
		/// outside the named members, reaches the default branch and yields an empty string.
		/// </summary>
		internal static string GetString(ListLevelPositionAndSpaceMode listLevelPositionAndSpaceMode)
		{
			switch (listLevelPositionAndSpaceMode)
			{
				case ListLevelPositionAndSpaceMode.LabelAlignment:
					return "label-alignment";
				case ListLevelPositionAndSpaceMode.LabelWidthAndPosition:
					return "label-width-and-position";
				default:
					return "";
			}
		}

		/// <summary>
		/// Unlike most parsers here, the fallback is LabelFollowedBy.Nothing. An explicit "nothing"
		/// tag is not tested for but lands on that same fallback, so it still parses to Nothing.
		/// </summary>
		internal static LabelFollowedBy GetLabelFollowedBy(string tag)
		{
			if (tag == "listtab")
			{
				return LabelFollowedBy.ListTab;
			}
			else if (tag == "space")
			{
				return LabelFollowedBy.Space;
			}

			return LabelFollowedBy.Nothing;
		}

		/// <summary>
		/// Unlike the other writers, this one never returns an empty string.
		/// </summary>
		internal static string GetString(LabelFollowedBy labelFollowedBy)
		{
			switch (labelFollowedBy)
			{
				case LabelFollowedBy.ListTab:
					return "listtab";
				case LabelFollowedBy.Space:
					return "space";
				default:
					// Because Nothing and any unnamed value both come out as "nothing",
					// GetLabelFollowedBy("nothing") gives Nothing back and the round trip holds
					// for that value too.
					return "nothing";
			}
		}

		/// <summary>
		/// "chapter" is also a Key literal. Which enum a tag becomes depends only on which parser
		/// the caller picks, not on the string.
		/// </summary>
		internal static ReferenceFormat GetReferenceFormat(string tag)
		{
			if (tag == "page")
			{
				return ReferenceFormat.Page;
			}
			else if (tag == "chapter")
			{
				return ReferenceFormat.Chapter;
			}
			else if (tag == "direction")
			{
				return ReferenceFormat.Direction;
			}
			else if (tag == "text")
			{
				return ReferenceFormat.Text;
			}

			return ReferenceFormat.None;
		}

		/// <summary>
		/// Writing None gives an empty string, and parsing that empty string gives None again, so
		/// None round-trips as well.
		/// </summary>
		internal static string GetString(ReferenceFormat referenceFormat)
		{
			switch (referenceFormat)
			{
				case ReferenceFormat.Page:
					return "page";
				case ReferenceFormat.Chapter:
					return "chapter";
				case ReferenceFormat.Direction:
					return "direction";
				case ReferenceFormat.Text:
					return "text";
				default:
					return "";
			}
		}

		/// <summary>
		/// The parse order here differs from the switch order in GetString(Repetition). Both are
		/// independent lookups, so reordering either one changes nothing.
		/// </summary>
		internal static Repetition GetRepetition(string tag)
		{
			if (tag == "no-repeat")
			{
				return Repetition.NoRepeat;
			}
			else if (tag == "repeat")
			{
				return Repetition.Repeat;
			}
			else if (tag == "stretch")
			{
				return Repetition.Stretch;
			}

			return Repetition.None;
		}

		/// <summary>
		/// "repeat" is shared with SpreadMethod. The enum type of the argument picks the overload,
		/// so both can coexist without ambiguity.
		/// </summary>
		internal static string GetString(Repetition repetition)
		{
			switch (repetition)
			{
				case Repetition.Repeat:
					return "repeat";
				case Repetition.NoRepeat:
					return "no-repeat";
				case Repetition.Stretch:
					return "stretch";
				default:
					return "";
			}
		}

		/// <summary>
		/// The markup literal is the short "rect" while the member is Rectangular, so passing
		/// "rectangular" here returns None. GradientStyle, by contrast, uses the full word
		/// "rectangular".
		/// </summary>
		internal static DashStyle GetDashStyle(string tag)
		{
			if (tag == "rect")
			{
				return DashStyle.Rectangular;
			}
			else if (tag == "round")
			{
				return DashStyle.Round;
			}

			return DashStyle.None;
		}

		/// <summary>
		/// Emits "rect" for Rectangular, matching the literal GetDashStyle accepts, so the pair
		/// stays symmetric.
		/// </summary>
		internal static string GetString(DashStyle dashStyle)
		{
			switch (dashStyle)
			{
				case DashStyle.Rectangular:
					return "rect";
				case DashStyle.Round:
					return "round";
				default:
					return "";
			}
		}

		/// <summary>
		/// Example: "double" returns HatchStyle.Double, "Double" returns None, and
		/// GetString(HatchStyle.Double) returns "double".
		/// </summary>
		internal static HatchStyle GetHatchStyle(string tag)
		{
			if (tag == "single")
			{
				return HatchStyle.Single;
			}
			else if (tag == "double")
			{
				return HatchStyle.Double;
			}
			else if (tag == "triple")
			{
				return HatchStyle.Triple;
			}

			return HatchStyle.None;
		}

		internal static string GetString(HatchStyle libreHatchStyle)
		{
			switch (libreHatchStyle)
			{
				case HatchStyle.Single:
					return "single";
				case HatchStyle.Double:
					return "double";
				case HatchStyle.Triple:
					return "triple";
				default:
					return "";
			}
		}

		/// <summary>
		/// "repeat" maps to SpreadMethod.Repeat here and to Repetition.Repeat in GetRepetition.
		/// </summary>
		internal static SpreadMethod GetSpreadMethod(string tag)
		{
			if (tag == "pad")
			{
				return SpreadMethod.Pad;
			}
			else if (tag == "reflect")
			{
				return SpreadMethod.Reflect;
			}
			else if (tag == "repeat")
			{
				return SpreadMethod.Repeat;
			}

			return SpreadMethod.None;
		}

		internal static string GetString(SpreadMethod spreadMethod)
		{
			switch (spreadMethod)
			{
				case SpreadMethod.Pad:
					return "pad";
				case SpreadMethod.Reflect:
					return "reflect";
				case SpreadMethod.Repeat:
					return "repeat";
				default:
					return "";
			}
		}

		/// <summary>
		/// Only "line" and "both" are recognised; every other input gives LayoutGridMode.None.
		/// </summary>
		internal static LayoutGridMode GetLayoutGridMode(string tag)
		{
			if (tag == "line")
			{
				return LayoutGridMode.Line;
			}
			else if (tag == "both")
			{
				return LayoutGridMode.Both;
			}

			return LayoutGridMode.None;
		}

		internal static string GetString(LayoutGridMode layoutGridMode)
		{
			switch (layoutGridMode)
			{
				case LayoutGridMode.Line:
					return "line";
				case LayoutGridMode.Both:
					return "both";
				default:
					return "";
			}
		}

		/// <summary>
		/// The tags are tested one after another, so an unknown tag is compared against every
		/// literal before falling to Key.None. Several literals are run-together lowercase words
		/// even though the members are PascalCase. For example, "booktitle" maps to BookTitle and
		/// "howpublished" to HowPublished, while "bookTitle" or "book-title" yields None.
		/// </summary>
		internal static Key GetKey(string tag)
		{
			if (tag == "address")
			{
				return Key.Address;
			}
			else if (tag == "annote")
			{
				return Key.Annote;
			}
			else if (tag == "author")
			{
				return Key.Author;
			}
			else if (tag == "bibliography-type")
			{
				return Key.BibliographyType;
			}
			else if (tag == "booktitle")
			{
				return Key.BookTitle;
			}
			else if (tag == "chapter")
			{
				return Key.Chapter;
			}
			else if (tag == "custom1")
			{
				return Key.Custom1;
			}
			else if (tag == "custom2")
			{
				return Key.Custom2;
			}
			else if (tag == "custom3")
			{
				return Key.Custom3;
			}
			else if (tag == "custom4")
			{
				return Key.Custom4;
			}
			else if (tag == "custom5")
			{
				return Key.Custom5;
			}
			else if (tag == "edition")
			{
				return Key.Edition;
			}
			else if (tag == "editor")
			{
				return Key.Editor;
			}
			else if (tag == "howpublished")
			{
				return Key.HowPublished;
			}
			else if (tag == "identifier")
			{
				return Key.Identifier;
			}
			else if (tag == "institution")
			{
				return Key.Institution;
			}
			else if (tag == "isbn")
			{
				return Key.Isbn;
			}
			else if (tag == "issn")
			{
				return Key.Issn;
			}
			else if (tag == "journal")
			{
				return Key.Journal;
			}
			else if (tag == "month")
			{
				return Key.Month;
			}
			else if (tag == "note")
			{
				return Key.Note;
			}
			else if (tag == "number")
			{
				return Key.Number;
			}
			else if (tag == "organizations")
			{
				return Key.Organizations;
			}
			else if (tag == "pages")
			{
				return Key.Pages;
			}
			else if (tag == "publisher")
			{
				return Key.Publisher;
			}
			else if (tag == "report-type")
			{
				return Key.ReportType;
			}
			else if (tag == "school")
			{
				return Key.School;
			}
			else if (tag == "series")
			{
				return Key.Series;
			}
			else if (tag == "title")
			{
				return Key.Title;
			}
			else if (tag == "url")
			{
				return Key.Url;
			}
			else if (tag == "volume")
			{
				return Key.Volume;
			}
			else if (tag == "year")
			{
				return Key.Year;
			}

			return Key.None;
		}

		/// <summary>
		/// Each named member returns the exact literal GetKey tests for, keeping hyphens in
		/// "bibliography-type" and "report-type" and no separator in "booktitle" and
		/// "howpublished". Any change to a literal must be made in both methods, or the round trip
		/// breaks.
		/// </summary>
		internal static string GetString(Key key)
		{
			switch (key)
			{
				case Key.Address:
					return "address";
				case Key.Annote:
					return "annote";
				case Key.Author:
					return "author";
				case Key.BibliographyType:
					return "bibliography-type";
				case Key.BookTitle:
					return "booktitle";
				case Key.Chapter:
					return "chapter";
				case Key.Custom1:
					return "custom1";
				case Key.Custom2:
					return "custom2";
				case Key.Custom3:
					return "custom3";
				case Key.Custom4:
					return "custom4";
				case Key.Custom5:
					return "custom5";
				case Key.Edition:
					return "edition";
				case Key.Editor:
					return "editor";
				case Key.HowPublished:
					return "howpublished";
				case Key.Identifier:
					return "identifier";
				case Key.Institution:
					return "institution";
				case Key.Isbn:
					return "isbn";
				case Key.Issn:
					return "issn";
				case Key.Journal:
					return "journal";
				case Key.Month:
					return "month";
				case Key.Note:
					return "note";
				case Key.Number:
					return "number";
				case Key.Organizations:
					return "organizations";
				case Key.Pages:
					return "pages";
				case Key.Publisher:
					return "publisher";
				case Key.ReportType:
					return "report-type";
				case Key.School:
					return "school";
				case Key.Series:
					return "series";
				case Key.Title:
					return "title";
				case Key.Url:
					return "url";
				case Key.Volume:
					return "volume";
				case Key.Year:
					return "year";
				default:
					return "";
			}
		}

		/// <summary>
		/// Example: "ellipsoid" returns GradientStyle.Ellipsoid, whereas "rect", which DashStyle
		/// accepts, returns None here because only the full "rectangular" is listed.
		/// </summary>
		internal static GradientStyle GetGradientStyle(string tag)
		{
			if (tag == "linear")
			{
				return GradientStyle.Linear;
			}
			else if (tag == "axial")
			{
				return GradientStyle.Axial;
			}
			else if (tag == "radial")
			{
				return GradientStyle.Radial;
			}
			else if (tag == "ellipsoid")
			{
				return GradientStyle.Ellipsoid;
			}
			else if (tag == "square")
			{
				return GradientStyle.Square;
			}
			else if (tag == "rectangular")
			{
				return GradientStyle.Rectangular;
			}

			return GradientStyle.None;
		}

		/// <summary>
		/// Inverse of GetGradientStyle. None or an unnamed value writes an empty string.
		/// </summary>
		internal static string GetString(GradientStyle gradientStyle)
		{
			switch (gradientStyle)
			{
				case GradientStyle.Linear:
					return "linear";
				case GradientStyle.Axial:
					return "axial";
				case GradientStyle.Radial:
					return "radial";
				case GradientStyle.Ellipsoid:
					return "ellipsoid";
				case GradientStyle.Square:
					return "square";
				case GradientStyle.Rectangular:
					return "rectangular";
				default:
					return "";
			}
		}

		/// <summary>
		/// Besides the absolute "left" and "right", the relative "inner" and "outer" are accepted
		/// as separate members.
		/// </summary>
		internal static NumberPosition GetNumberPosition(string tag)
		{
			if (tag == "left")
			{
				return NumberPosition.Left;
			}
			else if (tag == "right")
			{
				return NumberPosition.Right;
			}
			else if (tag == "inner")
			{
				return NumberPosition.Inner;
			}
			else if (tag == "outer")
			{
				return NumberPosition.Outer;
			}

			return NumberPosition.None;
		}

		/// <summary>
		/// Each of the four named members returns the literal that GetNumberPosition accepts for
		/// it.
		/// </summary>
		internal static string GetString(NumberPosition numberPosition)
		{
			switch (numberPosition)
			{
				case NumberPosition.Left:
					return "left";
				case NumberPosition.Right:
					return "right";
				case NumberPosition.Inner:
					return "inner";
				case NumberPosition.Outer:
					return "outer";
				default:
					return "";
			}
		}
	}
}
