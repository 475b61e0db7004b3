using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class represents an automatically numbered text bullet.
	/// </summary>
	public class AutoNumberedBullet : TextBullet
	{
		/// <summary>
		/// Zero or less means no start value; ToString writes startAt only when start is above
		/// zero.
		/// </summary>
		private int start;
		/// <summary>
		/// None means no type; the type attribute is then omitted.
		/// </summary>
		private TextAutoNumberScheme type = TextAutoNumberScheme.None;

		/// <summary>
		/// Creates a new AutoNumberedBullet class instance.
		/// </summary>
		public AutoNumberedBullet()
		{
		}

		internal AutoNumberedBullet(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "buAutoNum";

			string attributeName1 = reader.Reader.GetAttribute("startAt");
			string attributeName2 = reader.Reader.GetAttribute("type");

			string attributeValue1 = attributeName1;
			string attributeValue2 = attributeName2;

			if(attributeValue1 != null && attributeValue1.Length > 0)
			{
				// startAt="0" or a negative value is kept here but is not written back out.
				start = int.Parse(attributeValue1);
			}

			if(attributeValue2 != null && attributeValue2.Length > 0)
			{
				// Enumerations.ParseTextAutoNumberScheme maps the attribute text to a scheme.
				type = Enumerations.ParseTextAutoNumberScheme(attributeValue2);
			}
			
			// Reads forward to the buAutoNum end tag or the self-closing buAutoNum element.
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
		/// Copies the auto numbered bullet.
		/// </summary>
		/// <returns>New AutoNumberedBullet instance</returns>
		public AutoNumberedBullet Clone()
		{
			// Both fields are value types, so a member-wise copy is a full copy.
			return new AutoNumberedBullet{ start = start, type = type };
		}

		internal override TextBullet InnerClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml="";
			
			if(type != TextAutoNumberScheme.None)
			{
				// type is written before startAt.
				xml += " type=\"" + Enumerations.ToString(type) + "\"";
			}

			if(start > 0)
			{
				xml += " startAt=\"" + start.ToString() + "\"";
			}

			return "<a:buAutoNum" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets the starting value for the automatically numbered bullets.
		/// </summary>
		public int Start
		{
			get
			{
				return start;
			}
			set
			{
				start = value;
			}
		}

		/// <summary>
		///  Gets or sets the value of the type of autonumbered bullet to use.
		/// </summary>
		public TextAutoNumberScheme Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
}
