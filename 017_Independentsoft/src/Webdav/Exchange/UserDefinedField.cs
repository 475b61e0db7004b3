namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: a user-defined field definition of a folder (name and type).
    /// </summary>
    public class UserDefinedField
    {
        private string name;
        private UserDefinedFieldType type;

        public UserDefinedField(string name, UserDefinedFieldType type)
        {
            this.name = name;
            this.type = type;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public UserDefinedFieldType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
