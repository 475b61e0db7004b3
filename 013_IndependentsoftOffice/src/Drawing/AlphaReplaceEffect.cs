using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class specifies a constant alpha effect that replaces an existing alpha value with a new one.
	/// </summary>
	public class AlphaReplaceEffect
	{
		/// <summary>
		/// -1 marks alpha as unset, so any negative value set through Alpha is dropped from the
		/// output, not just -1.
		/// </summary>
		private int alpha = -1;

		/// <summary>
		/// Creates a new AlphaReplaceEffect class instance.
		/// </summary>
		public AlphaReplaceEffect()
		{
		}

        internal AlphaReplaceEffect(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "alphaRepl";

			string attributeName = reader.Reader.GetAttribute("a");
				
			string attributeValue = attributeName;

			if(attributeValue != null && attributeValue.Length > 0)
			{
				// A negative value read here is kept in memory but never written back by ToString.
				alpha = int.Parse(attributeValue);
			}
			
			// Consumes nodes up to the alphaRepl end tag or the self-closing alphaRepl element.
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
		/// Copies the alpha effect.
		/// </summary>
		/// <returns>New AlphaReplaceEffect instance</returns>
		public AlphaReplaceEffect Clone()
		{
			AlphaReplaceEffect alphaModulationCopy = new AlphaReplaceEffect();

			alphaModulationCopy.alpha = alpha;

			return alphaModulationCopy;
		}

		public override string ToString()
		{
			string xml="";
			
			// Zero is written; every negative value is treated as unset.
			if(alpha > -1)
			{
				xml += " a=\"" + alpha.ToString() + "\"";
			}

			return "<a:alphaRepl" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets the new alpha value.
		/// </summary>
		public int Alpha
		{
			get
			{
				return alpha;
			}
			set
			{
				alpha = value;
			}
		}
	}
}
