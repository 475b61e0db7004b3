/*
 * Converts a flags value of the inspector item types enumeration to and from a semicolon-separated
 * list of names for display and editing. ConvertTo tests each known flag in a fixed order and
 * joins the names of the flags that are fully set. ConvertFrom splits the text on semicolons,
 * matches each trimmed token against the known names and ORs the matching flags together. Both
 * methods pass other destination types or non-string input to the base TypeConverter, while both
 * CanConvert methods return true for any type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ObroVik.OL.Design
{
	public class OBDELIXOlInspectorItemTypesConvertor : System.ComponentModel.TypeConverter 
	{
		/// <summary>
		/// Returns true for every type, including those that ConvertTo passes on to the base
		/// converter.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
		{
			return true;
		}
		public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,CultureInfo culture,Object value,Type destinationType)
		{
			if (destinationType == typeof(string)) 
			{
				// The value shown is taken from the value argument.
				Int32 t = Convert.ToInt32(value, CultureInfo.InvariantCulture);
				// A flag counts only when all of its bits are set in t, tested as (t & flag) ==
				// flag; names are appended in this fixed order, each followed by a semicolon, so
				// the output order never depends on how the value was built. Example: a value with
				// the Mail and Task flags set gives Mail;Task; before trimming. The flag spelled
				// oitAppointmant is shown as Appointment.
				string s = ((t & (int)OBDELIXOlInspectorItemTypes.oitRecipient) == (int)OBDELIXOlInspectorItemTypes.oitRecipient ? "Recipient;" : "") + 
					((t & (int)OBDELIXOlInspectorItemTypes.oitAppointmant) == (int)OBDELIXOlInspectorItemTypes.oitAppointmant ? "Appointment;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMeetingRequest) == (int)OBDELIXOlInspectorItemTypes.oitMeetingRequest ? "MeetingRequest;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMeetingCancellation) == (int)OBDELIXOlInspectorItemTypes.oitMeetingCancellation ? "MeetingCancellation;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMeetingResponseNegative) == (int)OBDELIXOlInspectorItemTypes.oitMeetingResponseNegative ? "MeetingResponseNegative;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMeetingResponsePositive) == (int)OBDELIXOlInspectorItemTypes.oitMeetingResponsePositive ? "MeetingResponsePositive;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMeetingResponseTentative) == (int)OBDELIXOlInspectorItemTypes.oitMeetingResponseTentative ? "MeetingResponseTentative;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitContact) == (int)OBDELIXOlInspectorItemTypes.oitContact ? "Contact;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitJournal) == (int)OBDELIXOlInspectorItemTypes.oitJournal ? "Journal;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMail) == (int)OBDELIXOlInspectorItemTypes.oitMail ? "Mail;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitPost) == (int)OBDELIXOlInspectorItemTypes.oitPost ? "Post;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitTask) == (int)OBDELIXOlInspectorItemTypes.oitTask ? "Task;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitTaskRequest) == (int)OBDELIXOlInspectorItemTypes.oitTaskRequest ? "TaskRequest;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitTaskRequestUpdate) == (int)OBDELIXOlInspectorItemTypes.oitTaskRequestUpdate ? "TaskRequestUpdate;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitTaskRequestAccept) == (int)OBDELIXOlInspectorItemTypes.oitTaskRequestAccept ? "TaskRequestAccept;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitTaskRequestDecline) == (int)OBDELIXOlInspectorItemTypes.oitTaskRequestDecline ? "TaskRequestDecline;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitDistributionList) == (int)OBDELIXOlInspectorItemTypes.oitDistributionList ? "DistributionList;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitReport) == (int)OBDELIXOlInspectorItemTypes.oitReport ? "Report;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitSharing) == (int)OBDELIXOlInspectorItemTypes.oitSharing ? "Sharing;" : "") +
					((t & (int)OBDELIXOlInspectorItemTypes.oitMobile) == (int)OBDELIXOlInspectorItemTypes.oitMobile ? "Mobile;" : "");
				// Only the final semicolon is removed, so Mail;Task; becomes Mail;Task; when none
				// of the flag tests passes, the text is Unknown, which is not among the names
				// ConvertFrom matches.
				if(s.Length > 0)
				{
					if(s[s.Length - 1] == ';')
					{
						s = s.Remove(s.Length -1,1);
					}
				}
				else
				{
					s = "Unknown";
				}

				return s;
			}
			// Destination types other than string go to the base TypeConverter.
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
		{
			// Returns true for every source type, although only strings are parsed here.
			return true;
		}
		public override Object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context,CultureInfo culture,Object value)
		{
			if (value is string) 
			{
				// Starts from no flags; a token that matches none of the names adds nothing.
				OBDELIXOlInspectorItemTypes t = (OBDELIXOlInspectorItemTypes)0;
				// Split keeps empty pieces, e.g. Mail;;Task gives three tokens, and each token is
				// trimmed before comparison, so Mail; Task reads the same as Mail;Task.
				string[] ss =  ((string)value).Split(';');
				if(ss.Length > 0)
				{
					for(int i = 0; i < ss.Length; i++)
					{
						// Tokens are compared through Globals.CompareOBDELIXStrings against
						// upper-case names; the else-if chain stops at the first match, so each
						// token adds at most one flag, and a repeated name sets the same bits
						// again.
						if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "RECIPIENT"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitRecipient;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "APPOINTMENT"))
						{
							// The text Appointment maps to the flag spelled oitAppointmant, which
							// matches what ConvertTo writes.
							t |= OBDELIXOlInspectorItemTypes.oitAppointmant;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MEETINGREQUEST"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMeetingRequest;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MEETINGCANCELLATION"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMeetingCancellation;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MEETINGRESPONSENEGATIVE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMeetingResponseNegative;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MEETINGRESPONSEPOSITIVE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMeetingResponsePositive;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MEETINGRESPONSETENTATIVE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMeetingResponseTentative;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "CONTACT"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitContact;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "JOURNAL"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitJournal;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MAIL"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMail;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "POST"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitPost;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "TASK"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitTask;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "TASKREQUEST"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitTaskRequest;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "TASKREQUESTUPDATE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitTaskRequestUpdate;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "TASKREQUESTACCEPT"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitTaskRequestAccept;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "TASKREQUESTDECLINE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitTaskRequestDecline;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "DISTRIBUTIONLIST"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitDistributionList;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "REPORT"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitReport;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "SHARING"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitSharing;
						}
						else if(ObroVik.Extensions.Design.Globals.CompareOBDELIXStrings(ss[i].Trim(), "MOBILE"))
						{
							t |= OBDELIXOlInspectorItemTypes.oitMobile;
						}
					}
				}
				// The accumulated flags are returned typed as the enumeration.
				return t;
			}
			// Input that is not a string goes to the base TypeConverter.
			return base.ConvertFrom(context, culture, value);
		}
	}
}
