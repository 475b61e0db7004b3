/*
 * Holds the attributes and color of a DrawingML outer shadow and moves them between XML and
 * objects. The internal constructor reads an outerShdw element from the reader, Clone makes a deep
 * copy, and ToString writes the element back as an a:outerShdw string. Each field that can be
 * missing starts at a sentinel: -1 for direction and scaling, int.MinValue for the skews, None for
 * alignment, and null for the units, the color and the rotation flag. ToString writes an attribute
 * only when its field differs from that sentinel. Parse must start with the reader on the
 * outerShdw start tag, because it reads the attributes from the current node before visiting any
 * child.
 */
using System;

namespace Independentsoft.Office.Drawing
{
	public class OuterShadowEffect
	{
        /// <summary>
        /// Holds whichever of the six color element kinds was read last, or null when the shadow
        /// has no color child.
        /// </summary>
        private ColorChoice colorChoice;
        private Unit blurRadius;
        private Unit distance;
        /// <summary>
        /// Nullable so that a missing rotWithShape can be told apart from an explicit false; only a
        /// non-null value is written by ToString.
        /// </summary>
        private bool? rotateWithShape;
        private RectangleAlignment alignment = RectangleAlignment.None;
        /// <summary>
        /// -1 means the dir attribute is unset. ToString writes dir only when the value is greater
        /// than -1, so any negative value is left out of the output.
        /// </summary>
        private int direction = -1;
        /// <summary>
        /// int.MinValue marks a skew as unset, because a skew can be negative and so -1 cannot
        /// serve as the marker.
        /// </summary>
        private int horizontalSkew = int.MinValue;
        private int verticalSkew = int.MinValue;
        /// <summary>
        /// -1 marks a scaling factor as unset, the same way as direction.
        /// </summary>
        private int horizontalScalingFactor = -1;
        private int verticalScalingFactor = -1;

        public OuterShadowEffect()
		{
		}

        /// <summary>
        /// Used while loading a document. The reader must be positioned on the outerShdw start tag
        /// when this is called.
        /// </summary>
        internal OuterShadowEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads all nine attributes first, while the reader is still on the outerShdw tag. It then
        /// walks forward node by node, building a color object for each color child, until it
        /// reaches the closing outerShdw tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "outerShdw";

            string algn = reader.XmlReader.GetAttribute("algn");
            string bRad = reader.XmlReader.GetAttribute("blurRad");
            string dir = reader.XmlReader.GetAttribute("dir");
            string dist = reader.XmlReader.GetAttribute("dist");
            string kx = reader.XmlReader.GetAttribute("kx");
            string ky = reader.XmlReader.GetAttribute("ky");
            string rotWithShape = reader.XmlReader.GetAttribute("rotWithShape");
            string sx = reader.XmlReader.GetAttribute("sx");
            string sy = reader.XmlReader.GetAttribute("sy");

            // Missing and empty attributes are both skipped, so the field keeps its sentinel
            // value.
            if(algn != null && algn.Length > 0)
            {
                alignment = DrawingEnumUtil.ParseRectangleAlignment(algn);
            }

            if(bRad != null && bRad.Length > 0)
            {
                blurRadius = new Unit(bRad);
            }

            if(dir != null && dir.Length > 0)
            {
                // Int32.Parse throws a FormatException on text that is not an integer, and an
                // OverflowException when the value is outside the int range. Neither is caught
                // here.
                direction = Int32.Parse(dir);
            }

            if(dist != null && dist.Length > 0)
            {
                distance = new Unit(dist);
            }

            if(kx != null && kx.Length > 0)
            {
                horizontalSkew = Int32.Parse(kx);
            }

            if(ky != null && ky.Length > 0)
            {
                verticalSkew = Int32.Parse(ky);
            }

            if(rotWithShape != null && rotWithShape.Length > 0)
            {
                rotateWithShape = DrawingEnumUtil.ParseBoolean(rotWithShape);
            }

            if(sx != null && sx.Length > 0)
            {
                horizontalScalingFactor = Int32.Parse(sx);
            }

            if(sy != null && sy.Length > 0)
            {
                verticalScalingFactor = Int32.Parse(sy);
            }

