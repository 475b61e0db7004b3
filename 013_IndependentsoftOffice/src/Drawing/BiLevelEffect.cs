using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents bi-level effect of image.
	/// </summary> 	
	public class BiLevelEffect
	{
		/// <summary>
		/// The value -1 marks the threshold as unset; it is kept when the attribute is missing or
		/// empty.
		/// </summary>
		int threshold = -1;

		/// <summary>
		/// Creates new instance of the BiLevelEffect class.
		/// </summary>
		public BiLevelEffect()
		{
		}

		internal BiLevelEffect(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			Parse(prefixManager, reader);
		}

		private void Parse(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			string tagName = "biLevel";

			string thresholdValue = reader.GetAttribute("thresh");

			if (thresholdValue != null && thresholdValue.Length > 0)
			{
				// A value that is not a whole number makes int.Parse throw, and parsing stops
				// there.
				threshold = int.Parse(thresholdValue);
			}

			// Reads up to the closing biLevel tag, or stops at once on a self-closing one, so the
			// caller continues after this element.
			while (true)
			{
				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Creates an identical copy of this BiLevelEffect object.
		/// </summary>
		/// <returns>The BiLevelEffect that was created.</returns>
		public BiLevelEffect Clone()
		{
			BiLevelEffect copy = new BiLevelEffect();

		   	copy.threshold = threshold;
		   
			return copy;
		}

		/// <summary>
		/// Gets XML representation of this object.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			// Only a value of zero or above is written; -1 or any other negative value leaves
			// thresh out.
			if (threshold > -1)
			{
				result = result + " thresh=\"" + threshold.ToString() + "\"";
			}

			return "<a:biLevel" + result + " />";
		}

		/// <summary>
		/// Specifies the pass threshold for which the current picture would be converted to black or white. Value must be between 0-100000. If sets -1 attribute is ignored.
		/// </summary>
		public int Threshold
		{
			get { return threshold; }
			set { threshold = value; }
		}
	}
}
