/*
 * Converts Exchange enumeration values to text and back, with an EnumToString overload per enum
 * type and a StringToX parser for most of them. Each method tests the input against every known
 * value in turn and returns at the first match. When nothing matches it returns a fixed fallback
 * instead of throwing. String comparison uses C# ==, which is ordinal and case-sensitive, so
 * "email" or " Email" falls through to the fallback just as null does. The class holds no state,
 * so the methods can be called in any order and from any thread.
 */
using System;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Groups the conversions as static methods. The compiler picks the EnumToString overload from
	/// the argument's static type, so passing an int or a boxed value will not reach these methods
	/// without a cast to the right enum.
	/// </summary>
	internal class Enums
	{
		/// <summary>
		/// Each branch returns a fixed server name. Every branch writes text equal to its
		/// member name.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.ContainmentComparison e)
		{
			if(e == Independentsoft.Exchange.ContainmentComparison.Exact)
			{
				return "Exact";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.IgnoreCase)
			{
				return "IgnoreCase";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.IgnoreCaseAndNonSpacingCharacters)
			{
				return "IgnoreCaseAndNonSpacingCharacters";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.IgnoreNonSpacingCharacters)
			{
				// The text written here is the full member name. Anything that
				// reads this value back must match that exact text.
				return "IgnoreNonSpacingCharacters";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.Loose)
			{
				return "Loose";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreCase)
			{
				return "LooseAndIgnoreCase";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreCaseAndIgnoreNonSpace)
			{
				return "LooseAndIgnoreCaseAndIgnoreNonSpace";
			}
			else if(e == Independentsoft.Exchange.ContainmentComparison.LooseAndIgnoreNonSpace)
			{
				return "LooseAndIgnoreNonSpace";
			}

			// Any value not listed above returns an empty string rather than throwing, including a
			// numeric value cast into the enum that has no named member. No parser for this enum
			// appears here, so the empty result is the only signal a caller gets.
			return String.Empty;
		}

		/// <summary>
		/// Accepts exactly the eleven spellings tested below; every other input, including null,
		/// empty, or a different letter case, falls through to the final return.
		/// </summary>
		internal static Independentsoft.Exchange.SearchItemKind StringToSearchItemKind(string e)
		{
			if(e == "Email")
			{
				return Independentsoft.Exchange.SearchItemKind.Email;
			}
			else if(e == "Meetings")
			{
				return Independentsoft.Exchange.SearchItemKind.Meetings;
			}
			else if(e == "Tasks")
			{
				return Independentsoft.Exchange.SearchItemKind.Tasks;
			}
			else if(e == "Notes")
			{
				return Independentsoft.Exchange.SearchItemKind.Notes;
			}
			else if(e == "Docs")
			{
				return Independentsoft.Exchange.SearchItemKind.Docs;
			}
			else if(e == "Journals")
			{
				return Independentsoft.Exchange.SearchItemKind.Journals;
			}
			else if(e == "Contacts")
			{
				return Independentsoft.Exchange.SearchItemKind.Contacts;
			}
			else if(e == "IM")
			{
				return Independentsoft.Exchange.SearchItemKind.IM;
			}
			else if(e == "VoiceMail")
			{
				return Independentsoft.Exchange.SearchItemKind.VoiceMail;
			}
			else if(e == "Faxes")
			{
				return Independentsoft.Exchange.SearchItemKind.Faxes;
			}
			else if(e == "Posts")
			{
				return Independentsoft.Exchange.SearchItemKind.Posts;
			}
			
			// "RssFeeds" has no test of its own and is reached only by this fallback. As a result,
			// "RssFeeds", "rssfeeds" and null all produce the same RssFeeds value.
			return Independentsoft.Exchange.SearchItemKind.RssFeeds;
		}

		/// <summary>
		/// Mirrors StringToSearchItemKind, so each of the twelve named kinds survives a round trip.
		/// For example, IM becomes "IM" and parses back to IM.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.SearchItemKind e)
		{
			if(e == Independentsoft.Exchange.SearchItemKind.Email)
			{
				return "Email";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Meetings)
			{
				return "Meetings";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Tasks)
			{
				return "Tasks";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Notes)
			{
				return "Notes";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Docs)
			{
				return "Docs";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Journals)
			{
				return "Journals";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Contacts)
			{
				return "Contacts";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.IM)
			{
				return "IM";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.VoiceMail)
			{
				return "VoiceMail";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Faxes)
			{
				return "Faxes";
			}
			else if(e == Independentsoft.Exchange.SearchItemKind.Posts)
			{
				return "Posts";
			}

			// Any value not matched above produces "RssFeeds", the same fallback the parser uses.
			// An unnamed numeric value therefore comes back from a round trip as RssFeeds.
			return "RssFeeds";
		}

		/// <summary>
		/// Parses the five named modes. Any other text, including null or a case variant such as
		/// "substring", becomes None.
		/// </summary>
		internal static Independentsoft.Exchange.ContainmentMode StringToContainmentMode(string e)
		{
			if(e == "ExactPhrase")
			{
				return Independentsoft.Exchange.ContainmentMode.ExactPhrase;
			}
			else if(e == "FullString")
			{
				return Independentsoft.Exchange.ContainmentMode.FullString;
			}
			else if(e == "Prefixed")
			{
				return Independentsoft.Exchange.ContainmentMode.Prefixed;
			}
			else if(e == "PrefixOnWords")
			{
				return Independentsoft.Exchange.ContainmentMode.PrefixOnWords;
			}
			else if(e == "Substring")
			{
				return Independentsoft.Exchange.ContainmentMode.Substring;
			}

			// None is both the parser's fallback and the value that EnumToString renders as an
			// empty string. An empty string parses to None, and None renders back to an empty
			// string, so None round-trips through text.
			return Independentsoft.Exchange.ContainmentMode.None;
		}

		internal static string EnumToString(Independentsoft.Exchange.ContainmentMode e)
		{
			if(e == Independentsoft.Exchange.ContainmentMode.ExactPhrase)
			{
				return "ExactPhrase";
			}
			else if(e == Independentsoft.Exchange.ContainmentMode.FullString)
			{
				return "FullString";
			}
			else if(e == Independentsoft.Exchange.ContainmentMode.Prefixed)
			{
				return "Prefixed";
			}
			else if(e == Independentsoft.Exchange.ContainmentMode.PrefixOnWords)
			{
				return "PrefixOnWords";
			}
			else if(e == Independentsoft.Exchange.ContainmentMode.Substring)
			{
				return "Substring";
			}

			// Reached for None and for any unnamed value. Callers that write this text can test
			// for an empty result to leave the mode out.
			return String.Empty;
		}

		/// <summary>
		/// Only the three exact spellings "Low", "High" and "Normal" are recognised; everything
		/// else maps to None.
		/// </summary>
		internal static Independentsoft.Exchange.Priority StringToPriority(string e)
		{
			if(e == "Low")
			{
				return Independentsoft.Exchange.Priority.Low;
			}
			else if(e == "High")
			{
				return Independentsoft.Exchange.Priority.High;
			}
			else if(e == "Normal")
			{
				return Independentsoft.Exchange.Priority.Normal;
			}

			// Unlike SearchItemKind, unknown text here produces a distinct None value instead of
			// folding into a real priority.
			return Independentsoft.Exchange.Priority.None;
		}

		/// <summary>
		/// Tests only Low and High, so Normal, None and any unnamed value all go through the final
		/// return.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.Priority e)
		{
			if(e == Independentsoft.Exchange.Priority.Low)
			{
				return "Low";
			}
			else if(e == Independentsoft.Exchange.Priority.High)
			{
				return "High";
			}

			// Because None also lands here, a round trip turns None into "Normal" and then into
			// Priority.Normal. A caller that must keep None distinct has to check for it before
			// calling this method.
			return "Normal";
		}

		/// <summary>
		/// Recognises the eleven spellings "CtrlF2" through "CtrlF12". The text has no separator,
		/// and the F number must be written without leading zeros, so "CtrlF02" is not matched.
		/// </summary>
		internal static Independentsoft.Exchange.KeyboardShortcut StringToKeyboardShortcut(string e)
		{
			if(e == "CtrlF2")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF2;
			}
			else if(e == "CtrlF3")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF3;
			}
			else if(e == "CtrlF4")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF4;
			}
			else if(e == "CtrlF5")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF5;
			}
			else if(e == "CtrlF6")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF6;
			}
			else if(e == "CtrlF7")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF7;
			}
			else if(e == "CtrlF8")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF8;
			}
			else if(e == "CtrlF9")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF9;
			}
			else if(e == "CtrlF10")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF10;
			}
			else if(e == "CtrlF11")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF11;
			}
			else if(e == "CtrlF12")
			{
				return Independentsoft.Exchange.KeyboardShortcut.CtrlF12;
			}

			// Text outside the eleven recognised names, including null, returns None.
			return Independentsoft.Exchange.KeyboardShortcut.None;
		}

		/// <summary>
		/// Each of the eleven named shortcuts renders as its own spelling, which
		/// StringToKeyboardShortcut accepts, so those values survive a round trip unchanged.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.KeyboardShortcut e)
		{
			if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF2)
			{
				return "CtrlF2";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF3)
			{
				return "CtrlF3";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF4)
			{
				return "CtrlF4";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF5)
			{
				return "CtrlF5";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF6)
			{
				return "CtrlF6";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF7)
			{
				return "CtrlF7";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF8)
			{
				return "CtrlF8";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF9)
			{
				return "CtrlF9";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF10)
			{
				return "CtrlF10";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF11)
			{
				return "CtrlF11";
			}
			else if(e == Independentsoft.Exchange.KeyboardShortcut.CtrlF12)
			{
				return "CtrlF12";
			}

			return "Normal";
		}

		/// <summary>
		/// Parses the three delete styles by exact spelling and returns None for anything else.
		/// </summary>
		internal static Independentsoft.Exchange.DeleteType StringToDeleteType(string e)
		{
			if(e == "SoftDelete")
			{
				return Independentsoft.Exchange.DeleteType.SoftDelete;
			}
			else if(e == "MoveToDeletedItems")
			{
				return Independentsoft.Exchange.DeleteType.MoveToDeletedItems;
			}
			else if(e == "HardDelete")
			{
				return Independentsoft.Exchange.DeleteType.HardDelete;
			}

			// None is the unmatched result, and EnumToString maps None to an empty string, so an
			// empty string read back here yields None again.
			return Independentsoft.Exchange.DeleteType.None;
		}

		/// <summary>
		/// Renders the three named styles. None and any unnamed value give an empty string.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.DeleteType e)
		{
			if(e == Independentsoft.Exchange.DeleteType.SoftDelete)
			{
				return "SoftDelete";
			}
			else if(e == Independentsoft.Exchange.DeleteType.MoveToDeletedItems)
			{
				return "MoveToDeletedItems";
			}
			else if(e == Independentsoft.Exchange.DeleteType.HardDelete)
			{
				return "HardDelete";
			}

			return String.Empty;
		}

		/// <summary>
		/// "MoveToDeletedItems" is also accepted by StringToDeleteType. The two parsers are
		/// independent, so the same text yields a value of whichever enum the called method
		/// returns.
		/// </summary>
		internal static Independentsoft.Exchange.RetentionAction StringToRetentionAction(string e)
		{
			if(e == "MoveToDeletedItems")
			{
				return Independentsoft.Exchange.RetentionAction.MoveToDeletedItems;
			}
			else if(e == "MoveToFolder")
			{
				return Independentsoft.Exchange.RetentionAction.MoveToFolder;
			}
			else if(e == "DeleteAndAllowRecovery")
			{
				return Independentsoft.Exchange.RetentionAction.DeleteAndAllowRecovery;
			}
			else if(e == "PermanentlyDelete")
			{
				return Independentsoft.Exchange.RetentionAction.PermanentlyDelete;
			}
			else if(e == "MarkAsPastRetentionLimit")
			{
				return Independentsoft.Exchange.RetentionAction.MarkAsPastRetentionLimit;
			}
			else if(e == "MoveToArchive")
			{
				return Independentsoft.Exchange.RetentionAction.MoveToArchive;
			}

			// Unknown text, null and case variants all end here as None.
			return Independentsoft.Exchange.RetentionAction.None;
		}

		/// <summary>
		/// The six named actions render as their own spellings and parse back through
		/// StringToRetentionAction unchanged. None and unnamed values give an empty string, which
		/// parses to None.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.RetentionAction e)
		{
			if(e == Independentsoft.Exchange.RetentionAction.MoveToDeletedItems)
			{
				return "MoveToDeletedItems";
			}
			else if(e == Independentsoft.Exchange.RetentionAction.MoveToFolder)
			{
				return "MoveToFolder";
			}
			else if(e == Independentsoft.Exchange.RetentionAction.DeleteAndAllowRecovery)
			{
				return "DeleteAndAllowRecovery";
			}
			else if(e == Independentsoft.Exchange.RetentionAction.PermanentlyDelete)
			{
				return "PermanentlyDelete";
			}
			else if(e == Independentsoft.Exchange.RetentionAction.MarkAsPastRetentionLimit)
			{
				return "MarkAsPastRetentionLimit";
			}
			else if(e == Independentsoft.Exchange.RetentionAction.MoveToArchive)
			{
				return "MoveToArchive";
			}

			// The empty string pairs with the parser's None fallback, so a missing action
			// round-trips as None.
			return String.Empty;
		}

		/// <summary>
		/// Renders the eighteen named folder types. "Contacts", "Notes" and "Tasks" are also
		/// produced for SearchItemKind, so text alone does not tell which enum it came from.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.ElcFolderType e)
		{
			if(e == Independentsoft.Exchange.ElcFolderType.Calendar)
			{
				return "Calendar";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Contacts)
			{
				return "Contacts";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.ConversationHistory)
			{
				return "ConversationHistory";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.DeletedItems)
			{
				return "DeletedItems";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Drafts)
			{
				return "Drafts";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Inbox)
			{
				return "Inbox";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Journal)
			{
				return "Journal";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.JunkEmail)
			{
				return "JunkEmail";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.ManagedCustomFolder)
			{
				return "ManagedCustomFolder";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.NonIpmRoot)
			{
				return "NonIpmRoot";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Notes)
			{
				return "Notes";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Outbox)
			{
				return "Outbox";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Personal)
			{
				return "Personal";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.RecoverableItems)
			{
				return "RecoverableItems";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.RssSubscriptions)
			{
				return "RssSubscriptions";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.SentItems)
			{
				return "SentItems";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.SyncIssues)
			{
				return "SyncIssues";
			}
			else if(e == Independentsoft.Exchange.ElcFolderType.Tasks)
			{
				return "Tasks";
			}

			// "All" has no test of its own. Every value not matched above, including All itself,
			// renders as "All".
			return "All";
		}

		/// <summary>
		/// Accepts the same eighteen spellings that EnumToString emits, so each named folder type
		/// survives a round trip. For example, JunkEmail becomes "JunkEmail" and parses back to
		/// JunkEmail.
		/// </summary>
		internal static Independentsoft.Exchange.ElcFolderType StringToElcFolderType(string e)
		{
			if(e == "Calendar")
			{
				return Independentsoft.Exchange.ElcFolderType.Calendar;
			}
			else if(e == "Contacts")
			{
				return Independentsoft.Exchange.ElcFolderType.Contacts;
			}
			else if(e == "ConversationHistory")
			{
				return Independentsoft.Exchange.ElcFolderType.ConversationHistory;
			}
			else if(e == "DeletedItems")
			{
				return Independentsoft.Exchange.ElcFolderType.DeletedItems;
			}
			else if(e == "Drafts")
			{
				return Independentsoft.Exchange.ElcFolderType.Drafts;
			}
			else if(e == "Inbox")
			{
				return Independentsoft.Exchange.ElcFolderType.Inbox;
			}
			else if(e == "Journal")
			{
				return Independentsoft.Exchange.ElcFolderType.Journal;
			}
			else if(e == "JunkEmail")
			{
				return Independentsoft.Exchange.ElcFolderType.JunkEmail;
			}
			else if(e == "ManagedCustomFolder")
			{
				return Independentsoft.Exchange.ElcFolderType.ManagedCustomFolder;
			}
			else if(e == "NonIpmRoot")
			{
				return Independentsoft.Exchange.ElcFolderType.NonIpmRoot;
			}
			else if(e == "Notes")
			{
				return Independentsoft.Exchange.ElcFolderType.Notes;
			}
			else if(e == "Outbox")
			{
				return Independentsoft.Exchange.ElcFolderType.Outbox;
			}
			else if(e == "Personal")
			{
				return Independentsoft.Exchange.ElcFolderType.Personal;
			}
			else if(e == "RecoverableItems")
			{
				return Independentsoft.Exchange.ElcFolderType.RecoverableItems;
			}
			else if(e == "RssSubscriptions")
			{
				return Independentsoft.Exchange.ElcFolderType.RssSubscriptions;
			}
			else if(e == "SentItems")
			{
				return Independentsoft.Exchange.ElcFolderType.SentItems;
			}
			else if(e == "SyncIssues")
			{
				return Independentsoft.Exchange.ElcFolderType.SyncIssues;
			}
			else if(e == "Tasks")
			{
				return Independentsoft.Exchange.ElcFolderType.Tasks;
			}

			// "All" is reached only by this fallback, so "All", null, "" and "inbox" in lower case
			// all produce ElcFolderType.All.
			return Independentsoft.Exchange.ElcFolderType.All;
		}

		/// <summary>
		/// Only this text direction is present for this enum. The eight named mailbox types each
		/// render as their own spelling.
		/// </summary>
		internal static string EnumToString(Independentsoft.Exchange.MailboxType e)
		{
			if(e == Independentsoft.Exchange.MailboxType.Mailbox)
			{
				return "Mailbox";
			}
			else if(e == Independentsoft.Exchange.MailboxType.Contact)
			{
				return "Contact";
			}
			else if(e == Independentsoft.Exchange.MailboxType.User)
			{
				return "User";
			}
			else if(e == Independentsoft.Exchange.MailboxType.PublicDistributionList)
			{
				return "PublicDistributionList";
			}
			else if(e == Independentsoft.Exchange.MailboxType.PublicFolder)
			{
				return "PublicFolder";
			}
			else if(e == Independentsoft.Exchange.MailboxType.OneOff)
			{
				return "OneOff";
			}
			else if(e == Independentsoft.Exchange.MailboxType.GroupMailbox)
			{
				return "GroupMailbox";
			}
			else if(e == Independentsoft.Exchange.MailboxType.ImplicitContact)
			{
				return "ImplicitContact";
			}

			// "PrivateDistributionList" is reached only by this fallback, so
			// PrivateDistributionList and any unnamed numeric value render as the same text.
			return "PrivateDistributionList";
		}
	}

}
