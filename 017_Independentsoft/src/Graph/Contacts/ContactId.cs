namespace Independentsoft.Graph.Contacts
{
    /// <summary>
    /// Represents a contact id object.
    /// </summary>
    public class ContactId : OutlookResourceId
    {
        /// <summary>
        /// Initializes a new instance of the ContactId class with specified path or identifier.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public ContactId(string id)
        {
            Id = id;
        }

        /// <summary>
        /// The path always points at the signed-in user's contacts. A null Id yields
        /// "/me/contacts/".
        /// </summary>
        public override string Path
        {
            get
            {
                return "/me/contacts/" + Id;
            }
        }
    }
}
