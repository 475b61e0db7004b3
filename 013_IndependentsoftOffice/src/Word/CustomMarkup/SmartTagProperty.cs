/*
 * Holds one smart tag property as three optional strings and writes it as a self-closing
 * w:smartTagPr XML element, leaving out any attribute whose string is null.
 */
namespace Independentsoft.Office.Word.CustomMarkup
{
    public class SmartTagProperty
    {
        private string name;
        private string namespaceName;
        private string value;

        public SmartTagProperty()
        { 
        }

        /// <summary>
        /// Returns a new instance holding the same three strings; because strings are immutable,
        /// later changes to either object do not affect the other.
        /// </summary>
        public SmartTagProperty Clone()
        {
            SmartTagProperty smartTagProperty = new SmartTagProperty();
            smartTagProperty.name = name;
            smartTagProperty.namespaceName = namespaceName;
            smartTagProperty.value = value;

            return smartTagProperty;       
        }

        public override string ToString()
        { 
            // Attributes are appended in a fixed order (namespaceName, name, value), each escaped
            // through Util.EncodeEscapeCharacters.
            string returnValue = "";

            if(namespaceName != null)
            {
                returnValue += "namespaceName=\"" + Util.EncodeEscapeCharacters(namespaceName) + "\"";
            }

            if(name != null)
            {
                returnValue += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }            

            if(value != null)
            {
                returnValue += " value=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }
            
            return "<w:smartTagPr " + returnValue + "/>";         
        }

        public string Name
        {
            get{ return name;}
            set{ name = value;}
        }

        public string Namespace
        {
            get{ return namespaceName;}
            set{ namespaceName = value;}
        }

        public string Value
        {
            get{ return value;}
            // The field needs the this prefix here because the setter's implicit value parameter
            // hides it.
            set{ this.value = value;}
        }
    }
}
