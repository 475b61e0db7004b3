/*
 * Holds a chart element's manual layout (x, y, w and h values, their modes and a layout target),
 * read from a c:manualLayout element and written back as XML text. The internal constructor passes
 * an XmlReaderWrapper to Parse, which fills only the fields whose child elements appear. Every
 * other field keeps its sentinel: Double.MinValue for numbers and None for enums. ToString emits
 * only fields that differ from those sentinels, so a parse-then-write round trip leaves out
 * whatever was absent.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class ManualLayout
    {
		/// <summary>
		/// Double.MinValue marks a number as unset, because ToString skips any value not greater
		/// than it; assigning Double.MinValue through a property therefore removes that element
		/// from the output.
		/// </summary>
		double height = double.MinValue;
		double width = double.MinValue;
		double left = double.MinValue;
		double top = double.MinValue;
		/// <summary>
		/// LayoutMode.None likewise marks a mode as unset and keeps its element out of the output.
		/// </summary>
		LayoutMode heightMode = LayoutMode.None;
		LayoutMode widthMode = LayoutMode.None;
		LayoutMode leftMode = LayoutMode.None;
		LayoutMode topMode = LayoutMode.None;
		LayoutTarget target = LayoutTarget.None;

		public ManualLayout ()
		{
		}

		/// <summary>
		/// Expects the reader on the c:manualLayout start element; on return it sits on the
		/// matching end element, or still on the same element if it was empty.
		/// </summary>
		internal ManualLayout (XmlReaderWrapper reader)
		{
			Parse (reader);
		}

		void Parse (XmlReaderWrapper reader)
		{
			// Loops node by node until the closing c:manualLayout. Each child is matched by local
			// name in the chart namespace, so child order does not matter, and a repeated child
			// overwrites the earlier value.
			while (!(reader.XmlReader.LocalName == "manualLayout" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					// A missing or empty val leaves the field at its sentinel, and a non-numeric
					// val makes Double.Parse throw. The invariant culture reads "0.25" as a
					// quarter even where the locale uses a decimal comma.
					string heightString = reader.XmlReader.GetAttribute ("val");

					if (heightString != null && heightString.Length > 0)
					{
						height = Double.Parse (heightString, CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "w" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string widthString = reader.XmlReader.GetAttribute ("val");

					if (widthString != null && widthString.Length > 0)
					{
						width = Double.Parse (widthString, CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string leftString = reader.XmlReader.GetAttribute ("val");

					if (leftString != null && leftString.Length > 0)
					{
						left = Double.Parse (leftString, CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "y" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string topString = reader.XmlReader.GetAttribute ("val");

					if (topString != null && topString.Length > 0)
					{
						top = Double.Parse (topString, CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "hMode" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string hModeString = reader.XmlReader.GetAttribute ("val");

					if (hModeString != null && hModeString.Length > 0)
					{
						heightMode = Enums.ParseLayoutMode (hModeString);
					}
				}

				if (reader.XmlReader.LocalName == "wMode" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string wModeString = reader.XmlReader.GetAttribute ("val");

					if (wModeString != null && wModeString.Length > 0)
					{
						widthMode = Enums.ParseLayoutMode (wModeString);
					}
				}

				if (reader.XmlReader.LocalName == "xMode" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string xModeString = reader.XmlReader.GetAttribute ("val");

					if (xModeString != null && xModeString.Length > 0)
					{
						leftMode = Enums.ParseLayoutMode (xModeString);
					}
				}

				if (reader.XmlReader.LocalName == "yMode" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string yModeString = reader.XmlReader.GetAttribute ("val");

					if (yModeString != null && yModeString.Length > 0)
					{
						topMode = Enums.ParseLayoutMode (yModeString);
					}
				}

				if (reader.XmlReader.LocalName == "layoutTarget" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string layoutTargetString = reader.XmlReader.GetAttribute ("val");

					if (layoutTargetString != null && layoutTargetString.Length > 0)
					{
						target = Enums.ParseLayoutTarget (layoutTargetString);
					}
				}

				// Advances one node per pass, so unrecognised elements and their children are
				// stepped over without being stored.
				reader.XmlReader.Read ();
			}
		}

		public ManualLayout Clone()
        {
			// Every field is a double or an enum, so copying the values makes the copy independent
			// of the original.
			ManualLayout copy = new ManualLayout();
			copy.height = this.height;
			copy.heightMode = this.heightMode;
			copy.left = this.left;
			copy.leftMode = this.leftMode;
			copy.target = this.target;
			copy.top = this.top;
			copy.topMode = this.topMode;
			copy.width = this.width;
			copy.widthMode = this.widthMode;

			return copy;
        }
			
		public override String ToString()
		{
			// The c prefix is declared on the root so the fragment is well-formed on its own.
			string s = "<c:manualLayout xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";
			
			// Elements are written in a fixed order (target, the four modes, then x, y, w, h),
			// whatever order they were parsed or set in.
			if(target != LayoutTarget.None)
			{
				s =  s + "<c:layoutTarget val=\"" + Enums.ConvertLayoutTargetToString(this.target) + "\"/>";
			}

			if(leftMode != LayoutMode.None)
			{
				s = s + "<c:xMode val=\"" + Enums.ConvertLayoutModeToString(this.leftMode) + "\"/>";
			}

			if(topMode != LayoutMode.None)
			{
				s = s + "<c:yMode val=\"" + Enums.ConvertLayoutModeToString(this.topMode) + "\"/>";
			}

			if(widthMode != LayoutMode.None)
			{
				s = s + "<c:wMode val=\"" + Enums.ConvertLayoutModeToString(this.widthMode) + "\"/>";
			}

			if(heightMode != LayoutMode.None)
			{
				s = s + "<c:hMode val=\"" + Enums.ConvertLayoutModeToString(this.heightMode) + "\"/>";
			}

			if(left > Double.MinValue)
			{
				// The invariant culture means 0.5 is written as "0.5" on any machine.
				s = s + "<c:x val=\"" + this.left.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if(top > Double.MinValue)
			{
				s = s + "<c:y val=\"" + this.top.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if(width > Double.MinValue)
			{
				s = s + "<c:w val=\"" +  this.width.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}
			
			if(height > Double.MinValue)
			{
				s = s + "<c:h val=\"" +  this.height.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}
			
			s = s + "</c:manualLayout>";
			return s;
		}

		public double Height
        {
			get { return height; }
			set { height = value; }
        }

		public double Width
		{
			get { return width; }
			set { width = value; }
		}

		public double Left
		{
			get { return left; }
			set { left = value; }
		}

		public double Top
		{
			get { return top; }
			set { top = value; }
		}

		public LayoutMode HeightMode
		{
			get { return heightMode; }
			set { heightMode = value; }
		}

		public LayoutMode WidthMode
		{
			get { return widthMode; }
			set { widthMode = value; }
		}

		public LayoutMode LeftMode
		{
			get { return leftMode; }
			set { leftMode = value; }
		}

		public LayoutMode TopMode
		{
			get { return topMode; }
			set { topMode = value; }
		}

		public LayoutTarget Target
		{
			get { return target; }
			set { target = value; }
		}
	}
}
