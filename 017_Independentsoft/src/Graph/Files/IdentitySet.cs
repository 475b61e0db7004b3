namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// A keyed collection of identity resources.   
    /// </summary>
    public class IdentitySet
    {
        private readonly Identity application;
        private readonly Identity applicationInstance;
        private readonly Identity conversation;
        private readonly Identity conversationIdentityType;
        private readonly Identity device;
        private readonly Identity encrypted;
        private readonly Identity guest;
        private readonly Identity phone;
        private readonly Identity user;

        /// <summary>
        /// Gets the application associated with this action. Optional.
        /// </summary>
        public Identity Application
        {
            get { return application; }
        }

        /// <summary>
        /// Gets the specific instance of the application, in the case of an application that is installed multiple times in a channel or chat. Optional.
        /// </summary>
        public Identity ApplicationInstance
        {
            get { return applicationInstance; }
        }

        /// <summary>
        /// Gets the conversation associated with this action. Optional.
        /// </summary>
        public Identity Conversation
        {
            get { return conversation; }
        }

        /// <summary>
        /// Gets the conversation type. Optional.
        /// </summary>
        public Identity ConversationIdentityType
        {
            get { return conversationIdentityType; }
        }

        /// <summary>
        /// Gets the device associated with this action. Optional.
        /// </summary>
        public Identity Device
        {
            get { return device; }
        }
 
        /// <summary>
        /// Gets the encrypted identity. Optional.
        /// </summary>
        public Identity Encrypted
        {
            get { return encrypted; }
        }

        /// <summary>
        /// Gets the guest associated with this action. Optional.
        /// </summary>
        public Identity Guest
        {
            get { return guest; }
        }

        /// <summary>
        /// Gets the phone associated with this action. Optional.
        /// </summary>
        public Identity Phone
        {
            get { return phone; }
        }

        /// <summary>
        /// Gets the user associated with this action. Optional.
        /// </summary>
        public Identity User
        {
            get { return user; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentitySet" /> class.
        /// </summary>
        public IdentitySet()
        {
        }

        /// <summary>
        /// Builds the set from a service response. Each member stays null when its key is absent,
        /// so callers must null-check every property.
        /// </summary>
        internal IdentitySet(Json.Parser.JsonObject e)
        {
            // Keys here are looked up with a leading capital, unlike the camel-case keys used by
            // the other parsers in this namespace; whether a response matches depends on how
            // GetObjectValue compares names.
            Json.Parser.JsonObject applicationValue = e.GetObjectValue("Application");

            if (applicationValue != null)
            {
                application = new Identity(applicationValue);
            }

            Json.Parser.JsonObject applicationInstanceValue = e.GetObjectValue("ApplicationInstance");

            if (applicationInstanceValue != null)
            {
                applicationInstance = new Identity(applicationInstanceValue);
            }

            Json.Parser.JsonObject conversationValue = e.GetObjectValue("Conversation");

            if (conversationValue != null)
            {
                conversation = new Identity(conversationValue);
            }

            // Read as a full Identity object, the same as the other members, not as a plain string
            // or enum.
            Json.Parser.JsonObject conversationIdentityTypeValue = e.GetObjectValue("ConversationIdentityType");

            if (conversationIdentityTypeValue != null)
            {
                conversationIdentityType = new Identity(conversationIdentityTypeValue);
            }

            Json.Parser.JsonObject deviceValue = e.GetObjectValue("Device");

            if (deviceValue != null)
            {
                device = new Identity(deviceValue);
            }

            Json.Parser.JsonObject encryptedValue = e.GetObjectValue("Encrypted");

            if (encryptedValue != null)
            {
                encrypted = new Identity(encryptedValue);
            }

            Json.Parser.JsonObject guestValue = e.GetObjectValue("Guest");

            if (guestValue != null)
            {
                guest = new Identity(guestValue);
            }

            Json.Parser.JsonObject phoneValue = e.GetObjectValue("Phone");

            if (phoneValue != null)
            {
                phone = new Identity(phoneValue);
            }

            Json.Parser.JsonObject userValue = e.GetObjectValue("User");

            if (userValue != null)
            {
                user = new Identity(userValue);
            }
        }
    }
}
