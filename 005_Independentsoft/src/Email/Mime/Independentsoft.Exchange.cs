/*
 * Maps MIME header names and encoding keywords to their enum values and back, keeps a list of
 * named headers, and parses and formats a single mailbox. MimeUtil holds the mappings: each parse
 * method compares the input against the value from aa.ecv for one numeric key, and the matching
 * ToString method returns the value for that same key. Header and HeaderList use
 * StandardHeaderToString to turn an enum member into the name they store and search for. Mailbox
 * splits a text such as `Sales Team <a@b>` into a display name and an address, and rebuilds that
 * form in ToString.
 */
using System;
using System.Xml.Schema;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
namespace Independentsoft.Email.Mime
{
internal class MimeUtil 
{
/// <summary>
/// Uppercases the input before comparing, so any casing of the QuotedPrintable key matches. Null
/// and every unmatched value give Binary.
/// </summary>
internal static HeaderEncoding ParseHeaderEncoding(string value)
{
if(value==null)
{
return HeaderEncoding.Binary;
}
value=value.ToUpper();
if(value==aa.ecv(23414))
{
return HeaderEncoding.QuotedPrintable;
}
return HeaderEncoding.Binary;
}
/// <summary>
/// Returns the same key ParseHeaderEncoding accepts for QuotedPrintable; every other member gives
/// the value for key 23368.
/// </summary>
internal static string HeaderEncodingToString(HeaderEncoding encoding)
{
if(encoding==HeaderEncoding.QuotedPrintable)
{
return aa.ecv(23414);
}
return aa.ecv(23368);
}
/// <summary>
/// Lowercases the input, then tests the four keys in turn. Null or any other text falls back to
/// SevenBit.
/// </summary>
internal static ContentTransferEncoding ParseContentTransferEncoding(string value)
{
if(value==null)
{
return ContentTransferEncoding.SevenBit;
}
value=value.ToLower();
if(value==aa.ecv(23370))
{
return ContentTransferEncoding.Base64;
}
if(value==aa.ecv(23361))
{
return ContentTransferEncoding.QuotedPrintable;
}
if(value==aa.ecv(23378))
{
return ContentTransferEncoding.EightBit;
}
if(value==aa.ecv(23383))
{
return ContentTransferEncoding.Binary;
}
return ContentTransferEncoding.SevenBit;
}
/// <summary>
/// Uses the same keys as ParseContentTransferEncoding, so Base64, QuotedPrintable, EightBit and
/// Binary map back to what that method accepts. SevenBit and any other member give the value for
/// key 23470.
/// </summary>
internal static string ContentTransferEncodingToString(ContentTransferEncoding encoding)
{
if(encoding==ContentTransferEncoding.Base64)
{
return aa.ecv(23370);
}
if(encoding==ContentTransferEncoding.QuotedPrintable)
{
return aa.ecv(23361);
}
if(encoding==ContentTransferEncoding.EightBit)
{
return aa.ecv(23378);
}
if(encoding==ContentTransferEncoding.Binary)
{
return aa.ecv(23383);
}
return aa.ecv(23470);
}
internal static string ContentDispositionTypeToString(ContentDispositionType type)
{
if(type==ContentDispositionType.Inline)
{
return aa.ecv(23334);
}
return aa.ecv(23459);
}
/// <summary>
/// Lowercases and trims the input, so a padded, mixed-case value still matches the Inline key. Null
/// and everything else mean Attachment.
/// </summary>
internal static ContentDispositionType ParseContentDispositionType(string value)
{
if(value==null)
{
return ContentDispositionType.Attachment;
}
value=value.ToLower().Trim();
if(value==aa.ecv(23334))
{
return ContentDispositionType.Inline;
}
return ContentDispositionType.Attachment;
}
/// <summary>
/// Members not tested here, ContentLength among them, fall through to the value for key 22770.
/// </summary>
internal static string StandardHeaderToString(StandardHeader header)
{
if(header==StandardHeader.ResentDate)
{
return aa.ecv(23486);
}
if(header==StandardHeader.ResentFrom)
{
return aa.ecv(23434);
}
if(header==StandardHeader.ResentSender)
{
return aa.ecv(23430);
}
if(header==StandardHeader.ResentTo)
{
return aa.ecv(23444);
}
if(header==StandardHeader.ResentCc)
{
return aa.ecv(23534);
}
if(header==StandardHeader.ResentBcc)
{
return aa.ecv(23544);
}
if(header==StandardHeader.ResentMessageID)
{
return aa.ecv(23539);
}
if(header==StandardHeader.From)
{
return aa.ecv(23493);
}
if(header==StandardHeader.Sender)
{
return aa.ecv(23514);
}
if(header==StandardHeader.ReplyTo)
{
return aa.ecv(23505);
}
if(header==StandardHeader.To)
{
return aa.ecv(22570);
}
if(header==StandardHeader.Cc)
{
return aa.ecv(22573);
}
if(header==StandardHeader.Bcc)
{
return aa.ecv(22560);
}
if(header==StandardHeader.MessageID)
{
return aa.ecv(22564);
}
if(header==StandardHeader.InReplyTo)
{
return aa.ecv(22591);
}
if(header==StandardHeader.References)
{
return aa.ecv(22539);
}
if(header==StandardHeader.Subject)
{
return aa.ecv(22534);
}
if(header==StandardHeader.Comments)
{
return aa.ecv(22558);
}
if(header==StandardHeader.Keywords)
{
return aa.ecv(22551);
}
if(header==StandardHeader.Date)
{
return aa.ecv(22624);
}
if(header==StandardHeader.ReturnPath)
{
return aa.ecv(22629);
}
if(header==StandardHeader.Received)
{
return aa.ecv(22641);
}
if(header==StandardHeader.MimeVersion)
{
return aa.ecv(22602);
}
if(header==StandardHeader.ContentType)
{
return aa.ecv(22599);
}
if(header==StandardHeader.ContentID)
{
return aa.ecv(22612);
}
if(header==StandardHeader.ContentTransferEncoding)
{
return aa.ecv(22703);
}
if(header==StandardHeader.ContentDescription)
{
return aa.ecv(22665);
}
if(header==StandardHeader.ContentDisposition)
{
return aa.ecv(22685);
}
if(header==StandardHeader.ContentLocation)
{
return aa.ecv(22753);
}
return aa.ecv(22770);
}
/// <summary>
/// Unlike the other parse methods, the name is compared exactly, with no case change or trimming.
/// Any name that matches none of the keys, null included, gives ContentLength.
/// </summary>
internal static StandardHeader ParseStandardHeader(string name)
{
if(name==aa.ecv(23486))
{
return StandardHeader.ResentDate;
}
if(name==aa.ecv(23434))
{
return StandardHeader.ResentFrom;
}
if(name==aa.ecv(23430))
{
return StandardHeader.ResentSender;
}
if(name==aa.ecv(23444))
{
return StandardHeader.ResentTo;
}
if(name==aa.ecv(23534))
{
return StandardHeader.ResentCc;
}
if(name==aa.ecv(23544))
{
return StandardHeader.ResentBcc;
}
if(name==aa.ecv(23539))
{
return StandardHeader.ResentMessageID;
}
if(name==aa.ecv(23493))
{
return StandardHeader.From;
}
if(name==aa.ecv(23514))
{
return StandardHeader.Sender;
}
if(name==aa.ecv(23505))
{
return StandardHeader.ReplyTo;
}
if(name==aa.ecv(22570))
{
return StandardHeader.To;
}
if(name==aa.ecv(22573))
{
return StandardHeader.Cc;
}
if(name==aa.ecv(22560))
{
return StandardHeader.Bcc;
}
if(name==aa.ecv(22564))
{
return StandardHeader.MessageID;
}
if(name==aa.ecv(22591))
{
return StandardHeader.InReplyTo;
}
if(name==aa.ecv(22539))
{
return StandardHeader.References;
}
if(name==aa.ecv(22534))
{
return StandardHeader.Subject;
}
if(name==aa.ecv(22558))
{
return StandardHeader.Comments;
}
if(name==aa.ecv(22551))
{
return StandardHeader.Keywords;
}
if(name==aa.ecv(22624))
{
return StandardHeader.Date;
}
if(name==aa.ecv(22629))
{
return StandardHeader.ReturnPath;
}
if(name==aa.ecv(22641))
{
return StandardHeader.Received;
}
if(name==aa.ecv(22602))
{
return StandardHeader.MimeVersion;
}
if(name==aa.ecv(22599))
{
return StandardHeader.ContentType;
}
if(name==aa.ecv(22612))
{
return StandardHeader.ContentID;
}
if(name==aa.ecv(22703))
{
return StandardHeader.ContentTransferEncoding;
}
if(name==aa.ecv(22665))
{
return StandardHeader.ContentDescription;
}
if(name==aa.ecv(22685))
{
return StandardHeader.ContentDisposition;
}
if(name==aa.ecv(22753))
{
return StandardHeader.ContentLocation;
}
return StandardHeader.ContentLength;
}
}
}
namespace Independentsoft.Email.Mime
{
/// <summary>
/// A name and value pair. The StandardHeader constructor stores the name from
/// MimeUtil.StandardHeaderToString.
/// </summary>
public class Header 
{
private string name; private string value;
public Header()
{
}
public Header(string name, string @value)
{
this.name=name;this.value=@value;
}
public Header(StandardHeader name, string @value)
{
this.name=MimeUtil.StandardHeaderToString(name);this.value=@value;
}
/// <summary>
/// A null name gives an empty string. A null value still gives "Name: " because concatenation
/// treats null as empty.
/// </summary>
public override string ToString()
{
if(name==null)
{
 return "";}
return name+": "+value;}
public string Name
{
get
{
 return name;
}
 set
{
name=value;}
}
public string Value
{
get
{
 return this.value;
}
 set
{
this.value=value;}
}
}
/// <summary>
/// Lookups and removals compare names after ToLower on both sides, so "subject" and "Subject" count
/// as the same header.
/// </summary>
public class HeaderList:System.Collections.Generic.List<Header > 
{
public void Remove(StandardHeader standardHeader)
{
string name=MimeUtil.StandardHeaderToString(standardHeader);
Remove(name);
}
/// <summary>
/// Walks from the end so that RemoveAt only shifts entries already checked; every matching entry is
/// removed, not just the first. Null entries and entries with a null name are skipped.
/// </summary>
public void Remove(string name)
{
if(name==null)
{
return;
}
for (int i = Count - 1; i >= 0; i--)
{
Header header = base[i];
if (header != null)
{
if (base[i].Name != null)
{
if (base[i].Name.ToLower() == name.ToLower())
{
RemoveAt(i);
}
}
} 
} 
}
/// <summary>
/// Converts the enum member to its name and reuses the string indexer, so matching is
/// case-insensitive as well.
/// </summary>
public Header this[StandardHeader name]
{
get
{
 string _name=MimeUtil.StandardHeaderToString(name);
return this[_name];
}
}
/// <summary>
/// Returns the first entry whose name matches, or null when the name is null or nothing matches.
/// Null entries are skipped.
/// </summary>
public Header this[string name]
{
get
{
 if (name == null)
{
return null;
}
 for (int i = 0; i < Count; i++)
{
if (base[i] != null)
{
if (base[i].Name != null)
{
if (base[i].Name.ToLower() == name.ToLower())
{
return base[i];
}
}
} 
}
 return null;
}
}
}
}
namespace Independentsoft.Email.Mime
{
public class Mailbox 
{ 
private string
emailAddress; 
private string name;
public Mailbox()
{
}
public Mailbox(string emailAddress, string name)
{
this.emailAddress = emailAddress;this.name=name;
}
/// <summary>
/// Fields stay null if the text is null.
/// </summary>
public Mailbox(string mailbox)
{
Parse(mailbox);
}
/// <summary>
/// Takes the last '&lt;' and last '&gt;'. For `Sales Team &lt;a@b&gt;`, '&lt;' is at 11 and '&gt;'
/// at 15, giving name "Sales Team" and address "a@b". With no valid bracket pair, it splits at the
/// last space: "Sales a@b" gives "Sales" and "a@b". Text with no space becomes the whole address,
/// with a null name.
/// </summary>
internal void Parse(string mailbox)
{
if(mailbox!=null)
{
mailbox = mailbox.Trim();
mailbox = mailbox.Replace(aa.ecv(23215), " ");
int openAngleQuoteIndex = mailbox.LastIndexOf("<");
int closeAngleQuoteIndex = mailbox.LastIndexOf(">");
int spaceIndex = mailbox.LastIndexOf(" ");
string tempEmailAddress = null;
string tempName = null;
// Requires '>' after '<'. A text such as "a>b<c" skips this branch and uses the space split
// instead.
if(openAngleQuoteIndex > -1 && closeAngleQuoteIndex > openAngleQuoteIndex)
{
tempName = mailbox.Substring(0, openAngleQuoteIndex);
tempEmailAddress = mailbox.Substring(openAngleQuoteIndex+1, closeAngleQuoteIndex-openAngleQuoteIndex-1);
}
else
{
if(spaceIndex == -1)
{
tempEmailAddress = mailbox;
}
else
{
tempName = mailbox.Substring(0, spaceIndex);
tempEmailAddress = mailbox.Substring(spaceIndex+1);
}
}
if(tempName!=null)
{

// Strips the spaces and double quotes around the name, so `"Sales Team" <a@b>` yields the name
// without quotes.
tempName = tempName.Trim(new char[]{' ', '"'});}
emailAddress = tempEmailAddress;
name = tempName;
}
}
/// <summary>
/// Quotes the trimmed name and wraps the trimmed address in angle brackets. With no name, only the
/// bracketed address is returned, or null if both are empty. A name with no address gives the
/// quoted name followed by one space.
/// </summary>
public override string ToString()
{
string temp=null;
string address=null;
if(name!=null && name.Length>0)
{
temp = "\""+name.Trim()+"\"";
}
if(emailAddress!=null && emailAddress.Length>0)
{
address = "<" + emailAddress.Trim() + ">";
}
if(temp!=null)
{
return temp+" "+address;
}
else 
{
return address;
}
}
public string Name
{
get
{
 return name;
}
 set
{
name = value;}
}
public string EmailAddress
{
get
{
 return emailAddress;
}
 set
{
emailAddress=value;}
}
}
}
