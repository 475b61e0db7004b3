using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the changes made to a meeting. These values are present in a change meeting request when the meeting request includes changes made to the meeting after the original meeting was sent.
	/// </summary>
	public class ChangeHighlights
	{
		private bool hasLocationChanged;
		private string location;
		private bool hasStartTimeChanged;
		private DateTime startTime;
		private bool hasEndTimeChanged;
		private DateTime endTime;

		/// <summary>
		/// Initializes a new instance of the ChangeHighlights class.
		/// </summary>
		public ChangeHighlights()
		{
		}

		/// <summary>
		/// The reader must be positioned on the ChangeHighlights start element; on return it rests
		/// on that element's end tag, or on the element itself if it is empty.
		/// </summary>
		internal ChangeHighlights(XmlTextReader reader)
		{
			Parse(reader);
		}

  		private void Parse(XmlTextReader reader)
		{
			// The loop has no end-of-input check; it ends only on the ChangeHighlights end tag or
			// on an empty ChangeHighlights element.
			while (true) 
			{
        
				if(reader.IsStartElement() && reader.LocalName=="HasLocationChanged" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString leaves the reader on the child's end tag, so the Read at the
					// bottom of the loop steps past it. bool.Parse accepts only "True" or "False"
					// in any case and throws on "1" or "0".
					string value=reader.ReadString();

                    if(value != null && value.Length > 0)
					{
						this.hasLocationChanged=bool.Parse(value);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName=="Location" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{			
					// An empty Location element gives an empty string, so Location stays null only
					// when the element is absent.
					location=reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName=="HasStartTimeChanged" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value=reader.ReadString();

					if(value != null && value.Length > 0)
					{
						this.hasStartTimeChanged=bool.Parse(value);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName=="StartTime" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value=reader.ReadString();

					if(value != null && value.Length > 0)
					{
						startTime=Util.ParseDateTime(value);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName=="HasEndTimeChanged" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value=reader.ReadString();

					if(value != null && value.Length > 0)
					{
						this.hasEndTimeChanged=bool.Parse(value);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName=="EndTime" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value=reader.ReadString();

					if(value != null && value.Length > 0)
					{
						endTime=Util.ParseDateTime(value);
					}
				}

				// Checked on every pass, including the first one, which is how an empty
				// ChangeHighlights element stops at once without reading past it.
				if(reader.LocalName == "ChangeHighlights" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}
        }

		/// <summary>
		/// Gets a Boolean value that indicates whether the location is different from the original location of the meeting.
		/// </summary>
		public bool HasLocationChanged
		{
			get
			{
				return hasLocationChanged;
			}
            set
			{
				hasLocationChanged=value;
			}
		}

		/// <summary>
		/// Gets the new location of the meeting as specified by the organizer.
		/// </summary>
		public string Location
		{
			get
			{
				return location;
			}
            set
			{
				location=value;
			}
		}

		/// <summary>
		/// Gets a Boolean value that indicates whether the meeting start time is different from the original start time of the meeting.
		/// </summary>
		public bool HasStartTimeChanged
		{
			get
			{
				return hasStartTimeChanged;
			}
            set
			{
				hasStartTimeChanged=value;
			}
		}

		/// <summary>
		/// Gets the new start time of the meeting as specified by the organizer.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
            set
			{
				startTime=value;
			}
		}

		/// <summary>
		/// Gets a Boolean value that indicates whether the meeting end time is different from the original end time of the meeting.
		/// </summary>
		public bool HasEndTimeChanged
		{
			get
			{
				return hasEndTimeChanged;
			}
            set
			{
				hasEndTimeChanged=value;
			}
		}

		/// <summary>
		/// Gets the new end time of the meeting as specified by the organizer.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
            set
			{
				endTime=value;
			}
		}
	}
}
