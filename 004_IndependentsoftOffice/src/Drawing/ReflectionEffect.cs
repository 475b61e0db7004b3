/*
 * Models a reflection effect: fourteen attributes of a drawing-namespace reflection element are
 * parsed into fields, copied by Clone and written by ToString as a self-closing a:reflection
 * element. Each field has its own unset state: null for the two Unit fields,
 * RectangleAlignment.None for the alignment, -1 for direction, opacities, positions and fade
 * direction, int.MinValue for skews and ratios, and a separate flag for rotateWithShape. ToString
 * writes an attribute only when its field is past that unset state, in a fixed order that need not
 * match the source element.
 */
namespace Independentsoft.Office.Drawing
{
    public class ReflectionEffect
    {
        public RectangleAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public Unit BlurRadius
        {
            get { return blurRadius; }
            set { blurRadius = value; }
        }

        /// <summary>
        /// Parsed from dir; ToString writes it only when it is 0 or more, so -1 and any other
        /// negative value are left out.
        /// </summary>
        public int Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public Unit Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public int HorizontalSkew
        {
            get { return horizontalSkew; }
            set { horizontalSkew = value; }
        }

        public int VerticalSkew
        {
            get { return verticalSkew; }
            set { verticalSkew = value; }
        }

        public bool RotateWithShape
        {
            get { return rotateWithShape; }
            // Nothing in this class clears the flag again, so once this setter runs there is no
            // way back to the unset state except a new instance.
            set { rotateWithShape = value; isRotateWithShapeSet = true; }
        }

        /// <summary>
        /// Backed by horizontalRatio and parsed from sx; int.MinValue means unset and writes
        /// nothing.
        /// </summary>
        public int HorizontalRation
        {
            get { return horizontalRatio; }
            set { horizontalRatio = value; }
        }

        public int VerticalRation
        {
            get { return verticalRatio; }
            set { verticalRatio = value; }
        }

        public int EndOpacity
        {
            get { return endOpacity; }
            set { endOpacity = value; }
        }

        public int EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }

        public int FadeDirection
        {
            get { return fadeDirection; }
            set { fadeDirection = value; }
        }

        public int StartOpacity
        {
            get { return startOpacity; }
            set { startOpacity = value; }
        }

        public int StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        /// <summary>
        /// blurRadius and distance start null, which stands for unset and keeps blurRad and dist
        /// out of the output.
        /// </summary>
        private Unit blurRadius;
        private RectangleAlignment alignment = RectangleAlignment.None;
        private int direction = -1;
        private Unit distance;
        /// <summary>
        /// Skews and ratios use int.MinValue as unset, so negative values here are kept and
        /// written.
        /// </summary>
        private int horizontalSkew = int.MinValue;
        private int verticalSkew = int.MinValue;
        /// <summary>
        /// False is the default; isRotateWithShapeSet tells an explicit value from the unset state,
        /// so an explicit rotWithShape="0" is written back.
        /// </summary>
        private bool rotateWithShape;
        private bool isRotateWithShapeSet;
        private int horizontalRatio = int.MinValue;
        private int verticalRatio = int.MinValue;
        /// <summary>
        /// -1 marks the opacity, position and fade-direction fields unset, and ToString treats any
        /// negative value in them the same way.
        /// </summary>
        private int endOpacity = -1;
        private int endPosition = -1;
        private int fadeDirection = -1;
        private int startOpacity = -1;
        private int startPosition = -1;

        public ReflectionEffect()
        {

        }

        internal ReflectionEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "reflection";
            // All attributes are read while the reader still sits on the start element, before the
            // loop below moves it; a missing attribute gives null and leaves the field default.
            string algn = reader.XmlReader.GetAttribute("algn");
            string blurRad = reader.XmlReader.GetAttribute("blurRad");
            string dir = reader.XmlReader.GetAttribute("dir");
            string dist = reader.XmlReader.GetAttribute("dist");
            string kx = reader.XmlReader.GetAttribute("kx");
            string ky = reader.XmlReader.GetAttribute("ky");
            string rotWithShape = reader.XmlReader.GetAttribute("rotWithShape");
            string sx = reader.XmlReader.GetAttribute("sx");
            string sy = reader.XmlReader.GetAttribute("sy");
            string endA = reader.XmlReader.GetAttribute("endA");
            string endPos = reader.XmlReader.GetAttribute("endPos");
            string fadeDir = reader.XmlReader.GetAttribute("fadeDir");
            string stA = reader.XmlReader.GetAttribute("stA");
            string stPos = reader.XmlReader.GetAttribute("stPos");

            if (algn != null && algn.Length > 0)
            {
                // Text is mapped by DrawingEnumUtil.ParseRectangleAlignment, and ToString maps the
                // enum back through an overload of the same name.
                alignment = DrawingEnumUtil.ParseRectangleAlignment(algn);
            }

            if (blurRad != null && blurRad.Length > 0)
            {
                // Unit values are built from the raw attribute text and written out through
                // ToEnglishMetricUnit.
                blurRadius = new Unit(blurRad);
            }

            if (dir != null && dir.Length > 0)
            {
                // int.Parse throws on non-numeric or out-of-range text, which ends the parse
                // before the reader has moved off this element.
                direction = int.Parse(dir);
            }

