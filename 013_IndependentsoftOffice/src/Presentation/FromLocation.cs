namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the starting point for a motion path.
	/// </summary>
	public class FromLocation : Point
	{
		/// <summary>
		/// Creates a new FromLocation instance.
		/// </summary>
		public FromLocation() : base()
		{
		}

		internal FromLocation(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			string xString = reader.XmlReader.GetAttribute("x");
			string yString = reader.XmlReader.GetAttribute("y");

			if (xString != null && xString.Length > 0)
			{
				int x = int.Parse(xString);
				// Attributes are stored in thousandths, so an x of 25000 becomes 25.0 here.
				this.x = ((double)x / 1000);
			}
			
			if (yString != null && yString.Length > 0)
			{
				int y = int.Parse(yString);
				this.y = ((double)y / 1000);
			}	

			while (!(reader.XmlReader.LocalName == "from" &&
					(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
					reader.XmlReader.NamespaceURI == Namespace.P))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the FromLocation instance.
		/// </summary>
		/// <returns>A new FromLocation instance.</returns>
		public FromLocation Clone()
		{
			FromLocation newFromLocation = new FromLocation();
			newFromLocation.x = this.x;
			newFromLocation.y = this.y;

			return newFromLocation;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains FromLocation data in XML format.</returns>
		public override string ToString()
		{
			string result = "";

			// Only -1 is treated as unset and left out.
			if (this.x != -1)
			{
				// Truncates toward zero when scaling back, so 12.3456 becomes 12345 rather than
				// rounding.
				int tempX = (int)(this.x * 1000);

				result += " x=\"" + tempX + "\"";
			}

			if (this.y != -1)
			{
				int tempY = (int)(this.y * 1000);

				result += " y=\"" + tempY + "\"";
			}

			return "<p:from" + result + "></p:from>";
		}
	}
}
