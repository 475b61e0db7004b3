namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the origin of an object in an AlternateContent block.
	/// </summary>
	public class Origin
	{
		private Unit x;
		private Unit y;

		/// <summary>
		/// Represents an Origin object.
		/// </summary>
		public Origin()
		{

		}

		/// <summary>
		/// Represents an Origin object.
		/// </summary>
		/// <param name="x">The horizontal distance between the object frame and the object.</param>
		/// <param name="y">The vertical distance between the object frame and the object.</param>
		public Origin(long x, long y)
		{
			// The long overload treats both values as English Metric Units, and ToString writes
			// them back in that unit.
			this.x = new Unit(x, UnitType.EnglishMetricUnit);
			this.y = new Unit(y, UnitType.EnglishMetricUnit);
		}

		/// <summary>
		/// Represents an Origin object.
		/// </summary>
		/// <param name="x">The horizontal distance between the object frame and the object.</param>
		/// <param name="y">The vertical distance between the object frame and the object.</param>
		public Origin(Unit x, Unit y)
		{
			this.x = x;
			this.y = y;
		}

		internal Origin(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// The horizontal distance between the object frame and the object.
		/// </summary>
		public Unit X
		{
			get{return x;}
			set{x=value;}
		}

		/// <summary>
		/// The vertical distance between the object frame and the object.
		/// </summary>
		public Unit Y
		{
			get{return y;}
			set{y=value;}
		}

		/// <summary>
		/// Reads x and y from the current start tag, then advances the reader until it reaches the
		/// closing origin tag in the PresentationDrawing namespace.
		/// </summary>
		private void Load(InternalXmlReader doc)
		{
			string localName = "origin";

			string id = doc.XmlReader.GetAttribute("x");

			// A missing or empty attribute leaves the field null, so ToString omits it.
			if(id != null && id.Length > 0)
			{
				x = new Unit(id);
			}

			id = doc.XmlReader.GetAttribute("y");

			if(id != null && id.Length > 0)
			{
				y = new Unit(id);
			}

			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.P || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				// A self-closing origin element has no end tag, so the loop stops here or it would
				// read past the element.
				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.P && doc.XmlReader.IsEmptyElement)
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of current object as an Origin object.
		/// </summary>
		/// <returns>An Origin object.</returns>
		public Origin Clone()
		{
			Origin copy = new Origin();

			if(x != null)
			{
				copy.x = x.Clone();
			}
			if(y != null)
			{
				copy.y = y.Clone();
			}

			return copy;
		}

		/// <summary>
		/// The element is written as a:off, not origin, and each value is converted to English
		/// Metric Units before writing.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if(x != null)
			{
				attributes = attributes + " x=\""+x.ToEnglishMetricUnit().ToString()+"\"";
			}

			if(y != null)
			{
				attributes = attributes + " y=\""+y.ToEnglishMetricUnit().ToString()+"\"";
			}

			return "<a:off"+attributes+ "/>";
		}
	}
}