            if (dist != null && dist.Length > 0)
            {
                distance = new Unit(dist);
            }

            if (kx != null && kx.Length > 0)
            {
                horizontalSkew = int.Parse(kx);
            }

            if (ky != null && ky.Length > 0)
            {
                verticalSkew = int.Parse(ky);
            }

            if (rotWithShape != null && rotWithShape.Length > 0)
            {
                // Any non-empty value marks the flag set, whatever ParseBoolean returns.
                rotateWithShape = DrawingEnumUtil.ParseBoolean(rotWithShape);
                isRotateWithShapeSet = true;
            }

            if (sx != null && sx.Length > 0)
            {
                horizontalRatio = int.Parse(sx);
            }

            if (sy != null && sy.Length > 0)
            {
                verticalRatio = int.Parse(sy);
            }

            if (endA != null && endA.Length > 0)
            {
                endOpacity = int.Parse(endA);
            }

            if (endPos != null && endPos.Length > 0)
            {
                endPosition = int.Parse(endPos);
            }

            if (fadeDir != null && fadeDir.Length > 0)
            {
                fadeDirection = int.Parse(fadeDir);
            }

            if (stA != null && stA.Length > 0)
            {
                startOpacity = int.Parse(stA);
            }

            if (stPos != null && stPos.Length > 0)
            {
                startPosition = int.Parse(stPos);
            }

            // Skips any child nodes until the matching end tag; a self-closing reflection element
            // ends the loop before any Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ReflectionEffect Clone()
        {
            ReflectionEffect reflectionEffect = new ReflectionEffect();
            reflectionEffect.alignment = this.alignment;

            // Unit fields are copied with Unit.Clone so the copy does not share them; a null stays
            // null, which keeps blurRad or dist absent from the copy's output.
            if (this.blurRadius != null)
            {
                reflectionEffect.blurRadius = this.blurRadius.Clone();
            }

            reflectionEffect.direction = this.direction;

            if (this.distance != null)
            {
                reflectionEffect.distance = this.distance.Clone();
            }

            reflectionEffect.horizontalSkew = this.horizontalSkew;
            reflectionEffect.verticalSkew = this.verticalSkew;
            // The flag travels with the value so an explicit false still prints rotWithShape="0"
            // from the copy.
            reflectionEffect.rotateWithShape = this.rotateWithShape;
            reflectionEffect.isRotateWithShapeSet = this.isRotateWithShapeSet;
            reflectionEffect.horizontalRatio = this.horizontalRatio;
            reflectionEffect.verticalRatio = this.verticalRatio;
            reflectionEffect.endOpacity = this.endOpacity;
            reflectionEffect.endPosition = this.endPosition;
            reflectionEffect.fadeDirection = this.fadeDirection;
            reflectionEffect.startOpacity = this.startOpacity;
            reflectionEffect.startPosition = this.startPosition;

            return reflectionEffect;
        }

        public override string ToString()
        {
            string attributes = "";

            if (blurRadius != null)
            {
                // Example: with only StartOpacity 50000 and EndPosition 90000 set, the result is
                // <a:reflection stA="50000" endPos="90000"/>.
                attributes += " blurRad=\"" + blurRadius.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (startOpacity > -1)
            {
                attributes += " stA=\"" + startOpacity.ToString() + "\"";
            }

            if (startPosition > -1)
            {
                attributes += " stPos=\"" + startPosition.ToString() + "\"";
            }

            if (endOpacity > -1)
            {
                attributes += " endA=\"" + endOpacity.ToString() + "\"";
            }

            if (endPosition > -1)
            {
                attributes += " endPos=\"" + endPosition.ToString() + "\"";
            }

            if (distance != null)
            {
                attributes += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            // Example: Direction 5400000 with FadeDirection left at -1 gives dir="5400000" and no
            // fadeDir attribute.
            if (direction > -1)
            {
                attributes += " dir=\"" + direction.ToString() + "\"";
            }

            if (fadeDirection > -1)
            {
                attributes += " fadeDir=\"" + fadeDirection.ToString() + "\"";
            }

            // Example: HorizontalSkew -10 is written as kx="-10", while int.MinValue leaves kx
            // out.
            if (horizontalRatio > int.MinValue)
            {
                attributes += " sx=\"" + horizontalRatio.ToString() + "\"";
            }

            if (verticalRatio > int.MinValue)
            {
                attributes += " sy=\"" + verticalRatio.ToString() + "\"";
            }

            if (horizontalSkew > int.MinValue)
            {
                attributes += " kx=\"" + horizontalSkew.ToString() + "\"";
            }

            if (verticalSkew > int.MinValue)
            {
                attributes += " ky=\"" + verticalSkew.ToString() + "\"";
            }

            // RectangleAlignment.None is the unset state and is never written.
            if (alignment != RectangleAlignment.None)
            {
                attributes += " algn=\"" + DrawingEnumUtil.ParseRectangleAlignment(alignment) + "\"";
            }

            // True is written as "1"; false is written as "0" only when it was set explicitly.
            if (rotateWithShape)
            {
                attributes += " rotWithShape=\"1\"";
            }
            else if (isRotateWithShapeSet)
            {
                attributes += " rotWithShape=\"0\"";
            }

            return "<a:reflection" + attributes + "/>";
        }
    }
}
