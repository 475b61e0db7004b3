/*
 * Holds one header as a name and a value, and renders it as the name, then the string from
 * ch.hgy(19480), then the value.
 */
namespace Independentsoft.Email.Mime
{
    public class Header
    {
        private string name;
        private string value;

        public Header() { }

        public Header(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// The name comes from MimeUtil.GetStandardHeaderString, so an enum member with no case
        /// there gets that method's default name.
        /// </summary>
        public Header(StandardHeader name, string value)
        {
            this.name = MimeUtil.GetStandardHeaderString(name);
            this.value = value;
        }

        public override string ToString()
        {
            // A header with a null name renders as empty text even when Value is set.
            if (this.name == null)
            {
                return "";
            }

            return name + ch.hgy(19480) + value;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
