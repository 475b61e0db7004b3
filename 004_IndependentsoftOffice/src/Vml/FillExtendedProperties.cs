/*
 * Models the o:fill extension element, which carries only an extension handling behavior from the
 * v:ext attribute and a fill type. Parse reads both attributes when they are present and moves the
 * reader to the element's end, and ToString writes them back as a self-closing <o:fill .../> tag.
 * IsEmpty recognises the output that ToString produces when neither value is set.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
	public class FillExtendedProperties : IVmlElement, IContentElement
	{
        /// <summary>
        /// None marks an absent value, and ToString leaves out v:ext and type while they are None.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = Vml.ExtensionHandlingBehavior.None;
        private FillType type = FillType.None;

        /// <summary>
        /// Constructor 
        /// </summary>
        public FillExtendedProperties()
        {
        }

        internal FillExtendedProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "fill";
            // Attributes are read while the reader is still on the start element; ext is looked up
            // in the VML namespace and written back with the v: prefix.
            string extensionHandlingBehaviorValue = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            string typeValue = reader.XmlReader.GetAttribute("type");

            if (extensionHandlingBehaviorValue != null && extensionHandlingBehaviorValue.Length > 0)
            {
                extensionHandlingBehavior = Vml.VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehaviorValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Vml.VmlEnumUtil.ParseFillType(typeValue);
            }

            // Moves the reader forward until it is on the end of this o:fill element, either its
            // end tag or the empty start tag, skipping any content. The end is checked in the
            // office namespace, not the VML namespace used by v:fill.
            while (true)
			{
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}
		
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			// No child content is kept, so a new empty list is returned on each call.
			return new System.Collections.Generic.List<IContentElement>();
		}

        /// <summary> 
		/// Returns a copy of this object 
		/// </summary>
		public FillExtendedProperties Clone()
		{				
			// Copies both fields into a new instance.
			FillExtendedProperties clone = new FillExtendedProperties();
			clone.extensionHandlingBehavior = extensionHandlingBehavior;
			clone.type = type;
			 
            return clone;
        }

		IVmlElement IVmlElement.Clone()
		{
			return this.Clone();
		}

		/// <summary> 
		/// Returns string representation of this object 
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			
			if (extensionHandlingBehavior != Vml.ExtensionHandlingBehavior.None)
            {
                builder.Append(" v:ext=\"" + Vml.VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"");
            }

            if (type != Vml.FillType.None)
            {
                builder.Append(" type=\"" + Vml.VmlEnumUtil.ParseFillType(type) + "\"");
            }

            return  "<o:fill" + builder.ToString() +  "/>";
		}
        
		/// <summary>
		/// Compares the value with the exact text that ToString returns when both fields are None,
		/// so passing ToString output here detects an element with nothing to write.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
            if (value == "<o:fill/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Specifies bahavior for extension elements encountered in VML
        /// </summary>
        public Vml.ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }

        public FillType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
