using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the shape and size of bevel.
	/// </summary>
	public class Bevel
	{
		private Unit height;
		private Unit width;
		private BevelPresetType presetType = BevelPresetType.None;

		/// <summary>
		/// Creates new instance of the Bevel class.
		/// </summary>
		public Bevel()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the bevel start element, since the attributes are
		/// read from the current node.
		/// </summary>
		internal Bevel(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			Parse(prefixManager, reader);
		}

		private void Parse(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			string tagName = "bevel";

			string widthValue = reader.GetAttribute("w");
			string heightValue = reader.GetAttribute("h");
			string presetTypeValue = reader.GetAttribute("prst");

			// Attributes that are missing or empty leave the field null, so ToString omits them
			// when writing back.
			if (heightValue != null && heightValue.Length > 0)
			{
				height = new Unit(heightValue);
			}

			if (widthValue != null && widthValue.Length > 0)
			{
				width = new Unit(widthValue);
			}

			if (presetTypeValue != null && presetTypeValue.Length > 0)
			{
				presetType = EnumConverter.ParseBevelPresetType(presetTypeValue);
			}

			// Advances until the reader sits on the closing bevel tag, or on a self-closing one,
			// skipping any child content so the caller continues after this element.
			while (true)
			{
				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				// A self-closing element has no end tag, so without this check the loop would read
				// past it into sibling markup.
				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Creates an identical copy of this Bevel object.
		/// </summary>
		/// <returns>The Bevel that was created.</returns>
		public Bevel Clone()
		{
			Bevel copy = new Bevel();
		
			if (height != null)
			{
				copy.height = height.Clone();
			}

			if (width != null)
			{
				copy.width = width.Clone();
			}

		    // Height and width get their own copies, so changing the copy never alters this
		    // instance's units.
		    copy.presetType = presetType;
		    
			return copy;
		}

		/// <summary>
		/// Gets XML representation of this object.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			if (width != null)
			{
				// Sizes are always written in English Metric Units, whatever unit they were set
				// in.
				result = result + " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (height != null)
			{
				result = result + " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
			}

			// None means no preset, so the prst attribute is left out.
			if (presetType != BevelPresetType.None)
			{
				result = result + " prst=\"" + EnumConverter.ToString(presetType) + "\"";
			}

			return "<a:bevel" + result + " />";
		}

		/// <summary>
		/// Specifies the height of the top bevel.
		/// </summary>
		public Unit Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Specifies the width of the top bevel.
		/// </summary>
		public Unit Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Specifies the top bevel type.
		/// </summary>
		public BevelPresetType PresetType
		{
			get { return presetType; }
			set { presetType = value; }
		}
	}
}
