/*
 * Converts between the text values found in ODF attributes and the library's enums for anchoring,
 * wrapping, protection, footnotes, bibliography entries, connectors, 3D shading, text paths and
 * related drawing settings. Most enums get a pair of overloads sharing one name: the string
 * overload reads, comparing against exact lowercase literals with C# string equality (ordinal and
 * case-sensitive), and the enum overload writes, walking an if-chain down to a fallback literal in
 * its final else. On reading, null or unrecognized text gives NotSet and the literal "none" gives
 * None, so an absent attribute stays distinct from an explicit one. The methods are static and
 * share no state, so they can be called in any order. A value does not always survive a
 * write-then-read: members the writer does not test, NotSet among them, come out as the fallback
 * text.
 */
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Forms;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	internal partial class EnumUtil
	{
		/// <summary>
		/// Writes a numbering scheme as attribute text; no reading overload appears here. Document,
		/// Chapter and Page have their own literals, and every other member, NotSet included, is
		/// written as "none".
		/// </summary>
		internal static string ParseNumberingScheme(NumberingScheme scheme)
		{
			if (scheme == NumberingScheme.Document)
			{
				return "document";
			}

			if (scheme == NumberingScheme.Chapter)
			{
				return "chapter";
			}

			if (scheme == NumberingScheme.Page)
			{
				return "page";
			}

			return "none";
		}

		/// <summary>
		/// Reads a footnote position by exact comparison, so "Page" or " page" with a space does
		/// not match and returns NotSet, as does null; only the literal "none" returns None.
		/// </summary>
		internal static FootnotesPosition ParseFootnotesPosition(string position)
		{
			if (position == "text")
			{
				return FootnotesPosition.Text;
			}
			else if (position == "page")
			{
				return FootnotesPosition.Page;
			}
			else if (position == "section")
			{
				return FootnotesPosition.Section;
			}
			else if (position == "document")
			{
				return FootnotesPosition.Document;
			}
			else if (position == "none")
			{
				return FootnotesPosition.None;
			}
			else
			{
				return FootnotesPosition.NotSet;
			}
		}

		/// <summary>
		/// Inverse of the reader above. None, NotSet and any other untested member all reach the
		/// final else and become "none", so NotSet written and read back turns into None.
		/// </summary>
		internal static string ParseFootnotesPosition(FootnotesPosition position)
		{
			if (position == FootnotesPosition.Text)
			{
				return "text";
			}
			else if (position == FootnotesPosition.Page)
			{
				return "page";
			}
			else if (position == FootnotesPosition.Section)
			{
				return "section";
			}
			else if (position == FootnotesPosition.Document)
			{
				return "document";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads horizontal adjustment text. Unknown or null text gives NotSet; "none" gives None.
		/// </summary>
		internal static Adjustment ParseAdjustment(string adjustment)
		{
			if (adjustment == "left")
			{
				return Adjustment.Left;
			}
			else if (adjustment == "center")
			{
				return Adjustment.Center;
			}
			else if (adjustment == "right")
			{
				return Adjustment.Right;
			}
			else if (adjustment == "none")
			{
				return Adjustment.None;
			}
			else
			{
				return Adjustment.NotSet;
			}
		}

		/// <summary>
		/// Left, Center and Right map to their own literals; None, NotSet and anything else are
		/// written as "none".
		/// </summary>
		internal static string ParseAdjustment(Adjustment adjustment)
		{
			if (adjustment == Adjustment.Left)
			{
				return "left";
			}
			else if (adjustment == Adjustment.Center)
			{
				return "center";
			}
			else if (adjustment == Adjustment.Right)
			{
				return "right";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads an anchor type. The hyphenated "as-char" is a separate literal from "char" and
		/// maps to AsChar; because the test is whole-string equality, neither one can match the
		/// other.
		/// </summary>
		internal static AnchorType ParseAnchorType(string type)
		{
			if (type == "page")
			{
				return AnchorType.Page;
			}
			else if (type == "frame")
			{
				return AnchorType.Frame;
			}
			else if (type == "paragraph")
			{
				return AnchorType.Paragraph;
			}
			else if (type == "char")
			{
				return AnchorType.Char;
			}
			else if (type == "as-char")
			{
				return AnchorType.AsChar;
			}
			else if (type == "none")
			{
				return AnchorType.None;
			}
			else
			{
				return AnchorType.NotSet;
			}
		}

		/// <summary>
		/// Writes the anchor literal; AsChar becomes the hyphenated "as-char". None and NotSet both
		/// fall to "none", which reads back as None.
		/// </summary>
		internal static string ParseAnchorType(AnchorType type)
		{
			if (type == AnchorType.Page)
			{
				return "page";
			}
			else if (type == AnchorType.Frame)
			{
				return "frame";
			}
			else if (type == AnchorType.Paragraph)
			{
				return "paragraph";
			}
			else if (type == AnchorType.Char)
			{
				return "char";
			}
			else if (type == AnchorType.AsChar)
			{
				return "as-char";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads wrap influence; the two hyphenated forms map to OnceConcurrent and OnceSuccessive.
		/// Null or other text gives NotSet.
		/// </summary>
		internal static WrapInfluence ParseWrapInfluence(string influence)
		{
			if (influence == "iterative")
			{
				return WrapInfluence.Iterative;
			}
			else if (influence == "once-concurrent")
			{
				return WrapInfluence.OnceConcurrent;
			}
			else if (influence == "once-successive")
			{
				return WrapInfluence.OnceSuccessive;
			}
			else if (influence == "none")
			{
				return WrapInfluence.None;
			}
			else
			{
				return WrapInfluence.NotSet;
			}
		}

		/// <summary>
		/// Iterative, OnceConcurrent and OnceSuccessive have their own literals; every other member
		/// is written as "none".
		/// </summary>
		internal static string ParseWrapInfluence(WrapInfluence influence)
		{
			if (influence == WrapInfluence.Iterative)
			{
				return "iterative";
			}
			else if (influence == WrapInfluence.OnceConcurrent)
			{
				return "once-concurrent";
			}
			else if (influence == WrapInfluence.OnceSuccessive)
			{
				return "once-successive";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads a protection value that can list several keywords. Instead of matching whole
		/// strings, it looks for each of "content", "position" and "size" as a substring and picks
		/// the member for the combination found, so keyword order and spacing do not matter.
		/// </summary>
		internal static ProtectType ParseProtectType(string type)
		{
			// Null is handled before the substring searches, which would otherwise throw on a null
			// receiver. It returns None here, whereas the other readers return NotSet for null.
			if (type == null)
			{
				return ProtectType.None;
			}

			// Each index is -1 when its keyword is absent; only presence is used, never the
			// position. Example: "size content" gives content at 5, position -1, size 0, so the
			// ContentSize branch is taken. Because these are substring searches, text such as
			// "sizes" also counts as containing "size".
			int index1 = type.IndexOf("content");
			int index2 = type.IndexOf("position");
			int index3 = type.IndexOf("size");

			// The seven branches cover every combination with at least one keyword present, from
			// all three down to each keyword alone. Example: "position size" gives -1, 0 and 9,
			// which matches only the PositionSize test.
			if (index1 > -1 && index2 > -1 && index3 > -1)
			{
				return ProtectType.ContentPositionSize;
			}
			else if (index1 > -1 && index2 > -1 && index3 == -1)
			{
				return ProtectType.ContentPosition;
			}
			else if (index1 > -1 && index2 == -1 && index3 > -1)
			{
				return ProtectType.ContentSize;
			}
			else if (index1 == -1 && index2 > -1 && index3 > -1)
			{
				return ProtectType.PositionSize;
			}
			else if (index1 > -1 && index2 == -1 && index3 == -1)
			{
				return ProtectType.Content;
			}
			else if (index1 == -1 && index2 > -1 && index3 == -1)
			{
				return ProtectType.Position;
			}
			else if (index1 == -1 && index2 == -1 && index3 > -1)
			{
				return ProtectType.Size;
			}
			else if (type == "none")
			{
				// Reached only when none of the three keywords appears, so the exact text "none"
				// yields None, while an empty string or other text such as "all" falls through to
				// NotSet.
				return ProtectType.None;
			}
			else
			{
				return ProtectType.NotSet;
			}
		}

		/// <summary>
		/// Writes protection as keywords joined by single spaces, always in the order content,
		/// position, size. Each of these strings reads back as the same member, since the reader
		/// needs only the presence of each keyword. None, NotSet and any untested member are
		/// written as "none", which reads back as None.
		/// </summary>
		internal static string ParseProtectType(ProtectType type)
		{
			if (type == ProtectType.Content)
			{
				return "content";
			}
			else if (type == ProtectType.Position)
			{
				return "position";
			}
			else if (type == ProtectType.Size)
			{
				return "size";
			}
			else if (type == ProtectType.ContentPosition)
			{
				return "content position";
			}
			else if (type == ProtectType.ContentSize)
			{
				return "content size";
			}
			else if (type == ProtectType.PositionSize)
			{
				return "position size";
			}
			else if (type == ProtectType.ContentPositionSize)
			{
				return "content position size";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads whether an object runs through in the foreground or the background. Null or other
		/// text gives NotSet, and "none" gives None.
		/// </summary>
		internal static RunThrough ParseRunThrough(string through)
		{
			if (through == "foreground")
			{
				return RunThrough.Foreground;
			}
			else if (through == "background")
			{
				return RunThrough.Background;
			}
			else if (through == "none")
			{
				return RunThrough.None;
			}
			else
			{
				return RunThrough.NotSet;
			}
		}

		/// <summary>
		/// Foreground and Background have their own literals; None, NotSet and anything else become
		/// "none".
		/// </summary>
		internal static string ParseRunThrough(RunThrough through)
		{
			if (through == RunThrough.Foreground)
			{
				return "foreground";
			}
			else if (through == RunThrough.Background)
			{
				return "background";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the connector type. "lines" and "line" are separate literals, and since the
		/// comparison is equality, not prefix matching, "lines" never resolves to Line.
		/// </summary>
		internal static ConnectorType ParseConnectorType(string type)
		{
			if (type == "standard")
			{
				return ConnectorType.Standard;
			}
			else if (type == "lines")
			{
				return ConnectorType.Lines;
			}
			else if (type == "line")
			{
				return ConnectorType.Line;
			}
			else if (type == "curve")
			{
				return ConnectorType.Curve;
			}
			else if (type == "none")
			{
				return ConnectorType.None;
			}
			else
			{
				return ConnectorType.NotSet;
			}
		}

		/// <summary>
		/// Writes the connector literal. Lines and Line map back to "lines" and "line"
		/// respectively, and any other member, None and NotSet included, becomes "none".
		/// </summary>
		internal static string ParseConnectorType(ConnectorType type)
		{
			if (type == ConnectorType.Standard)
			{
				return "standard";
			}
			else if (type == ConnectorType.Lines)
			{
				return "lines";
			}
			else if (type == ConnectorType.Line)
			{
				return "line";
			}
			else if (type == ConnectorType.Curve)
			{
				return "curve";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads a bibliography field name. Hyphenated names such as "bibliography-type" and
		/// "report-type" map to BibliographyType and ReportType, and "custom1" through "custom5"
		/// map to the matching Custom members. Null or any other text gives NotSet; the literal
		/// "none" gives None.
		/// </summary>
		internal static BibliographyDataField ParseBibliographyDataField(string field)
		{
			if (field == "address")
			{
				return BibliographyDataField.Address;
			}
			else if (field == "annote")
			{
				return BibliographyDataField.Annote;
			}
			else if (field == "author")
			{
				return BibliographyDataField.Author;
			}
			else if (field == "bibliography-type")
			{
				return BibliographyDataField.BibliographyType;
			}
			else if (field == "booktitle")
			{
				return BibliographyDataField.Booktitle;
			}
			else if (field == "chapter")
			{
				return BibliographyDataField.Chapter;
			}
			else if (field == "custom1")
			{
				return BibliographyDataField.Custom1;
			}
			else if (field == "custom2")
			{
				return BibliographyDataField.Custom2;
			}
			else if (field == "custom3")
			{
				return BibliographyDataField.Custom3;
			}
			else if (field == "custom4")
			{
				return BibliographyDataField.Custom4;
			}
			else if (field == "custom5")
			{
				return BibliographyDataField.Custom5;
			}
			else if (field == "edition")
			{
				return BibliographyDataField.Edition;
			}
			else if (field == "editor")
			{
				return BibliographyDataField.Editor;
			}
			else if (field == "howpublished")
			{
				return BibliographyDataField.Howpublished;
			}
			else if (field == "identifier")
			{
				return BibliographyDataField.Identifier;
			}
			else if (field == "institution")
			{
				return BibliographyDataField.Institution;
			}
			else if (field == "isbn")
			{
				return BibliographyDataField.Isbn;
			}
			else if (field == "issn")
			{
				return BibliographyDataField.Issn;
			}
			else if (field == "journal")
			{
				return BibliographyDataField.Journal;
			}
			else if (field == "month")
			{
				return BibliographyDataField.Month;
			}
			else if (field == "note")
			{
				return BibliographyDataField.Note;
			}
			else if (field == "number")
			{
				return BibliographyDataField.Number;
			}
			else if (field == "organizations")
			{
				return BibliographyDataField.Organizations;
			}
			else if (field == "pages")
			{
				return BibliographyDataField.Pages;
			}
			else if (field == "publisher")
			{
				return BibliographyDataField.Publisher;
			}
			else if (field == "report-type")
			{
				return BibliographyDataField.ReportType;
			}
			else if (field == "school")
			{
				return BibliographyDataField.School;
			}
			else if (field == "series")
			{
				return BibliographyDataField.Series;
			}
			else if (field == "title")
			{
				return BibliographyDataField.Title;
			}
			else if (field == "url")
			{
				return BibliographyDataField.Url;
			}
			else if (field == "volume")
			{
				return BibliographyDataField.Volume;
			}
			else if (field == "year")
			{
				return BibliographyDataField.Year;
			}
			else if (field == "none")
			{
				return BibliographyDataField.None;
			}
			else
			{
				return BibliographyDataField.NotSet;
			}
		}

		/// <summary>
		/// Writes the bibliography field name. Year is not tested on its own: the final else
		/// returns "year" for Year and also for None, NotSet and any other untested member, so
		/// writing None and reading it back gives Year, not None.
		/// </summary>
		internal static string ParseBibliographyDataField(BibliographyDataField field)
		{
			if (field == BibliographyDataField.Address)
			{
				return "address";
			}
			else if (field == BibliographyDataField.Annote)
			{
				return "annote";
			}
			else if (field == BibliographyDataField.Author)
			{
				return "author";
			}
			else if (field == BibliographyDataField.BibliographyType)
			{
				return "bibliography-type";
			}
			else if (field == BibliographyDataField.Booktitle)
			{
				return "booktitle";
			}
			else if (field == BibliographyDataField.Chapter)
			{
				return "chapter";
			}
			else if (field == BibliographyDataField.Custom1)
			{
				return "custom1";
			}
			else if (field == BibliographyDataField.Custom2)
			{
				return "custom2";
			}
			else if (field == BibliographyDataField.Custom3)
			{
				return "custom3";
			}
			else if (field == BibliographyDataField.Custom4)
			{
				return "custom4";
			}
			else if (field == BibliographyDataField.Custom5)
			{
				return "custom5";
			}
			else if (field == BibliographyDataField.Edition)
			{
				return "edition";
			}
			else if (field == BibliographyDataField.Editor)
			{
				return "editor";
			}
			else if (field == BibliographyDataField.Howpublished)
			{
				return "howpublished";
			}
			else if (field == BibliographyDataField.Identifier)
			{
				return "identifier";
			}
			else if (field == BibliographyDataField.Institution)
			{
				return "institution";
			}
			else if (field == BibliographyDataField.Isbn)
			{
				return "isbn";
			}
			else if (field == BibliographyDataField.Issn)
			{
				return "issn";
			}
			else if (field == BibliographyDataField.Journal)
			{
				return "journal";
			}
			else if (field == BibliographyDataField.Month)
			{
				return "month";
			}
			else if (field == BibliographyDataField.Note)
			{
				return "note";
			}
			else if (field == BibliographyDataField.Number)
			{
				return "number";
			}
			else if (field == BibliographyDataField.Organizations)
			{
				return "organizations";
			}
			else if (field == BibliographyDataField.Pages)
			{
				return "pages";
			}
			else if (field == BibliographyDataField.Publisher)
			{
				return "publisher";
			}
			else if (field == BibliographyDataField.ReportType)
			{
				return "report-type";
			}
			else if (field == BibliographyDataField.School)
			{
				return "school";
			}
			else if (field == BibliographyDataField.Series)
			{
				return "series";
			}
			else if (field == BibliographyDataField.Title)
			{
				return "title";
			}
			else if (field == BibliographyDataField.Url)
			{
				return "url";
			}
			else if (field == BibliographyDataField.Volume)
			{
				return "volume";
			}
			else
			{
				return "year";
			}
		}

		/// <summary>
		/// Reads a bibliography entry type. Compound names are single lowercase words in the text,
		/// so "inbook" maps to InBook and "phdthesis" to PhdThesis. Null or other text gives
		/// NotSet, and "none" gives None.
		/// </summary>
		internal static BibliographyType ParseBibliographyType(string type)
		{
			if (type == "article")
			{
				return BibliographyType.Article;
			}
			else if (type == "book")
			{
				return BibliographyType.Book;
			}
			else if (type == "booklet")
			{
				return BibliographyType.Booklet;
			}
			else if (type == "conference")
			{
				return BibliographyType.Conference;
			}
			else if (type == "custom1")
			{
				return BibliographyType.Custom1;
			}
			else if (type == "custom2")
			{
				return BibliographyType.Custom2;
			}
			else if (type == "custom3")
			{
				return BibliographyType.Custom3;
			}
			else if (type == "custom4")
			{
				return BibliographyType.Custom4;
			}
			else if (type == "custom5")
			{
				return BibliographyType.Custom5;
			}
			else if (type == "email")
			{
				return BibliographyType.Email;
			}
			else if (type == "inbook")
			{
				return BibliographyType.InBook;
			}
			else if (type == "incollection")
			{
				return BibliographyType.InCollection;
			}
			else if (type == "inproceedings")
			{
				return BibliographyType.InProceedings;
			}
			else if (type == "journal")
			{
				return BibliographyType.Journal;
			}
			else if (type == "manual")
			{
				return BibliographyType.Manual;
			}
			else if (type == "mastersthesis")
			{
				return BibliographyType.MastersThesis;
			}
			else if (type == "misc")
			{
				return BibliographyType.Misc;
			}
			else if (type == "phdthesis")
			{
				return BibliographyType.PhdThesis;
			}
			else if (type == "proceedings")
			{
				return BibliographyType.Proceedings;
			}
			else if (type == "techreport")
			{
				return BibliographyType.TechReport;
			}
			else if (type == "unpublished")
			{
				return BibliographyType.Unpublished;
			}
			else if (type == "www")
			{
				return BibliographyType.Www;
			}
			else if (type == "none")
			{
				return BibliographyType.None;
			}
			else
			{
				return BibliographyType.NotSet;
			}
		}

		internal static string ParseBibliographyType(BibliographyType type)
		{
			if (type == BibliographyType.Article)
			{
				return "article";
			}
			else if (type == BibliographyType.Book)
			{
				return "book";
			}
			else if (type == BibliographyType.Booklet)
			{
				return "booklet";
			}
			else if (type == BibliographyType.Conference)
			{
				return "conference";
			}
			else if (type == BibliographyType.Custom1)
			{
				return "custom1";
			}
			else if (type == BibliographyType.Custom2)
			{
				return "custom2";
			}
			else if (type == BibliographyType.Custom3)
			{
				return "custom3";
			}
			else if (type == BibliographyType.Custom4)
			{
				return "custom4";
			}
			else if (type == BibliographyType.Custom5)
			{
				return "custom5";
			}
			else if (type == BibliographyType.Email)
			{
				return "email";
			}
			else if (type == BibliographyType.InBook)
			{
				return "inbook";
			}
			else if (type == BibliographyType.InCollection)
			{
				return "incollection";
			}
			else if (type == BibliographyType.InProceedings)
			{
				return "inproceedings";
			}
			else if (type == BibliographyType.Journal)
			{
				return "journal";
			}
			else if (type == BibliographyType.Manual)
			{
				return "manual";
			}
			else if (type == BibliographyType.MastersThesis)
			{
				return "mastersthesis";
			}
			else if (type == BibliographyType.Misc)
			{
				return "misc";
			}
			else if (type == BibliographyType.PhdThesis)
			{
				return "phdthesis";
			}
			else if (type == BibliographyType.Proceedings)
			{
				return "proceedings";
			}
			else if (type == BibliographyType.TechReport)
			{
				return "techreport";
			}
			else if (type == BibliographyType.Unpublished)
			{
				return "unpublished";
			}
			else
			{
				return "www";
			}
		}

		/// <summary>
		/// Reads the 3D shade mode. Besides "flat", "phong" and "gouraud" the reader accepts
		/// "draft"; null or other text gives NotSet and "none" gives None.
		/// </summary>
		internal static ShadeMode ParseShadeMode(string mode)
		{
			if (mode == "flat")
			{
				return ShadeMode.Flat;
			}
			else if (mode == "phong")
			{
				return ShadeMode.Phong;
			}
			else if (mode == "gouraud")
			{
				return ShadeMode.Gouraud;
			}
			else if (mode == "draft")
			{
				return ShadeMode.Draft;
			}
			else if (mode == "none")
			{
				return ShadeMode.None;
			}
			else
			{
				return ShadeMode.NotSet;
			}
		}

		/// <summary>
		/// Writes the shade mode. The final else returns "draft", so Draft, None and NotSet are all
		/// written as "draft" and read back as Draft.
		/// </summary>
		internal static string ParseShadeMode(ShadeMode mode)
		{
			if (mode == ShadeMode.Flat)
			{
				return "flat";
			}
			else if (mode == ShadeMode.Phong)
			{
				return "phong";
			}
			else if (mode == ShadeMode.Gouraud)
			{
				return "gouraud";
			}
			else
			{
				return "draft";
			}
		}

		/// <summary>
		/// Reads the 3D projection; only "parallel" and "perspective" map to named members, with
		/// "none" giving None and anything else NotSet.
		/// </summary>
		internal static Projection ParseProjection(string projection)
		{
			if (projection == "parallel")
			{
				return Projection.Parallel;
			}
			else if (projection == "perspective")
			{
				return Projection.Perspective;
			}
			else if (projection == "none")
			{
				return Projection.None;
			}
			else
			{
				return Projection.NotSet;
			}
		}

		/// <summary>
		/// Only Parallel is tested. Every other member, whether Perspective, None or NotSet, is
		/// written as "perspective" and reads back as Perspective.
		/// </summary>
		internal static string ParseProjection(Projection projection)
		{
			if (projection == Projection.Parallel)
			{
				return "parallel";
			}
			else
			{
				return "perspective";
			}
		}

		/// <summary>
		/// Reads the glue point type. Null or other text gives NotSet, and "none" gives None.
		/// </summary>
		internal static GluePointType ParseGluePointType(string type)
		{
			if (type == "segments")
			{
				return GluePointType.Segments;
			}
			else if (type == "rectangle")
			{
				return GluePointType.Rectangle;
			}
			else if (type == "none")
			{
				return GluePointType.None;
			}
			else
			{
				return GluePointType.NotSet;
			}
		}

		/// <summary>
		/// Segments and Rectangle have their own literals; every other member is written as "none".
		/// </summary>
		internal static string ParseGluePointType(GluePointType type)
		{
			if (type == GluePointType.Segments)
			{
				return "segments";
			}
			else if (type == GluePointType.Rectangle)
			{
				return "rectangle";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the text path mode. Null or other text gives NotSet, and "none" gives None.
		/// </summary>
		internal static TextPathMode ParseTextPathMode(string mode)
		{
			if (mode == "normal")
			{
				return TextPathMode.Normal;
			}
			else if (mode == "path")
			{
				return TextPathMode.Path;
			}
			else if (mode == "shape")
			{
				return TextPathMode.Shape;
			}
			else if (mode == "none")
			{
				return TextPathMode.None;
			}
			else
			{
				return TextPathMode.NotSet;
			}
		}

		/// <summary>
		/// Normal and Path are tested; the final else writes "shape" for Shape and also for None
		/// and NotSet, which read back as Shape.
		/// </summary>
		internal static string ParseTextPathMode(TextPathMode mode)
		{
			if (mode == TextPathMode.Normal)
			{
				return "normal";
			}
			else if (mode == TextPathMode.Path)
			{
				return "path";
			}
			else
			{
				return "shape";
			}
		}

		/// <summary>
		/// Reads the text path scale. "path" and "shape" are the named values; "none" gives None
		/// and anything else gives NotSet.
		/// </summary>
		internal static TextPathScale ParseTextPathScale(string scale)
		{
			if (scale == "path")
			{
				return TextPathScale.Path;
			}
			else if (scale == "shape")
			{
				return TextPathScale.Shape;
			}
			else if (scale == "none")
			{
				return TextPathScale.None;
			}
			else
			{
				return TextPathScale.NotSet;
			}
		}

		/// <summary>
		/// Only Path is tested; Shape, None and NotSet are all written as "shape" and read back as
		/// Shape.
		/// </summary>
		internal static string ParseTextPathScale(TextPathScale scale)
		{
			if (scale == TextPathScale.Path)
			{
				return "path";
			}
			else
			{
				return "shape";
			}
		}

		/// <summary>
		/// Reads the kind of a drawn shape outline: "full", "section", "cut" or "arc". Null or
		/// other text gives NotSet, and "none" gives None.
		/// </summary>
		internal static Kind ParseKind(string kind)
		{
			if (kind == "full")
			{
				return Kind.Full;
			}
			else if (kind == "section")
			{
				return Kind.Section;
			}
			else if (kind == "cut")
			{
				return Kind.Cut;
			}
			else if (kind == "arc")
			{
				return Kind.Arc;
			}
			else if (kind == "none")
			{
				return Kind.None;
			}
			else
			{
				return Kind.NotSet;
			}
		}

		/// <summary>
		/// Full, Section, Cut and Arc have their own literals; None, NotSet and anything else
		/// become "none".
		/// </summary>
		internal static string ParseKind(Kind kind)
		{
			if (kind == Kind.Full)
			{
				return "full";
			}
			else if (kind == Kind.Section)
			{
				return "section";
			}
			else if (kind == Kind.Cut)
			{
				return "cut";
			}
			else if (kind == Kind.Arc)
			{
				return "arc";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads one of nine box positions written with hyphenated corners, for example "top-left"
		/// to TopLeft. The middle position is spelled "center"; plain "middle" is not accepted and
		/// gives NotSet.
		/// </summary>
		internal static Alignment ParseAlignment(string alignment)
		{
			if (alignment == "top-left")
			{
				return Alignment.TopLeft;
			}
			else if (alignment == "top")
			{
				return Alignment.Top;
			}
			else if (alignment == "top-right")
			{
				return Alignment.TopRight;
			}
			else if (alignment == "left")
			{
				return Alignment.Left;
			}
			else if (alignment == "center")
			{
				return Alignment.Center;
			}
			else if (alignment == "right")
			{
				return Alignment.Right;
			}
			else if (alignment == "bottom-left")
			{
				return Alignment.BottomLeft;
			}
			else if (alignment == "bottom-right")
			{
				return Alignment.BottomRight;
			}
			else if (alignment == "bottom")
			{
				return Alignment.Bottom;
			}
			else if (alignment == "none")
			{
				return Alignment.None;
			}
			else
			{
				return Alignment.NotSet;
			}
		}

		/// <summary>
		/// Writes the nine positions as the same hyphenated literals the reader accepts; None,
		/// NotSet and any other member become "none".
		/// </summary>
		internal static string ParseAlignment(Alignment alignment)
		{
			if (alignment == Alignment.TopLeft)
			{
				return "top-left";
			}
			else if (alignment == Alignment.Top)
			{
				return "top";
			}
			else if (alignment == Alignment.TopRight)
			{
				return "top-right";
			}
			else if (alignment == Alignment.Left)
			{
				return "left";
			}
			else if (alignment == Alignment.Center)
			{
				return "center";
			}
			else if (alignment == Alignment.Right)
			{
				return "right";
			}
			else if (alignment == Alignment.BottomLeft)
			{
				return "bottom-left";
			}
			else if (alignment == Alignment.BottomRight)
			{
				return "bottom-right";
			}
			else if (alignment == Alignment.Bottom)
			{
				return "bottom";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads a connector escape direction: "auto", the four sides, or the two axes "horizontal"
		/// and "vertical". Null or other text gives NotSet, and "none" gives None.
		/// </summary>
		internal static EscapeDirection ParseEscapeDirection(string direction)
		{
			if (direction == "auto")
			{
				return EscapeDirection.Auto;
			}
			else if (direction == "left")
			{
				return EscapeDirection.Left;
			}
			else if (direction == "right")
			{
				return EscapeDirection.Right;
			}
			else if (direction == "up")
			{
				return EscapeDirection.Up;
			}
			else if (direction == "down")
			{
				return EscapeDirection.Down;
			}
			else if (direction == "horizontal")
			{
				return EscapeDirection.Horizontal;
			}
			else if (direction == "vertical")
			{
				return EscapeDirection.Vertical;
			}
			else if (direction == "none")
			{
				return EscapeDirection.None;
			}
			else
			{
				return EscapeDirection.NotSet;
			}
		}

		/// <summary>
		/// Each named direction has its own literal; None, NotSet and anything else are written as
		/// "none".
		/// </summary>
		internal static string ParseEscapeDirection(EscapeDirection direction)
		{
			if (direction == EscapeDirection.Auto)
			{
				return "auto";
			}
			else if (direction == EscapeDirection.Left)
			{
				return "left";
			}
			else if (direction == EscapeDirection.Right)
			{
				return "right";
			}
			else if (direction == EscapeDirection.Up)
			{
				return "up";
			}
			else if (direction == EscapeDirection.Down)
			{
				return "down";
			}
			else if (direction == EscapeDirection.Horizontal)
			{
				return "horizontal";
			}
			else if (direction == EscapeDirection.Vertical)
			{
				return "vertical";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the stroke line join. The literal "inherit" maps to its own Inherit member and is
		/// kept separate from None, which comes only from "none"; null or other text gives NotSet.
		/// </summary>
		internal static StrokeLineJoin ParseStrokeLineJoin(string join)
		{
			if (join == "miter")
			{
				return StrokeLineJoin.Miter;
			}
			else if (join == "round")
			{
				return StrokeLineJoin.Round;
			}
			else if (join == "bevel")
			{
				return StrokeLineJoin.Bevel;
			}
			else if (join == "middle")
			{
				return StrokeLineJoin.Middle;
			}
			else if (join == "inherit")
			{
				return StrokeLineJoin.Inherit;
			}
			else if (join == "none")
			{
				return StrokeLineJoin.None;
			}
			else
			{
				return StrokeLineJoin.NotSet;
			}
		}

		/// <summary>
		/// Writes the join literal. Inherit is written as "inherit", so it survives a round trip,
		/// while None and NotSet both become "none".
		/// </summary>
		internal static string ParseStrokeLineJoin(StrokeLineJoin join)
		{
			if (join == StrokeLineJoin.Miter)
			{
				return "miter";
			}
			else if (join == StrokeLineJoin.Round)
			{
				return "round";
			}
			else if (join == StrokeLineJoin.Bevel)
			{
				return "bevel";
			}
			else if (join == StrokeLineJoin.Middle)
			{
				return "middle";
			}
			else if (join == StrokeLineJoin.Inherit)
			{
				return "inherit";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the visual effect. The text "3d" maps to ThreeD, since a C# identifier cannot
		/// begin with a digit. Null or other text gives NotSet, and "none" gives None.
		/// </summary>
		internal static VisualEffect ParseVisualEffect(string effect)
		{
			if (effect == "flat")
			{
				return VisualEffect.Flat;
			}
			else if (effect == "3d")
			{
				return VisualEffect.ThreeD;
			}
			else if (effect == "none")
			{
				return VisualEffect.None;
			}
			else
			{
				return VisualEffect.NotSet;
			}
		}

		/// <summary>
		/// Flat and ThreeD have their own literals, with ThreeD written back as "3d"; every other
		/// member becomes "none".
		/// </summary>
		internal static string ParseVisualEffect(VisualEffect effect)
		{
			if (effect == VisualEffect.Flat)
			{
				return "flat";
			}
			else if (effect == VisualEffect.ThreeD)
			{
				return "3d";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the orientation: "horizontal" or "vertical", with "none" giving None and null or
		/// other text giving NotSet.
		/// </summary>
		internal static Orientation ParseOrientation(string orientation)
		{
			if (orientation == "horizontal")
			{
				return Orientation.Horizontal;
			}
			else if (orientation == "vertical")
			{
				return Orientation.Vertical;
			}
			else if (orientation == "none")
			{
				return Orientation.None;
			}
			else
			{
				return Orientation.NotSet;
			}
		}

		/// <summary>
		/// Horizontal and Vertical have their own literals; None, NotSet and any other member are
		/// written as "none", which reads back as None.
		/// </summary>
		internal static string ParseOrientation(Orientation orientation)
		{
			if (orientation == Orientation.Horizontal)
			{
				return "horizontal";
			}
			else if (orientation == Orientation.Vertical)
			{
				return "vertical";
			}
			else
			{
				return "none";
			}
		}
	}
}
