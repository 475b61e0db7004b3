using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class represents an alpha modulation effect that specifies that a color is modulated by a given percentage amount.
	/// </summary>
	public class AlphaModulation : ColorTransform
	{
		/// <summary>
		/// int.MinValue marks the value as unset, so ToString leaves the val attribute out; setting
		/// Value to int.MinValue therefore drops it from the output.
		/// </summary>
		private int value = int.MinValue;

		/// <summary>
		/// Creates a new AlphaModulation class.
		/// </summary>
		public AlphaModulation()
		{
		}

		internal AlphaModulation(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "alphaMod";

			string attributeName = reader.Reader.GetAttribute("val");

			string attributeValue = attributeName;

			if(attributeValue != null && attributeValue.Length > 0)
			{
				// int.Parse throws on a non-integer or out-of-range attribute, and the error ends
				// parsing of the element.
				value =  int.Parse(attributeValue);
			}
			
			// Advances the reader until it stands on the closing alphaMod tag or on a self-closing
			// alphaMod element, so the caller resumes after this element.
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
		/// Copies the alpha modulation effect.
		/// </summary>
		/// <returns>New AlphaModulation instance</returns>
		public AlphaModulation Clone()
		{
			AlphaModulation alphaModulationCopy = new AlphaModulation();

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
			
			// Any value above the unset marker is written, including zero and negatives.
			if(value > int.MinValue)
			{
				xml += " val=\"" + value.ToString() + "\"";
			}

			return "<a:alphaMod" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets the value that will be used in alpha modulation effects.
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
