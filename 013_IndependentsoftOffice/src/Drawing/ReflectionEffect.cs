/*
 * Holds the attributes of a DrawingML reflection effect: blur radius, distance, direction,
 * alignment, skews, scale ratios, start and end opacity and position, fade direction and
 * rotate-with-shape. Parse runs from the internal constructor on a reader placed on a reflection
 * start tag. It copies each non-empty attribute into its field, then moves the reader to the
 * element's end without keeping any child content. ToString writes only the fields that hold a set
 * value, as a self-closing a:reflection element, and Clone copies every field. Each field has its
 * own unset mark: null for the two Unit fields, -1 for the non-negative integers, int.MinValue for
 * the skews and ratios, and None for the alignment.
 */
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class ReflectionEffect
    {
        /// <summary>
        /// Null means the attribute is absent. ToString writes the value converted to English
        /// Metric Units.
        /// </summary>
        private Unit blurRadius;
        private Unit distance;

        /// <summary>
        /// False is the default; rotateWithShapeSet marks a value that was read or set, so a
        /// parsed rotWithShape of false is written back.
        /// </summary>
        private bool rotateWithShape;
        private bool rotateWithShapeSet;

        /// <summary>
        /// None marks an unset alignment and keeps algn out of the output.
        /// </summary>
        private RectangleAlignment alignment = RectangleAlignment.None;
        private int direction = -1;
        /// <summary>
        /// The skews and ratios use int.MinValue rather than -1 as unset, so negative values can
        /// still be written. Any value above int.MinValue is written, which means -1 and 0 are
        /// kept.
        /// </summary>
        private int horizontalSkew = -2147483648;
        private int verticalSkew = -2147483648;
        private int horizontalRatio = -2147483648;
        private int verticalRatio = -2147483648;
        /// <summary>
        /// These five use -1 as unset. ToString writes them only when they are 0 or more, so a
        /// negative value set through a property is dropped from the output.
        /// </summary>
        private int endOpacity = -1;
        private int endPosition = -1;
        private int fadeDirection = -1;
        private int startOpacity = -1;
        private int startPosition = -1;

        public ReflectionEffect()
        {
        }

        /// <summary>
        /// The reader must sit on the reflection start tag, because every attribute is read from
        /// the current node.
        /// </summary>
        internal ReflectionEffect(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string startElementName = "reflection";

            // All fourteen attributes are read before the loop moves the reader on to other nodes.
            string dirAttribute = reader.Reader.GetAttribute("dir");
            string sxAttribute = reader.Reader.GetAttribute("sx");
            string kxAttribute = reader.Reader.GetAttribute("kx");
            string alignAttribute = reader.Reader.GetAttribute("algn");
            string blurRadAttribute = reader.Reader.GetAttribute("blurRad");
            string distAttribute = reader.Reader.GetAttribute("dist");
            string rotWithShapeAttribute = reader.Reader.GetAttribute("rotWithShape");
            string syAttribute = reader.Reader.GetAttribute("sy");
            string kyAttribute = reader.Reader.GetAttribute("ky");
            string endAAttribute = reader.Reader.GetAttribute("endA");
            string endPosAttribute = reader.Reader.GetAttribute("endPos");
            string fadeDirAttribute2 = reader.Reader.GetAttribute("fadeDir");
            string stAAttribute = reader.Reader.GetAttribute("stA");
            string stPosAttribute = reader.Reader.GetAttribute("stPos");

            if (alignAttribute != null && alignAttribute.Length > 0)
            {
                alignment = StatusConverter.GetRectangleAlignmentValue(alignAttribute);
            }

            if (blurRadAttribute != null && blurRadAttribute.Length > 0)
            {
                blurRadius = new Unit(blurRadAttribute);
            }

            if (dirAttribute != null && dirAttribute.Length > 0)
            {
                // As with every integer attribute here, int.Parse throws on non-integer or
                // out-of-range text. For example, a dir of "90.5" raises FormatException and stops
                // parsing.
                direction = int.Parse(dirAttribute);
            }

            if (distAttribute != null && distAttribute.Length > 0)
            {
                distance = new Unit(distAttribute);
            }

            if (kxAttribute != null && kxAttribute.Length > 0)
            {
                horizontalSkew = int.Parse(kxAttribute);
            }

            if (kyAttribute != null && kyAttribute.Length > 0)
            {
                verticalSkew = int.Parse(kyAttribute);
            }

            if (rotWithShapeAttribute != null && rotWithShapeAttribute.Length > 0)
            {
                rotateWithShape = StatusConverter.GetBooleanValue(rotWithShapeAttribute);
                rotateWithShapeSet = true;
            }

            if (sxAttribute != null && sxAttribute.Length > 0)
            {
                horizontalRatio = int.Parse(sxAttribute);
            }

            if (syAttribute != null && syAttribute.Length > 0)
            {
                verticalRatio = int.Parse(syAttribute);
            }

            if (endAAttribute != null && endAAttribute.Length > 0)
            {
                endOpacity = int.Parse(endAAttribute);
            }

            if (endPosAttribute != null && endPosAttribute.Length > 0)
            {
                endPosition = int.Parse(endPosAttribute);
            }

            if (fadeDirAttribute2 != null && fadeDirAttribute2.Length > 0)
            {
                fadeDirection = int.Parse(fadeDirAttribute2);
            }

            if (stAAttribute != null && stAAttribute.Length > 0)
            {
                startOpacity = int.Parse(stAAttribute);
            }

            if (stPosAttribute != null && stPosAttribute.Length > 0)
            {
                startPosition = int.Parse(stPosAttribute);
            }

            // Child nodes are skipped: the loop calls Read until it meets this element's end tag.
            // It stops at once when the element is empty, as in <a:reflection .../>, so no Read
            // happens in that case.
            while (true)
            {
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public ReflectionEffect Clone()
        {
            // Only the two Units go through Clone; every other field, including both
            // rotate-with-shape fields, is copied by assignment.
            ReflectionEffect glowEffect = new ReflectionEffect();

            glowEffect.alignment = this.alignment;

            if (blurRadius != null)
            {
                glowEffect.blurRadius = blurRadius.Clone();
            }

            glowEffect.direction = this.direction;

            if (distance != null)
            {
                glowEffect.distance = distance.Clone();
            }

            glowEffect.horizontalSkew = this.horizontalSkew;
            glowEffect.verticalSkew = this.verticalSkew;

            glowEffect.rotateWithShape = this.rotateWithShape;
            glowEffect.rotateWithShapeSet = this.rotateWithShapeSet;

            glowEffect.horizontalRatio = this.horizontalRatio;
            glowEffect.verticalRatio = this.verticalRatio;

            glowEffect.endOpacity = this.endOpacity;
            glowEffect.endPosition = this.endPosition;
            glowEffect.fadeDirection = this.fadeDirection;
            glowEffect.startOpacity = this.startOpacity;
            glowEffect.startPosition = this.startPosition;

            return glowEffect;
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order that differs from the order Parse reads
            // them. For example, BlurRadius set, StartOpacity 0 and HorizontalSkew -5 give
            // <a:reflection blurRad="…" stA="0" kx="-5"/>, with blurRad in English Metric Units.
            string value = "";

            if (blurRadius != null)
            {
                value += " blurRad=\"" + blurRadius.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (startOpacity > -1)
            {
                value += " stA=\"" + startOpacity.ToString() + "\"";
            }

            if (startPosition > -1)
            {
                value += " stPos=\"" + startPosition.ToString() + "\"";
            }

            if (endOpacity > -1)
            {
                value += " endA=\"" + endOpacity.ToString() + "\"";
            }

            if (endPosition > -1)
            {
                value += " endPos=\"" + endPosition.ToString() + "\"";
            }

            if (distance != null)
            {
                value += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (direction > -1)
            {
                value += " dir=\"" + direction.ToString() + "\"";
            }

            if (fadeDirection > -1)
            {
                value += " fadeDir=\"" + fadeDirection.ToString() + "\"";
            }

            // Because int.MinValue is the unset mark, setting a ratio or skew property to
            // int.MinValue also removes its attribute.
            if (horizontalRatio > int.MinValue)
            {
                value += " sx=\"" + horizontalRatio.ToString() + "\"";
            }

            if (verticalRatio > int.MinValue)
            {
                value += " sy=\"" + verticalRatio.ToString() + "\"";
            }

            if (horizontalSkew > int.MinValue)
            {
                value += " kx=\"" + horizontalSkew.ToString() + "\"";
            }

            if (verticalSkew > int.MinValue)
            {
                value += " ky=\"" + verticalSkew.ToString() + "\"";
            }

            if (alignment != RectangleAlignment.None)
            {
                value += " algn=\"" + StatusConverter.GetRectangleAlignmentString(this.alignment) + "\"";
            }

            // True is written as "1"; false is written as "0" only when read or set.
            if (rotateWithShape || rotateWithShapeSet)
            {
                value += " rotWithShape=\"" + (rotateWithShape ? "1" : "0") + "\"";
            }

            // The element is always self-closing, since the object keeps no child content.
            string returnValue = "<a:reflection" + value + "/>";

            return returnValue;
        }

        public RectangleAlignment Alignment
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }

        public Unit BlurRadius
        {
            get
            {
                return this.blurRadius;
            }
            set
            {
                this.blurRadius = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as dir.
        /// </summary>
        public int Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        public Unit Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                this.distance = value;
            }
        }

        /// <summary>
        /// int.MinValue marks unset; any other value, negative ones included, is written as kx.
        /// </summary>
        public int HorizontalSkew
        {
            get
            {
                return this.horizontalSkew;
            }
            set
            {
                this.horizontalSkew = value;
            }
        }

        /// <summary>
        /// int.MinValue marks unset; any other value is written as ky.
        /// </summary>
        public int VerticalSkew
        {
            get
            {
                return this.verticalSkew;
            }
            set
            {
                this.verticalSkew = value;
            }
        }

        /// <summary>
        /// Writing this property sets the flag, even when the value is false, so the attribute is
        /// written from then on. Nothing in this class clears the flag once it is set.
        /// </summary>
        public bool RotateWithShape
        {
            get
            {
                return this.rotateWithShape;
            }
            set
            {
                this.rotateWithShape = value;
                this.rotateWithShapeSet = true;
            }
        }

        /// <summary>
        /// Gets or sets the sx value; int.MinValue keeps sx out of ToString.
        /// </summary>
        public int HorizontalRation
        {
            get
            {
                return this.horizontalRatio;
            }
            set
            {
                this.horizontalRatio = value;
            }
        }

        /// <summary>
        /// Gets or sets the sy value; int.MinValue keeps sy out of ToString.
        /// </summary>
        public int VerticalRation
        {
            get
            {
                return this.verticalRatio;
            }
            set
            {
                this.verticalRatio = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as endA.
        /// </summary>
        public int EndOpacity
        {
            get
            {
                return this.endOpacity;
            }
            set
            {
                this.endOpacity = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as endPos.
        /// </summary>
        public int EndPosition
        {
            get
            {
                return this.endPosition;
            }
            set
            {
                this.endPosition = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as fadeDir.
        /// </summary>
        public int FadeDirection
        {
            get
            {
                return this.fadeDirection;
            }
            set
            {
                this.fadeDirection = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as stA.
        /// </summary>
        public int StartOpacity
        {
            get
            {
                return this.startOpacity;
            }
            set
            {
                this.startOpacity = value;
            }
        }

        /// <summary>
        /// -1 marks unset; values from 0 up are written as stPos.
        /// </summary>
        public int StartPosition
        {
            get
            {
                return this.startPosition;
            }
            set
            {
                this.startPosition = value;
            }
        }
    }
}
