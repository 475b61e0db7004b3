/*
 * Holds one name and value pair and writes it out as text: a null name gives an empty string, and
 * a null value leaves the name on its own.
 */
namespace Independentsoft.Email.Mime
{
    public class Parameter
    {
        private string name = null;
        /// <summary>
        /// Both fields start null, so a parameter built with the empty constructor writes an empty
        /// string until Name is set.
        /// </summary>
        private string value = null;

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

        /// <summary>
        /// Example: name "charset" with value "utf-8" gives "charset=utf-8"; neither part is quoted
        /// or escaped.
        /// </summary>
        public override string ToString()
        {
            if (name == null)
            { 
                return "";
            }

            if (value != null)
            {
                return name + "=" + value;
            }
            else
            {
                return name;
            }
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
