using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a fill.
	/// </summary>
	public class FillReference
	{
		ColorChoice choice;
		/// <summary>
		/// -1 means no style index was given; ToString omits the attribute for any value below
		/// zero.
		/// </summary>
		int index = -1;

		/// <summary>
		/// Initializes a new instance of the FillReference class.
		/// </summary>
		public FillReference()
		{
		}

		internal FillReference(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the index attribute and then walks the child nodes until this element ends; the
		/// last recognised colour child wins if several appear.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElement = Constants.FillReference;

			string index = reader.reader.GetAttribute(Constants.Index);

			if (index != null && index.Length > 0)
			{
				// A non-numeric index makes int.Parse throw and leaves the object unbuilt.
				this.index = int.Parse(index);
			}

			do
			{
				// Child colour elements are recognised only in the ns_a namespace and only on
				// their start tags; any other child is skipped by the Read below.
				if (reader.reader.LocalName == Constants.Hsl && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
				{
					choice = new HslColor(reader);
				}
				else if (reader.reader.LocalName == Constants.PresetColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new PresetColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SchemeColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SchemeColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new RgbColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbHexColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new RgbHexColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SystemColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SystemColor(reader);
				}

				// The end check runs after the colour check so that the end tag of this element,
				// or the element itself when empty, stops the loop before another Read.
				if (reader.reader.LocalName == endElement && reader.reader.NamespaceURI == Constants.ns_a && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}while(true);
		}

		/// <summary>
		/// Returns a deep copy of this FillReference.
		/// </summary>
		/// <returns>Returns a deep copy of this FillReference.</returns>
		public FillReference Clone()
		{
			FillReference fillReference = new FillReference();

			if (choice != null)
			{
				// The colour is copied through CloneInternal so the copy does not share a
				// ColorChoice with this object.
				fillReference.choice = choice.CloneInternal();
			}

			fillReference.index = index;

			return fillReference;
		}

		/// <summary>
		/// Returns string that represents the Xml element.
		/// </summary>
		/// <returns>Returns  a string that represents the Xml element.</returns>
		public override string ToString()
		{
			string attributes = "";

			// Zero is a valid index and is written; only negatives are left out.
			if (index > -1)
			{
				attributes = attributes + Constants.Index + "=\"" + index.ToString() + "\" ";
			}

			// The element is always written with an explicit end tag, even when there is no
			// colour, e.g. <a:fillRef idx="2" ></a:fillRef>.
			string xml = "<a:fillRef " + attributes + ">";

			if (choice != null)
			{
				xml += choice.ToString();
			}

			xml += "</a:fillRef>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the fill style index.
		/// </summary>
		public int StyleMatrixIndex
		{
			get { return index; }
			set { index = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies a color.
		/// </summary>
		public ColorChoice ColorChoice
		{
			get { return choice; }
			set { choice = value; }
		}
	}
}
