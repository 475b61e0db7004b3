/*
 * Holds a parameter name and an optional value, and renders the pair as text: an empty string when
 * there is no name, the bare name when there is no value, and otherwise the name, a StringTable
 * separator and the value.
 */
namespace Independentsoft.Email.Mime
{
    public class Parameter
    {
        private string name;
        private string value;

        public Parameter()
        {
        }

        public Parameter(string name)
        {
            this.name = name;
        }

        public Parameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public override string ToString()
        {
            // A null name yields an empty string even when a value is set.
            if (name == null)
            {
                return "";
            }

            if (value == null)
            {
                return name;
            }

            // No quoting or escaping is applied, so the value appears exactly as stored.
            return name + StringTable.GetString(35893) + value;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
