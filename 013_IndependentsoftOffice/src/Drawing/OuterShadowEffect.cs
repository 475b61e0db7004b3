/*
 * Reads, copies and writes the attributes and color of a DrawingML outer shadow element. The
 * internal constructor hands a reader to ParseXml, which takes every attribute from the start tag
 * first and then walks the reader forward to the element's end, keeping any color child it meets.
 * Fields left unset keep sentinel values: null for units, color and rotation, -1 for direction and
 * scaling factors, int.MinValue for skews, and RectangleAlignment.None for alignment. ToString
 * checks these sentinels so that only set values become attributes of the emitted a:outerShdw
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Outer shadow effect.
    /// </summary>
	public class OuterShadowEffect
	{
        /// <summary>
        /// Holds at most one color; if several color children are parsed, each one replaces the
        /// last, so the last wins.
        /// </summary>
        private ColorChoice colorchoice;
        private RectangleAlignment alignment = RectangleAlignment.None;
        private Unit blurRadius;
        /// <summary>
        /// -1 means unset, but ToString writes only values above -1, so any negative direction is
        /// left out of the output.
        /// </summary>
        private int direction = -1;
        private Unit distance;
        /// <summary>
        /// int.MinValue means unset; any greater value is written, so negative skews are kept in
        /// the output.
        /// </summary>
        private int horizontalSkew = int.MinValue;
        private int verticalSkew = int.MinValue;
        /// <summary>
        /// Nullable so that a missing attribute can be told apart from an explicit false; only a
        /// non-null value is written.
        /// </summary>
        private bool? rotateWithShape;
        /// <summary>
        /// Same -1 rule as direction: a negative scaling factor is treated as unset and is not
        /// written.
        /// </summary>
        private int horizontalScalingFactor = -1;
        private int verticalScalingFactor = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OuterShadowEffect()
		{
		}

		/// <summary>
		/// The reader must be on the outerShdw start tag, because ParseXml reads the attributes
		/// from the current node.
		/// </summary>
		internal OuterShadowEffect(DrawingReader reader)
		{
			ParseXml(reader);
		}

		private void ParseXml(DrawingReader reader)
		{
			string startTag = "outerShdw";

            // All attributes are read before the loop below moves the reader; GetAttribute works
            // only on the node the reader is on.
            string alignmentText = reader.XmlReader.GetAttribute("algn");
            string blurRadiusText = reader.XmlReader.GetAttribute("blurRad");
            string directionText = reader.XmlReader.GetAttribute("dir");
            string distanceText = reader.XmlReader.GetAttribute("dist");
            string horizontalSkewText = reader.XmlReader.GetAttribute("kx");
            string verticalSkewText = reader.XmlReader.GetAttribute("ky");
            string rotateWithShapeText = reader.XmlReader.GetAttribute("rotWithShape");
            string horizontalScalingFactorText = reader.XmlReader.GetAttribute("sx");
            string verticalScalingFactorText = reader.XmlReader.GetAttribute("sy");

            // A missing or empty attribute leaves the field at its sentinel default.
            if (alignmentText != null && alignmentText.Length > 0)
            {
                alignment = EnumConverter.ParseRectangleAlignment(alignmentText);
            }

            if (blurRadiusText != null && blurRadiusText.Length > 0)
            {
                blurRadius = new Unit(blurRadiusText);
            }

            if (directionText != null && directionText.Length > 0)
            {
                // Int32.Parse throws FormatException on text that is not an integer and
                // OverflowException when the value is out of range, so a bad attribute aborts
                // parsing.
                direction = Int32.Parse(directionText);
            }

            if (distanceText != null && distanceText.Length > 0)
            {
                distance = new Unit(distanceText);
            }

            if (horizontalSkewText != null && horizontalSkewText.Length > 0)
            {
                horizontalSkew = Int32.Parse(horizontalSkewText);
            }

            if (verticalSkewText != null && verticalSkewText.Length > 0)
            {
                verticalSkew = Int32.Parse(verticalSkewText);
            }

            if (rotateWithShapeText != null && rotateWithShapeText.Length > 0)
            {
                rotateWithShape = EnumConverter.ParseBoolean(rotateWithShapeText);
            }

            if (horizontalScalingFactorText != null && horizontalScalingFactorText.Length > 0)
            {
                horizontalScalingFactor = Int32.Parse(horizontalScalingFactorText);
            }

            if (verticalScalingFactorText != null && verticalScalingFactorText.Length > 0)
            {
                verticalScalingFactor = Int32.Parse(verticalScalingFactorText);
            }

			// Stops at the outerShdw end tag, or right away when the element is self-closing,
			// because IsEmptyElement is true on that start tag; the namespace check keeps a
			// same-named element from another namespace from ending the loop.
			while(!(reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                // Each color class is given the same reader to parse its own element; only start
                // tags match, so end tags of color elements fall through to the Read below.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    this.colorchoice = new SystemColor(reader);
                }

                // Moves forward one node on every pass, including after a color has been built,
                // until the end condition holds.
                reader.XmlReader.Read();
			}
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        public OuterShadowEffect Clone()
        {
            // Starts from the sentinel defaults, and then each field is overwritten from this
            // instance.
            OuterShadowEffect outerShadowEffect = new OuterShadowEffect();

            // Reference fields are cloned so the copy shares no Unit or color object with the
            // original; the rest are value types and are copied directly.
            if(this.colorchoice != null)
            {
                outerShadowEffect.colorchoice = this.colorchoice.Clone();
            }

            outerShadowEffect.alignment = this.alignment;

            if (this.blurRadius != null)
            {
                outerShadowEffect.blurRadius = this.blurRadius.Clone();
            }

            outerShadowEffect.direction = this.direction;

            if (this.distance != null)
            {
                outerShadowEffect.distance = this.distance.Clone();
            }

            outerShadowEffect.horizontalSkew = this.horizontalSkew;
            outerShadowEffect.verticalSkew = this.verticalSkew;
            // A bool? is copied by value, so an unset flag stays unset in the copy.
            outerShadowEffect.rotateWithShape = this.rotateWithShape;
            outerShadowEffect.horizontalScalingFactor = this.horizontalScalingFactor;
            outerShadowEffect.verticalScalingFactor = this.verticalScalingFactor;

            return outerShadowEffect;
        }


        /// <summary>
        /// Specifies the string representation.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            // Attributes are written in a fixed order: blurRad, dist, dir, sx, sy, kx, ky, algn,
            // rotWithShape. For example, with only direction 90 and horizontalScalingFactor 50
            // set, the result is <a:outerShdw dir="90" sx="50"></a:outerShdw>.
            string result = "";

            if (this.blurRadius != null)
            {
                // Units are written converted to English metric units, whatever unit they were
                // given in.
                result = result + " blurRad=\"" + (this.blurRadius.ToEnglishMetricUnit()).ToString() + "\"";
            }

            if (distance != null)
            {
                result = result + " dist=\"" + (this.distance.ToEnglishMetricUnit()).ToString() + "\"";
            }

            if (this.direction > -1)
            {
                result = result + " dir=\"" + (this.direction).ToString() + "\"";
            }

            if (this.horizontalScalingFactor > -1)
            {
                result = result + " sx=\"" + (this.horizontalScalingFactor).ToString() + "\"";
            }

            if (this.verticalScalingFactor > -1)
            {
                result = result + " sy=\"" + (this.verticalScalingFactor).ToString() + "\"";
            }

            if (horizontalSkew > int.MinValue)
            {
                result = result + " kx=\"" + (this.horizontalSkew).ToString() + "\"";
            }

            if (verticalSkew > int.MinValue)
            {
                result = result + " ky=\"" + (this.verticalSkew).ToString() + "\"";
            }

            // Alignment is written through EnumConverter only when it is not None.
            if (alignment != RectangleAlignment.None)
            {
                result = result + " algn=\"" + EnumConverter.ToString(alignment) + "\"";
            }

            if (this.rotateWithShape != null)
            {
                result = result + " rotWithShape=\"" + (this.rotateWithShape.Value ? "true" : "false") + "\"";
            }


            // The element is written with separate open and close tags, never self-closing, even
            // when it has no color.
            string nodeValue = "<a:outerShdw" + result + ">";

            if (this.colorchoice != null)
            {
                // The color's own ToString supplies the child markup.
                nodeValue += this.colorchoice.ToString();
            }

            nodeValue += "</a:outerShdw>";

            return nodeValue;
        }

        /// <summary>
        /// Allows to select different types of color. Null means no value.
        /// </summary>
		public ColorChoice ColorChoice
		{
			get
			{ 
				return colorchoice;
			}
			set
			{ 
				this.colorchoice = value;
			}
		}

        /// <summary>
        /// Specifies the alignment of the shadow relative to the corresponding edges of the source rectangle.
        /// </summary>
        public RectangleAlignment Alignment
        {
            get
            {
                return alignment;
            }
            // Setting RectangleAlignment.None drops the algn attribute from the output.
            set
            {
                alignment = value;
            }
        }

        /// <summary>
        /// The blur radius. Null means no value.
        /// </summary>
        public Unit BlurRadius
        {
            get
            {
                return blurRadius;
            }
            set
            {
                this.blurRadius = value;
            }
        }

        /// <summary>
        /// Specifies the direction to offset the shadow. -1 means no value.
        /// </summary>
        public int Direction
        {
            get
            {
                return direction;
            }
            // Any value is stored as given; -1 or any other negative value leaves dir out of the
            // output.
            set
            {
                direction = value;
            }
        }

		/// <summary>
		/// The shadow distance. Null means no value.
		/// </summary>
		public Unit Distance
		{
			get
			{ 
                return distance;
			}
			set
			{ 
                this.distance = value;
			}
		}

        /// <summary>
        /// Specifies the horizontal skew. Int32.MinValue means no value.
        /// </summary>
        public int HorizontalSkew
        {
            get
            {
                return horizontalSkew;
            }
            // Assigning int.MinValue marks the skew as unset, so kx is not written.
            set
            {
                horizontalSkew = value;
            }
        }

        /// <summary>
        /// Specifies the vertical skew. Int32.MinValue means no value.
        /// </summary>
        public int VerticalSkew
        {
            get
            {
                return verticalSkew;
            }
            set
            {
                verticalSkew = value;
            }
        }

        /// <summary>
        /// Flag indicates whether the shadow should rotate with the shape.
        /// </summary>
        public Boolean RotateWithShape
        {
            get
            {
                // Returns false when unset, so the getter cannot tell an unset flag from an
                // explicit false.
                return rotateWithShape.GetValueOrDefault();
            }
            set
            {
                // Any assignment makes the flag set, so assigning false still writes
                // rotWithShape="false"; there is no way back to unset through this property.
                rotateWithShape = value;
            }
        }

        /// <summary>
        /// Specifies the horizontal scaling factor. -1 means no value.
        /// </summary>
        public int HorizontalScalingFactor
        {
            get
            {
                return horizontalScalingFactor;
            }
            // Values of -1 or lower mark the factor as unset, and sx is not written.
            set
            {
                horizontalScalingFactor = value;
            }
        }

        /// <summary>
        /// Specifies the vertical scaling factor. -1 means no value.
        /// </summary>
        public int VerticalScalingFactor
        {
            get
            {
                return verticalScalingFactor;
            }
            set
            {
                verticalScalingFactor = value;
            }
        }
    }
}
