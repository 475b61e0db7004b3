using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a Note item in the Exchange store. 
	/// </summary>
	public class Note : Item
	{
		/// <summary>
		/// Constructs a new instance of Note.
		/// </summary>
		public Note() 
		{
            ItemClass = "IPM.StickyNote";
		}
		/// <summary>
		/// Constructs a new instance of Note with the specified subject.
		/// </summary>
		/// <param name="subject">The subject to set on the note.</param>
		public Note(string subject) : this() 
		{
            this.subject = subject;
		}
		/// <summary>
		/// Constructs a new instance of Note with the specified mime content.
		/// </summary>
		/// <param name="mimeContent">The mime content to set on the note.</param>
		public Note(MimeContent mimeContent) 
		{
            this.mimeContent = mimeContent;
		}
		/// <summary>
		/// Copies fields from a generic item so a result read as Item can be exposed as a Note;
		/// lists such as categories and contacts are shared, not copied.
		/// </summary>
		internal Note(Item item)
        {
            itemId = item.itemId;
			dateTimeReceived = item.dateTimeReceived;
			size = item.size;
            subject = item.subject;
			importance = item.importance;
			categories = item.categories;
			hasAttachments = item.hasAttachments;
			sensitivity = item.sensitivity;
			preview = item.preview;
			displayTo = item.displayTo;
			displayCc = item.displayCc;
			culture = item.culture;
			inReplyTo = item.inReplyTo;
			extendedProperties = item.extendedProperties;
			isSubmitted = item.isSubmitted;
			isUnmodified = item.isUnmodified;
			isDraft = item.isDraft;
			isFromMe = item.isFromMe;
			isResend = item.isResend;
			mimeContent = item.mimeContent;
			effectiveRights = item.effectiveRights;
			webClientReadFormQueryString = item.webClientReadFormQueryString;
			webClientEditFormQueryString = item.webClientEditFormQueryString;
			conversationIndex = item.conversationIndex;
			conversationTopic = item.conversationTopic;
			instanceKey = item.instanceKey;
			itemClass = item.itemClass;
            body = item.body;
            displayName = item.displayName;
            comment = item.comment;
            width = item.width;
            height = item.height;
            left = item.left;
            top = item.top;
            color = item.color;
            contacts = item.contacts;
            iconColor = item.iconColor;
		}	
		
		internal override string CreateItemXml()
		{
			// The note is serialized inside a Message element; the ItemClass emitted below is what
			// marks it as a sticky note.
			string xml = "<t:Message>";
			
			if (mimeContent != null)
            {
				xml += mimeContent.ToEncodedString();	
			}

			if (itemClass != null)
            {
				xml += "<t:ItemClass>" + XmlEncode(itemClass) + "</t:ItemClass>";
			}
			
			if (subject != null)
            {
				xml += "<t:Subject>" + XmlEncode(subject) + "</t:Subject>";
			}
			
			// Sensitivity.None and Importance.None mean unset and produce no element.
			if (sensitivity != Sensitivity.None)
            {
				xml += "<t:Sensitivity>" + sensitivity.ToString() + "</t:Sensitivity>";
			}
			
			if (body != null)
			{
				xml += body.ToXmlString();
			}
			
			if (categories.Count > 0)
            {
				xml += "<t:Categories>";
				
				for (int i=0; i< categories.Count; i++)
                {
                    // Null category entries are skipped, but an all-null list still writes an
                    // empty Categories element.
                    if (categories[i] != null)
                    {
					    xml += "<t:String>" + XmlEncode(categories[i]) + "</t:String>";
                    }
				}
				
				xml += "</t:Categories>";
			}
			
			if (importance != Importance.None)
            {
				xml += "<t:Importance>" + importance + "</t:Importance>";
			}

			if (displayName != null)
            {
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += property.ToString();
			}

			if (comment != null)
            {
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += property.ToString();
			}
			
			// Zero and negative sizes and positions are treated as unset and omitted, so a note
			// cannot be placed at a left or top of 0 through this path.
			if (width > 0)
            {
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Width, width);
				xml += property.ToString();
			}
			
			if (height > 0)
            {
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Height, height);
				xml += property.ToString();
			}
			
			if (left > 0)
            {
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Left, left);
				xml += property.ToString();
			}
			
			if (top > 0)
            {
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Top, top);
				xml += property.ToString();
			}
			
			if (color != NoteColor.None)
            {
				// Color is written as the enum's numeric value in decimal text ("d" format), not
				// its name, because the property is an integer.
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Color, Enum.Format(typeof(NoteColor),color,"d"));
				xml += property.ToString();
			}
			
			if (contacts.Count > 0)
            {
				ExtendedProperty property = new ExtendedProperty(NotePropertyPath.Contacts, contacts);
				xml += property.ToString();
			}
			
			if (iconColor != NoteColor.None)
            {
				// The icon color is stored in PR_ACTION as the color's numeric enum value plus
				// 0x300, so a color whose value is 2 is written as 0x302 (770); reading code must
				// subtract the same offset.
				int colorInt = Int32.Parse(Enum.Format(typeof(NoteColor),iconColor,"d")) + 0x300;
				ExtendedProperty property = new ExtendedProperty(MapiPropertyTag.PR_ACTION, colorInt);
				xml += property.ToString();
			}
			
			// User-supplied extended properties are appended after the note-specific ones, so both
			// may be sent if they name the same property.
			for (int i=0; i < extendedProperties.Count; i++)
            {
				xml += extendedProperties[i].ToString();
			}

			if (flag != null)
            {
				xml += flag.ToXmlString();
			}

			if (sender != null)
            {
				xml += sender.ToEncodedString("Sender");
			}

			if (from != null)
            {
				xml += from.ToEncodedString("From");
			}
	
			// DateTimeCreated is sent only when set above DateTime.MinValue, converted to UTC with
			// invariant culture so the text does not depend on the local settings.
			if (dateTimeCreated.CompareTo(DateTime.MinValue) > 0)
            {
				xml += "<t:DateTimeCreated>" + dateTimeCreated.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:DateTimeCreated>";
			}

			xml += "</t:Message>";
			
			return xml;
		}
		
		/// <summary>
		/// Falls back to the base text when the note has no subject.
		/// </summary>
		public override string ToString()
		{
			if (subject != null)
            {
				return subject;
			}
			else
            {
				return base.ToString();
			}
		}
		/// <summary>
		/// Gets or sets the width of a sticky note, in pixels.
		/// </summary>
		public int Width 
		{
			get 
			{
				return width;
			}
			
			set 
			{
				width = value;
			}
		}
		/// <summary>
		/// Gets or sets the height of a sticky note, in pixel.
		/// </summary>
		public int Height 
		{
			get 
			{
				return height;
			}
			
			set 
			{
				height = value;
			}
		}
		/// <summary>
		/// Gets or sets the screen position of the left corner of the sticky note, in pixel.
		/// </summary>
		public int Left
		{
			get 
			{
				return left;
			}
			
			set 
			{
				left = value;
			}
		}
		/// <summary>
		/// Gets or sets the screen position of the upper corner of the sticky note, in pixel.
		/// </summary>
		public int Top 
		{
			get 
			{
				return top;
			}
			
			set 
			{
				top = value;
			}
		}
		/// <summary>
		/// Gets or sets value that specifies the sticky note color.
		/// </summary>
		public NoteColor Color 
		{
			get 
			{
				return color;
			}
			
			set 
			{
				color = value;
			}
		}	
		/// <summary>
		/// Gets list that contains the names of contacts to which the sticky note refers.
		/// </summary>
		public IList<string> Contacts 
		{
			// Returns the live list; add or remove contacts through it, since there is no setter.
			get 
			{
				return contacts;
			}		
		}
		/// <summary>
		/// Gets or sets value that specifies the sticky note icon color.
		/// </summary>
		public NoteColor IconColor 
		{
			get 
			{
				return iconColor;
			}
			
			set 
			{
				iconColor = value;
			}
		}	
	}
}
