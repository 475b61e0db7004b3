/*
 * Holds an optional radius for a DrawingML alpha outset effect, read from the rad attribute of an
 * XmlReader positioned on the element and written back as a self-closing a:alphaOutset tag. The
 * reading constructor leaves the reader on the empty or closing alphaOutset element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class AlphaInsetOutsetEffect
	{
		private Unit radius;

		public AlphaInsetOutsetEffect()
		{
		}

		internal AlphaInsetOutsetEffect(XmlReader reader)
		{			
			// An absent or empty rad attribute leaves radius null, so ToString then omits the
			// attribute.
			string tempAttribute = reader.GetAttribute("rad");
								
			if (tempAttribute != null)
			{
						 
				if (tempAttribute.Length > 0)
				{
					this.radius = new Unit(tempAttribute);
				}
			}

			// Advances node by node, skipping any child content, until the alphaOutset end tag, or
			// stops at once when the element is empty.
			while (true)
			{ 
				// Both reading and writing use the alphaOutset element name; the class has no
				// separate outset form.
				if (reader.LocalName == "alphaOutset" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

        public AlphaInsetOutsetEffect Clone()
        {
            AlphaInsetOutsetEffect clone = new AlphaInsetOutsetEffect();

            if (this.radius != null)
            {
                clone.radius = this.radius.Clone();
            }

            return clone;
        }

		public override string ToString()
		{
			string output = "";

			if (this.radius != null)
			{
				// The radius is written in English Metric Units, whatever unit it was parsed with.
				output += " rad=\"" + this.radius.ToEnglishMetricUnit().ToString() + "\"";
			}

			return "<a:alphaOutset" + output + "/>";
		}

        public Unit Radius
        { 
            get
            {
                return this.radius;
            }
            set
            { 
                this.radius = value;
            }
        }
	}
}