            // On each pass the current node is tested first as a color child and then as the end
            // of outerShdw. Only after both tests does the reader move one node on.
            while(true)
			{
                // These branches exclude one another, and each later match overwrites colorChoice.
                // If two color children are present, only the second one is kept.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

				// Handles both the empty form and the paired form. For an empty outerShdw element
				// this is true on the first pass, so no Read happens and no child is looked at.
				if(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
        }

        /// <summary>
        /// Gives the copy its own ColorChoice and Unit objects by cloning them, and copies the
        /// value-type fields and the nullable flag directly. Changing a unit on the clone therefore
        /// leaves the original unchanged.
        /// </summary>
        public OuterShadowEffect Clone()
        {
            OuterShadowEffect clone = new OuterShadowEffect();

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            clone.alignment = this.alignment;

            if (blurRadius != null)
            {
                clone.blurRadius = blurRadius.Clone();
            }

            clone.direction = this.direction;
     
            if (distance != null)
            {
                clone.distance = distance.Clone();
            }
            clone.horizontalSkew = this.horizontalSkew;
            clone.verticalSkew = this.verticalSkew;
            clone.rotateWithShape = this.rotateWithShape;
            clone.horizontalScalingFactor = this.horizontalScalingFactor;
            clone.verticalScalingFactor = this.verticalScalingFactor;

            return clone;
        }

        /// <summary>
        /// Builds the attribute string in a fixed order, whatever order the attributes had in the
        /// source. The element is always written with an explicit closing tag, even when there is
        /// no color child.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if(blurRadius != null)
            {
                // Units are always written in their English Metric Unit form, whatever form was
                // parsed.
                attributes += " blurRad=\"" + blurRadius.ToEnglishMetricUnit().ToString() + "\"";
            }

            if(distance != null)
            {
                attributes += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            // For example, direction 0 passes this test and gives dir="0", while the default of -1
            // writes nothing.
            if(direction > -1)
            {
                attributes += " dir=\"" + direction.ToString() + "\"";
            }

            if(horizontalScalingFactor > -1)
            {
                attributes += " sx=\"" + horizontalScalingFactor.ToString() + "\"";
            }

            if(verticalScalingFactor > -1)
            {
                attributes += " sy=\"" + verticalScalingFactor.ToString() + "\"";
            }

            // Any skew other than int.MinValue is written, including negative values and zero.
            if(horizontalSkew > int.MinValue)
            {
                attributes += " kx=\"" + horizontalSkew.ToString() + "\"";
            }

            if(verticalSkew > int.MinValue)
            {
                attributes += " ky=\"" + verticalSkew.ToString() + "\"";
            }

            if(alignment != RectangleAlignment.None)
            {
                attributes += " algn=\"" + DrawingEnumUtil.ParseRectangleAlignment(alignment) + "\"";
            }

            if(rotateWithShape != null)
            {
                // A true flag is written as "1" and false as "0".
                attributes += " rotWithShape=\"" + (rotateWithShape.Value ? "1" : "0") + "\"";
            }

            string childNodes = "";

            if(colorChoice != null)
            {
                childNodes += colorChoice.ToString();
            }

            return "<a:outerShdw" + attributes + ">" + childNodes + "</a:outerShdw>";
        }

        public ColorChoice ColorChoice
        {
            get{ return colorChoice; }
            set{ colorChoice = value; }
        }

        public RectangleAlignment Alignment
        {
            get{ return alignment; }
            set{ alignment = value; }
        }

        public Unit BlurRadius
        {
            get{ return blurRadius; }
            set{ blurRadius = value; }
        }

        public int Direction
        {
            get{ return direction; }
            set{ direction = value; }
        }

        public Unit Distance
        {
            get{ return distance; }
            set{ distance = value; }
        }

        public int HorizontalSkew
        {
            get{ return horizontalSkew; }
            set{ horizontalSkew = value; }
        }

        public int VerticalSkew
        {
            get{ return verticalSkew; }
            set{ verticalSkew = value; }
        }

        /// <summary>
        /// Returns false while the flag is unset. Setting it, even to false, makes ToString write
        /// rotWithShape from then on.
        /// </summary>
        public bool RotateWithShape
        {
            get{ return rotateWithShape.GetValueOrDefault(); }
            set{ rotateWithShape = value; }
        }

        public int HorizontalScalingFactor
        {
            get{ return horizontalScalingFactor; }
            set{ horizontalScalingFactor = value; }
        }

        public int VerticalScalingFactor
        {
            get{ return verticalScalingFactor; }
            set{ verticalScalingFactor = value; }
        }
	}
}
