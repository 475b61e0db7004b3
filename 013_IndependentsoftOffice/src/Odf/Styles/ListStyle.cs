using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents a list style and contains the description of lists. A list style uses a list level style for each level.
	/// </summary>
	public class ListStyle : Style
	{
		/// <summary>
		/// Holds the number, bullet and image level styles in document order, and ToString writes
		/// them back in that same order.
		/// </summary>
		private IList<IListStyleContent> styles = new List<IListStyleContent>();
		private bool useConsecutiveNumbering = false;

		/// <summary>
		/// Initializes a new instance of the ListStyle class.
		/// </summary>
		public ListStyle()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ListStyle class with a specified name.
		/// </summary>
		/// <param name="name">Name of the list style.</param>
		public ListStyle( string name )
		{
			this.name = name;
		}

		internal ListStyle( ReadXmlHelper reader ):this()
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the list-style start element. Attributes are read first because
		/// GetAttribute only sees them while the reader is on that element.
		/// </summary>
		private void Parse( ReadXmlHelper reader )
		{
			this.name = reader.XmlReader.GetAttribute("name", Namespace.STYLE);
			this.displayName = reader.XmlReader.GetAttribute("display-name", Namespace.STYLE);

			String consecutiveNumbering = reader.XmlReader.GetAttribute("consecutive-numbering", Namespace.TEXT);

			// A missing or empty attribute keeps the default of false.
			if (consecutiveNumbering != null && consecutiveNumbering.Length > 0)
			{
				useConsecutiveNumbering = Util.ToBool(consecutiveNumbering);
			}

			// Child elements other than the three level style kinds are passed over without being
			// kept.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-level-style-number" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
				{
					NumberLevelStyle numberLevelStyle = new NumberLevelStyle(reader);
					styles.Add(numberLevelStyle);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-level-style-bullet" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
				{
					BulletLevelStyle bulletLevelStyle = new BulletLevelStyle(reader);
					styles.Add(bulletLevelStyle);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-level-style-image" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
				{
					ImageLevelStyle imageLevelStyle = new ImageLevelStyle(reader);
					styles.Add(imageLevelStyle);
				}

				// The end check runs after the child dispatch, so a self-closing list-style ends
				// the loop on its first pass with no levels read.
				if (reader.XmlReader.LocalName == "list-style" && reader.XmlReader.NamespaceURI == Namespace.TEXT && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Initializes a new instance of the ListStyle class that duplicates the value of a specified list style object.
		/// </summary>
		/// <returns>List style based on the specified list style.</returns>
		public ListStyle Clone()
		{
            // Each level style is cloned, so editing a level of the copy leaves the original
            // untouched.
            ListStyle listStyle = new ListStyle();
			listStyle.displayName = displayName;
			listStyle.name = name;

			foreach (IListStyleContent content in styles)
			{
				listStyle.styles.Add(content.Clone());
			}

			listStyle.useConsecutiveNumbering = useConsecutiveNumbering;

			return listStyle;
		}
		
		/// <summary>
		/// Lets code that only knows the Style base type make a deep copy.
		/// </summary>
		internal override Style Copy()
		{
			return Clone();
		}
		
		/// <summary>
		/// Returns a string that represents the current list style.
		/// </summary>
		/// <returns>A string that represents the current list style.</returns>
		public override string ToString()
		{
			string xml = "";

			if (name != null)
			{
				xml += " style:name=\"" + Util.ConvertToXmlAttribute(name) + "\"";
			}

            if (displayName != null)
            {
                xml += " style:display-name=\"" + Util.ConvertToXmlAttribute(displayName) + "\"";
            }
			
			if(useConsecutiveNumbering)
			{
				xml += " text:consecutive-numbering=\"true\"";
			}
	
			// The element is always written with a closing tag, even when there are no level
			// styles.
			string value = "<text:list-style " + xml + ">";

            int i = 0;

            // With no level styles this adds nothing, so the output is an empty list-style
            // element.
            if (i < styles.Count)
            {
                while(i < styles.Count)
                {
                	value += styles[i];
					i++;
                }
            }

            value += "</text:list-style>";

            return value;
		}
		
		/// <summary>
		/// Gets a list containing the list level styles.
		/// </summary>
		public IList<IListStyleContent> Styles
		{ 
			get
			{
				return styles;
			}
		}
		
		/// <summary>
		/// Gets or sets a Boolean value which specifies whether the streaming of this XML element does not restart numbering at the beginning of streaming nor maintain multiple current values.
		/// </summary>
		public bool UseConsecutiveNumbering
		{
			get
			{
				return useConsecutiveNumbering;
			}
			set
			{
				useConsecutiveNumbering = value;
			}
		}
	}
}
