using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents a calendar object.
    /// </summary>
    public class Calendar : ICreatable, IUpdatable
    {
        private readonly string changeKey;
        /// <summary>
        /// Never null. It stays empty for calendars built in code or when the response lists no
        /// providers.
        /// </summary>
        private readonly IList<OnlineMeetingProvider> allowedOnlineMeetingProviders = new List<OnlineMeetingProvider>();
        private readonly bool canEdit;
        private readonly bool canShare;
        private readonly bool canViewPrivateItems;
        private readonly bool isShared;
        private readonly bool isSharedWithMe;
        private readonly EmailAddress owner;

        /// <summary>
        /// Gets or sets the color applied to the calendar.
        /// </summary>
        public CalendarColor Color = CalendarColor.None;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Id;
        
        /// <summary>
        /// Gets the version of the calendar.
        /// </summary>
        public string ChangeKey 
        { 
            get
            {
                return changeKey;
            }
        }

        /// <summary>
        /// Gets or sets an online meeting provider that can be used to create online meetings in this calendar.
        /// </summary>
        public OnlineMeetingProvider DefaultOnlineMeetingProvider = OnlineMeetingProvider.Unknown;
        
        /// <summary>
        /// Gets the online meeting provider that can be used to create online meetings in this calendar.
        /// </summary>
        public IList<OnlineMeetingProvider> AllowedOnlineMeetingProviders 
        { 
            get
            {
                return allowedOnlineMeetingProviders;
            }
        }

        /// <summary>
        /// Gets the calendar color, expressed in a hex color code of three hexadecimal values.
        /// </summary>
        public string HexColor; 

        /// <summary>
        /// Gets a value that indicates whether this entity allows updates to the organizer. Read-only.
        /// </summary>
        public bool CanEdit 
        { 
            get
            {
                return canEdit;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this entity allows sharing. Read-only.
        /// </summary>
        public bool CanShare 
        { 
            get
            {
                return canShare;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this entity allows viewing only if the private marker is false. Read-only.
        /// </summary>
        public bool CanViewPrivateItems 
        { 
            get
            {
                return canViewPrivateItems;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if this is the user's default calendar.
        /// </summary>
        public bool IsDefaultCalendar;
        
        /// <summary>
        /// Gets a value that indicates whether the data in the calendar is shared with other users.
        /// </summary>
        public bool IsShared
        {
            get
            {
                return isShared;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calendar can be removed.
        /// </summary>
        public bool IsRemovable;

        /// <summary>
        /// Gets a value indicating whether the data in the calendar is shared with the user.
        /// </summary>
        public bool IsSharedWithMe
        {
            get
            {
                return isSharedWithMe;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the only the creator of the calendar uses it to determine if an event (meeting request, meeting response, meeting cancellation)
        /// should update the user's calendar.
        /// </summary>
        public bool IsTallyingResponses;
        
        /// <summary>
        /// Gets or sets the calendar name.
        /// </summary>
        public string Name;
        
        /// <summary>
        /// Gets the user who created or added the calendar.
        /// </summary>
        public EmailAddress Owner 
        { 
            get
            {
                return owner;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Calendar class.
        /// </summary>
        public Calendar()
        {            
        }

        internal Calendar(JsonObject responseObject)
        {
            Id = responseObject.GetStringValue("id");
            changeKey = responseObject.GetStringValue("changeKey");

            foreach (string value in responseObject.GetStringArrayValues("allowedOnlineMeetingProviders"))
            {
                // Null or empty entries are skipped, so the list can be shorter than the response
                // array.
                if (!string.IsNullOrEmpty(value))
                {
                    OnlineMeetingProvider provider = BaseEnumConvertor.DeserializeOnlineMeetingProvider(value);
                    allowedOnlineMeetingProviders.Add(provider);
                }
            }

            // These flags are read-only and are never sent in create or update JSON.
            canEdit = responseObject.GetBooleanValue("canEdit");
            canShare = responseObject.GetBooleanValue("canShare");
            canViewPrivateItems = responseObject.GetBooleanValue("canViewPrivateItems");

            string colorString = responseObject.GetStringValue("color");
            if (!string.IsNullOrEmpty(colorString))
            {
                // An absent or empty color keeps None, which the JSON builders treat as "not set".
                Color = BaseEnumConvertor.DeserializeCalendarColor(colorString);
            }

            string onlineMeetingProviderString = responseObject.GetStringValue("defaultOnlineMeetingProvider");
            if (!string.IsNullOrEmpty(onlineMeetingProviderString))
            {
                DefaultOnlineMeetingProvider = BaseEnumConvertor.DeserializeOnlineMeetingProvider(onlineMeetingProviderString);
            }

            HexColor = responseObject.GetStringValue("hexColor");
            IsDefaultCalendar = responseObject.GetBooleanValue("isDefaultCalendar");
            IsRemovable = responseObject.GetBooleanValue("isRemovable");
            isShared = responseObject.GetBooleanValue("isShared");
            isSharedWithMe = responseObject.GetBooleanValue("isSharedWithMe");
            IsTallyingResponses = responseObject.GetBooleanValue("isTallyingResponses");
            Name = responseObject.GetStringValue("name");

            JsonObject ownerJsonObject = responseObject.GetObjectValue("owner");
            if (ownerJsonObject != null)
            {
                owner = new EmailAddress(ownerJsonObject);
            }
        }
        
        /// <summary>
        /// Creates json string from calendar object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToCreateJson()
        {
            string retVal = "{";

            // An empty provider list is omitted rather than sent as an empty array.
            if (AllowedOnlineMeetingProviders.Count > 0)
            {
                retVal += ", \"allowedOnlineMeetingProviders\": " + Internal.JsonHelper.ToArray(AllowedOnlineMeetingProviders);
            }

            // None and Unknown act as "unset" markers and are never serialized on create.
            if (Color != CalendarColor.None)
            {
                retVal += ", \"color\": \"" + BaseEnumConvertor.SerializeCalendarColor(Color) + "\"";
            }

            if (DefaultOnlineMeetingProvider != OnlineMeetingProvider.Unknown)
            {
                retVal += ", \"defaultOnlineMeetingProvider\": \"" + BaseEnumConvertor.SerializeOnlineMeetingProvider(DefaultOnlineMeetingProvider) + "\"";
            }

            if (!string.IsNullOrEmpty(HexColor))
            {
                retVal += ", \"hexColor\": \"" + HexColor + "\"";
            }

            if (!string.IsNullOrEmpty(Name))
            {
                retVal += ", \"name\": " + Json.Parser.JsonString.Quote(Name);
            }

            // False booleans are left out of the create body. Only true values are written, in
            // lowercase JSON form, e.g. "isRemovable": true.
            if (IsDefaultCalendar != false)
            {
                retVal += ", \"isDefaultCalendar\": " + this.IsDefaultCalendar.ToString().ToLower();
            }

            if (IsRemovable != false)
            {
                retVal += ", \"isRemovable\": " + this.IsRemovable.ToString().ToLower();
            }

            if (IsTallyingResponses != false)
            {
                retVal += ", \"isTallyingResponses\": " + this.IsTallyingResponses.ToString().ToLower();
            }

            retVal = retVal.Replace("{, ", "{");            
            retVal += "}";
            return retVal;
        }
        
        /// <summary>
        /// Creates update json string from calendar object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Creates update json string from calendar object for specified properties.
        /// </summary>
        /// <param name="propertyNames">List of properties.</param>
        /// <returns>Json string.</returns>        
        public string ToUpdateJson(IList<string> propertyNames)
        {
            string retVal = "{";

            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }
                      
            // Listing color explicitly while it is None sends JSON null.
            if (propertyNames.Contains("color") || ((propertyNames.Count == 0 && Color != CalendarColor.None)))
            {
                retVal += ", \"color\": " + (Color != CalendarColor.None ? "\"" + BaseEnumConvertor.SerializeCalendarColor(Color) + "\"" : "null");
            }

            // Same rule as color: an explicit listing sends null for an unset name; without a
            // list, a null name is skipped.
            if (propertyNames.Contains("name") || ((propertyNames.Count == 0 && Name != null)))
            {
                retVal += ", \"name\": " + (Name != null ? Json.Parser.JsonString.Quote(Name) : "null");
            }
                                    
            // Without a list, isDefaultCalendar is always written, so an update with no list sends
            // false unless it was set.
            if (propertyNames.Contains("isDefaultCalendar") || (propertyNames.Count == 0))
            {
                retVal += ", \"isDefaultCalendar\": " + this.IsDefaultCalendar.ToString().ToLower();
            }

            retVal = retVal.Replace("{, ", "{");
            retVal += "}";
            return retVal;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
