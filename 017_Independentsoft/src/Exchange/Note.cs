/*
 * Represents a sticky-note item and turns it into the element fragment of an item-write request.
 * The constructors set the starting state: a new note gets the sticky-note item class, while the
 * internal constructor copies common fields from an Item that was already read. Position, size and
 * colors are plain fields exposed by properties. ToXml writes each one that is set as an extended
 * property among the standard Item elements, in one fixed order. Zero and None act as unset, so
 * such values are left out of the output.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Collections.Generic;

    public class Note : Item
    {
        /// <summary>
        /// None is the unset value, and ToXml writes no color property for it.
        /// </summary>
        internal NoteColor color;
        internal IList<string> contacts;
        internal Mailbox from;
        /// <summary>
        /// ToXml writes width, height, left and top only when they are greater than zero, so the
        /// default zero and any negative value are never sent.
        /// </summary>
        internal int height;
        internal NoteColor iconColor;
        internal string inReplyTo;
        internal string internetMessageId;
        internal bool isDraft;
        internal int left;
        internal Mailbox sender;
        internal int top;
        internal int width;

        public Note()
        {
            // Marks a newly created item as a sticky note; the subject constructor chains here, so
            // it gets the same class.
            this.ItemClass = "IPM.StickyNote";
        }

        public Note(string subject)
            : this()
        {
            this.subject = subject;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so the item class is not assigned here.
        /// </summary>
        public Note(MimeContent mimeContent)
        {
            this.mimeContent = mimeContent;
        }

        /// <summary>
        /// Copies only the listed base Item fields. Note-specific fields such as size, position and
        /// colors keep their default values, and so do flag, retention and archive tags and the
        /// last-modified time.
        /// </summary>
        internal Note(Item item)
        {
            this.mimeContent = item.mimeContent;
            this.subject = item.subject;
            this.categories = item.categories;
            this.itemClass = item.itemClass;
            this.sensitivity = item.sensitivity;
            this.hasAttachments = item.hasAttachments;
            this.size = item.size;
            this.displayName = item.displayName;
            this.comment = item.comment;
            this.importance = item.importance;
            this.createdTime = item.createdTime;
            this.body = item.body;
            this.extendedProperties = item.extendedProperties;
        }

        internal override string ToXml()
        {
            // Builds the fragment by appending in a fixed order, skipping each optional value that
            // is null, None, empty or not positive.
            string request = "";

            if (this.mimeContent != null)
            {
                request = request + this.mimeContent.ToXml();
            }

            if (this.itemClass != null)
            {
                request = request + "<t:ItemClass>" + Util.EscapeXml(this.itemClass) + "</t:ItemClass>";
            }

            if (this.subject != null)
            {
                request = request + "<t:Subject>" + Util.EscapeXml(this.subject) + "</t:Subject>";
            }

            if (this.sensitivity != Exchange.Sensitivity.None)
            {
                request = request + "<t:Sensitivity>" + EnumUtil.ToString(this.sensitivity) + "</t:Sensitivity>";
            }

            if (this.body != null)
            {
                request = request + this.body.ToXml();
            }

            // Null entries are skipped, but the wrapper is still written whenever the list is
            // non-empty, so a list holding only nulls yields an empty Categories element.
            if (this.categories.Count > 0)
            {
                request = request + "<t:Categories>";

                for (int i = 0; i < this.categories.Count; i++)
                {
                    if (this.categories[i] != null)
                    {
                        request = request + "<t:String>" + Util.EscapeXml(this.categories[i]) + "</t:String>";
                    }
                }

                request = request + "</t:Categories>";
            }

            if (this.importance != Exchange.Importance.None)
            {
                request = request + "<t:Importance>" + EnumUtil.ToString(this.importance) + "</t:Importance>";
            }

            // Display name and comment are sent as MAPI extended properties rather than as their
            // own elements.
            if (this.displayName != null)
            {
                ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, this.displayName);

                request = request + displayNameProperty.ToString();
            }

            if (this.comment != null)
            {
                ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, this.comment);

                request = request + commentProperty.ToString();
            }

            // The strict greater-than-zero tests mean a note placed at left or top 0 sends no
            // position for that axis.
            if (this.width > 0)
            {
                ExtendedProperty widthProperty = new ExtendedProperty(NotePropertyPath.Width, this.width);

                request = request + widthProperty.ToString();
            }

            if (this.height > 0)
            {
                ExtendedProperty heightProperty = new ExtendedProperty(NotePropertyPath.Height, this.height);

                request = request + heightProperty.ToString();
            }

            if (this.left > 0)
            {
                ExtendedProperty leftProperty = new ExtendedProperty(NotePropertyPath.Left, this.left);

                request = request + leftProperty.ToString();
            }

            if (this.top > 0)
            {
                ExtendedProperty topProperty = new ExtendedProperty(NotePropertyPath.Top, this.top);

                request = request + topProperty.ToString();
            }

            if (this.color != NoteColor.None)
            {
                // The color is sent as the text that ParseNoteColor produces for the enum value.
                ExtendedProperty colorProperty = new ExtendedProperty(NotePropertyPath.Color, EnumUtil.ParseNoteColor(this.color));

                request = request + colorProperty.ToString();
            }

            if (this.contacts.Count > 0)
            {
                ExtendedProperty contactsProperty = new ExtendedProperty(NotePropertyPath.Contacts, this.contacts);

                request = request + contactsProperty.ToString();
            }

            if (this.iconColor != NoteColor.None)
            {
                // The icon color reuses that same text, parses it as an integer, adds 768 and
                // stores the result under PR_ACTION; for example, a parsed value of 2 gives 770.
                // int.Parse throws FormatException if the text is not a whole number.
                int iconColorInt = int.Parse(EnumUtil.ParseNoteColor(this.iconColor)) + 768;

                ExtendedProperty iconColorProperty = new ExtendedProperty(MapiPropertyTag.PR_ACTION, iconColorInt);

                request = request + iconColorProperty.ToString();
            }

            // Extended properties added by callers come after all the note properties above, in
            // list order.
            for (int i = 0; i < this.extendedProperties.Count; i++)
            {
                request = request + this.extendedProperties[i].ToString();
            }

            if (this.flag != null)
            {
                request = request + this.flag.ToXml();
            }

            if (this.retentionTag != null)
            {
                request = request + this.retentionTag.ToXml("PolicyTag");
            }

            if (this.archiveTag != null)
            {
                request = request + this.archiveTag.ToXml("ArchiveTag");
            }

            // DateTime.MinValue marks an unset time. Any later value is converted to UTC and
            // written with millisecond precision and a Z suffix, and ToUniversalTime treats a
            // value whose Kind is Unspecified as local time.
            if (this.lastModifiedTime.CompareTo(DateTime.MinValue) > 0)
            {
                request = request + "<t:LastModifiedTime>" + this.lastModifiedTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:LastModifiedTime>";
            }

            return request;
        }

        public override string ToString()
        {
            // Falls back to the base representation when there is no subject.
            if (this.subject != null)
            {
                return this.subject;
            }
            else
            {
                return base.ToString();
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
            }
        }

        public int Height
        {
            get
            {
                return this.height;
            }

            set
            {
                this.height = value;
            }
        }

        public int Left
        {
            get
            {
                return this.left;
            }

            set
            {
                this.left = value;
            }
        }

        public int Top
        {
            get
            {
                return this.top;
            }

            set
            {
                this.top = value;
            }
        }

        public NoteColor Color
        {
            get
            {
                return this.color;
            }

            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers change contacts by editing the returned list, which is
        /// the stored list itself.
        /// </summary>
        public IList<string> Contacts
        {
            get
            {
                return this.contacts;
            }
        }

        /// <summary>
        /// None leaves PR_ACTION out of ToXml.
        /// </summary>
        public NoteColor IconColor
        {
            get
            {
                return this.iconColor;
            }

            set
            {
                this.iconColor = value;
            }
        }
    } 
}
