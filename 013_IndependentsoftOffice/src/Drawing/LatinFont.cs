#pragma warning disable 1591

using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Defines the text string in a Latin font.
	/// </summary>
	public class LatinFont
	{
		/// <summary>
		/// Int32.MinValue marks both integer fields as absent; ToString skips them while they hold
		/// it.
		/// </summary>
		private int similarCharacterSet = Int32.MinValue;
		private String panose = null;
		private int similarFontFamily = Int32.MinValue;
		private String typeface = null;

		/// <summary>
		/// Initializes LatinFont class.
		/// </summary>
		public LatinFont()
		{

		}

		internal LatinFont(XmlPart b)
		{
			// A missing panose or typeface stays null here and is left out of ToString, while an
			// empty string is kept and written back as an empty attribute.
			this.panose = b.GetValue("panose");
			this.typeface = b.GetValue("typeface");

			String charsetAttribute = b.GetValue("charset");
			String pitchAttribute = b.GetValue("pitchFamily");

			if (charsetAttribute != null && charsetAttribute.Length > 0)
			{
				// charset and pitchFamily must parse as Int32; a non-numeric value throws.
				this.similarCharacterSet = Int32.Parse(charsetAttribute);
			}

			if (pitchAttribute != null && pitchAttribute.Length > 0)
			{
				this.similarFontFamily = Int32.Parse(pitchAttribute);
			}

			// The loop only seeks the end of the latin element; no child content is kept.
			while (true)
			{
				if (b.IsProperty("latin") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (b.IsEmptyElement)
					{
						break;
					}
				}

				b.Read();
			}
		}

		/// <summary>
		/// Creates a copy of this LatinFont object.
		/// </summary>
		/// <returns>A copy of this LatinFont object.</returns>
		public LatinFont Clone()
		{
			LatinFont clone = new LatinFont();

			// All four fields are value types or strings, so copying each field gives a separate
			// object.
			clone.similarCharacterSet = this.similarCharacterSet;
			
			clone.panose = this.panose;
			clone.similarFontFamily = this.similarFontFamily;
			clone.typeface = this.typeface;

			return clone;
		}

		/// <summary>
		/// Returns the representation of this object in a string format.
		/// </summary>
		/// <returns>The representation of this object in a string format.</returns>
		public override string ToString()
		{
			String attributesBuilder = "";

			if (typeface != null)
			{
				// Text attributes go through EncodingHelper.EncodeText before being written; the
				// integer ones are written as plain digits.
				attributesBuilder += " typeface=\"" + EncodingHelper.EncodeText(typeface) + "\"";
			}

			if (panose != null)
			{
				attributesBuilder += " panose=\"" + EncodingHelper.EncodeText(panose) + "\"";
			}

			// Any set value is written, including negatives; only the unset marker is skipped.
			if (similarFontFamily > Int32.MinValue)
			{
				attributesBuilder += " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
			}

			if (similarCharacterSet > Int32.MinValue)
			{
				attributesBuilder += " charset=\"" + similarCharacterSet.ToString() + "\"";
			}

			return "<a:latin" + attributesBuilder + "/>";
		}

		/// <summary>
		/// Gets or sets an Int32 value that specifies the character set that remains unchanged by the selection of this font.
		/// </summary>
		/// <value>An Int32 value that specifies the character set that remains unchanged by the selection of this font.</value>
		public int SimilarCharacterSet
		{
			get
			{
				return similarCharacterSet;
			}
			set
			{
				similarCharacterSet = value;
			}
		}

		/// <summary>
		/// Gets or sets the PANOSE-1 classification number for the desired font.
		/// </summary>
		/// <value>The PANOSE-1 classification number for the desired font.</value>
		public String Panose
		{
			get
			{
				return panose;
			}
			set
			{
				panose = value;
			}
		}

		/// <summary>
		/// Gets or specifies an Int32 value that defines a collection of related font faces that can reasonably be substituted for this font. 
		/// </summary>
		/// <value>The Int32 value that defines a collection of related font faces that can reasonably be substituted for this font. </value>
		public int SimilarFontFamily
		{
			get
			{
				return similarFontFamily;
			}
			set
			{
				similarFontFamily = value;
			}
		}

		/// <summary>
		/// Gets or sets a String value that specifies the font typeface or family.
		/// </summary>
		/// <value>The String value that specifies the font typeface or family.</value>
		public String Typeface
		{
			get
			{
				return typeface;
			}
			set
			{
				typeface = value;
			}
		}
	}
}
