using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class represents a color transform that specifies an alpha offset to add to the original color.
	/// </summary>
	public class AlphaOffset : ColorTransform
	{
		/// <summary>
		/// int.MinValue means unset; ToString then writes a bare alphaOff element with no val
		/// attribute.
		/// </summary>
		private int value = int.MinValue;

		/// <summary>
		/// Creates a new AlphaOffset class instance.
		/// </summary>
		public AlphaOffset()
		{
		}

		internal AlphaOffset(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "alphaOff";

			string attributeName = reader.Reader.GetAttribute("val");

			string attributeValue = attributeName;

			if(attributeValue != null && attributeValue.Length > 0)
			{
				// int.Parse throws on text that is not an integer or does not fit in an int.
				value =  int.Parse(attributeValue);
			}
			
			// Leaves the reader on the alphaOff end tag, or on the element itself when it is
			// self-closing.
			do
			{
				if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsEmptyElement)
				{
					break;
				}				
				else
				{
					reader.Reader.Read();
				}

			}while(true);
		}

		/// <summary>
		/// Copies the alpha offset.
		/// </summary>
		/// <returns>New AlphaOffset instance</returns>
		public AlphaOffset Clone()
		{
			AlphaOffset alphaModulationCopy = new AlphaOffset();

			alphaModulationCopy.value = value;

			return alphaModulationCopy;
		}

		internal override ColorTransform InnerClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml="";
			
			// Zero and negative offsets are still written; only the unset marker is omitted.
			if(value > int.MinValue)
			{
				xml += " val=\"" + value.ToString() + "\"";
			}

			return "<a:alphaOff" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets the value of alpha.
		/// </summary>
		public int Value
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
