namespace Independentsoft.Sip.Methods
{
	/// <summary>
	/// The REGISTER method adds, refreshes or removes the bindings of an address-of-record at a registrar.
	/// </summary>
	public class Register : Request
	{
        /// <summary>
        /// Initializes a new instance of the Register class.
        /// </summary>
        public Register() : base()
        {
            sipMethod = SipMethod.Register;
        }

        /// <summary>
        /// Gets or sets contact.
        /// </summary>
        public Contact Contact
        {
            get
            {
                string value = this.Header[StandardHeader.Contact];

                if (value != null)
                {
                    return new Contact(value);
                }

                return null;
            }
            set
            {
                if (value != null)
                {
                    this.Header[StandardHeader.Contact] = value.ToString();
                }
                else
                {
                    this.Header.Remove(StandardHeader.Contact);
                }
            }
        }

        /// <summary>
        /// Gets or sets expires.
        /// </summary>
        public int Expires
        {
            get
            {
                return int.Parse(this.Header[StandardHeader.Expires]);
            }
            set
            {
                this.Header[StandardHeader.Expires] = value.ToString();
            }
        }
	}
}
