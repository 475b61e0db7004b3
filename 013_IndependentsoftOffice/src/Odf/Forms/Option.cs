/*
 * Represents one form:option entry with a label, a value and two selection flags, read from
 * attributes and written back as a self-closing element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class Option : IContentElement
	{
		private bool isCurrentSelected;
		private bool isSelected;
		private string label;
		private string value;
		private IContentElement parent;

		public Option()
		{
		}
		
		internal Option(OdfReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Only attributes are kept; the loop skips any child nodes until the form:option end tag,
		/// and a self-closing option stops without reading further.
		/// </summary>
		private void Parse(OdfReader reader)
		{
			string currentSelectedLocal = reader.XmlReader.GetAttribute("current-selected", OdfDocument.GetNamespace("form"));
			string selectedLocal = reader.XmlReader.GetAttribute("selected", OdfDocument.GetNamespace("form"));
			
			value = reader.XmlReader.GetAttribute("value", OdfDocument.GetNamespace("form"));
			label = reader.XmlReader.GetAttribute("label", OdfDocument.GetNamespace("form"));
			
			// Missing or empty flags stay false, which matches ToString writing a flag only when
			// true, so a false value round-trips as an absent attribute.
			if(currentSelectedLocal != null && currentSelectedLocal.Length > 0)
			{
				isCurrentSelected = Utils.ParseBool(currentSelectedLocal);
			}
			
			if(selectedLocal != null && selectedLocal.Length > 0)
			{
				isSelected = Utils.ParseBool(selectedLocal);
			}
			
			do
			{
				if (reader.XmlReader.LocalName == "option" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
			}
			while (reader.XmlReader.Read());
		}

		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();
            return elements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

		/// <summary>
		/// The object initializer can set private fields because it runs inside Option; parent is
		/// not copied, so the clone starts with none.
		/// </summary>
		public Option Clone()
        {
			return new Option()
			{
  				isCurrentSelected = isCurrentSelected,
				isSelected = isSelected,
 				label = label,
 				value = value 
			};
		}
		
		public override string ToString()
		{
			string str = "";
		
			if (isCurrentSelected)
			{
				str += " form:current-selected=\"true\"";
			}
			
			if (isSelected)
			{
				str += " form:selected=\"true\"";
			}
			
			if(label != null)
			{
				str += " form:label=\"" + Utils.FormatForXml(label) + "\"";
			}
			
			if(value != null)
			{
				str += " form:value=\"" + Utils.FormatForXml(value) + "\"";
			}
			
			// Always self-closing, so any child content skipped during parsing is not reproduced.
			return "<form:option" + str + "/>";
		}

		public bool IsCurrentSelected
		{
            get
			{
            	return isCurrentSelected;
			}
            set
			{
                isCurrentSelected = value;
            }
        }
		
		public bool IsSelected
		{
            get
			{
            	return isSelected;
			}
            set
			{
                isSelected = value;
            }
        }
		
		public string Label
		{
            get
			{
            	return label;
			}
            set
			{
                label = value;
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
                // this.value is needed because the setter's implicit parameter named value hides
                // the field.
                this.value = value;
            }
        }
	}
}
