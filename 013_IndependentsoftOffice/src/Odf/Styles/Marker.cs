using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents an marker and contains an SVG path.
	/// </summary>
	public class Marker
	{
		private string name;
		private string displayName;
		private string viewBox;
		private string pathData;

		/// <summary>
		/// Initializes a new instance of the Marker class.
		/// </summary>
		public Marker()
		{
		}

		internal Marker( ReadXmlHelper reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the marker start element. All four attributes are taken there,
		/// before any Read call moves the reader off it.
		/// </summary>
		private void Parse( ReadXmlHelper reader )
		{
			this.name = reader.XmlReader.GetAttribute("name", Namespace.DRAW);
			this.displayName = reader.XmlReader.GetAttribute("display-name", Namespace.DRAW);
			this.viewBox = reader.XmlReader.GetAttribute("viewBox", Namespace.SVG);
			this.pathData = reader.XmlReader.GetAttribute("d", Namespace.SVG);

			// Skips any child content until the closing marker tag, or stops at once on a
			// self-closing one, so the caller resumes after this element.
			while ( reader.XmlReader.LocalName != "marker" || reader.XmlReader.NamespaceURI != Namespace.DRAW || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement) )
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Initializes a new instance of the Marker class that duplicates the value of a specified marker object.
		/// </summary>
		/// <returns>New marker based on the specified marker.</returns>
		public Marker Clone()
		{
			// All fields are strings, so copying the fields gives a fully separate marker.
			Marker target = new Marker();
			target.displayName = displayName;
			target.name = name;
			target.viewBox = viewBox;
			target.pathData = pathData;

			return target;
		}
		
		/// <summary>
		/// Returns a string that represents the current marker.
		/// </summary>
		/// <returns>A string that represents the current marker.</returns>
		public override string ToString()
		{
			string xml = "";

			if (name != null)
			{
				xml += " draw:name=\"" + Util.ConvertToXmlAttribute(name) + "\"";
			}
			
			if (displayName != null)
			{
				xml += " draw:display-name=\"" + Util.ConvertToXmlAttribute(displayName) + "\"";
			}

			if (viewBox != null)
			{
				xml += " svg:viewBox=\"" + Util.ConvertToXmlAttribute(viewBox) + "\"";
			}

			if (pathData != null)
			{
				xml += " svg:d=\"" + Util.ConvertToXmlAttribute(pathData) + "\"";
			}
			
			// Only attributes that are not null are written. The marker is always written as a
			// self-closing element, so any child content read earlier is not reproduced.
			return "<draw:marker " + xml + " />";
		}
		
		/// <summary>
		/// Gets or sets the name of the marker style. 
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Gets or sets an alternative name that is suitable for end-user display of the name attribute.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}

		/// <summary>
		/// Gets or sets the position and the dimension of the SVG viewport.
		/// </summary>
		public string ViewBox
		{
			get
			{
				return viewBox;
			}
			set
			{
				viewBox = value;
			}
		}

		/// <summary>
		/// Gets or sets the definition of the outline of a shape.
		/// </summary>
		public string PathData
		{
			get
			{
				return pathData;
			}
			set
			{
				pathData = value;
			}
		}
	}
}
