using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The Exchange web service exposes a RetentionTag complex type, which specifies a managed folder retention policy.
    /// </summary>
    public class RetentionTag                   
	{
		private bool isExplicit;
        private string retentionTagValue;
    	
        /// <summary>
        /// Gets or sets a value that specifies whether a policy explicitly specifies a managed folder.
        /// </summary>
        public bool IsExplicit
        {
            get{ return isExplicit; }
            set{isExplicit = value;}
        }
       
        /// <summary>
        /// Gets or sets a value that specifies the managed folder retention policy.
        /// </summary>
        public string Value
        {
            get{ return retentionTagValue; }
            set{retentionTagValue = value;}
        }

        /// <summary>
        /// Initializes a new instance of the RetentionTag class.
        /// </summary>
        public RetentionTag()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RetentionTag class using the specified parameter.
        /// </summary>
        public RetentionTag(string value, bool isExplicit)
        {
            this.retentionTagValue = value;
            this.isExplicit = isExplicit;
        }
       
        /// <summary>
        /// Expects the reader on the tag element itself, since the attribute is read before
        /// ReadString moves past it.
        /// </summary>
        internal RetentionTag(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string isExplicitString = reader.GetAttribute(Constants.IsExplicit);
         				
		    if (isExplicitString != null)
		    {
			   if (isExplicitString.Length > 0)
               {
                   // A missing, empty or unrecognized attribute leaves isExplicit false.
                   isExplicit = isExplicitString.ToLower() == true.ToString().ToLower() ? true : false;				
               }
		    }
	
		    retentionTagValue = reader.ReadString();
        }

        /// <summary>
        /// The element name is passed in, so the same tag can be written under different element
        /// names, always in the "m" prefix.
        /// </summary>
        internal string ToXml(string name)
        {
            string xml = "";

            if (isExplicit)
            {
                xml += " " + Constants.IsExplicit + "=\"true\"";
            }
            else
            {
                xml += " " + Constants.IsExplicit + "=\"false\"";
            }

            xml = "<m:" + name + xml + ">";
            // A null value is passed to EncodeXml unchanged, and what EncodeXml does with null
            // decides the element content.
            xml += Util.EscapeXml(retentionTagValue);
            xml += "</m:" + name + ">";

            return xml;
        }     
    }
}
