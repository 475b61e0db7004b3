/*
 * Converts between the fixed attribute texts of spreadsheet markup and the library's enum values,
 * with one overload pair per enum: the overload taking a string reads a value and the one taking
 * the enum writes it. Every method is a chain of if/else tests that stops at the first match and
 * uses the string == operator, which compares whole strings ordinally and case-sensitively and
 * returns false instead of throwing when given null. Text that matches nothing falls through to a
 * default, usually the enum's None member, so a missing or unknown attribute never raises an
 * error. Most writers return "none" for an unlisted value, but several return a real code, as
 * noted at each. Nothing is stored between calls, so the methods may be called in any order; a
 * value survives a load and save only while the reader and writer of a pair list the same text for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Every member is static, and the private constructor further down stops instances being made.
	/// Callers choose the direction through overload resolution: a string argument selects the
	/// reader and an enum argument selects the writer of the same name.
	/// </summary>
	internal class SpreadsheetEnumUtil
	{
		/// <summary>
		/// Reads how cell comments are shown. Only the three exact texts "commIndAndComment",
		/// "commIndicator" and "commNone" map to real members. Anything else returns None,
		/// including null, an empty string, the literal "none" and a differently cased "CommNone".
		/// </summary>
		internal static Comments.CommentDisplayType ParseCommentDisplayType(string type)
		{
			if (type == "commIndAndComment")
			{
				return Comments.CommentDisplayType.IndicatorAndComment;
			}
			else if (type == "commIndicator")
			{
                return Comments.CommentDisplayType.Indicator;
			}
			else if (type == "commNone")
			{
                return Comments.CommentDisplayType.NoComments;
			}
			else 
			{
                // The literal "none", which the writer below emits for None, also arrives here, so
                // None survives a round trip through the pair.
                return Comments.CommentDisplayType.None;
			}
		}

        /// <summary>
        /// The inverse of the reader above. Each of the three real members returns the exact text
        /// it was read from, so the attribute is unchanged after a load and save. None, and any
        /// integer cast to the enum that none of the three tests matches, gives "none".
        /// </summary>
        internal static string ParseCommentDisplayType(Comments.CommentDisplayType type)
		{
			if (type == Comments.CommentDisplayType.IndicatorAndComment)
			{
				return "commIndAndComment";
			}
            else if (type == Comments.CommentDisplayType.Indicator)
			{
				return "commIndicator";
			}
            else if (type == Comments.CommentDisplayType.NoComments)
			{
				return "commNone";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the reconnection method, which is stored as a single digit: "1" gives AsRequired,
        /// "2" gives Always and "3" gives Never. Because whole strings are compared, "01", " 1" and
        /// "1.0" do not match and give None, as do null and "0".
        /// </summary>
        internal static Connections.ReconnectionMethod ParseReconnectionMethod(string method)
		{
			if (method == "1")
			{
                return Connections.ReconnectionMethod.AsRequired;
			}
			else if (method == "2")
			{
                return Connections.ReconnectionMethod.Always;
			}
			else if (method == "3")
			{
                return Connections.ReconnectionMethod.Never;
			}
			else 
			{
                return Connections.ReconnectionMethod.None;
			}
		}

        /// <summary>
        /// Writes the reconnection method back as its digit. There are only three outcomes:
        /// AsRequired gives "1", Always gives "2", and the final else covers Never together with
        /// every other value, None included.
        /// </summary>
        internal static string ParseReconnectionMethod(Connections.ReconnectionMethod method)
		{
            if (method == Connections.ReconnectionMethod.AsRequired)
			{
				return "1";
			}
            else if (method == Connections.ReconnectionMethod.Always)
			{
				return "2";
			}
			else 
			{
				return "3";
			}
		}

        /// <summary>
        /// Reads how a connection obtains credentials. "integrated", "prompt" and "stored" map to
        /// their members, and any other text gives None. The match is exact, so "Stored" with a
        /// capital letter gives None as well.
        /// </summary>
        internal static Connections.CredentialsMethod ParseCredentialsMethod(string method)
		{
			if (method == "integrated")
			{
                return Connections.CredentialsMethod.IntegratedAuthentication;
			}
			else if (method == "prompt")
			{
                return Connections.CredentialsMethod.PromptCredentials;
			}
			else if (method == "stored")
			{
                return Connections.CredentialsMethod.StoredCredentials;
			}
			else 
			{
                return Connections.CredentialsMethod.None;
			}
		}

        /// <summary>
        /// Writes the credentials method with the same three words the reader accepts. None and
        /// unlisted values give "none", which the reader sends to None through its else branch, so
        /// every member survives a round trip.
        /// </summary>
        internal static string ParseCredentialsMethod(Connections.CredentialsMethod method)
		{
            if (method == Connections.CredentialsMethod.IntegratedAuthentication)
			{
				return "integrated";
			}
            else if (method == Connections.CredentialsMethod.PromptCredentials)
			{
				return "prompt";
			}
            else if (method == Connections.CredentialsMethod.StoredCredentials)
			{
				return "stored";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads where a query parameter takes its value from: "cell", "prompt" or "value",
        /// otherwise None. ParseCredentialsMethod also accepts "prompt", but the two are separate
        /// tables, so the same text yields a different enum depending on which overload the caller
        /// picks.
        /// </summary>
        internal static Connections.ParameterType ParseParameterType(string type)
		{
			if (type == "cell")
			{
                return Connections.ParameterType.Cell;
			}
			else if (type == "prompt")
			{
                return Connections.ParameterType.Prompt;
			}
			else if (type == "value")
			{
                return Connections.ParameterType.Value;
			}
			else 
			{
                return Connections.ParameterType.None;
			}
		}

        /// <summary>
        /// Writes the parameter source. Cell, Prompt and Value each return the text their reader
        /// matches, and any other value returns "none", which reads back as None.
        /// </summary>
        internal static string ParseParameterType(Connections.ParameterType type)
		{
            if (type == Connections.ParameterType.Cell)
			{
				return "cell";
			}
            else if (type == Connections.ParameterType.Prompt)
			{
				return "prompt";
			}
            else if (type == Connections.ParameterType.Value)
			{
				return "value";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the HTML formatting choice. Only two texts are recognised: "all" gives All and
        /// "rtf" gives RichText. None is also the result for anything else, so after reading, a
        /// literal "none" and an unknown word cannot be told apart.
        /// </summary>
        internal static Connections.HtmlFormattingHandling ParseHtmlFormattingHandling(string handling)
		{
			if (handling == "all")
			{
				return Connections.HtmlFormattingHandling.All;
			}
            else if (handling == "rtf")
			{
				return Connections.HtmlFormattingHandling.RichText;
			}			
			else 
			{
				return Connections.HtmlFormattingHandling.None;
			}
		}

        /// <summary>
        /// Writes All as "all" and RichText as "rtf". The else branch returns "none" for None and
        /// for any other value, and the reader maps that text back to None.
        /// </summary>
        internal static string ParseHtmlFormattingHandling(Connections.HtmlFormattingHandling handling)
		{
            if (handling == Connections.HtmlFormattingHandling.All)
			{
				return "all";
			}
            else if (handling == Connections.HtmlFormattingHandling.RichText)
			{
				return "rtf";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the qualifier placed around text fields. Only the full camel-case words
        /// "doubleQuote" and "singleQuote" match; for example "double" or "DoubleQuote" give None,
        /// as do null and an empty string.
        /// </summary>
        internal static Connections.Qualifier ParseQualifier(string qualifier)
		{
			if (qualifier == "doubleQuote")
			{
				return Connections.Qualifier.DoubleQuote;
			}
            else if (qualifier == "singleQuote")
			{
				return Connections.Qualifier.SingleQuote;
			}			
			else 
			{
				return Connections.Qualifier.None;
			}
		}

        /// <summary>
        /// Writes DoubleQuote and SingleQuote back as the camel-case words the reader expects. None
        /// and any other value become "none".
        /// </summary>
        internal static string ParseQualifier(Connections.Qualifier qualifier)
		{
            if (qualifier == Connections.Qualifier.DoubleQuote)
			{
				return "doubleQuote";
			}
            else if (qualifier == Connections.Qualifier.SingleQuote)
			{
				return "singleQuote";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the file type from a three-letter lower-case code: "dos" gives Dos, "mac" gives
        /// Macintosh and "win" gives Windows. An upper-case "DOS" or a longer word such as
        /// "windows" gives None.
        /// </summary>
        internal static Connections.FileType ParseFileType(string type)
		{
			if (type == "dos")
			{
				return Connections.FileType.Dos;
			}
            else if (type == "mac")
			{
				return Connections.FileType.Macintosh;
			}
            else if (type == "win")
			{
				return Connections.FileType.Windows;
			}
			else 
			{
				return Connections.FileType.None;
			}
		}

        /// <summary>
        /// Writes the file type as one of the three codes. Macintosh is written as "mac", not as
        /// its full member name, so the reader finds it again. None gives "none".
        /// </summary>
        internal static string ParseFileType(Connections.FileType type)
		{
            if (type == Connections.FileType.Dos)
			{
				return "dos";
			}
            else if (type == Connections.FileType.Macintosh)
			{
				return "mac";
			}
            else if (type == Connections.FileType.Windows)
			{
				return "win";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the command type, stored as a digit from "1" to "5". For example, "2" gives
        /// SqlStatement and "4" gives Default. Any other string gives None, "0" and "6" included.
        /// </summary>
        internal static Connections.CommandType ParseCommandType(string type)
		{
			if (type == "1")
			{
				return Connections.CommandType.CubeName;
			}
            else if (type == "2")
			{
				return Connections.CommandType.SqlStatement;
			}
            else if (type == "3")
			{
				return Connections.CommandType.TableName;
			}
            else if (type == "4")
			{
				return Connections.CommandType.Default;
			}
            else if (type == "5")
			{
				return Connections.CommandType.ListDataProvider;
			}			
			else 
			{
				return Connections.CommandType.None;
			}
		}

        /// <summary>
        /// Writes the command type back as its digit, one distinct digit for each of the five real
        /// members.
        /// </summary>
        internal static string ParseCommandType(Connections.CommandType type)
		{
            if (type == Connections.CommandType.CubeName)
			{
				return "1";
			}
            else if (type == Connections.CommandType.SqlStatement)
			{
				return "2";
			}
            else if (type == Connections.CommandType.TableName)
			{
				return "3";
			}
            else if (type == Connections.CommandType.Default)
			{
				return "4";
			}
            else if (type == Connections.CommandType.ListDataProvider)
			{
				return "5";
			}
			else 
			{
				// The fallback here is "3", the same text TableName produces above, instead of the
				// word "none" used by most writers in this class.
				return "3";
			}
		}

        /// <summary>
        /// Reads a text-import column's data type. Date orders are three capital letters: "DMY"
        /// gives DayMonthYear, "YMD" gives YearMonthDay and "EMD" gives EastAsianYearMonthDay.
        /// "general", "skip" and "text" are lower case. Matching is case-sensitive, so "dmy" or
        /// "Text" give None.
        /// </summary>
        internal static Connections.TextFieldDataType ParseTextFieldDataType(string type)
		{
			if (type == "DMY")
			{
				return Connections.TextFieldDataType.DayMonthYear;
			}
            else if (type == "DYM")
			{
				return Connections.TextFieldDataType.DayYearMonth;
			}
            else if (type == "EMD")
			{
				return Connections.TextFieldDataType.EastAsianYearMonthDay;
			}
            else if (type == "general")
			{
				return Connections.TextFieldDataType.General;
			}
            else if (type == "MDY")
			{
				return Connections.TextFieldDataType.MonthDayYear;
			}
            else if (type == "MYD")
			{
				return Connections.TextFieldDataType.MonthYearDay;
			}
            else if (type == "skip")
			{
				return Connections.TextFieldDataType.Skip;
			}
            else if (type == "text")
			{
				return Connections.TextFieldDataType.Text;
			}
            else if (type == "YDM")
			{
				return Connections.TextFieldDataType.YearDayMonth;
			}
            else if (type == "YMD")
			{
				return Connections.TextFieldDataType.YearMonthDay;
			}
			else 
			{
				return Connections.TextFieldDataType.None;
			}
		}

        /// <summary>
        /// Writes each of the ten members back in the case the reader requires, capitals for the
        /// date orders and lower case for the three words. None and any other value give "none",
        /// which the reader maps back to None.
        /// </summary>
        internal static string ParseTextFieldDataType(Connections.TextFieldDataType type)
		{
            if (type == Connections.TextFieldDataType.DayMonthYear)
			{
				return "DMY";
			}
            else if (type == Connections.TextFieldDataType.DayYearMonth)
			{
				return "DYM";
			}
            else if (type == Connections.TextFieldDataType.EastAsianYearMonthDay)
			{
				return "EMD";
			}
            else if (type == Connections.TextFieldDataType.General)
			{
				return "general";
			}
            else if (type == Connections.TextFieldDataType.MonthDayYear)
			{
				return "MDY";
			}
            else if (type == Connections.TextFieldDataType.MonthYearDay)
			{
				return "MYD";
			}
            else if (type == Connections.TextFieldDataType.Skip)
			{
				return "skip";
			}
            else if (type == Connections.TextFieldDataType.Text)
			{
				return "text";
			}
            else if (type == Connections.TextFieldDataType.YearDayMonth)
			{
				return "YDM";
			}
            else if (type == Connections.TextFieldDataType.YearMonthDay)
			{
				return "YMD";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the connection's source type from a digit "1" to "8", in the order the branches
        /// test them: "1" gives Odbc, "3" gives File, "5" gives OleDB and "8" gives Dsp. Other
        /// text, "0" and "9" included, gives None.
        /// </summary>
        internal static Connections.DatabaseSourceType ParseDatabaseSourceType(string type)
		{
			if (type == "1")
			{
				return Connections.DatabaseSourceType.Odbc;
			}
            else if (type == "2")
			{
                return Connections.DatabaseSourceType.Dao;
			}
            else if (type == "3")
			{
                return Connections.DatabaseSourceType.File;
			}
            else if (type == "4")
			{
                return Connections.DatabaseSourceType.WebQuery;
			}
            else if (type == "5")
			{
                return Connections.DatabaseSourceType.OleDB;
			}
            else if (type == "6")
			{
                return Connections.DatabaseSourceType.Text;
			}
            else if (type == "7")
			{
                return Connections.DatabaseSourceType.Ado;
			}
            else if (type == "8")
			{
                return Connections.DatabaseSourceType.Dsp;
			}
			else 
			{
                return Connections.DatabaseSourceType.None;
			}
		}

        /// <summary>
        /// Writes the eight real members back as their digits, the reverse of the reader above.
        /// </summary>
        internal static string ParseDatabaseSourceType(Connections.DatabaseSourceType type)
		{
            if (type == Connections.DatabaseSourceType.Odbc)
			{
				return "1";
			}
            else if (type == Connections.DatabaseSourceType.Dao)
			{
				return "2";
			}
            else if (type == Connections.DatabaseSourceType.File)
			{
				return "3";
			}
            else if (type == Connections.DatabaseSourceType.WebQuery)
			{
				return "4";
			}
            else if (type == Connections.DatabaseSourceType.OleDB)
			{
				return "5";
			}
            else if (type == Connections.DatabaseSourceType.Text)
			{
				return "6";
			}
            else if (type == Connections.DatabaseSourceType.Ado)
			{
				return "7";
			}
            else if (type == Connections.DatabaseSourceType.Dsp)
			{
				return "8";
			}
			else 
			{
				// The fallback is the word "none", which the reader maps back to None, unlike
				// ParseCommandType, whose fallback is a digit.
				return "none";
			}
		}

		/// <summary>
		/// Private and empty so no instance can be made; callers reach every member through the
		/// class name.
		/// </summary>
		private SpreadsheetEnumUtil()
		{
		}

		/// <summary>
		/// Accepts exactly two spellings of true, "1" and "true". Every other value returns false,
		/// including "True", "TRUE", "0", "false", an empty string and null, so an absent or
		/// mis-cased attribute counts as false instead of raising an error.
		/// </summary>
		internal static bool ParseBoolean(string booleanString)
		{
			if (booleanString == "1" || booleanString == "true")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the page setup's paper size code. The branches are not in numeric order, but each
		/// code appears only once, so the order does not change any result: "9" gives A4Paper, "1"
		/// gives LetterPaper and "66" gives A2Paper. Codes from "1" to "68" are covered except "48"
		/// and "49"; those, "0", anything above "68", null and non-numeric text give None.
		/// </summary>
		internal static PaperSize ParsePaperSize(string size)
		{
			if (size == "1")
			{
				return PaperSize.LetterPaper;
			}	
			else if (size == "5")
			{
				return PaperSize.LegalPaper;
			}
            else if (size == "45")
			{
				return PaperSize.StandardPaper10x11;
			}			
			else if (size == "16")
			{
				return PaperSize.StandardPaper10x14;
			}
            else if (size == "17")
			{
                return PaperSize.StandardPaper11x17;
			}		
			else if (size == "46")
			{
				return PaperSize.StandardPaper15x11;
			}
            else if (size == "44")
			{
				return PaperSize.StandardPaper9x11;
			}		
			else if (size == "57")
			{
				return PaperSize.SuperAPaper;
			}
            else if (size == "66")
			{
				return PaperSize.A2Paper;
			}	
			else if (size == "8")
			{
                return PaperSize.A3Paper;
			}
            else if (size == "63")
			{
				return PaperSize.A3ExtraPaper;
			}
            else if (size == "68")
			{
				return PaperSize.A3ExtraTransversePaper;
			}
            else if (size == "67")
			{
				return PaperSize.A3TransversePaper;
			}	
			else if (size == "9")
			{
				return PaperSize.A4Paper;
			}
            else if (size == "53")
			{
				return PaperSize.A4ExtraPaper;
			}
            else if (size == "60")
			{
				return PaperSize.A4PlusPaper;
			}
            else if (size == "55")
			{
				return PaperSize.A4TransversePaper;
			}
            else if (size == "10")
			{
				return PaperSize.A4SmallPaper;
			}	
			else if (size == "11")
			{
				return PaperSize.A5Paper;
			}
            else if (size == "64")
			{
				return PaperSize.A5ExtraPaper;
			}
            else if (size == "61")
			{
				return PaperSize.A5TransversePaper;
			}
            else if (size == "58")
			{
				return PaperSize.SuperBPaper;
			}	
			else if (size == "12")
			{
				return PaperSize.B4Paper;
			}
            else if (size == "13")
			{
				return PaperSize.B5Paper;
			}
            else if (size == "65")
			{
				return PaperSize.ISOB5ExtraPaper;
			}
            else if (size == "62")
			{
				// "62" is the only code in this chain that maps to JISB5TransversePaper; plain
				// "13" gives B5Paper and "65" gives ISOB5ExtraPaper.
				return PaperSize.JISB5TransversePaper;				
			}	
			else if (size == "24")
			{
				return PaperSize.CPaper;
			}
            else if (size == "25")
			{
				return PaperSize.DPaper;
			}
            else if (size == "20")
			{
				return PaperSize.Pound10Envelope;
			}
            else if (size == "21")
			{
				return PaperSize.Pound11Envelope;
			}
            else if (size == "22")
			{
				return PaperSize.Pound12Envelope;
			}
            else if (size == "23")
			{
				return PaperSize.Pound14Envelope;
			}
            else if (size == "19")
			{
				return PaperSize.Pound9Envelope;
			}
            else if (size == "33")
			{
				return PaperSize.B4Envelope;
			}
            else if (size == "34")
			{
				return PaperSize.B5Envelope;
			}
            else if (size == "35")
			{
				return PaperSize.B6Envelope;
			}
            else if (size == "29")
			{
				return PaperSize.C3Envelope;
			}
            else if (size == "30")
			{
				return PaperSize.C4Envelope;
			}
            else if (size == "28")
			{
				return PaperSize.C5Envelope;
			}
            else if (size == "31")
			{
				return PaperSize.C6Envelope;
			}
            else if (size == "32")
			{
				return PaperSize.C65Envelope;
			}
            else if (size == "27")
			{
				return PaperSize.DLEnvelope;
			}
            else if (size == "47")
			{
				return PaperSize.InviteEnvelope;
			}
            else if (size == "36")
			{
				return PaperSize.ItalyEnvelope;
			}
            else if (size == "37")
			{
				return PaperSize.MonarchEnvelope;
			}
            else if (size == "38")
			{
				// "38" maps to Envelope634; the member name is used as it stands, and only the
				// code links it to the text.
				return PaperSize.Envelope634;
			}
            else if (size == "26")
			{
				return PaperSize.EPaper;
			}
            else if (size == "7")
			{
				return PaperSize.ExecutivePaper;
			}
            else if (size == "41")
			{
				return PaperSize.GermanLegalFanfold;
			}
            else if (size == "40")
			{
				return PaperSize.GermanStandardFanfold;
			}
            else if (size == "39")
			{
				return PaperSize.USStandardFanfold;
			}
            else if (size == "14")
			{
				return PaperSize.FolioPaper;
			}
            else if (size == "42")
			{
				return PaperSize.ISOB4;
			}
            else if (size == "43")
			{
				return PaperSize.JapaneseDoublePostcard;
			}
            else if (size == "4")
			{
				return PaperSize.LedgerPaper;
			}
            else if (size == "51")
			{
				return PaperSize.LegalExtraPaper;
			}
            else if (size == "50")
			{
				return PaperSize.LetterExtraPaper;
			}
            else if (size == "56")
			{
				return PaperSize.LetterExtraTransversePaper;
			}
            else if (size == "59")
			{
				return PaperSize.LetterPlusPaper;
			}
            else if (size == "54")
			{
				return PaperSize.LetterTransversePaper;
			}
            else if (size == "2")
			{
				return PaperSize.LetterSmallPaper;
			}
            else if (size == "18")
			{
				return PaperSize.NotePaper;
			}
            else if (size == "15")
			{
				return PaperSize.QuartoPaper;
			}
            else if (size == "6")
			{
				return PaperSize.StatementPaper;
			}
            else if (size == "3")
			{
				return PaperSize.TabloidPaper;
			}
            else if (size == "52")
			{
				return PaperSize.TabloidExtraPaper;
			}
            else
            {
                // Reached for null, an empty string and every code the chain does not list.
                return PaperSize.None;
            }		
		}

		/// <summary>
		/// Writes the paper size as its code, testing members in the same order as the reader so
		/// that each pair can be checked side by side: LetterPaper gives "1", A4Paper gives "9" and
		/// TabloidExtraPaper gives "52".
		/// </summary>
		internal static string ParsePaperSize(PaperSize size)
		{
			if (size == PaperSize.LetterPaper)
			{
				return "1";
			}	
			else if (size == PaperSize.LegalPaper)
			{
				return "5";
			}
            else if (size == PaperSize.StandardPaper10x11)
			{
				return "45";
			}			
			else if (size == PaperSize.StandardPaper10x14)
			{
				return "16";
			}
            else if (size == PaperSize.StandardPaper11x17)
			{
				return "17";
			}		
			else if (size == PaperSize.StandardPaper15x11)
			{
				return "46";
			}
            else if (size == PaperSize.StandardPaper9x11)
			{
				return "44";
			}		
			else if (size == PaperSize.SuperAPaper)
			{
				return "57";
			}
            else if (size == PaperSize.A2Paper)
			{
				return "66";
			}	
			else if (size == PaperSize.A3Paper)
			{
				return "8";
			}
            else if (size == PaperSize.A3ExtraPaper)
			{
				return "63";
			}
            else if (size == PaperSize.A3ExtraTransversePaper)
			{
				return "68";
			}
            else if (size == PaperSize.A3TransversePaper)
			{
				return "67";
			}	
			else if (size == PaperSize.A4Paper)
			{
				return "9";
			}
            else if (size == PaperSize.A4ExtraPaper)
			{
				return "53";
			}
            else if (size == PaperSize.A4PlusPaper)
			{
				return "60";
			}
            else if (size == PaperSize.A4TransversePaper)
			{
				return "55";
			}
            else if (size == PaperSize.A4SmallPaper)
			{
				return "10";
			}	
			else if (size == PaperSize.A5Paper)
			{
				return "11";
			}
            else if (size == PaperSize.A5ExtraPaper)
			{
				return "64";
			}
            else if (size == PaperSize.A5TransversePaper)
			{
				return "61";
			}
            else if (size == PaperSize.SuperBPaper)
			{
				return "58";
			}	
			else if (size == PaperSize.B4Paper)
			{
				return "12";
			}
            else if (size == PaperSize.B5Paper)
			{
				return "13";
			}
            else if (size == PaperSize.ISOB5ExtraPaper)
			{
				return "65";
			}
            else if (size == PaperSize.JISB5TransversePaper)
			{
				return "62";				
			}	
			else if (size == PaperSize.CPaper)
			{
				return "24";
			}
            else if (size == PaperSize.DPaper)
			{
				return "25";
			}
            else if (size == PaperSize.Pound10Envelope)
			{
				return "20";
			}
            else if (size == PaperSize.Pound11Envelope)
			{
				return "21";
			}
            else if (size == PaperSize.Pound12Envelope)
			{
				return "22";
			}
            else if (size == PaperSize.Pound14Envelope)
			{
				return "23";
			}
            else if (size == PaperSize.Pound9Envelope)
			{
				return "19";
			}
            else if (size == PaperSize.B4Envelope)
			{
				return "33";
			}
            else if (size == PaperSize.B5Envelope)
			{
				return "34";
			}
            else if (size == PaperSize.B6Envelope)
			{
				return "35";
			}
            else if (size == PaperSize.C3Envelope)
			{
				return "29";
			}
            else if (size == PaperSize.C4Envelope)
			{
				return "30";
			}
            else if (size == PaperSize.C5Envelope)
			{
				return "28";
			}
            else if (size == PaperSize.C6Envelope)
			{
				return "31";
			}
            else if (size == PaperSize.C65Envelope)
			{
				return "32";
			}
            else if (size == PaperSize.DLEnvelope)
			{
				return "27";
			}
            else if (size == PaperSize.InviteEnvelope)
			{
				return "47";
			}
            else if (size == PaperSize.ItalyEnvelope)
			{
				return "36";
			}
            else if (size == PaperSize.MonarchEnvelope)
			{
				return "37";
			}
            else if (size == PaperSize.Envelope634)
			{
				return "38";
			}
            else if (size == PaperSize.EPaper)
			{
				return "26";
			}
            else if (size == PaperSize.ExecutivePaper)
			{
				return "7";
			}
            else if (size == PaperSize.GermanLegalFanfold)
			{
				return "41";
			}
            else if (size == PaperSize.GermanStandardFanfold)
			{
				return "40";
			}
            else if (size == PaperSize.USStandardFanfold)
			{
				return "39";
			}
            else if (size == PaperSize.FolioPaper)
			{
				return "14";
			}
            else if (size == PaperSize.ISOB4)
			{
				return "42";
			}
            else if (size == PaperSize.JapaneseDoublePostcard)
			{
				return "43";
			}
            else if (size == PaperSize.LedgerPaper)
			{
				return "4";
			}
            else if (size == PaperSize.LegalExtraPaper)
			{
				return "51";
			}
            else if (size == PaperSize.LetterExtraPaper)
			{
				return "50";
			}
            else if (size == PaperSize.LetterExtraTransversePaper)
			{
				return "56";
			}
            else if (size == PaperSize.LetterPlusPaper)
			{
				return "59";
			}
            else if (size == PaperSize.LetterTransversePaper)
			{
				return "54";
			}
            else if (size == PaperSize.LetterSmallPaper)
			{
				return "2";
			}
            else if (size == PaperSize.NotePaper)
			{
				return "18";
			}
            else if (size == PaperSize.QuartoPaper)
			{
				return "15";
			}
            else if (size == PaperSize.StatementPaper)
			{
				return "6";
			}
            else if (size == PaperSize.TabloidPaper)
			{
				return "3";
			}
            else if (size == PaperSize.TabloidExtraPaper)
			{
				return "52";
			}
			
			// Reached for None and any member without a branch. Unlike most writers here it
			// returns "1", the same code LetterPaper produces, so the output is always a code from
			// the reader's table.
			return "1";
		}

		/// <summary>
		/// Reads an indexed colour. Several indexes share one enum value: 0 and 8 both give Black,
		/// 4, 12 and 39 all give Blue, and so on. The original index is not kept, so writing the
		/// value back produces only the first, lowest index of its group.
		/// </summary>
		internal static IndexedColor ParseIndexedColor(string color)
		{
			// Each of the first eight colours is tested against a low index and one eight higher,
			// so "10" returns Red just as "2" does.
			if (color == "0" || color == "8")
			{
				return IndexedColor.Black;
			}	
			else if (color == "1" || color == "9")
			{
				return IndexedColor.White;
			}
			else if (color == "2" || color == "10")
			{
				return IndexedColor.Red;
			}		
			else if (color == "3" || color == "11")
			{
				return IndexedColor.Lime;
			}
			else if (color == "4" || color == "12" || color == "39")
			{
				// "39" joins the 4/12 group, so it is written back as "4".
				return IndexedColor.Blue;
			}		
			else if (color == "5" || color == "13" || color == "34")
			{
				// Yellow also takes "34", one of the indexes from "32" to "39" that each resolve
				// to a member already reached by a lower index; writing Yellow back gives "5".
				return IndexedColor.Yellow;
			}
			else if (color == "6" || color == "14" || color == "33")
			{
				return IndexedColor.Magenta;
			}		
			else if (color == "7" || color == "15" || color == "35")
			{
				return IndexedColor.Cyan;
			}
			else if (color == "16" || color == "37")
			{
				return IndexedColor.Maroon;
			}			
			else if (color == "17")
			{
				return IndexedColor.Green;
			}
            else if (color == "18" || color == "32")
			{
				return IndexedColor.Navy;
			}
			else if (color == "19")
			{
				return IndexedColor.Olive;
			}			
			else if (color == "20" || color == "36")
			{
				return IndexedColor.Purple;
			}
			else if (color == "21" || color == "37" || color == "38")
			{
				return IndexedColor.Teal;
			}
			else if (color == "22")
			{
				return IndexedColor.Silver;
			}
			else if (color == "23")
			{
				return IndexedColor.Gray;
			}
			else if (color == "24")
			{
				// Members named with an Argb prefix are matched by index exactly like the named
				// colours; only the index text decides the result.
				return IndexedColor.Argb009999FF;
			}
			else if (color == "25" || color == "61")
			{
				// Two more indexes outside the "32" to "39" run share a member: "61" joins Plum
				// here and "41" joins LightTurquoise below.
				return IndexedColor.Plum;
			}
			else if (color == "26")
			{
				return IndexedColor.AntiqueWhite;
			}
            else if (color == "27" || color == "41")
			{
				return IndexedColor.LightTurquoise;
			}
			else if (color == "28")
			{
				return IndexedColor.Argb00660066;
			}
			else if (color == "29")
			{
				return IndexedColor.Argb00FF8080;
			}
			else if (color == "30")
			{
				return IndexedColor.Argb000066CC;
			}			
			else if (color == "31")
			{
				return IndexedColor.PowderBlue;
			}
			else if (color == "40")
			{
				return IndexedColor.SkyBlue;
			}
            else if (color == "42")
			{
				return IndexedColor.LightGreen;
			}
			else if (color == "43")
			{
				return IndexedColor.LightYellow;
			}
			else if (color == "44")
			{
				return IndexedColor.PaleBlue;
			}
			else if (color == "45")
			{
				return IndexedColor.Rose;
			}
			else if (color == "46")
			{
				return IndexedColor.Lavender;
			}	
			else if (color == "47")
			{
				return IndexedColor.Tan;
			}
			else if (color == "48")
			{
				return IndexedColor.LightBlue;
			}
			else if (color == "49")
			{
				return IndexedColor.Aqua;
			}
			else if (color == "50")
			{
				return IndexedColor.Argb0099CC00;
			}			
			else if (color == "51")
			{
				return IndexedColor.Gold;
			}
			else if (color == "52")
			{
				return IndexedColor.LightOrange;
			}
			else if (color == "53")
			{
				return IndexedColor.Orange;
			}
			else if (color == "54")
			{
				return IndexedColor.BlueGray;
			}
			else if (color == "55")
			{
				return IndexedColor.Gray40;
			}	
			else if (color == "56")
			{
				return IndexedColor.DarkTeal;
			}
			else if (color == "57")
			{
				return IndexedColor.SeaGreen;
			}
			else if (color == "58")
			{
				return IndexedColor.DarkGreen;
			}
			else if (color == "59")
			{
				return IndexedColor.OliveGreen;
			}			
			else if (color == "60")
			{
				return IndexedColor.Brown;
			}
			else if (color == "62")
			{
				return IndexedColor.Indigo;
			}
			else if (color == "63")
			{
				return IndexedColor.Gray80;
			}			
			else if (color == "64")
			{
				// "64" and "65" are the highest indexes the chain knows; SystemForeground and
				// SystemBackground are reached only through them.
				return IndexedColor.SystemForeground;
			}
			else if (color == "65")
			{
				return IndexedColor.SystemBackground;
			}
			else 
			{
				// Reached for null, empty and any index above 65.
				return IndexedColor.None;
			}
		}

		/// <summary>
		/// Writes exactly one index per member, the lowest the reader accepts for it. Indexes 8 to
		/// 15, 32 to 39, 41 and 61 are therefore never produced; for example Cyan gives "7" whether
		/// it was read from "7", "15" or "35".
		/// </summary>
		internal static string ParseIndexedColor(IndexedColor color)
		{
			if (color == IndexedColor.Black)
			{
				return "0";
			}	
			else if (color == IndexedColor.White)
			{
				return "1";
			}
			else if (color == IndexedColor.Red)
			{
				return "2";
			}		
			else if (color == IndexedColor.Lime)
			{
				return "3";
			}
			else if (color == IndexedColor.Blue)
			{
				return "4";
			}		
			else if (color == IndexedColor.Yellow)
			{
				return "5";
			}
			else if (color == IndexedColor.Magenta)
			{
				return "6";
			}		
			else if (color == IndexedColor.Cyan)
			{
				return "7";
			}
			else if (color == IndexedColor.Maroon)
			{
				return "16";
			}			
			else if (color == IndexedColor.Green)
			{
				return "17";
			}
			else if (color == IndexedColor.Navy)
			{
				return "18";
			}
			else if (color == IndexedColor.Olive)
			{
				return "19";
			}			
			else if (color == IndexedColor.Purple)
			{
				return "20";
			}
			else if (color == IndexedColor.Teal)
			{
				return "21";
			}
			else if (color == IndexedColor.Silver)
			{
				return "22";
			}
			else if (color == IndexedColor.Gray)
			{
				return "23";
			}
			else if (color == IndexedColor.Argb009999FF)
			{
				return "24";
			}
			else if (color == IndexedColor.Plum)
			{
				return "25";
			}
			else if (color == IndexedColor.AntiqueWhite)
			{
				return "26";
			}
			else if (color == IndexedColor.LightTurquoise)
			{
				return "27";
			}
			else if (color == IndexedColor.Argb00660066)
			{
				return "28";
			}
			else if (color == IndexedColor.Argb00FF8080)
			{
				return "29";
			}
			else if (color == IndexedColor.Argb000066CC)
			{
				return "30";
			}
			else if (color == IndexedColor.PowderBlue)
			{
				return "31";
			}
			else if (color == IndexedColor.SkyBlue)
			{
				return "40";
			}	
			else if (color == IndexedColor.LightGreen)
			{
				return "42";
			}
			else if (color == IndexedColor.LightYellow)
			{
				return "43";
			}
			else if (color == IndexedColor.PaleBlue)
			{
				return "44";
			}
			else if (color == IndexedColor.Rose)
			{
				return "45";
			}
			else if (color == IndexedColor.Lavender)
			{
				return "46";
			}	
			else if (color == IndexedColor.Tan)
			{
				return "47";
			}
			else if (color == IndexedColor.LightBlue)
			{
				return "48";
			}
			else if (color == IndexedColor.Aqua)
			{
				return "49";
			}
			else if (color == IndexedColor.Argb0099CC00)
			{
				return "50";
			}		
			else if (color == IndexedColor.Gold)
			{
				return "51";
			}
			else if (color == IndexedColor.LightOrange)
			{
				return "52";
			}
			else if (color == IndexedColor.Orange)
			{
				return "53";
			}
			else if (color == IndexedColor.BlueGray)
			{
				return "54";
			}
			else if (color == IndexedColor.Gray40)
			{
				return "55";
			}	
			else if (color == IndexedColor.DarkTeal)
			{
				return "56";
			}
			else if (color == IndexedColor.SeaGreen)
			{
				return "57";
			}
			else if (color == IndexedColor.DarkGreen)
			{
				return "58";
			}
			else if (color == IndexedColor.OliveGreen)
			{
				return "59";
			}			
			else if (color == IndexedColor.Brown)
			{
				return "60";
			}
			else if (color == IndexedColor.Indigo)
			{
				return "62";
			}
			else if (color == IndexedColor.Gray80)
			{
				return "63";
			}			
			else if (color == IndexedColor.SystemForeground)
			{
				return "64";
			}
			else if (color == IndexedColor.SystemBackground)
			{
				return "65";
			}
			else 
			{
				// None and any unlisted member give "none". That text is not an index, and the
				// reader's else branch returns None for it.
				return "none";
			}
		}

		/// <summary>
		/// Reads a cell's type code: "s" gives SharedString, "str" gives String, "n" Number, "b"
		/// Boolean, "e" Error and "inlineStr" InlineString. Because whole strings are compared, "s"
		/// cannot catch "str". A null attribute, like any unknown code, gives None.
		/// </summary>
		internal static CellType ParseCellType(string type)
		{
			if (type == "s")
			{
				return CellType.SharedString;
			}
			else if (type == "str")
			{
				return CellType.String;
			}
			else if (type == "n")
			{
				return CellType.Number;
			}
			else if (type == "b")
			{
				return CellType.Boolean;
			}
			else if (type == "e")
			{
				return CellType.Error;
			}			
			else if (type == "inlineStr")
			{
				return CellType.InlineString;
			}
            else
            {
                return CellType.None;
            }
		}

		/// <summary>
		/// Writes the cell type back as the short code the reader accepts; for example SharedString
		/// gives "s" and InlineString gives "inlineStr".
		/// </summary>
		internal static string ParseCellType(CellType type)
		{
			if (type == CellType.SharedString)
			{
				return "s";
			}
			else if (type == CellType.String)
			{
				return "str";
			}
			else if (type == CellType.Number)
			{
				return "n";
			}
			else if (type == CellType.Boolean)
			{
				return "b";
			}
			else if (type == CellType.Error)
			{
				return "e";
			}
			else if (type == CellType.InlineString)
			{
				return "inlineStr";
			}

			// Reached for None and any unlisted member; "none" is not one of the six codes, so the
			// reader maps it back to None.
			return "none";
		}
		
		/// <summary>
		/// Reads the phonetic text type. "Hiragana" must begin with a capital H, while
		/// "fullwidthKatakana", "halfwidthKatakana" and "noConversion" begin lower case; "hiragana"
		/// gives None. The writer uses the same capitalisation, so the values it writes read back
		/// unchanged.
		/// </summary>
		internal static PhoneticType ParsePhoneticType(string type)
		{
			if (type == "fullwidthKatakana")
			{
				return PhoneticType.FullWidthKatakana;
			}
			else if (type == "halfwidthKatakana")
			{
				return PhoneticType.HalfWidthKatakana;
			}
			else if (type == "Hiragana")
			{
				return PhoneticType.Hiragana;
			}
			else if (type == "noConversion")
			{
				return PhoneticType.NoConversion;
			}		
			else 
			{
				return PhoneticType.None;
			}
			
		}

		/// <summary>
		/// Writes the phonetic type with exactly the spellings the reader tests, including the
		/// capital H of "Hiragana". None and any other value give "none".
		/// </summary>
		internal static string ParsePhoneticType(PhoneticType type)
		{
			if (type == PhoneticType.FullWidthKatakana)
			{
				return "fullwidthKatakana";
			}
			else if (type == PhoneticType.HalfWidthKatakana)
			{
				return "halfwidthKatakana";
			}
			else if (type == PhoneticType.Hiragana)
			{
				return "Hiragana";
			}
			else if (type == PhoneticType.NoConversion)
			{
				return "noConversion";
			}			
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads the phonetic alignment from "center", "distributed", "left" or "noControl". No
		/// other word is in the table, so "right", null and "none" all give None.
		/// </summary>
		internal static PhoneticAlignment ParsePhoneticAlignment(string alignment)
		{
			if (alignment == "center")
			{
				return PhoneticAlignment.Center;
			}
			else if (alignment == "distributed")
			{
				return PhoneticAlignment.Distributed;
			}
			else if (alignment == "left")
			{
				return PhoneticAlignment.Left;
			}
			else if (alignment == "noControl")
			{
				return PhoneticAlignment.NoControl;
			}
			else
			{
				return PhoneticAlignment.None;
			}
		}

		/// <summary>
		/// Writes Center, Distributed, Left and NoControl as the words the reader matches; any
		/// other value gives "none".
		/// </summary>
		internal static string ParsePhoneticAlignment(PhoneticAlignment alignment)
		{
			if (alignment == PhoneticAlignment.Center)
			{
				return "center";
			}
			else if (alignment == PhoneticAlignment.Distributed)
			{
				return "distributed";
			}
			else if (alignment == PhoneticAlignment.Left)
			{
				return "left";
			}
			else if (alignment == PhoneticAlignment.NoControl)
			{
				return "noControl";
			}	
			else 
			{
				return "none";
			}		
		}

		/// <summary>
		/// Reads a function group category stored as a number from "1" to "16", in the order
		/// Financial, DateTime, Math and so on up to Cube; for example "14" gives UserDefined and
		/// "15" gives Engineering. "0", "17" and non-numeric text give None.
		/// </summary>
		internal static FunctionGroupCategory ParseFunctionGroupCategory(string group)
		{
			if (group == "1")
			{
				return FunctionGroupCategory.Financial;
			}
			else if (group == "2")
			{
				return FunctionGroupCategory.DateTime;
			}
			else if (group == "3")
			{
				return FunctionGroupCategory.Math;
			}
			else if (group == "4")
			{
				return FunctionGroupCategory.Statistical;
			}
			else if (group == "5")
			{
				return FunctionGroupCategory.LookupReference;
			}
			else if (group == "6")
			{
				return FunctionGroupCategory.Database;
			}
			else if (group == "7")
			{
				return FunctionGroupCategory.Text;
			}
			else if (group == "8")
			{
				return FunctionGroupCategory.Logical;
			}
			else if (group == "9")
			{
				return FunctionGroupCategory.Information;
			}
			else if (group == "10")
			{
				return FunctionGroupCategory.Commands;
			}
			else if (group == "11")
			{
				return FunctionGroupCategory.Customizing;
			}
			else if (group == "12")
			{
				return FunctionGroupCategory.MacroControl;
			}
			else if (group == "13")
			{
				return FunctionGroupCategory.External;
			}
			else if (group == "14")
			{
				return FunctionGroupCategory.UserDefined;
			}
			else if (group == "15")
			{
				return FunctionGroupCategory.Engineering;
			}
			else if (group == "16")
			{
				return FunctionGroupCategory.Cube;
			}
			else
			{
				return FunctionGroupCategory.None;
			}
		}

		/// <summary>
		/// Writes the category as its number from "1" to "16", in the same order as the reader.
		/// None gives "none", not a number, and the reader maps it back to None.
		/// </summary>
		internal static string ParseFunctionGroupCategory(FunctionGroupCategory group)
		{
			if (group == FunctionGroupCategory.Financial)
			{
				return "1";
			}
			else if (group == FunctionGroupCategory.DateTime)
			{
				return "2";
			}
			else if (group == FunctionGroupCategory.Math)
			{
				return "3";
			}
			else if (group == FunctionGroupCategory.Statistical)
			{
				return "4";
			}
			else if (group == FunctionGroupCategory.LookupReference)
			{
				return "5";
			}
			else if (group == FunctionGroupCategory.Database)
			{
				return "6";
			}
			else if (group == FunctionGroupCategory.Text)
			{
				return "7";
			}
			else if (group == FunctionGroupCategory.Logical)
			{
				return "8";
			}
			else if (group == FunctionGroupCategory.Information)
			{
				return "9";
			}
			else if (group == FunctionGroupCategory.Commands)
			{
				return "10";
			}
			else if (group == FunctionGroupCategory.Customizing)
			{
				return "11";
			}
			else if (group == FunctionGroupCategory.MacroControl)
			{
				return "12";
			}
			else if (group == FunctionGroupCategory.External)
			{
				return "13";
			}
			else if (group == FunctionGroupCategory.UserDefined)
			{
				return "14";
			}
			else if (group == FunctionGroupCategory.Engineering)
			{
				return "15";
			}
			else if (group == FunctionGroupCategory.Cube)
			{
				return "16";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads a conditional formatting operator. Most texts are the member name in camel case,
		/// but "notContains" maps to DoesNotContain, so searching for the text by member name will
		/// not find it. Unknown text gives None.
		/// </summary>
		internal static ConditionalFormatOperator ParseConditionalFormatOperator(string formatOperator)
		{
			if (formatOperator == "beginsWith")
			{
				return ConditionalFormatOperator.BeginsWith;
			}
			else if (formatOperator == "between")
			{
				return ConditionalFormatOperator.Between;
			}
			else if (formatOperator == "containsText")
			{
				return ConditionalFormatOperator.ContainsText;
			}
			else if (formatOperator == "endsWith")
			{
				return ConditionalFormatOperator.EndsWith;
			}
			else if (formatOperator == "equal")
			{
				return ConditionalFormatOperator.Equal;
			}
			else if (formatOperator == "greaterThan")
			{
				return ConditionalFormatOperator.GreaterThan;
			}
			else if (formatOperator == "greaterThanOrEqual")
			{
				return ConditionalFormatOperator.GreaterThanOrEqual;
			}
			else if (formatOperator == "lessThan")
			{
				return ConditionalFormatOperator.LessThan;
			}
			else if (formatOperator == "lessThanOrEqual")
			{
				return ConditionalFormatOperator.LessThanOrEqual;
			}
			else if (formatOperator == "notBetween")
			{
				return ConditionalFormatOperator.NotBetween;
			}
			else if (formatOperator == "notContains")
			{
				return ConditionalFormatOperator.DoesNotContain;
			}
			else if (formatOperator == "notEqual")
			{
				return ConditionalFormatOperator.NotEqual;
			}
            else
            {
                return ConditionalFormatOperator.None;
            }
		}

		/// <summary>
		/// Writes DoesNotContain as "notContains", mirroring the reader, and the other eleven
		/// members as their camel-case words; anything else gives "none".
		/// </summary>
		internal static string ParseConditionalFormatOperator(ConditionalFormatOperator formatOperator)
		{
			if (formatOperator == ConditionalFormatOperator.BeginsWith)
			{
				return "beginsWith";
			}
			else if (formatOperator == ConditionalFormatOperator.Between)
			{
				return "between";
			}
			else if (formatOperator == ConditionalFormatOperator.ContainsText)
			{
				return "containsText";
			}
			else if (formatOperator == ConditionalFormatOperator.EndsWith)
			{
				return "endsWith";
			}
			else if (formatOperator == ConditionalFormatOperator.Equal)
			{
				return "equal";
			}
			else if (formatOperator == ConditionalFormatOperator.GreaterThan)
			{
				return "greaterThan";
			}
			else if (formatOperator == ConditionalFormatOperator.GreaterThanOrEqual)
			{
				return "greaterThanOrEqual";
			}
			else if (formatOperator == ConditionalFormatOperator.LessThan)
			{
				return "lessThan";
			}
			else if (formatOperator == ConditionalFormatOperator.LessThanOrEqual)
			{
				return "lessThanOrEqual";
			}
			else if (formatOperator == ConditionalFormatOperator.NotBetween)
			{
				return "notBetween";
			}
			else if (formatOperator == ConditionalFormatOperator.DoesNotContain)
			{
				return "notContains";
			}
			else if (formatOperator == ConditionalFormatOperator.NotEqual)
			{
				return "notEqual";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a filter comparison from six texts, "equal" through "notEqual".
		/// ParseConditionalFormatOperator and ParseDataValidationOperator accept the same words but
		/// return their own enums, so the caller must pick the overload for the value being read.
		/// </summary>
		internal static FilterOperator ParseFilterOperator(string filterOperator)
		{
			if (filterOperator == "equal")
			{
				return FilterOperator.Equal;
			}
			else if (filterOperator == "greaterThan")
			{
				return FilterOperator.GreaterThan;
			}
			else if (filterOperator == "greaterThanOrEqual")
			{
				return FilterOperator.GreaterThanOrEqual;
			}
			else if (filterOperator == "lessThan")
			{
				return FilterOperator.LessThan;
			}
			else if (filterOperator == "lessThanOrEqual")
			{
				return FilterOperator.LessThanOrEqual;
			}
			else if (filterOperator == "notEqual")
			{
				return FilterOperator.NotEqual;
            }
            else
            {
                return FilterOperator.None;
            }
		}

		/// <summary>
		/// Writes the six comparisons back as the camel-case words the reader accepts; None and any
		/// other value give "none".
		/// </summary>
		internal static string ParseFilterOperator(FilterOperator filterOperator)
		{
			if (filterOperator == FilterOperator.Equal)
			{
				return "equal";
			}
			else if (filterOperator == FilterOperator.GreaterThan)
			{
				return "greaterThan";
			}
			else if (filterOperator == FilterOperator.GreaterThanOrEqual)
			{
				return "greaterThanOrEqual";
			}
			else if (filterOperator == FilterOperator.LessThan)
			{
				return "lessThan";
			}
			else if (filterOperator == FilterOperator.LessThanOrEqual)
			{
				return "lessThanOrEqual";
			}
			else if (filterOperator == FilterOperator.NotEqual)
			{
				return "notEqual";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a text run's vertical position from "baseline", "subscript" or "superscript".
		/// Short forms such as "sub" or "super" are not matched and give None.
		/// </summary>
		internal static RunVerticalAlignment ParseRunVerticalAlignment(string alignment)
		{
			if (alignment == "baseline")
			{
				return RunVerticalAlignment.Baseline;
			}
			else if (alignment == "subscript")
			{
				return RunVerticalAlignment.Subscript;
			}
			else if (alignment == "superscript")
			{
				return RunVerticalAlignment.Superscript;
            }
            else
            {
                return RunVerticalAlignment.None;
            }
		}

		/// <summary>
		/// Writes Baseline, Subscript and Superscript as their full lower-case words; anything else
		/// gives "none".
		/// </summary>
		internal static string ParseRunVerticalAlignment(RunVerticalAlignment alignment)
		{
			if (alignment == RunVerticalAlignment.Baseline)
			{
				return "baseline";
			}
			else if (alignment == RunVerticalAlignment.Subscript)
			{
				return "subscript";
			}
			else if (alignment == RunVerticalAlignment.Superscript)
			{
				return "superscript";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes the sort method. This writer comes before its reader, unlike most pairs, but
		/// overloads are chosen by argument type, so their order in the file has no effect. PinYin
		/// gives "pinYin" with a capital Y and Stroke gives "stroke".
		/// </summary>
		internal static string ParseSortMethod(SortMethod method)
		{
			if (method == SortMethod.PinYin)
			{
				return "pinYin";
			}
			else if (method == SortMethod.Stroke)
			{
				return "stroke";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads "pinYin" or "stroke". The capital Y is required, so "pinyin" returns None, as do
		/// null and the literal "none".
		/// </summary>
		internal static SortMethod ParseSortMethod(string method)
		{
			if (method == "pinYin")
			{
				return SortMethod.PinYin;
			}
			else if (method == "stroke")
			{
				return SortMethod.Stroke;
            }
            else
            {
                return SortMethod.None;
            }
		}

		/// <summary>
		/// Reads the calculation mode: "auto", "autoNoTable" or "manual", otherwise None. Because
		/// "auto" is compared as a whole string it cannot catch "autoNoTable", so the tests would
		/// give the same results in any order.
		/// </summary>
		internal static CalculationMode ParseCalculationMode(string mode)
		{
			if (mode == "auto")
			{
				return CalculationMode.Auto;
			}
			else if (mode == "autoNoTable")
			{
				return CalculationMode.AutoNoTable;
			}
			else if (mode == "manual")
			{
				return CalculationMode.Manual;
            }
            else
            {
                return CalculationMode.None;
            }
		}

		/// <summary>
		/// Writes Auto, AutoNoTable and Manual as the words the reader accepts; None and any other
		/// value give "none".
		/// </summary>
		internal static string ParseCalculationMode(CalculationMode mode)
		{
			if (mode == CalculationMode.Auto)
			{
				return "auto";
			}
			else if (mode == CalculationMode.AutoNoTable)
			{
				return "autoNoTable";
			}
			else if (mode == CalculationMode.Manual)
			{
				return "manual";
            }
            else
            {
                return "none";
            }
		}
	
		/// <summary>
		/// Reads the cell reference style. Only the upper-case forms "A1" and "R1C1" are
		/// recognised; "a1", "r1c1" and null give None.
		/// </summary>
		internal static ReferenceMode ParseReferenceMode(string mode)
		{
			if (mode == "A1")
			{
				return ReferenceMode.A1;
			}
			else if (mode == "R1C1")
			{
				return ReferenceMode.R1C1;
            }
            else
            {
                return ReferenceMode.None;
            }
		}

		/// <summary>
		/// Writes A1 and R1C1 as the same upper-case text the reader needs; None gives "none".
		/// </summary>
		internal static string ParseReferenceMode(ReferenceMode mode)
		{
			if (mode == ReferenceMode.A1)
			{
				return "A1";
			}
			else if (mode == ReferenceMode.R1C1)
			{
				return "R1C1";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes a pane position as one of four corner names in camel case; for example
		/// BottomRight gives "bottomRight". None and any other value give "none".
		/// </summary>
		internal static string ParsePaneType(PaneType type)
		{
			if (type == PaneType.BottomLeft)
			{
				return "bottomLeft";
			}
			else if (type == PaneType.BottomRight)
			{
				return "bottomRight";
			}
			else if (type == PaneType.TopLeft)
			{
				return "topLeft";
			}
			else if (type == PaneType.TopRight)
			{
				return "topRight";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the four corner names the writer above produces; a differently cased "BottomLeft",
		/// null or any other text gives None.
		/// </summary>
		internal static PaneType ParsePaneType(string type)
		{
			if (type == "bottomLeft")
			{
				return PaneType.BottomLeft;
			}
			else if (type == "bottomRight")
			{
				return PaneType.BottomRight;
			}
			else if (type == "topLeft")
			{
				return PaneType.TopLeft;
			}
			else if (type == "topRight")
			{
				return PaneType.TopRight;
            }
            else
            {
                return PaneType.None;
            }
		}

		/// <summary>
		/// Reads an embedded object's update mode, written in upper case with underscores:
		/// "OLEUPDATE_ALWAYS" gives Always and "OLEUPDATE_ONCALL" gives OnCall. Lower-case or
		/// shortened forms such as "always" give None.
		/// </summary>
		internal static OleUpdateType ParseOleUpdateType(string type)
		{
			if (type == "OLEUPDATE_ALWAYS")
			{
				return OleUpdateType.Always;
			}
			else if (type == "OLEUPDATE_ONCALL")
			{
				return OleUpdateType.OnCall;
            }
            else
            {
                return OleUpdateType.None;
            }
		}

		/// <summary>
		/// Writes Always and OnCall with the same upper-case, underscore-separated text the reader
		/// matches; anything else gives "none".
		/// </summary>
		internal static string ParseOleUpdateType(OleUpdateType type)
		{
			if (type == OleUpdateType.Always)
			{
				return "OLEUPDATE_ALWAYS";
			}
			else if (type == OleUpdateType.OnCall)
			{
				return "OLEUPDATE_ONCALL";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads how an embedded object is displayed: "DVASPECT_CONTENT" gives Content and
		/// "DVASPECT_ICON" gives Icon. Like the update type above, the text must be upper case with
		/// the underscore, or None is returned.
		/// </summary>
		internal static DataViewAspectType ParseDataViewAspectType(string type)
		{
			if (type == "DVASPECT_CONTENT")
			{
				return DataViewAspectType.Content;
			}
			else if (type == "DVASPECT_ICON")
			{
				return DataViewAspectType.Icon;
            }
            else
            {
                return DataViewAspectType.None;
            }
		}

		/// <summary>
		/// Writes Content and Icon back as their upper-case texts; None gives "none".
		/// </summary>
		internal static string ParseDataViewAspectType(DataViewAspectType type)
		{
			if (type == DataViewAspectType.Content)
			{
				return "DVASPECT_CONTENT";
			}
			else if (type == DataViewAspectType.Icon)
			{
				return "DVASPECT_ICON";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads when external links are updated: "always", "never" or "userSet", with a capital S
		/// in the last. Any other text, null included, gives None.
		/// </summary>
		internal static UpdateLinksType ParseUpdateLinksType(string type)
		{
			if (type == "always")
			{
				return UpdateLinksType.Always;
			}
			else if (type == "never")
			{
				return UpdateLinksType.Never;
			}
			else if (type == "userSet")
			{
				return UpdateLinksType.UserSet;
			}
			else
			{
				return UpdateLinksType.None;
			}
		}

		/// <summary>
		/// Writes Always, Never and UserSet as the words the reader accepts; None and any other
		/// value give "none".
		/// </summary>
		internal static string ParseUpdateLinksType(UpdateLinksType type)
		{
			if (type == UpdateLinksType.Always)
			{
				return "always";
			}
			else if (type == UpdateLinksType.Never)
			{
				return "never";
			}
			else if (type == UpdateLinksType.UserSet)
			{
				return "userSet";
			}
			else 
			{
				return "none";
			}
		}

		/// <summary>
		/// Writes a data validation's input method mode. Member names and texts often differ:
		/// FullWidthAlphaNumeric gives "fullAlpha" and HalfWidthHangul gives "halfHangul", while
		/// FullKatakana and HalfAlpha are closer to their texts. Eleven members are tested; None
		/// and any other value give "none".
		/// </summary>
		internal static string ParseDataValidationImeMode(DataValidationImeMode mode)
		{
			if (mode == DataValidationImeMode.Disabled)
			{
				return "disabled";
			}
			else if (mode == DataValidationImeMode.FullWidthAlphaNumeric)
			{
				return "fullAlpha";
			}
			else if (mode == DataValidationImeMode.FullWidthHangul)
			{
				return "fullHangul";
			}
			else if (mode == DataValidationImeMode.FullKatakana)
			{
				return "fullKatakana";
			}
			else if (mode == DataValidationImeMode.HalfAlpha)
			{
				return "halfAlpha";
			}
			else if (mode == DataValidationImeMode.HalfWidthHangul)
			{
				return "halfHangul";
			}
			else if (mode == DataValidationImeMode.HalfWidthKatakana)
			{
				return "halfKatakana";
			}
			else if (mode == DataValidationImeMode.Hiragana)
			{
				return "hiragana";
			}
			else if (mode == DataValidationImeMode.NoControl)
			{
				return "noControl";
			}
			else if (mode == DataValidationImeMode.Off)
			{
				return "off";
			}
			else if (mode == DataValidationImeMode.On)
			{
				return "on";
			}
			else 
			{
				return "none";
			}
		}

		/// <summary>
		/// The mirror of the writer above, with the same eleven texts. "hiragana" here is all lower
		/// case, while ParsePhoneticType expects "Hiragana", so each word matches only in the
		/// overload it belongs to.
		/// </summary>
		internal static DataValidationImeMode ParseDataValidationImeMode(string mode)
		{
			if (mode == "disabled")
			{
				return DataValidationImeMode.Disabled;
			}
			else if (mode == "fullAlpha")
			{
				return DataValidationImeMode.FullWidthAlphaNumeric;
			}
			else if (mode == "fullHangul")
			{
				return DataValidationImeMode.FullWidthHangul;
			}
			else if (mode == "fullKatakana")
			{
				return DataValidationImeMode.FullKatakana;
			}
			else if (mode == "halfAlpha")
			{
				return DataValidationImeMode.HalfAlpha;
			}
			else if (mode == "halfHangul")
			{
				return DataValidationImeMode.HalfWidthHangul;
			}
			else if (mode == "halfKatakana")
			{
				return DataValidationImeMode.HalfWidthKatakana;
			}
			else if (mode == "hiragana")
			{
				return DataValidationImeMode.Hiragana;
			}
			else if (mode == "noControl")
			{
				return DataValidationImeMode.NoControl;
			}
			else if (mode == "off")
			{
				return DataValidationImeMode.Off;
			}
			else if (mode == "on")
			{
				return DataValidationImeMode.On;
			}
			else 
			{
				return DataValidationImeMode.None;
			}
		}

		/// <summary>
		/// Reads the data validation type. "whole" maps to WholeNumber and "textLength" to
		/// TextLength; the other five texts map to members of the same name. Its writer is further
		/// down, after the screen size pair.
		/// </summary>
		internal static DataValidationType ParseDataValidationType(string type)
		{
			if (type == "custom")
			{
				return DataValidationType.Custom;
			}
			else if (type == "date")
			{
				return DataValidationType.Date;
			}
			else if (type == "decimal")
			{
				return DataValidationType.Decimal;
			}
			else if (type == "list")
			{
				return DataValidationType.List;
			}
			else if (type == "textLength")
			{
				return DataValidationType.TextLength;
			}
			else if (type == "time")
			{
				return DataValidationType.Time;
			}
			else if (type == "whole")
			{
				return DataValidationType.WholeNumber;
			}
			else 
			{
				return DataValidationType.None;
			}
		}

		/// <summary>
		/// Writes a target screen size as width, a lower-case x and height; the text is the member
		/// name without its Size prefix, so Size1024x768 gives "1024x768". None gives "none".
		/// </summary>
		internal static string ParseScreenSize(ScreenSize size)
		{
			if (size == ScreenSize.Size1024x768)
			{
				return "1024x768";
			}
			else if (size == ScreenSize.Size1152x882)
			{
				return "1152x882";
			}
            else if (size == ScreenSize.Size1152x900)
			{
				return "1152x900";
			}
            else if (size == ScreenSize.Size1280x1024)
			{
				return "1280x1024";
			}
            else if (size == ScreenSize.Size1600x1200)
			{
				return "1600x1200";
			}
            else if (size == ScreenSize.Size1800x1440)
			{
				return "1800x1440";
			}
            else if (size == ScreenSize.Size1920x1200)
			{
				return "1920x1200";
			}
            else if (size == ScreenSize.Size544x376)
			{
				return "544x376";
			}
            else if (size == ScreenSize.Size640x480)
			{
				return "640x480";
			}
            else if (size == ScreenSize.Size720x512)
			{
				return "720x512";
			}
            else if (size == ScreenSize.Size800x600)
			{
				return "800x600";
			}
			else 
			{
				return "none";
			}
		}

        /// <summary>
        /// Reads the eleven sizes listed; the match is exact, so "1024X768" with a capital X, "1024
        /// x 768" with spaces, or a size not in the list such as "1366x768" gives None.
        /// </summary>
        internal static ScreenSize ParseScreenSize(string size)
		{
			if (size == "1024x768")
			{
				return ScreenSize.Size1024x768;
			}
			else if (size == "1152x882")
			{
				return ScreenSize.Size1152x882;
			}
            else if (size == "1152x900")
			{
				return ScreenSize.Size1152x900;
			}
            else if (size == "1280x1024")
			{
				return ScreenSize.Size1280x1024;
			}
            else if (size == "1600x1200")
			{
				return ScreenSize.Size1600x1200;
			}
            else if (size == "1800x1440")
			{
				return ScreenSize.Size1800x1440;
			}
            else if (size == "1920x1200")
			{
				return ScreenSize.Size1920x1200;
			}
            else if (size == "544x376")
			{
				return ScreenSize.Size544x376;
			}
            else if (size == "640x480")
			{
				return ScreenSize.Size640x480;
			}
            else if (size == "720x512")
			{
				return ScreenSize.Size720x512;
			}
            else if (size == "800x600")
			{
				return ScreenSize.Size800x600;
			}
			else 
			{
				return ScreenSize.None;
			}
		}

		/// <summary>
		/// Writes the validation type back, WholeNumber as "whole" and the others as their
		/// camel-case words, matching the reader above the screen size pair; None gives "none".
		/// </summary>
		internal static string ParseDataValidationType(DataValidationType type)
		{
			if (type == DataValidationType.Custom)
			{
				return "custom";
			}
			else if (type == DataValidationType.Date)
			{
				return "date";
			}
			else if (type == DataValidationType.Decimal)
			{
				return "decimal";
			}
			else if (type == DataValidationType.List)
			{
				return "list";
			}
			else if (type == DataValidationType.TextLength)
			{
				return "textLength";
			}
			else if (type == DataValidationType.Time)
			{
				return "time";
			}
			else if (type == DataValidationType.WholeNumber)
			{
				return "whole";
			}
			else
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads a data validation operator from eight texts, including "between" and "notBetween",
		/// which need two bounds. Because whole strings are compared, "between" never matches
		/// "notBetween". Other text gives None.
		/// </summary>
		internal static DataValidationOperator ParseDataValidationOperator(string op)
		{
			if (op == "between")
			{
				return DataValidationOperator.Between;
			}
			else if (op == "equal")
			{
				return DataValidationOperator.Equal;
			}
			else if (op == "greaterThan")
			{
				return DataValidationOperator.GreaterThan;
			}
			else if (op == "greaterThanOrEqual")
			{
				return DataValidationOperator.GreaterThanOrEqual;
			}
			else if (op == "lessThan")
			{
				return DataValidationOperator.LessThan;
			}
			else if (op == "lessThanOrEqual")
			{
				return DataValidationOperator.LessThanOrEqual;
			}
			else if (op == "notBetween")
			{
				return DataValidationOperator.NotBetween;
			}
			else if (op == "notEqual")
			{
				return DataValidationOperator.NotEqual;
			}
            else
            {
                return DataValidationOperator.None;
            }
		}

		/// <summary>
		/// Writes the eight operators as the words the reader accepts; None and any other value
		/// give "none".
		/// </summary>
		internal static string ParseDataValidationOperator(DataValidationOperator op)
		{
			if (op == DataValidationOperator.Between)
			{
				return "between";
			}
			else if (op == DataValidationOperator.Equal)
			{
				return "equal";
			}
			else if (op == DataValidationOperator.GreaterThan)
			{
				return "greaterThan";
			}
			else if (op == DataValidationOperator.GreaterThanOrEqual)
			{
				return "greaterThanOrEqual";
			}
			else if (op == DataValidationOperator.LessThan)
			{
				return "lessThan";
			}
			else if (op == DataValidationOperator.LessThanOrEqual)
			{
				return "lessThanOrEqual";
			}
			else if (op == DataValidationOperator.NotBetween)
			{
				return "notBetween";
			}
			else if (op == DataValidationOperator.NotEqual)
			{
				return "notEqual";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the error alert style: "information", "stop" or "warning". Short forms such as
		/// "info" give None.
		/// </summary>
		internal static DataValidationErrorStyle ParseDataValidationErrorStyle(string style)
		{
			if (style == "information")
			{
				return DataValidationErrorStyle.Information;
			}
			else if (style == "stop")
			{
				return DataValidationErrorStyle.Stop;
			}
			else if (style == "warning")
			{
				return DataValidationErrorStyle.Warning;
            }
            else 
            {
                return DataValidationErrorStyle.None;
            }
		}
		
		/// <summary>
		/// Writes Information, Stop and Warning as their lower-case words; anything else gives
		/// "none".
		/// </summary>
		internal static string ParseDataValidationErrorStyle(DataValidationErrorStyle style)
		{
			if (style == DataValidationErrorStyle.Information)
			{
				return "information";
			}
			else if (style == DataValidationErrorStyle.Stop)
			{
				return "stop";
			}
			else if (style == DataValidationErrorStyle.Warning)
			{
				return "warning";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a data field's summary function from abbreviated texts: "countNums" gives
		/// CountNumbers, "stdDevp" gives StandardDeviationPopulation and "varp" gives
		/// VariancePopulation. The p is lower case here, while ParsePivotItemType below expects
		/// "stdDevP" and "varP", so the two tables cannot share texts.
		/// </summary>
		internal static DataConsolidateFunction ParseDataConsolidateFunction(string function)
		{
			if (function == "average")
			{
				return DataConsolidateFunction.Average;
			}
			else if (function == "count")
			{
				return DataConsolidateFunction.Count;
			}
			else if (function == "countNums")
			{
				return DataConsolidateFunction.CountNumbers;
			}
			else if (function == "max")
			{
				return DataConsolidateFunction.Maximum;
			}
			else if (function == "min")
			{
				return DataConsolidateFunction.Minimum;
			}
			else if (function == "product")
			{
				return DataConsolidateFunction.Product;
			}
			else if (function == "stdDev")
			{
				return DataConsolidateFunction.StandardDeviation;
			}
			else if (function == "stdDevp")
			{
				return DataConsolidateFunction.StandardDeviationPopulation;
			}
			else if (function == "sum")
			{
				return DataConsolidateFunction.Sum;
			}
			else if (function == "var")
			{
				return DataConsolidateFunction.Variance;
			}
			else if (function == "varp")
			{
				return DataConsolidateFunction.VariancePopulation;
			}
            else
            {
                return DataConsolidateFunction.None;
            }
		}

		/// <summary>
		/// Writes each of the eleven functions with the abbreviation its reader expects, keeping
		/// the lower-case p in "stdDevp" and "varp"; None gives "none".
		/// </summary>
		internal static string ParseDataConsolidateFunction(DataConsolidateFunction function)
		{
			if (function == DataConsolidateFunction.Average)
			{
				return "average";
			}
			else if (function == DataConsolidateFunction.Count)
			{
				return "count";
			}
			else if (function == DataConsolidateFunction.CountNumbers)
			{
				return "countNums";
			}
			else if (function == DataConsolidateFunction.Maximum)
			{
				return "max";
			}
			else if (function == DataConsolidateFunction.Minimum)
			{
				return "min";
			}
			else if (function == DataConsolidateFunction.Product)
			{
				return "product";
			}
			else if (function == DataConsolidateFunction.StandardDeviation)
			{
				return "stdDev";
			}
			else if (function == DataConsolidateFunction.StandardDeviationPopulation)
			{
				return "stdDevp";
			}
			else if (function == DataConsolidateFunction.Sum)
			{
				return "sum";
			}
			else if (function == DataConsolidateFunction.Variance)
			{
				return "var";
			}
			else if (function == DataConsolidateFunction.VariancePopulation)
			{
				return "varp";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a conditional format value object's kind: "formula", "max", "min", "num",
		/// "percent" or "percentile". "percent" is compared as a whole string, so it does not catch
		/// "percentile"; other text gives None.
		/// </summary>
		internal static ConditionalFormatValueObjectType ParseConditionalFormatValueObjectType(string type)
		{
			if (type == "formula")
			{
				return ConditionalFormatValueObjectType.Formula;
			}
			else if (type == "max")
			{
				return ConditionalFormatValueObjectType.Maximum;
			}
			else if (type == "min")
			{
				return ConditionalFormatValueObjectType.Minimum;
			}
			else if (type == "num")
			{
				return ConditionalFormatValueObjectType.Number;
			}
			else if (type == "percent")
			{
				return ConditionalFormatValueObjectType.Percent;
			}
			else if (type == "percentile")
			{
				return ConditionalFormatValueObjectType.Percentile;
            }
            else
            {
                return ConditionalFormatValueObjectType.None;
            }
		}

		/// <summary>
		/// Writes the six kinds back as the short texts the reader accepts, for example Number as
		/// "num" and Maximum as "max"; anything else gives "none".
		/// </summary>
		internal static string ParseConditionalFormatValueObjectType(ConditionalFormatValueObjectType type)
		{
			if (type == ConditionalFormatValueObjectType.Formula)
			{
				return "formula";
			}
			else if (type == ConditionalFormatValueObjectType.Maximum)
			{
				return "max";
			}
			else if (type == ConditionalFormatValueObjectType.Minimum)
			{
				return "min";
			}
			else if (type == ConditionalFormatValueObjectType.Number)
			{
				return "num";
			}
			else if (type == ConditionalFormatValueObjectType.Percent)
			{
				return "percent";
			}
			else if (type == ConditionalFormatValueObjectType.Percentile)
			{
				return "percentile";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the calendar type from twelve texts. Several names are expanded in the enum:
		/// "gregorianMeFrench" gives GregorianMiddleEastFrench, "gregorianXlitEnglish" gives
		/// GregorianTransliteratedEnglish and "japan" gives JapaneseEmperorEra. "gregorianUs" has a
		/// lower-case s; "gregorianUS" gives None.
		/// </summary>
		internal static CalendarType ParseCalendarType(string type)
		{
			if (type == "gregorian")
			{
				return CalendarType.Gregorian;
			}
			else if (type == "gregorianArabic")
			{
				return CalendarType.GregorianArabic;
			}
			else if (type == "gregorianMeFrench")
			{
				return CalendarType.GregorianMiddleEastFrench;
			}
			else if (type == "gregorianUs")
			{
				return CalendarType.GregorianUS;
			}
			else if (type == "gregorianXlitEnglish")
			{
				return CalendarType.GregorianTransliteratedEnglish;
			}
			else if (type == "gregorianXlitFrench")
			{
				return CalendarType.GregorianTransliteratedFrench;
			}
			else if (type == "hebrew")
			{
				return CalendarType.Hebrew;
			}
			else if (type == "hijri")
			{
				return CalendarType.Hijri;
			}
			else if (type == "japan")
			{
				return CalendarType.JapaneseEmperorEra;
			}
			else if (type == "korea")
			{
				return CalendarType.KoreanTangunEra;
			}
			else if (type == "taiwan")
			{
				return CalendarType.TaiwanEra;
			}
			else if (type == "thai")
			{
				return CalendarType.Thai;
            }
            else
            {
                return CalendarType.None;
            }
		}

		/// <summary>
		/// Writes each calendar member back to the short text its reader matches, for example
		/// KoreanTangunEra as "korea"; None gives "none".
		/// </summary>
		internal static string ParseCalendarType(CalendarType type)
		{
			if (type == CalendarType.Gregorian)
			{
				return "gregorian";
			}
			else if (type == CalendarType.GregorianArabic)
			{
				return "gregorianArabic";
			}
			else if (type == CalendarType.GregorianMiddleEastFrench)
			{
				return "gregorianMeFrench";
			}
			else if (type == CalendarType.GregorianUS)
			{
				return "gregorianUs";
			}
			else if (type == CalendarType.GregorianTransliteratedEnglish)
			{
				return "gregorianXlitEnglish";
			}
			else if (type == CalendarType.GregorianTransliteratedFrench)
			{
				return "gregorianXlitFrench";
			}
			else if (type == CalendarType.Hebrew)
			{
				return "hebrew";
			}
			else if (type == CalendarType.Hijri)
			{
				return "hijri";
			}
			else if (type == CalendarType.JapaneseEmperorEra)
			{
				return "japan";
			}
			else if (type == CalendarType.KoreanTangunEra)
			{
				return "korea";
			}
			else if (type == CalendarType.TaiwanEra)
			{
				return "taiwan";
			}
			else if (type == CalendarType.Thai)
			{
				return "thai";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the sort key kind: "cellColor", "fontColor", "icon" or "value", otherwise None.
		/// </summary>
		internal static SortBy ParseSortBy(string sort)
		{
			if (sort == "cellColor")
			{
				return SortBy.CellColor;
			}
			else if (sort == "fontColor")
			{
				return SortBy.FontColor;
			}
			else if (sort == "icon")
			{
				return SortBy.Icon;
			}
			else if (sort == "value")
			{
				return SortBy.Value;
			}
			else 
			{
				return SortBy.None;
			}
		}

		/// <summary>
		/// Writes CellColor, FontColor, Icon and Value as the words the reader accepts; anything
		/// else gives "none".
		/// </summary>
		internal static string ParseSortBy(SortBy sort)
		{
			if (sort == SortBy.CellColor)
			{
				return "cellColor";
			}
			else if (sort == SortBy.FontColor)
			{
				return "fontColor";
			}
			else if (sort == SortBy.Icon)
			{
				return "icon";
			}
			else if (sort == SortBy.Value)
			{
				return "value";
			}
			else 
			{
				return "none";
			}
		}

		/// <summary>
		/// Reads how objects are displayed: "all" or "placeholders". Other readers also accept
		/// "all", but each returns its own enum.
		/// </summary>
		internal static ObjectDisplayType ParseObjectDisplayType(string type)
		{
			if (type == "all")
			{
				return ObjectDisplayType.All;
			}
			else if (type == "placeholders")
			{
				return ObjectDisplayType.Placeholders;
            }
            else 
            {
                return ObjectDisplayType.None;
            }
		}

		/// <summary>
		/// Writes All and Placeholders back; None and any other value give "none".
		/// </summary>
		internal static string ParseObjectDisplayType(ObjectDisplayType type)
		{
			if (type == ObjectDisplayType.All)
			{
				return "all";
			}
			else if (type == ObjectDisplayType.Placeholders)
			{
				return "placeholders";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a column's SQL data type from a signed integer code. Negative codes are matched as
		/// text including the minus sign, so "-1" gives LongVarchar while "1" gives Char. "0" is a
		/// real code here and gives Unknown; only unlisted text, null or an empty string gives
		/// None.
		/// </summary>
		internal static SqlDataType ParseSqlDataType(string type)
		{
			if (type == "0")
			{
				return SqlDataType.Unknown;
			}
			else if (type == "1")
			{
				return SqlDataType.Char;
			}
			else if (type == "12")
			{
				return SqlDataType.Varchar;
			}
			else if (type == "-1")
			{
				return SqlDataType.LongVarchar;
			}
			else if (type == "-8")
			{
				return SqlDataType.UnicodeChar;
			}
			else if (type == "-9")
			{
				return SqlDataType.UnicodeVarchar;
			}
			else if (type == "-10")
			{
				return SqlDataType.UnicodeLongVarchar;
			}
			else if (type == "3")
			{
				return SqlDataType.Decimal;
			}
			else if (type == "2")
			{
				return SqlDataType.Numeric;
			}
			else if (type == "5")
			{
				return SqlDataType.SmallInt;
			}
			else if (type == "4")
			{
				return SqlDataType.Integer;
			}
			else if (type == "7")
			{
				return SqlDataType.Real;
			}
			else if (type == "6")
			{
				return SqlDataType.Float;
			}
			else if (type == "8")
			{
				return SqlDataType.Double;
			}
			else if (type == "-7")
			{
				return SqlDataType.Bit;
			}
			else if (type == "-6")
			{
				return SqlDataType.TinyInt;
			}
			else if (type == "-5")
			{
				return SqlDataType.BigInt;
			}
			else if (type == "-2")
			{
				return SqlDataType.Binary;
			}
			else if (type == "-3")
			{
				return SqlDataType.VarBinary;
			}
			else if (type == "-4")
			{
				return SqlDataType.LongVarBinary;
			}
			else if (type == "9")
			{
				return SqlDataType.Date;
			}
			else if (type == "10")
			{
				return SqlDataType.Time;
			}
			else if (type == "11")
			{
				return SqlDataType.Timestamp;
			}
			else if (type == "102")
			{
				// The interval codes run from "101" to "113"; "102" is tested before "101", but
				// every code is distinct, so the order of the tests has no effect.
				return SqlDataType.IntervalMonth;
			}
			else if (type == "101")
			{
				return SqlDataType.IntervalYear;
			}
			else if (type == "107")
			{
				return SqlDataType.IntervalYearToMonth;
			}
			else if (type == "103")
			{
				return SqlDataType.IntervalDay;
			}
			else if (type == "104")
			{
				return SqlDataType.IntervalHour;
			}
			else if (type == "105")
			{
				return SqlDataType.IntervalMinute;
			}
			else if (type == "106")
			{
				return SqlDataType.IntervalSecond;
			}
			else if (type == "108")
			{
				return SqlDataType.IntervalDayToHour;
			}
			else if (type == "109")
			{
				return SqlDataType.IntervalDayToMinute;
			}
			else if (type == "110")
			{
				return SqlDataType.IntervalDayToSecond;
			}
			else if (type == "111")
			{
				return SqlDataType.IntervalHourToMinute;
			}
			else if (type == "112")
			{
				return SqlDataType.IntervalHourToSecond;
			}
			else if (type == "113")
			{
				return SqlDataType.IntervalMinuteToSecond;
			}
			else if (type == "-11")
			{
				// The last three codes, "-11", "-20" and "-22", are not consecutive; "-21" and
				// every other gap give None.
				return SqlDataType.Guid;
			}
			else if (type == "-20")
			{
				return SqlDataType.SignedOffset;
			}
			else if (type == "-22")
			{
				return SqlDataType.UnsignedOffset;
            }
            else 
            {
                return SqlDataType.None;
            }
		}

		/// <summary>
		/// Writes each member as the code the reader accepts, with the minus sign where the reader
		/// expects one; for example Bit gives "-7" and Timestamp gives "11".
		/// </summary>
		internal static string ParseSqlDataType(SqlDataType type)
		{
			if (type == SqlDataType.Unknown)
			{
				return "0";
			}
			else if (type == SqlDataType.Char)
			{
				return "1";
			}
			else if (type == SqlDataType.Varchar)
			{
				return "12";
			}
			else if (type == SqlDataType.LongVarchar)
			{
				return "-1";
			}
			else if (type == SqlDataType.UnicodeChar)
			{
				return "-8";
			}
			else if (type == SqlDataType.UnicodeVarchar)
			{
				return "-9";
			}
			else if (type == SqlDataType.UnicodeLongVarchar)
			{
				return "-10";
			}
			else if (type == SqlDataType.Decimal)
			{
				return "3";
			}
			else if (type == SqlDataType.Numeric)
			{
				return "2";
			}
			else if (type == SqlDataType.SmallInt)
			{
				return "5";
			}
			else if (type == SqlDataType.Integer)
			{
				return "4";
			}
			else if (type == SqlDataType.Real)
			{
				return "7";
			}
			else if (type == SqlDataType.Float)
			{
				return "6";
			}
			else if (type == SqlDataType.Double)
			{
				return "8";
			}
			else if (type == SqlDataType.Bit)
			{
				return "-7";
			}
			else if (type == SqlDataType.TinyInt)
			{
				return "-6";
			}
			else if (type == SqlDataType.BigInt)
			{
				return "-5";
			}
			else if (type == SqlDataType.Binary)
			{
				return "-2";
			}
			else if (type == SqlDataType.VarBinary)
			{
				return "-3";
			}
			else if (type == SqlDataType.LongVarBinary)
			{
				return "-4";
			}
			else if (type == SqlDataType.Date)
			{
				return "9";
			}
			else if (type == SqlDataType.Time)
			{
				return "10";
			}
			else if (type == SqlDataType.Timestamp)
			{
				return "11";
			}
			else if (type == SqlDataType.IntervalMonth)
			{
				return "102";
			}
			else if (type == SqlDataType.IntervalYear)
			{
				return "101";
			}
			else if (type == SqlDataType.IntervalYearToMonth)
			{
				return "107";
			}
			else if (type == SqlDataType.IntervalDay)
			{
				return "103";
			}
			else if (type == SqlDataType.IntervalHour)
			{
				return "104";
			}
			else if (type == SqlDataType.IntervalMinute)
			{
				return "105";
			}
			else if (type == SqlDataType.IntervalSecond)
			{
				return "106";
			}
			else if (type == SqlDataType.IntervalDayToHour)
			{
				return "108";
			}
			else if (type == SqlDataType.IntervalDayToMinute)
			{
				return "109";
			}
			else if (type == SqlDataType.IntervalDayToSecond)
			{
				return "110";
			}
			else if (type == SqlDataType.IntervalHourToMinute)
			{
				return "111";
			}
			else if (type == SqlDataType.IntervalHourToSecond)
			{
				return "112";
			}
			else if (type == SqlDataType.IntervalMinuteToSecond)
			{
				return "113";
			}
			else if (type == SqlDataType.Guid)
			{
				return "-11";
			}
			else if (type == SqlDataType.SignedOffset)
			{
				return "-20";
			}
			else if (type == SqlDataType.UnsignedOffset)
			{
				return "-22";
			}
            else 
            {
                // The fallback is "0", the code the reader maps to Unknown, instead of the word
                // "none".
                return "0";
            }
		}

		/// <summary>
		/// Reads what a web publishing item takes its content from. "query" maps to QueryTable; the
		/// other seven texts map to members of matching names. Other text gives None.
		/// </summary>
		internal static WebSourceType ParseWebSourceType(string type)
		{
			if (type == "autoFilter")
			{
				return WebSourceType.AutoFilter;
			}
			else if (type == "chart")
			{
				return WebSourceType.Chart;
			}
			else if (type == "label")
			{
				return WebSourceType.Label;
			}
			else if (type == "pivotTable")
			{
				return WebSourceType.PivotTable;
			}
			else if (type == "printArea")
			{
				return WebSourceType.PrintArea;
			}
			else if (type == "query")
			{
				return WebSourceType.QueryTable;
			}
			else if (type == "range")
			{
				return WebSourceType.Range;
			}
			else if (type == "sheet")
			{
				return WebSourceType.Sheet;
            }
            else 
            {
                return WebSourceType.None;
            }
		}

		/// <summary>
		/// Writes QueryTable as "query" and the other seven members as their camel-case words;
		/// anything else gives "none".
		/// </summary>
		internal static string ParseWebSourceType(WebSourceType type)
		{
			if (type == WebSourceType.AutoFilter)
			{
				return "autoFilter";
			}
			else if (type == WebSourceType.Chart)
			{
				return "chart";
			}
			else if (type == WebSourceType.Label)
			{
				return "label";
			}
			else if (type == WebSourceType.PivotTable)
			{
				return "pivotTable";
			}
			else if (type == WebSourceType.PrintArea)
			{
				return "printArea";
			}
			else if (type == WebSourceType.QueryTable)
			{
				return "query";
			}
			else if (type == WebSourceType.Range)
			{
				return "range";
			}
			else if (type == WebSourceType.Sheet)
			{
				return "sheet";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the data binding load mode from a digit "1" to "4": Normal, DelayLoad,
		/// Asynchronous and ObjectModel in that order. Other text gives None.
		/// </summary>
		internal static DataBindingLoadMode ParseDataBindingLoadMode(string mode)
		{
			if (mode == "1")
			{
				return DataBindingLoadMode.Normal;
			}
			else if (mode == "2")
			{
				return DataBindingLoadMode.DelayLoad;
			}
			else if (mode == "3")
			{
				return DataBindingLoadMode.Asynchronous;
			}
			else if (mode == "4")
			{
				return DataBindingLoadMode.ObjectModel;
            }
            else 
            {
                return DataBindingLoadMode.None;
            }
		}

		internal static string ParseDataBindingLoadMode(DataBindingLoadMode mode)
		{
			if (mode == DataBindingLoadMode.Normal)
			{
				return "1";
			}
			else if (mode == DataBindingLoadMode.DelayLoad)
			{
				return "2";
			}
			else if (mode == DataBindingLoadMode.Asynchronous)
			{
				return "3";
			}
			else if (mode == DataBindingLoadMode.ObjectModel)
			{
				return "4";
            }
            else
            {
                // The fallback is "0", a digit the reader has no branch for, so it reads back as
                // None through the reader's else.
                return "0";
            }
		}

		/// <summary>
		/// Reads sheet visibility: "hidden", "veryHidden" or "visible". Because whole strings are
		/// compared, "hidden" does not match "veryHidden".
		/// </summary>
		internal static SheetVisibilityType ParseSheetVisibilityType(string type)
		{
			if (type == "hidden")
			{
				return SheetVisibilityType.Hidden;
			}
			else if (type == "veryHidden")
			{
				return SheetVisibilityType.VeryHidden;
			}
			else if (type == "visible")
			{
				return SheetVisibilityType.Visible;
			}
			else 
			{
				return SheetVisibilityType.None;
			}
		}

		/// <summary>
		/// Writes Hidden, VeryHidden and Visible as the words the reader accepts; None gives
		/// "none".
		/// </summary>
		internal static string ParseSheetVisibilityType(SheetVisibilityType type)
		{
			if (type == SheetVisibilityType.Hidden)
			{
				return "hidden";
			}
			else if (type == SheetVisibilityType.VeryHidden)
			{
				return "veryHidden";
			}
			else if (type == SheetVisibilityType.Visible)
			{
				return "visible";
			}
			else 
			{
				return "none";
			}
		}

		/// <summary>
		/// Unlike most readers here, the literal "none" is a real value and maps to
		/// UnderlineType.None, while unknown text, null included, gives a separate NotDefined
		/// member. This keeps an explicit absence of underline apart from an attribute that was
		/// missing or not recognised.
		/// </summary>
		internal static UnderlineType ParseUnderlineType(string type)
		{
			if (type == "single")
			{
				return UnderlineType.Single;
			}
			else if (type == "singleAccounting")
			{
				return UnderlineType.SingleAccounting;
			}
			else if (type == "double")
			{
				return UnderlineType.Double;
			}
			else if (type == "doubleAccounting")
			{
				return UnderlineType.DoubleAccounting;
			}
			else if (type == "none")
			{
				return UnderlineType.None;
			}
			else 
			{
				return UnderlineType.NotDefined;
			}
		}

		/// <summary>
		/// Writes the four underline styles and None with the texts the reader matches.
		/// </summary>
		internal static string ParseUnderlineType(UnderlineType type)
		{
			if (type == UnderlineType.Single)
			{
				return "single";
			}
			else if (type == UnderlineType.SingleAccounting)
			{
				return "singleAccounting";
			}
			else if (type == UnderlineType.Double)
			{
				return "double";
			}
			else if (type == UnderlineType.DoubleAccounting)
			{
				return "doubleAccounting";
			}
			else if (type == UnderlineType.None)
			{
				return "none";
			}
			else 
			{
				// NotDefined and any other unlisted member give "notdefined". The reader has no
				// branch for that text, but its else returns NotDefined, so the value still
				// survives a round trip.
				return "notdefined";
			}
		}

		/// <summary>
		/// Reads how smart tags are displayed: "all" or "noIndicator", otherwise None.
		/// </summary>
		internal static SmartTagDisplayType ParseSmartTagDisplayType(string type)
		{
			if (type == "all")
			{
				return SmartTagDisplayType.All;
			}
			else if (type == "noIndicator")
			{
				return SmartTagDisplayType.NoIndicator;
            }
            else
            {
                return SmartTagDisplayType.None;
            }
		}

		/// <summary>
		/// Writes All and NoIndicator back; None gives "none".
		/// </summary>
		internal static string ParseSmartTagDisplayType(SmartTagDisplayType type)
		{
			if (type == SmartTagDisplayType.All)
			{
				return "all";
			}
			else if (type == SmartTagDisplayType.NoIndicator)
			{
				return "noIndicator";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the print page order: "downThenOver" or "overThenDown", otherwise None.
		/// </summary>
		internal static PageOrder ParsePageOrder(string order)
		{
			if (order == "downThenOver")
			{
				return PageOrder.DownThenOver;
			}
			else if (order == "overThenDown")
			{
				return PageOrder.OverThenDown;
            }
            else
            {
                return PageOrder.None;
            }
		}

		/// <summary>
		/// Writes DownThenOver and OverThenDown as the camel-case words the reader accepts;
		/// anything else gives "none".
		/// </summary>
		internal static string ParsePageOrder(PageOrder order)
		{
			if (order == PageOrder.DownThenOver)
			{
				return "downThenOver";
			}
			else if (order == PageOrder.OverThenDown)
			{
				return "overThenDown";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads how cell errors are printed: "blank", "dash", "displayed" or the upper-case "NA".
		/// A lower-case "na" gives None.
		/// </summary>
		internal static PrintError ParsePrintError(string error)
		{
			if (error == "blank")
			{
				return PrintError.Blank;
			}
			else if (error == "dash")
			{
				return PrintError.Dash;
			}
			else if (error == "displayed")
			{
				return PrintError.Displayed;
			}
			else if (error == "NA")
			{
				return PrintError.NA;
            }
            else
            {
                return PrintError.None;
            }
		}

		/// <summary>
		/// Writes the four choices back, NA in upper case as its reader requires; None gives
		/// "none".
		/// </summary>
		internal static string ParsePrintError(PrintError error)
		{
			if (error == PrintError.Blank)
			{
				return "blank";
			}
			else if (error == PrintError.Dash)
			{
				return "dash";
			}
			else if (error == PrintError.Displayed)
			{
				return "displayed";
			}
			else if (error == PrintError.NA)
			{
				return "NA";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads how cell comments are printed: "asDisplayed" gives PrintCommentsAsDisplayed and
		/// "atEnd" gives PrintAtEnd; other text gives None.
		/// </summary>
		internal static CellComment ParseCellComment(string comment)
		{
			if (comment == "asDisplayed")
			{
				return CellComment.PrintCommentsAsDisplayed;
			}
			else if (comment == "atEnd")
			{
				return CellComment.PrintAtEnd;
            }
            else 
            {
                return CellComment.None;
            }
		}

		/// <summary>
		/// Writes PrintCommentsAsDisplayed and PrintAtEnd as the two short texts the reader
		/// accepts; None gives "none".
		/// </summary>
		internal static string ParseCellComment(CellComment comment)
		{
			if (comment == CellComment.PrintCommentsAsDisplayed)
			{
				return "asDisplayed";
			}
			else if (comment == CellComment.PrintAtEnd)
			{
				return "atEnd";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads page orientation. "default" is a real member, Default, separate from the None
		/// returned for unknown text or null, so a value that was explicitly set to default is kept
		/// apart from one that was never read.
		/// </summary>
		internal static Orientation ParseOrientation(string orientation)
		{
			if (orientation == "default")
			{
				return Orientation.Default;
			}
			else if (orientation == "landscape")
			{
				return Orientation.Landscape;
			}
			else if (orientation == "portrait")
			{
				return Orientation.Portrait;
            }
            else 
            {
                return Orientation.None;
            }
		}

		/// <summary>
		/// Writes Default, Landscape and Portrait as their lower-case words; None gives "none".
		/// </summary>
		internal static string ParseOrientation(Orientation orientation)
		{
			if (orientation == Orientation.Default)
			{
				return "default";
			}
			else if (orientation == Orientation.Landscape)
			{
				return "landscape";
			}
			else if (orientation == Orientation.Portrait)
			{
				return "portrait";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the pane state: "frozen", "frozenSplit" or "split". Whole-string comparison keeps
		/// "frozen" from catching "frozenSplit"; other text gives None.
		/// </summary>
		internal static PaneState ParsePaneState(string state)
		{
			if (state == "frozen")
			{
				return PaneState.Frozen;
			}
			else if (state == "frozenSplit")
			{
				return PaneState.FrozenSplit;
			}
			else if (state == "split")
			{
				return PaneState.Split;
            }
            else 
            {
                return PaneState.None;
            }
		}

		/// <summary>
		/// Writes Frozen, FrozenSplit and Split back with the texts the reader matches; anything
		/// else gives "none".
		/// </summary>
		internal static string ParsePaneState(PaneState state)
		{
			if (state == PaneState.Frozen)
			{
				return "frozen";
			}
			else if (state == PaneState.FrozenSplit)
			{
				return "frozenSplit";
			}
			else if (state == PaneState.Split)
			{
				return "split";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Takes a SheetViewType and writes "normal", "pageBreakPreview" or "pageLayout"; None and
		/// any other value give "none".
		/// </summary>
		internal static string ParseWorksheetViewType(SheetViewType type)
		{
			if (type == SheetViewType.Normal)
			{
				return "normal";
			}
			else if (type == SheetViewType.PageBreakPreview)
			{
				return "pageBreakPreview";
			}
			else if (type == SheetViewType.PageLayout)
			{
				return "pageLayout";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the same three view texts back into SheetViewType; other text, null included,
		/// gives None.
		/// </summary>
		internal static SheetViewType ParseWorksheetViewType(string type)
		{
			if (type == "normal")
			{
				return SheetViewType.Normal;
			}
			else if (type == "pageBreakPreview")
			{
				return SheetViewType.PageBreakPreview;
			}
			else if (type == "pageLayout")
			{
				return SheetViewType.PageLayout;
            }
            else
            {
                return SheetViewType.None;
            }
		}

		/// <summary>
		/// Reads a formula's kind: "array", "dataTable", "normal" or "shared", otherwise None.
		/// </summary>
		internal static FormulaType ParseFormulaType(string type)
		{
			if (type == "array")
			{
				return FormulaType.Array;
			}
			else if (type == "dataTable")
			{
				return FormulaType.DataTable;
			}
			else if (type == "normal")
			{
				return FormulaType.Normal;
			}
			else if (type == "shared")
			{
				return FormulaType.Shared;
            }
            else
            {
                return FormulaType.None;
            }
		}

		/// <summary>
		/// Writes Array, DataTable, Normal and Shared as the words the reader accepts; anything
		/// else gives "none".
		/// </summary>
		internal static string ParseFormulaType(FormulaType type)
		{
			if (type == FormulaType.Array)
			{
				return "array";
			}
			else if (type == FormulaType.DataTable)
			{
				return "dataTable";
			}
			else if (type == FormulaType.Normal)
			{
				return "normal";
			}
			else if (type == FormulaType.Shared)
			{
				return "shared";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a conditional format time period from ten texts. "last7Days" uses a digit and maps
		/// to LastSevenDays; the other nine are camel-case words such as "thisWeek" or "tomorrow".
		/// Other text gives None.
		/// </summary>
		internal static TimePeriod ParseTimePeriod(string timePeriod)
		{
			if (timePeriod == "last7Days")
			{
				return TimePeriod.LastSevenDays;
			}
			else if (timePeriod == "lastMonth")
			{
				return TimePeriod.LastMonth;
			}
			else if (timePeriod == "lastWeek")
			{
				return TimePeriod.LastWeek;
			}
			else if (timePeriod == "nextMonth")
			{
				return TimePeriod.NextMonth;
			}
			else if (timePeriod == "nextWeek")
			{
				return TimePeriod.NextWeek;
			}
			else if (timePeriod == "thisMonth")
			{
				return TimePeriod.ThisMonth;
			}
			else if (timePeriod == "thisWeek")
			{
				return TimePeriod.ThisWeek;
			}
			else if (timePeriod == "today")
			{
				return TimePeriod.Today;
			}
			else if (timePeriod == "tomorrow")
			{
				return TimePeriod.Tomorrow;
			}
			else if (timePeriod == "yesterday")
			{
				return TimePeriod.Yesterday;
            }
            else
            {
                return TimePeriod.None;
            }
		}

		/// <summary>
		/// Writes LastSevenDays as "last7Days" and the other nine members as their camel-case
		/// words; None gives "none".
		/// </summary>
		internal static string ParseTimePeriod(TimePeriod timePeriod)
		{
			if (timePeriod == TimePeriod.LastSevenDays)
			{
				return "last7Days";
			}
			else if (timePeriod == TimePeriod.LastMonth)
			{
				return "lastMonth";
			}
			else if (timePeriod == TimePeriod.LastWeek)
			{
				return "lastWeek";
			}
			else if (timePeriod == TimePeriod.NextMonth)
			{
				return "nextMonth";
			}
			else if (timePeriod == TimePeriod.NextWeek)
			{
				return "nextWeek";
			}
			else if (timePeriod == TimePeriod.ThisMonth)
			{
				return "thisMonth";
			}
			else if (timePeriod == TimePeriod.ThisWeek)
			{
				return "thisWeek";
			}
			else if (timePeriod == TimePeriod.Today)
			{
				return "today";
			}
			else if (timePeriod == TimePeriod.Tomorrow)
			{
				return "tomorrow";
			}
			else if (timePeriod == TimePeriod.Yesterday)
			{
				return "yesterday";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a conditional format rule type from eighteen texts. "aboveAverage" maps to
		/// AboveOrBelowAverage, one member for both directions; "top10" maps to Top; and the three
		/// "not..." texts map to DoesNot... members. Unknown text gives None.
		/// </summary>
		internal static ConditionalFormatType ParseConditionalFormatType(string type)
		{
			if (type == "aboveAverage")
			{
				return ConditionalFormatType.AboveOrBelowAverage;
			}
			else if (type == "beginsWith")
			{
				return ConditionalFormatType.BeginsWith;
			}
			else if (type == "cellIs")
			{
				return ConditionalFormatType.CellIs;
			}
			else if (type == "colorScale")
			{
				return ConditionalFormatType.ColorScale;
			}
			else if (type == "containsBlanks")
			{
				return ConditionalFormatType.ContainsBlanks;
			}
			else if (type == "containsErrors")
			{
				return ConditionalFormatType.ContainsErrors;
			}
			else if (type == "containsText")
			{
				return ConditionalFormatType.ContainsText;
			}
			else if (type == "dataBar")
			{
				return ConditionalFormatType.DataBar;
			}
			else if (type == "duplicateValues")
			{
				return ConditionalFormatType.DuplicateValues;
			}
			else if (type == "endsWith")
			{
				return ConditionalFormatType.EndsWith;
			}
			else if (type == "expression")
			{
				return ConditionalFormatType.Expression;
			}
			else if (type == "iconSet")
			{
				return ConditionalFormatType.IconSet;
			}
			else if (type == "notContainsBlanks")
			{
				return ConditionalFormatType.DoesNotContainBlanks;
			}
			else if (type == "notContainsErrors")
			{
				return ConditionalFormatType.DoesNotContainErrors;
			}
			else if (type == "notContainsText")
			{
				return ConditionalFormatType.DoesNotContainText;
			}
			else if (type == "timePeriod")
			{
				return ConditionalFormatType.TimePeriod;
			}
			else if (type == "top10")
			{
				return ConditionalFormatType.Top;
			}
			else if (type == "uniqueValues")
			{
				return ConditionalFormatType.UniqueValues;
            }
            else 
            {
                return ConditionalFormatType.None;
            }
		}

		/// <summary>
		/// Writes the eighteen rule types with the texts the reader accepts, for example Top as
		/// "top10" and DoesNotContainErrors as "notContainsErrors"; anything else gives "none".
		/// </summary>
		internal static string ParseConditionalFormatType(ConditionalFormatType type)
		{
			if (type == ConditionalFormatType.AboveOrBelowAverage)
			{
				return "aboveAverage";
			}
			else if (type == ConditionalFormatType.BeginsWith)
			{
				return "beginsWith";
			}
			else if (type == ConditionalFormatType.CellIs)
			{
				return "cellIs";
			}
			else if (type == ConditionalFormatType.ColorScale)
			{
				return "colorScale";
			}
			else if (type == ConditionalFormatType.ContainsBlanks)
			{
				return "containsBlanks";
			}
			else if (type == ConditionalFormatType.ContainsErrors)
			{
				return "containsErrors";
			}
			else if (type == ConditionalFormatType.ContainsText)
			{
				return "containsText";
			}
			else if (type == ConditionalFormatType.DataBar)
			{
				return "dataBar";
			}
			else if (type == ConditionalFormatType.DuplicateValues)
			{
				return "duplicateValues";
			}
			else if (type == ConditionalFormatType.EndsWith)
			{
				return "endsWith";
			}
			else if (type == ConditionalFormatType.Expression)
			{
				return "expression";
			}
			else if (type == ConditionalFormatType.IconSet)
			{
				return "iconSet";
			}
			else if (type == ConditionalFormatType.DoesNotContainBlanks)
			{
				return "notContainsBlanks";
			}
			else if (type == ConditionalFormatType.DoesNotContainErrors)
			{
				return "notContainsErrors";
			}
			else if (type == ConditionalFormatType.DoesNotContainText)
			{
				return "notContainsText";
			}
			else if (type == ConditionalFormatType.TimePeriod)
			{
				return "timePeriod";
			}
			else if (type == ConditionalFormatType.Top)
			{
				return "top10";
			}
			else if (type == ConditionalFormatType.UniqueValues)
			{
				return "uniqueValues";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the theme font scheme: "major" or "minor", otherwise None.
		/// </summary>
		internal static FontScheme ParseFontScheme(string scheme)
		{
			if (scheme == "major")
			{
				return FontScheme.Major;
			}
			else if (scheme == "minor")
			{
				return FontScheme.Minor;
            }
            else
            {
                return FontScheme.None;
            }
		}

		/// <summary>
		/// Writes Major and Minor back; None and any other value give "none".
		/// </summary>
		internal static string ParseFontScheme(FontScheme scheme)
		{
			if (scheme == FontScheme.Major)
			{
				return "major";
			}
			else if (scheme == FontScheme.Minor)
			{
				return "minor";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a date grouping level from six lower-case unit names, "year" down to "second";
		/// plurals such as "days" give None.
		/// </summary>
		internal static DateTimeGrouping ParseDateTimeGrouping(string grouping)
		{
			if (grouping == "day")
			{
				return DateTimeGrouping.Day;
			}
			else if (grouping == "hour")
			{
				return DateTimeGrouping.Hour;
			}
			else if (grouping == "minute")
			{
				return DateTimeGrouping.Minute;
			}
			else if (grouping == "month")
			{
				return DateTimeGrouping.Month;
			}
			else if (grouping == "second")
			{
				return DateTimeGrouping.Second;
			}
			else if (grouping == "year")
			{
				return DateTimeGrouping.Year;
            }
            else 
            {
                return DateTimeGrouping.None;
            }
		}

		/// <summary>
		/// Writes the six units back as the singular words the reader accepts; anything else gives
		/// "none".
		/// </summary>
		internal static string ParseDateTimeGrouping(DateTimeGrouping grouping)
		{
			if (grouping == DateTimeGrouping.Day)
			{
				return "day";
			}
			else if (grouping == DateTimeGrouping.Hour)
			{
				return "hour";
			}
			else if (grouping == DateTimeGrouping.Minute)
			{
				return "minute";
			}
			else if (grouping == DateTimeGrouping.Month)
			{
				return "month";
			}
			else if (grouping == DateTimeGrouping.Second)
			{
				return "second";
			}
			else if (grouping == DateTimeGrouping.Year)
			{
				return "year";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads an icon set name. The texts begin with the icon count as a digit, which the member
		/// names spell out, so "3Arrows" gives ThreeArrows. Some differ further: "3TrafficLights1"
		/// gives ThreeTrafficLights, "3TrafficLights2" gives ThreeTrafficLightsBlack, and "4Rating"
		/// and "5Rating" give FourRatings and FiveRatings. Unknown text gives None.
		/// </summary>
		internal static IconSetType ParseIconSetType(string type)
		{
			if (type == "3Arrows")
			{
				return IconSetType.ThreeArrows;
			}
			else if (type == "3ArrowsGray")
			{
				return IconSetType.ThreeArrowsGray;
			}
			else if (type == "3Flags")
			{
				return IconSetType.ThreeFlags;
			}
			else if (type == "3TrafficLights1")
			{
				return IconSetType.ThreeTrafficLights;
			}
			else if (type == "3TrafficLights2")
			{
				return IconSetType.ThreeTrafficLightsBlack;
			}
			else if (type == "3Signs")
			{
				return IconSetType.ThreeSigns;
			}
			else if (type == "3Symbols")
			{
				return IconSetType.ThreeSymbols;
			}
			else if (type == "3Symbols2")
			{
				return IconSetType.ThreeSymbols2;
			}
			else if (type == "4Arrows")
			{
				return IconSetType.FourArrows;
			}
			else if (type == "4ArrowsGray")
			{
				return IconSetType.FourArrowsGray;
			}
			else if (type == "4RedToBlack")
			{
				return IconSetType.FourRedToBlack;
			}
			else if (type == "4Rating")
			{
				return IconSetType.FourRatings;
			}
			else if (type == "4TrafficLights")
			{
				return IconSetType.FourTrafficLights;
			}
			else if (type == "5Arrows")
			{
				return IconSetType.FiveArrows;
			}
			else if (type == "5ArrowsGray")
			{
				return IconSetType.FiveArrowsGray;
			}
			else if (type == "5Rating")
			{
				return IconSetType.FiveRatings;
			}
			else if (type == "5Quarters")
			{
				return IconSetType.FiveQuarters;
            }
            else
            {
                return IconSetType.None;
            }
		}

		/// <summary>
		/// Writes each icon set with its digit-first text, keeping the trailing 1 or 2 on the
		/// three-light sets and the singular "Rating"; None gives "none".
		/// </summary>
		internal static string ParseIconSetType(IconSetType type)
		{
			if (type == IconSetType.ThreeArrows)
			{
				return "3Arrows";
			}
			else if (type == IconSetType.ThreeArrowsGray)
			{
				return "3ArrowsGray";
			}
			else if (type == IconSetType.ThreeFlags)
			{
				return "3Flags";
			}
			else if (type == IconSetType.ThreeTrafficLights)
			{
				return "3TrafficLights1";
			}
			else if (type == IconSetType.ThreeTrafficLightsBlack)
			{
				return "3TrafficLights2";
			}
			else if (type == IconSetType.ThreeSigns)
			{
				return "3Signs";
			}
			else if (type == IconSetType.ThreeSymbols)
			{
				return "3Symbols";
			}
			else if (type == IconSetType.ThreeSymbols2)
			{
				return "3Symbols2";
			}
			else if (type == IconSetType.FourArrows)
			{
				return "4Arrows";
			}
			else if (type == IconSetType.FourArrowsGray)
			{
				return "4ArrowsGray";
			}
			else if (type == IconSetType.FourRedToBlack)
			{
				return "4RedToBlack";
			}
			else if (type == IconSetType.FourRatings)
			{
				return "4Rating";
			}
			else if (type == IconSetType.FourTrafficLights)
			{
				return "4TrafficLights";
			}
			else if (type == IconSetType.FiveArrows)
			{
				return "5Arrows";
			}
			else if (type == IconSetType.FiveArrowsGray)
			{
				return "5ArrowsGray";
			}
			else if (type == IconSetType.FiveRatings)
			{
				return "5Rating";
			}
			else if (type == IconSetType.FiveQuarters)
			{
				return "5Quarters";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a dynamic filter type. Months are coded "M1" to "M12" and quarters "Q1" to "Q4",
		/// both with capital letters; since whole strings are compared, "M1" does not catch "M10",
		/// "M11" or "M12". Relative periods such as "lastQuarter" and "yearToDate" are camel-case
		/// words; other text gives None.
		/// </summary>
		internal static DynamicFilterType ParseDynamicFilterType(string type)
		{
			if (type == "aboveAverage")
			{
				return DynamicFilterType.AboveAverage;
			}
			else if (type == "belowAverage")
			{
				return DynamicFilterType.BelowAverage;
			}
			else if (type == "lastMonth")
			{
				return DynamicFilterType.LastMonth;
			}
			else if (type == "lastQuarter")
			{
				return DynamicFilterType.LastQuarter;
			}
			else if (type == "lastWeek")
			{
				return DynamicFilterType.LastWeek;
			}
			else if (type == "lastYear")
			{
				return DynamicFilterType.LastYear;
			}
			else if (type == "M1")
			{
				return DynamicFilterType.January;
			}
			else if (type == "M2")
			{
				return DynamicFilterType.February;
			}
			else if (type == "M3")
			{
				return DynamicFilterType.March;
			}
			else if (type == "M4")
			{
				return DynamicFilterType.April;
			}
			else if (type == "M5")
			{
				return DynamicFilterType.May;
			}
			else if (type == "M6")
			{
				return DynamicFilterType.June;
			}
			else if (type == "M7")
			{
				return DynamicFilterType.July;
			}
			else if (type == "M8")
			{
				return DynamicFilterType.August;
			}
			else if (type == "M9")
			{
				return DynamicFilterType.September;
			}
			else if (type == "M10")
			{
				return DynamicFilterType.October;
			}
			else if (type == "M11")
			{
				return DynamicFilterType.November;
			}
			else if (type == "M12")
			{
				return DynamicFilterType.December;
			}
			else if (type == "nextMonth")
			{
				return DynamicFilterType.NextMonth;
			}
			else if (type == "nextQuarter")
			{
				return DynamicFilterType.NextQuarter;
			}
			else if (type == "nextWeek")
			{
				return DynamicFilterType.NextWeek;
			}
			else if (type == "nextYear")
			{
				return DynamicFilterType.NextYear;
			}
			else if (type == "Q1")
			{
				return DynamicFilterType.FirstQuarter;
			}
			else if (type == "Q2")
			{
				return DynamicFilterType.SecondQuarter;
			}
			else if (type == "Q3")
			{
				return DynamicFilterType.ThirdQuarter;
			}
			else if (type == "Q4")
			{
				return DynamicFilterType.FourthQuarter;
			}
			else if (type == "thisMonth")
			{
				return DynamicFilterType.ThisMonth;
			}
			else if (type == "thisQuarter")
			{
				return DynamicFilterType.ThisQuarter;
			}
			else if (type == "thisWeek")
			{
				return DynamicFilterType.ThisWeek;
			}
			else if (type == "thisYear")
			{
				return DynamicFilterType.ThisYear;
			}
			else if (type == "today")
			{
				return DynamicFilterType.Today;
			}
			else if (type == "tomorrow")
			{
				return DynamicFilterType.Tomorrow;
			}
			else if (type == "yearToDate")
			{
				return DynamicFilterType.YearToDate;
			}
			else if (type == "yesterday")
			{
				return DynamicFilterType.Yesterday;
            }
            else
            {
                return DynamicFilterType.None;
            }
		}

		/// <summary>
		/// Writes each member as the code its reader accepts, for example October as "M10",
		/// ThirdQuarter as "Q3" and YearToDate as "yearToDate".
		/// </summary>
		internal static string ParseDynamicFilterType(DynamicFilterType type)
		{
			if (type == DynamicFilterType.AboveAverage)
			{
				return "aboveAverage";
			}
			else if (type == DynamicFilterType.BelowAverage)
			{
				return "belowAverage";
			}
			else if (type == DynamicFilterType.LastMonth)
			{
				return "lastMonth";
			}
			else if (type == DynamicFilterType.LastQuarter)
			{
				return "lastQuarter";
			}
			else if (type == DynamicFilterType.LastWeek)
			{
				return "lastWeek";
			}
			else if (type == DynamicFilterType.LastYear)
			{
				return "lastYear";
			}
			else if (type == DynamicFilterType.January)
			{
				return "M1";
			}
			else if (type == DynamicFilterType.February)
			{
				return "M2";
			}
			else if (type == DynamicFilterType.March)
			{
				return "M3";
			}
			else if (type == DynamicFilterType.April)
			{
				return "M4";
			}
			else if (type == DynamicFilterType.May)
			{
				return "M5";
			}
			else if (type == DynamicFilterType.June)
			{
				return "M6";
			}
			else if (type == DynamicFilterType.July)
			{
				return "M7";
			}
			else if (type == DynamicFilterType.August)
			{
				return "M8";
			}
			else if (type == DynamicFilterType.September)
			{
				return "M9";
			}
			else if (type == DynamicFilterType.October)
			{
				return "M10";
			}
			else if (type == DynamicFilterType.November)
			{
				return "M11";
			}
			else if (type == DynamicFilterType.December)
			{
				return "M12";
			}
			else if (type == DynamicFilterType.NextMonth)
			{
				return "nextMonth";
			}
			else if (type == DynamicFilterType.NextQuarter)
			{
				return "nextQuarter";
			}
			else if (type == DynamicFilterType.NextWeek)
			{
				return "nextWeek";
			}
			else if (type == DynamicFilterType.NextYear)
			{
				return "nextYear";
			}
			else if (type == DynamicFilterType.FirstQuarter)
			{
				return "Q1";
			}
			else if (type == DynamicFilterType.SecondQuarter)
			{
				return "Q2";
			}
			else if (type == DynamicFilterType.ThirdQuarter)
			{
				return "Q3";
			}
			else if (type == DynamicFilterType.FourthQuarter)
			{
				return "Q4";
			}
			else if (type == DynamicFilterType.ThisMonth)
			{
				return "thisMonth";
			}
			else if (type == DynamicFilterType.ThisQuarter)
			{
				return "thisQuarter";
			}
			else if (type == DynamicFilterType.ThisWeek)
			{
				return "thisWeek";
			}
			else if (type == DynamicFilterType.ThisYear)
			{
				return "thisYear";
			}
			else if (type == DynamicFilterType.Today)
			{
				return "today";
			}
			else if (type == DynamicFilterType.Tomorrow)
			{
				return "tomorrow";
			}
			else if (type == DynamicFilterType.YearToDate)
			{
				return "yearToDate";
			}
			else if (type == DynamicFilterType.Yesterday)
			{
				return "yesterday";
            }
            else
            {
                return "null";
            }
		}

		/// <summary>
		/// Reads how a drawing anchor is edited: "absolute", "oneCell" or "twoCell". The text is
		/// singular while the member is TwoCells, so "twoCells" gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Drawing.EditAs ParseEditAs(string edit)
		{
			if (edit == "absolute")
			{
				return Independentsoft.Office.Spreadsheet.Drawing.EditAs.Absolute;
			}
			else if (edit == "oneCell")
			{
				return Independentsoft.Office.Spreadsheet.Drawing.EditAs.OneCell;
			}
			else if (edit == "twoCell")
			{
				return Independentsoft.Office.Spreadsheet.Drawing.EditAs.TwoCells;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.Drawing.EditAs.None;
            }
		}

		/// <summary>
		/// Writes TwoCells back as the singular "twoCell" the reader expects, and Absolute and
		/// OneCell as their camel-case words; None gives "none".
		/// </summary>
		internal static string ParseEditAs(Independentsoft.Office.Spreadsheet.Drawing.EditAs edit)
		{
			if (edit == Independentsoft.Office.Spreadsheet.Drawing.EditAs.Absolute)
			{
				return "absolute";
			}
			else if (edit == Independentsoft.Office.Spreadsheet.Drawing.EditAs.OneCell)
			{
				return "oneCell";
			}
			else if (edit == Independentsoft.Office.Spreadsheet.Drawing.EditAs.TwoCells)
			{
				return "twoCell";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a DDE value's type: "b" gives Boolean, "e" Error, "n" RealNumber, "nil" Nil and
		/// "str" String. Whole-string comparison keeps "n" from catching "nil". ParseCellType uses
		/// some of the same letters but returns a different enum.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType ParseDdeValueType(string type)
		{
			if (type == "b")
			{
				return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Boolean;
			}
			else if (type == "e")
			{
				return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Error;
			}
			else if (type == "n")
			{
				return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.RealNumber;
			}
			else if (type == "nil")
			{
				return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Nil;
			}
			else if (type == "str")
			{
				return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.String;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.None;
            }
		}

		/// <summary>
		/// Writes the five DDE value types back as their short codes; None gives "none".
		/// </summary>
		internal static string ParseDdeValueType(Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Boolean)
			{
				return "b";
			}
			else if (type == Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Error)
			{
				return "e";
			}
			else if (type == Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.RealNumber)
			{
				return "n";
			}
			else if (type == Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.Nil)
			{
				return "nil";
			}
			else if (type == Independentsoft.Office.Spreadsheet.ExternalLinks.DdeValueType.String)
			{
				return "str";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes a pivot field's sort type as "ascending", "descending" or "manual"; None and any
		/// other value give "none".
		/// </summary>
		internal static string ParseFieldSortType(Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Ascending)
			{
				return "ascending";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Descending)
			{
				return "descending";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Manual)
			{
				return "manual";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the three sort words back into FieldSortType; abbreviations such as "asc" give
		/// None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType ParseFieldSortType(string type)
		{
			if (type == "ascending")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Ascending;
			}
			else if (type == "descending")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Descending;
			}
			else if (type == "manual")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.Manual;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.FieldSortType.None;
            }
		}

		/// <summary>
		/// Reads a pivot table format action: "blank", "drill", "formatting" or "formula",
		/// otherwise None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType ParsePivotTableFormatType(string type)
		{
			if (type == "blank")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Blank;
			}
			else if (type == "drill")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Drill;
			}
			else if (type == "formatting")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Formatting;
			}
			else if (type == "formula")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Formula;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.None;
            }
		}

		/// <summary>
		/// Writes the four format actions as the words the reader accepts; anything else gives
		/// "none".
		/// </summary>
		internal static string ParsePivotTableFormatType(Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Blank)
			{
				return "blank";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Drill)
			{
				return "drill";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Formatting)
			{
				return "formatting";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableFormatType.Formula)
			{
				return "formula";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a pivot item type from fifteen texts. "avg" gives Average and "grand" gives
		/// GrandTotal; "count" and "countA" are separate. "stdDevP" and "varP" need a capital P,
		/// the reverse of ParseDataConsolidateFunction. "default" is a real member; unknown text
		/// gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType ParsePivotItemType(string type)
		{
			if (type == "avg")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Average;
			}
			else if (type == "blank")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Blank;
			}
			else if (type == "count")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Count;
			}
			else if (type == "countA")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.CountA;
			}
			else if (type == "data")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Data;
			}
			else if (type == "default")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Default;
			}
			else if (type == "grand")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.GrandTotal;
			}
			else if (type == "max")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Maximum;
			}
			else if (type == "min")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Minimum;
			}
			else if (type == "product")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Product;
			}
			else if (type == "stdDev")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.StandardDeviation;
			}
			else if (type == "stdDevP")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.StandardDeviationPopulation;
			}
			else if (type == "sum")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Sum;
			}
			else if (type == "var")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Variance;
			}
			else if (type == "varP")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.VariancePopulation;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.None;
            }
		}

		/// <summary>
		/// Writes each pivot item type with its reader's exact text, including the capital P of
		/// "stdDevP" and "varP"; None gives "none".
		/// </summary>
		internal static string ParsePivotItemType(Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Average)
			{
				return "avg";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Blank)
			{
				return "blank";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Count)
			{
				return "count";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.CountA)
			{
				return "countA";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Data)
			{
				return "data";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Default)
			{
				return "default";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.GrandTotal)
			{
				return "grand";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Maximum)
			{
				return "max";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Minimum)
			{
				return "min";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Product)
			{
				return "product";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.StandardDeviation)
			{
				return "stdDev";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.StandardDeviationPopulation)
			{
				return "stdDevP";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Sum)
			{
				return "sum";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.Variance)
			{
				return "var";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotItemType.VariancePopulation)
			{
				return "varP";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes a pivot axis with the "axis" prefix the texts share: Column gives "axisCol", Row
		/// "axisRow", Page "axisPage" and Values "axisValues". None gives "none".
		/// </summary>
		internal static string ParsePivotTableAxis(Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis axis)
		{
			if (axis == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Column)
			{
				return "axisCol";
			}
			else if (axis == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Page)
			{
				return "axisPage";
			}
			else if (axis == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Row)
			{
				return "axisRow";
			}
			else if (axis == Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Values)
			{
				return "axisValues";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the four prefixed axis texts; a bare "row" or "col" is not matched and gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis ParsePivotTableAxis(string axis)
		{
			if (axis == "axisCol")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Column;
			}
			else if (axis == "axisPage")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Page;
			}
			else if (axis == "axisRow")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Row;
			}
			else if (axis == "axisValues")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.Values;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.PivotTableAxis.None;
            }
		}

		/// <summary>
		/// Reads a pivot area type from six texts, including "topRight" and "origin"; "all" is also
		/// accepted by other readers, but here it maps to PivotAreaType.All. Unknown text gives
		/// None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType ParsePivotAreaType(string type)
		{
			if (type == "all")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.All;
			}
			else if (type == "button")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Button;
			}
			else if (type == "data")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Data;
			}
			else if (type == "normal")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Normal;
			}
			else if (type == "origin")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Origin;
			}
			else if (type == "topRight")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.TopRight;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.None;
            }
		}

		/// <summary>
		/// Writes the six area types as the words the reader accepts; anything else gives "none".
		/// </summary>
		internal static string ParsePivotAreaType(Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.All)
			{
				return "all";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Button)
			{
				return "button";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Data)
			{
				return "data";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Normal)
			{
				return "normal";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.Origin)
			{
				return "origin";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.PivotAreaType.TopRight)
			{
				return "topRight";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a pivot cache source type: "consolidation" gives ConsolidationRanges, "scenario"
		/// gives ScenarioSummaryReport, and "external" and "worksheet" give their same-named
		/// members. Other text gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.SourceType ParseSourceType(string type)
		{
			if (type == "consolidation")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.SourceType.ConsolidationRanges;
			}
			else if (type == "external")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.SourceType.External;
			}
			else if (type == "scenario")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.SourceType.ScenarioSummaryReport;
			}
			else if (type == "worksheet")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.SourceType.Worksheet;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.SourceType.None;
            }
		}

		/// <summary>
		/// Writes the four source types as the short texts the reader matches; None gives "none".
		/// </summary>
		internal static string ParseSourceType(Independentsoft.Office.Spreadsheet.PivotTables.SourceType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.PivotTables.SourceType.ConsolidationRanges)
			{
				return "consolidation";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.SourceType.External)
			{
				return "external";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.SourceType.ScenarioSummaryReport)
			{
				return "scenario";
			}
			else if (type == Independentsoft.Office.Spreadsheet.PivotTables.SourceType.Worksheet)
			{
				return "worksheet";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a data field's display format from nine texts. "percent" gives Percentage,
		/// "percentDiff" PercentageDifference, "percentOfCol" PercentageOfColumn and "runTotal"
		/// RunningTotal. Whole strings are compared, so "percent" does not catch the longer percent
		/// texts.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat ParseDisplayFormat(string format)
		{
			if (format == "difference")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Difference;
			}
			else if (format == "index")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Index;
			}
			else if (format == "normal")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Normal;
			}
			else if (format == "percent")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Percentage;
			}
			else if (format == "percentDiff")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageDifference;
			}
			else if (format == "percentOfCol")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfColumn;
			}
			else if (format == "percentOfRow")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfRow;
			}
			else if (format == "percentOfTotal")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfTotal;
			}
			else if (format == "runTotal")
			{
				return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.RunningTotal;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.None;
            }
		}

		/// <summary>
		/// Writes the nine display formats back with the abbreviated texts the reader accepts; None
		/// gives "none".
		/// </summary>
		internal static string ParseDisplayFormat(Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat format)
		{
			if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Difference)
			{
				return "difference";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Index)
			{
				return "index";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Normal)
			{
				return "normal";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.Percentage)
			{
				return "percent";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageDifference)
			{
				return "percentDiff";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfColumn)
			{
				return "percentOfCol";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfRow)
			{
				return "percentOfRow";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.PercentageOfTotal)
			{
				return "percentOfTotal";
			}
			else if (format == Independentsoft.Office.Spreadsheet.PivotTables.DisplayFormat.RunningTotal)
			{
				return "runTotal";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads how a query table grows or shrinks on refresh: "insertClear", "insertDelete" or
		/// "overwriteClear", otherwise None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType ParseGrowShrinkType(string type)
		{
			if (type == "insertClear")
			{
				return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertClear;
			}
			else if (type == "insertDelete")
			{
				return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertDelete;
			}
			else if (type == "overwriteClear")
			{
				return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.OverwriteClear;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.None;
            }
		}

		/// <summary>
		/// Writes the three grow and shrink modes back as their camel-case texts; None gives
		/// "none".
		/// </summary>
		internal static string ParseGrowShrinkType(Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertClear)
			{
				return "insertClear";
			}
			else if (type == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.InsertDelete)
			{
				return "insertDelete";
			}
			else if (type == Independentsoft.Office.Spreadsheet.QueryTables.GrowShrinkType.OverwriteClear)
			{
				return "overwriteClear";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a revision action: "add" or "delete", otherwise None. The second test puts the
		/// literal first, but string == gives the same result either way round, null included.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Revisions.RevisionAction ParseRevisionAction(string action)
		{
			if (action == "add")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Add;
			}
			else if ("delete" == action)
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Delete;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.None;
            }
		}

		/// <summary>
		/// Writes Add and Delete back as "add" and "delete"; None gives "none".
		/// </summary>
		internal static string ParseRevisionAction(Independentsoft.Office.Spreadsheet.Revisions.RevisionAction action)
		{
			if (action == Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Add)
			{
				return "add";
			}
			else if (action == Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Delete)
			{
				return "delete";
            }
            else 
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a revision formula expression type. "ref" gives Reference and "refError" gives
		/// ReferenceIsError, while "area", "areaError" and "computedArea" give their same-named
		/// members. Whole strings are compared, so "area" does not catch "areaError".
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType ParseFormulaExpressionType(string type)
		{
			if (type == "area")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.Area;
			}
			else if (type == "areaError")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.AreaError;
			}
			else if (type == "computedArea")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.ComputedArea;
			}
			else if (type == "ref")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.Reference;
			}
			else if (type == "refError")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.ReferenceIsError;
            }
            else 
            {
                return Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.None;
            }
		}

		/// <summary>
		/// Writes the five expression types back with the short texts the reader accepts; None
		/// gives "none".
		/// </summary>
		internal static string ParseFormulaExpressionType(Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.Area)
			{
				return "area";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.AreaError)
			{
				return "areaError";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.ComputedArea)
			{
				return "computedArea";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.Reference)
			{
				return "ref";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.FormulaExpressionType.ReferenceIsError)
			{
				return "refError";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads a row or column revision action: "deleteCol", "deleteRow", "insertCol" or
		/// "insertRow". Column texts end in "Col", so "deleteColumn" gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType ParseRowColumnActionType(string type)
		{
			if (type == "deleteCol")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteColumn;
			}
			else if (type == "deleteRow")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteRow;
			}
			else if (type == "insertCol")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertColumn;
			}
			else if (type == "insertRow")
			{
				return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertRow;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.None;
            }
		}

		/// <summary>
		/// Writes DeleteColumn and InsertColumn with the short "Col" suffix the reader expects, and
		/// the two row actions with "Row"; None gives "none".
		/// </summary>
		internal static string ParseRowColumnActionType(Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteColumn)
			{
				return "deleteCol";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.DeleteRow)
			{
				return "deleteRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertColumn)
			{
				return "insertCol";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Revisions.RowColumnActionType.InsertRow)
			{
				return "insertRow";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes a cell's vertical alignment as "top", "center", "bottom", "justify" or
		/// "distributed"; None and any other value give "none".
		/// </summary>
		internal static string ParseVerticalAlignment(Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment alignment)
		{
			if (alignment == Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Top)
			{
				return "top";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Center)
			{
				return "center";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Bottom)
			{
				return "bottom";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Justify)
			{
				return "justify";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Distributed)
			{
				return "distributed";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads the five vertical alignment words; "center" is also accepted by the horizontal and
		/// phonetic alignment readers, each of which returns its own enum. Other text gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment ParseVerticalAlignment(string alignment)
		{
			if (alignment == "top")
			{
				return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Top;
			}
			else if (alignment == "center")
			{
				return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Center;
			}
			else if (alignment == "bottom")
			{
				return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Bottom;
			}
			else if (alignment == "justify")
			{
				return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Justify;
			}
			else if (alignment == "distributed")
			{
				return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.Distributed;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.VerticalAlignment.None;
            }
		}

		/// <summary>
		/// Writes a gradient fill type as "linear" or "path"; None gives "none".
		/// </summary>
		internal static string ParseGradientType(Independentsoft.Office.Spreadsheet.Styles.GradientType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Styles.GradientType.Linear)
			{
				return "linear";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.GradientType.Path)
			{
				return "path";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads "linear" or "path" into GradientType; other text, null included, gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.GradientType ParseGradientType(string type)
		{
			if (type == "linear")
			{
				return Independentsoft.Office.Spreadsheet.Styles.GradientType.Linear;
			}
			else if (type == "path")
			{
				return Independentsoft.Office.Spreadsheet.Styles.GradientType.Path;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.GradientType.None;
            }
		}

		/// <summary>
		/// Reads horizontal alignment from eight words. "center" and "centerContinuous" are
		/// separate members, and the whole-string comparison keeps the first from catching the
		/// second. Other text gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment ParseHorizontalAlignment(string alignment)
		{
			if (alignment == "center")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Center;
			}
			else if (alignment == "centerContinuous")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.CenterContinuous;
			}
			else if (alignment == "distributed")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Distributed;
			}
			else if (alignment == "fill")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Fill;
			}
			else if (alignment == "general")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.General;
			}
			else if (alignment == "justify")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Justify;
			}
			else if (alignment == "left")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Left;
			}
			else if (alignment == "right")
			{
				return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Right;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.None;
            }
		}

		/// <summary>
		/// Writes the eight horizontal alignments as the words the reader accepts; anything else
		/// gives "none".
		/// </summary>
		internal static string ParseHorizontalAlignment(Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment alignment)
		{
			if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Center)
			{
				return "center";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.CenterContinuous)
			{
				return "centerContinuous";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Distributed)
			{
				return "distributed";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Fill)
			{
				return "fill";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.General)
			{
				return "general";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Justify)
			{
				return "justify";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Left)
			{
				return "left";
			}
			else if (alignment == Independentsoft.Office.Spreadsheet.Styles.HorizontalAlignment.Right)
			{
				return "right";
            }
            else
            {
                return "none";
            }		
		}

		/// <summary>
		/// Reads a border line style from thirteen texts such as "thin", "mediumDashed" and
		/// "slantDashDot". Unlike ParsePatternType and ParseUnderlineType, "none" has no branch of
		/// its own, so it and any unknown text both give None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.BorderStyle ParseBorderStyle(string style)
		{
			if (style == "dashDot")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDot;
			}
			else if (style == "dashDotDot")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDotDot;
			}
			else if (style == "dashed")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dashed;
			}
			else if (style == "dotted")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dotted;
			}
			else if (style == "double")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Double;
			}
			else if (style == "hair")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Hair;
			}
			else if (style == "medium")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Medium;
			}
			else if (style == "mediumDashDot")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDot;
			}
			else if (style == "mediumDashDotDot")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDotDot;
			}
			else if (style == "mediumDashed")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashed;
			}
			else if (style == "slantDashDot")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.SlantDashDot;
			}
			else if (style == "thick")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thick;
			}
			else if (style == "thin")
			{
				return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thin;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.BorderStyle.None;
            }
		}

		/// <summary>
		/// Writes the thirteen border styles back with the texts the reader accepts; None gives
		/// "none", which the reader maps back to None.
		/// </summary>
		internal static string ParseBorderStyle(Independentsoft.Office.Spreadsheet.Styles.BorderStyle style)
		{
			if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDot)
			{
				return "dashDot";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.DashDotDot)
			{
				return "dashDotDot";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dashed)
			{
				return "dashed";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Dotted)
			{
				return "dotted";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Double)
			{
				return "double";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Hair)
			{
				return "hair";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Medium)
			{
				return "medium";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDot)
			{
				return "mediumDashDot";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashDotDot)
			{
				return "mediumDashDotDot";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.MediumDashed)
			{
				return "mediumDashed";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.SlantDashDot)
			{
				return "slantDashDot";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thick)
			{
				return "thick";
			}
			else if (style == Independentsoft.Office.Spreadsheet.Styles.BorderStyle.Thin)
			{
				return "thin";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Writes a fill pattern type. PatternType.None is a real member here and gives "none";
		/// every other unlisted value, NotDefined included, gives "notdefined".
		/// </summary>
		internal static string ParsePatternType(Independentsoft.Office.Spreadsheet.Styles.PatternType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkDown)
			{
				return "darkDown";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGray)
			{
				return "darkGray";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGrid)
			{
				return "darkGrid";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkHorizontal)
			{
				return "darkHorizontal";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkTrellis)
			{
				return "darkTrellis";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkUp)
			{
				return "darkUp";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkVertical)
			{
				return "darkVertical";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray0625)
			{
				return "gray0625";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray125)
			{
				return "gray125";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightDown)
			{
				return "lightDown";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGray)
			{
				return "lightGray";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGrid)
			{
				return "lightGrid";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightHorizontal)
			{
				return "lightHorizontal";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightTrellis)
			{
				return "lightTrellis";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightUp)
			{
				return "lightUp";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.LightVertical)
			{
				return "lightVertical";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.MediumGray)
			{
				return "mediumGray";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.Solid)
			{
				return "solid";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.PatternType.None)
			{
				return "none";
            }
            else
            {
                return "notdefined";
            }			
		}

		/// <summary>
		/// Like ParseUnderlineType, keeps the explicit text "none" apart from anything unknown. For
		/// example, "none" gives PatternType.None, while null, an empty string or "notdefined" give
		/// NotDefined.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.PatternType ParsePatternType(string type)
		{
			if (type == "darkDown")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkDown;
			}
			else if (type == "darkGray")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGray;
			}
			else if (type == "darkGrid")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkGrid;
			}
			else if (type == "darkHorizontal")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkHorizontal;
			}
			else if (type == "darkTrellis")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkTrellis;
			}
			else if (type == "darkUp")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkUp;
			}
			else if (type == "darkVertical")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.DarkVertical;
			}
			else if (type == "gray0625")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray0625;
			}
			else if (type == "gray125")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.Gray125;
			}
			else if (type == "lightDown")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightDown;
			}
			else if (type == "lightGray")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGray;
			}
			else if (type == "lightGrid")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightGrid;
			}
			else if (type == "lightHorizontal")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightHorizontal;
			}
			else if (type == "lightTrellis")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightTrellis;
			}
			else if (type == "lightUp")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightUp;
			}
			else if (type == "lightVertical")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.LightVertical;
			}
			else if (type == "mediumGray")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.MediumGray;
			}
			else if (type == "solid")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.Solid;
			}
			else if (type == "none")
			{
				return Independentsoft.Office.Spreadsheet.Styles.PatternType.None;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.PatternType.NotDefined;
            }	
		}
	
		/// <summary>
		/// Reads a table style element type from twenty-eight texts. Several member names differ
		/// from their text: "firstHeaderCell" gives FirstHeaderRow, "firstTotalCell" gives
		/// FirstTotalRow, "lastHeaderCell" gives LastHeader and "lastTotalCell" gives LastTotalRow,
		/// so the pairing lives only in this table. Unknown text gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Styles.TableStyleType ParseTableStyleType(string type)
		{
			if (type == "blankRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.BlankRow;
			}
			else if (type == "firstColumn")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumn;
			}
			else if (type == "firstColumnStripe")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnStripe;
			}
			else if (type == "firstColumnSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnSubheading;
			}
			else if (type == "firstHeaderCell")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstHeaderRow;
			}
			else if (type == "firstRowStripe")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowStripe;
			}
			else if (type == "firstRowSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowSubheading;
			}
			else if (type == "firstSubtotalColumn")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalColumn;
			}
			else if (type == "firstSubtotalRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalRow;
			}
			else if (type == "firstTotalCell")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstTotalRow;
			}
			else if (type == "headerRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.HeaderRow;
			}
			else if (type == "lastColumn")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastColumn;
			}
			else if (type == "lastHeaderCell")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastHeader;
			}
			else if (type == "lastTotalCell")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastTotalRow;
			}
			else if (type == "pageFieldLabels")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldLabels;
			}
			else if (type == "pageFieldValues")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldValues;
			}
			else if (type == "secondColumnStripe")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnStripe;
			}
			else if (type == "secondColumnSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnSubheading;
			}
			else if (type == "secondRowStripe")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowStripe;
			}
			else if (type == "secondRowSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowSubheading;
			}
			else if (type == "secondSubtotalColumn")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalColumn;
			}
			else if (type == "secondSubtotalRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalRow;
			}
			else if (type == "thirdColumnSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdColumnSubheading;
			}
			else if (type == "thirdRowSubheading")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdRowSubheading;
			}
			else if (type == "thirdSubtotalColumn")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalColumn;
			}
			else if (type == "thirdSubtotalRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalRow;
			}
			else if (type == "totalRow")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.TotalRow;
			}
			else if (type == "wholeTable")
			{
				return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.WholeTable;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Styles.TableStyleType.None;
            }
		}
	
		/// <summary>
		/// Writes each table style element with its reader's text, turning FirstHeaderRow back into
		/// "firstHeaderCell" and LastTotalRow into "lastTotalCell"; None gives "none".
		/// </summary>
		internal static string ParseTableStyleType(Independentsoft.Office.Spreadsheet.Styles.TableStyleType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.BlankRow)
			{
				return "blankRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumn)
			{
				return "firstColumn";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnStripe)
			{
				return "firstColumnStripe";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstColumnSubheading)
			{
				return "firstColumnSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstHeaderRow)
			{
				return "firstHeaderCell";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowStripe)
			{
				return "firstRowStripe";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstRowSubheading)
			{
				return "firstRowSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalColumn)
			{
				return "firstSubtotalColumn";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstSubtotalRow)
			{
				return "firstSubtotalRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.FirstTotalRow)
			{
				return "firstTotalCell";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.HeaderRow)
			{
				return "headerRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastColumn)
			{
				return "lastColumn";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastHeader)
			{
				return "lastHeaderCell";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.LastTotalRow)
			{
				return "lastTotalCell";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldLabels)
			{
				return "pageFieldLabels";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.PageFieldValues)
			{
				return "pageFieldValues";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnStripe)
			{
				return "secondColumnStripe";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondColumnSubheading)
			{
				return "secondColumnSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowStripe)
			{
				return "secondRowStripe";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondRowSubheading)
			{
				return "secondRowSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalColumn)
			{
				return "secondSubtotalColumn";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.SecondSubtotalRow)
			{
				return "secondSubtotalRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdColumnSubheading)
			{
				return "thirdColumnSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdRowSubheading)
			{
				return "thirdRowSubheading";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalColumn)
			{
				return "thirdSubtotalColumn";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.ThirdSubtotalRow)
			{
				return "thirdSubtotalRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.TotalRow)
			{
				return "totalRow";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Styles.TableStyleType.WholeTable)
			{
				return "wholeTable";
            }
            else
            {
                return "none";
            }
		}
	
		/// <summary>
		/// Reads a table's totals row function from nine texts. "count" gives NonEmptyCellCount,
		/// "countNums" gives CountNumbers and "custom" gives CustomFormula; there is no "stdDevp"
		/// or "varp" here. Unknown text gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction ParseTotalsRowFunction(string function)
		{
			if (function == "average")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Average;
			}
			else if (function == "count")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.NonEmptyCellCount;
			}
			else if (function == "countNums")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.CountNumbers;
			}
			else if (function == "custom")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.CustomFormula;
			}
			else if (function == "max")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Maximum;
			}
			else if (function == "min")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Minimum;
			}
			else if (function == "stdDev")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.StandardDeviation;
			}
			else if (function == "sum")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Sum;
			}
			else if (function == "var")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Variance;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.None;
            }
		}

		/// <summary>
		/// Writes the nine totals functions with the texts the reader accepts, NonEmptyCellCount as
		/// "count" and CustomFormula as "custom"; None gives "none".
		/// </summary>
		internal static string ParseTotalsRowFunction(Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction function)
		{
			if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Average)
			{
				return "average";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.NonEmptyCellCount)
			{
				return "count";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.CountNumbers)
			{
				return "countNums";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.CustomFormula)
			{
				return "custom";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Maximum)
			{
				return "max";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Minimum)
			{
				return "min";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.StandardDeviation)
			{
				return "stdDev";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Sum)
			{
				return "sum";
			}
			else if (function == Independentsoft.Office.Spreadsheet.Tables.TotalsRowFunction.Variance)
			{
				return "var";
            }
            else
            {
                return "none";
            }
		}

		/// <summary>
		/// Reads what a table is built on: "queryTable", "worksheet" or "xml", otherwise None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Tables.TableType ParseTableType(string type)
		{
			if (type == "queryTable")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TableType.QueryTable;
			}
			else if (type == "worksheet")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TableType.Worksheet;
			}
			else if (type == "xml")
			{
				return Independentsoft.Office.Spreadsheet.Tables.TableType.Xml;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Tables.TableType.None;
            }
		}

		/// <summary>
		/// Writes QueryTable, Worksheet and Xml back as the words the reader accepts; None gives
		/// "none".
		/// </summary>
		internal static string ParseTableType(Independentsoft.Office.Spreadsheet.Tables.TableType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Tables.TableType.QueryTable)
			{
				return "queryTable";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.TableType.Worksheet)
			{
				return "worksheet";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.TableType.Xml)
			{
				return "xml";
            }
            else
            {
                return "none";
            }		
		}

		/// <summary>
		/// Reads an XML map column's data type from forty-five XML Schema built-in type names.
		/// Names must match the schema's own case: "ID", "IDREF", "ENTITY", "NMTOKEN" and
		/// "NOTATION" are upper case, and "Name", "NCName" and "QName" are mixed case. "int" and
		/// "integer" are separate members, and a prefixed form such as "xs:string" gives None.
		/// </summary>
		internal static Independentsoft.Office.Spreadsheet.Tables.XmlDataType ParseXmlDataType(string type)
		{
			if (type == "anyType")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyType;
			}
			else if (type == "anyURI")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyUri;
			}
			else if (type == "base64Binary")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Base64EncodedBinary;
			}
			else if (type == "boolean")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Boolean;
			}
			else if (type == "byte")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Byte;
			}
			else if (type == "date")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Date;
			}
			else if (type == "dateTime")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.DateTime;
			}
			else if (type == "decimal")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Decimal;
			}
			else if (type == "double")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Double;
			}
			else if (type == "duration")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Duration;
			}
			else if (type == "ENTITIES")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entities;
			}
			else if (type == "ENTITY")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entity;
			}
			else if (type == "float")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Float;
			}
			else if (type == "gDay")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianDay;
			}
			else if (type == "gMonth")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonth;
			}
			else if (type == "gMonthDay")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonthDay;
			}
			else if (type == "gYear")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYear;
			}
			else if (type == "gYearMonth")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYearMonth;
			}
			else if (type == "hexBinary")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.HexBinary;
			}
			else if (type == "ID")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.ID;
			}
			else if (type == "IDREF")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRef;
			}
			else if (type == "IDREFS")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRefs;
			}
			else if (type == "int")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Int;
			}
			else if (type == "integer")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Integer;
			}
			else if (type == "language")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Language;
			}
			else if (type == "long")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Long;
			}
			else if (type == "Name")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Name;
			}
			else if (type == "NCName")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonColonizedName;
			}
			else if (type == "negativeInteger")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NegativeInteger;
			}
			else if (type == "NMTOKEN")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMToken;
			}
			else if (type == "NMTOKENS")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMTokens;
			}
			else if (type == "nonNegativeInteger")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonNegativeInteger;
			}
			else if (type == "nonPositiveInteger")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonPositiveInteger;
			}
			else if (type == "normalizedString")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NormalizedString;
			}
			else if (type == "NOTATION")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Notation;
			}
			else if (type == "positiveInteger")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.PositiveInteger;
			}
			else if (type == "QName")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.QualifiedName;
			}
			else if (type == "short")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Short;
			}
			else if (type == "string")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.String;
			}
			else if (type == "time")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Time;
			}
			else if (type == "token")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Token;
			}
			else if (type == "unsignedByte")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedByte;
			}
			else if (type == "unsignedInt")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedInteger;
			}
			else if (type == "unsignedLong")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedLong;
			}
			else if (type == "unsignedShort")
			{
				return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedShort;
            }
            else
            {
                return Independentsoft.Office.Spreadsheet.Tables.XmlDataType.None;
            }
		}
	
		/// <summary>
		/// Writes each XML data type with its exact schema name, for example UnsignedInteger as
		/// "unsignedInt", AnyUri as "anyURI" and NonColonizedName as "NCName"; None gives "none".
		/// </summary>
		internal static string ParseXmlDataType(Independentsoft.Office.Spreadsheet.Tables.XmlDataType type)
		{
			if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyType)
			{
				return "anyType";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.AnyUri)
			{
				return "anyURI";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Base64EncodedBinary)
			{
				return "base64Binary";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Boolean)
			{
				return "boolean";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Byte)
			{
				return "byte";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Date)
			{
				return "date";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.DateTime)
			{
				return "dateTime";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Decimal)
			{
				return "decimal";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Double)
			{
				return "double";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Duration)
			{
				return "duration";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entities)
			{
				return "ENTITIES";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Entity)
			{
				return "ENTITY";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Float)
			{
				return "float";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianDay)
			{
				return "gDay";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonth)
			{
				return "gMonth";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianMonthDay)
			{
				return "gMonthDay";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYear)
			{
				return "gYear";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.GregorianYearMonth)
			{
				return "gYearMonth";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.HexBinary)
			{
				return "hexBinary";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.ID)
			{
				return "ID";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRef)
			{
				return "IDREF";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.IDRefs)
			{
				return "IDREFS";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Int)
			{
				return "int";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Integer)
			{
				return "integer";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Language)
			{
				return "language";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Long)
			{
				return "long";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Name)
			{
				return "Name";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonColonizedName)
			{
				return "NCName";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NegativeInteger)
			{
				return "negativeInteger";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMToken)
			{
				return "NMTOKEN";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NMTokens)
			{
				return "NMTOKENS";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonNegativeInteger)
			{
				return "nonNegativeInteger";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NonPositiveInteger)
			{
				return "nonPositiveInteger";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.NormalizedString)
			{
				return "normalizedString";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Notation)
			{
				return "NOTATION";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.PositiveInteger)
			{
				return "positiveInteger";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.QualifiedName)
			{
				return "QName";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Short)
			{
				return "short";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.String)
			{
				return "string";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Time)
			{
				return "time";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.Token)
			{
				return "token";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedByte)
			{
				return "unsignedByte";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedInteger)
			{
				return "unsignedInt";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedLong)
			{
				return "unsignedLong";
			}
			else if (type == Independentsoft.Office.Spreadsheet.Tables.XmlDataType.UnsignedShort)
			{
				return "unsignedShort";
            }
            else
            {
                return "none";
            }
		}
	}
}
