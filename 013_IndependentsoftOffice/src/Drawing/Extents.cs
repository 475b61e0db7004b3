/*
 * Holds a width and height pair and maps it to and from an ext element in the drawing namespace.
 * Values can come in as Unit objects or as raw numbers taken as English Metric Units. Parsing
 * reads the cx and cy attributes, and ToString writes them back as EMU values.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Extents
	{
		private Unit width;
		private Unit height;

		public Extents()
		{
		}

		public Extents(Unit width, Unit height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Raw numbers are always wrapped as EnglishMetricUnit, never as any other unit type.
		/// </summary>
		public Extents(long width, long height)
		{
			this.width = new Unit(width, UnitType.EnglishMetricUnit);
			this.height = new Unit(height, UnitType.EnglishMetricUnit);
		}

		internal Extents(OfficeXmlReader xmlReader)
		{
			this.ParseXML(xmlReader);
		}

		private void ParseXML(OfficeXmlReader xmlReader)
		{
			const string searchedElementName = "ext";
			string widthAttb = xmlReader.Reader.GetAttribute("cx");
			string heightAttb = xmlReader.Reader.GetAttribute("cy");
			// A missing or empty attribute leaves that dimension null, and ToString then leaves it
			// out.
			if (widthAttb != null && widthAttb.Length > 0)
			{
				this.width = new Unit(widthAttb);
			}
			if (heightAttb != null && heightAttb.Length > 0)
			{
				this.height = new Unit(heightAttb);
			}
			// Reads forward until the reader is on this element's end tag, or does not move if the
			// element is self-closing.
			while (!(xmlReader.Reader.LocalName == searchedElementName && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement)))
			{
				xmlReader.Reader.Read();
			}
		}

		public Extents Clone()
		{
			// Each Unit is copied with its own Clone, so the copy does not share Unit objects with
			// this instance, and null stays null.
			Extents clone = new Extents();

			if (this.height != null)
			{
				clone.height = this.height.Clone();
			}

			if (this.width != null)
			{
				clone.width = this.width.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string value = "";

			if (this.width != null)
			{
				value = value + "cx=\"" + this.width.ToEnglishMetricUnit().ToString() + "\" ";
			}

			if (this.height != null)
			{
				value = value + "cy=\"" + this.height.ToEnglishMetricUnit().ToString() + "\" ";
			}

			// With both dimensions null the result is "<a:ext />".
			return "<a:ext " + value + "/>";
		}

		public Unit Width
		{
			get
			{
				return width;
			}
			set
			{
				this.width = value;
			}
		}

		public Unit Height
		{
			get
			{
				return height;
			}
			set
			{
				this.height = value;
			}
		}
	}
}
