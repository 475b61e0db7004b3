using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents an attendee object.
    /// </summary>
    public class Attendee : ICreatable, IUpdatable
    {
        /// <summary>
        /// Filled only from a response; remains null for attendees built in code, and is never
        /// written to create or update JSON.
        /// </summary>
        private readonly ResponseStatus status;
        private AttendeeType type;
        private EmailAddress emailAddress;

        /// <summary>
        /// Gets the attendee's response status.
        /// </summary>
        public ResponseStatus Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Gets or sets the attendee type.
        /// </summary>
        public AttendeeType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public EmailAddress EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class.
        /// </summary>
        public Attendee()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class with specified email address.
        /// </summary>
        /// <param name="emailAddress">Email address.</param>
        public Attendee(string emailAddress)
        {
            this.EmailAddress = new EmailAddress(emailAddress);
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class with specified email address.
        /// </summary>
        /// <param name="emailAddress">Email address.</param>
        public Attendee(EmailAddress emailAddress)
        {
            this.EmailAddress = emailAddress;
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class with specified email address and type.
        /// </summary>
        /// <param name="emailAddress">Email address.</param>
        /// <param name="type">Attendee type.</param>
        public Attendee(string emailAddress, AttendeeType type)
        {
            this.EmailAddress = new EmailAddress(emailAddress);
            this.Type = type;       
        }

        /// <summary>
        /// Initializes a new instance of the Attendee class with specified email address and type.
        /// </summary>
        /// <param name="emailAddress">Email address.</param>
        /// <param name="type">Attendee type.</param>
        public Attendee(EmailAddress emailAddress, AttendeeType type)
        {
            this.EmailAddress = emailAddress;
            this.Type = type;
        }

        internal Attendee(JsonObject responseObject)
        {
            JsonObject statusJsonObject = responseObject.GetObjectValue("status");
            if (statusJsonObject != null)
            {
                status = new ResponseStatus(statusJsonObject);
            }

            string typeString = responseObject.GetStringValue("type");
            // Only null is skipped, so an empty type string is still handed to the convertor.
            if (typeString != null)
            {
                type = BaseEnumConvertor.DeserializeAttendeeType(typeString);
            }

            JsonObject emailAddressJsonObject = responseObject.GetObjectValue("emailAddress");
            if (emailAddressJsonObject != null)
            {
                // An attendee without emailAddress in the response keeps a null EmailAddress,
                // which makes ToCreateJson produce "{}".
                this.EmailAddress = new EmailAddress(emailAddressJsonObject);
            }
        }
        
        /// <summary>
        /// Creates json string from attendee object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToCreateJson()
        {
            string retVal = "{";

            // Without an email address the type is dropped too, even if it was set.
            if (this.EmailAddress != null )
            {
                // Type is always written once an address exists. If it was never assigned, the
                // enum's default value is sent.
                retVal += ", \"type\": \"" + BaseEnumConvertor.SerializeAttendeeType(Type) + "\"";
                // Relies on EmailAddress.ToString producing the address object's JSON.
                retVal += ", \"emailAddress\": " + this.EmailAddress;

                retVal = retVal.Replace("{, ", "{");
            }

            retVal += "}";
            return retVal;
        }

        /// <summary>
        /// Creates update json string from attendee object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Creates update json string from attendee object for specified properties.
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

            // Type has no unset state, so it is written whenever no property list is given.
            if (propertyNames.Contains("type") || propertyNames.Count == 0)
            {
                retVal += ", \"type\": \"" + BaseEnumConvertor.SerializeAttendeeType(Type) + "\"";
            }

            // Listing emailAddress explicitly sends null when it is unset. Without a list, a null
            // address is omitted.
            if (propertyNames.Contains("emailAddress") || ((propertyNames.Count == 0 && this.EmailAddress != null)))
            {
                retVal += ", \"emailAddress\": " + (this.EmailAddress != null ? this.EmailAddress.ToString() : "null");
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
            if (this.EmailAddress != null)
            {
                return this.EmailAddress.ToString();
            }

            // Without an address this falls back to the type name.
            return base.ToString();
        }
    }
}
