/*
 * Models one VML callout element: it reads the element's attributes from an XmlReaderWrapper into
 * typed fields, exposes them as plain properties, copies them through Clone and writes them back
 * out as a self-closing v:callout tag in ToString. ParseElement turns attributes into fields only
 * when they are present and, except for the drop position, non-empty. ToString writes an attribute
 * only when its field differs from the default. So fields left at their defaults, whether by
 * parsing or by the setters, vanish from the output. Units are held as Unit objects and written in
 * English Metric Units.
 */
using System; 
using System.Xml; 
using System.Collections.Generic;






using System.Xml; 
using System.Collections.Generic; 


namespace Independentsoft.Office.Vml
{
    public class Callout : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
         

        /// <summary>
        /// Defaults mirror what ToString treats as absent: false booleans and None enums are never
        /// written, so setting a property back to its default removes that attribute from the
        /// output.
        /// </summary>
        private bool accentBar = false;
        private CalloutAngle angle = Vml.CalloutAngle.None;
        /// <summary>
        /// A null Unit means the attribute is absent; dropDistance, gap and length stay null unless
        /// parsing finds a non-empty value or a setter assigns one.
        /// </summary>
        private Unit dropDistance;
        /// <summary>
        /// Kept as the raw attribute string with no parsing, and XML-encoded only when it is
        /// written out.
        /// </summary>
        private string dropPosition;
        private bool autoDrop = false;
        private ExtensionHandlingBehavior extensionHandlingBehavior = Vml.ExtensionHandlingBehavior.None;
        private Unit gap;
        private Unit length;
        /// <summary>
        /// Independent of the length field: each is parsed and written on its own, so either can
        /// appear without the other.
        /// </summary>
        private bool isLengthSpecified = false;
        private bool flipX = false;
        private bool flipY = false;
        private bool display = false;
        private bool textBorder = false;
        private CalloutType type = CalloutType.None;

        public Callout()
        {

        }

        /// <summary>
        /// The reader must be positioned on the callout start element, because ParseElement reads
        /// every attribute from the current node before it moves on.
        /// </summary>
        internal Callout(XmlReaderWrapper reader)
        {
 

            ParseElement(reader);
        }

        private void ParseElement(XmlReaderWrapper reader)
        {
 

 
            // All attributes are captured before the loop below calls Read; after that,
            // GetAttribute would refer to whatever node the reader has reached.
            string x_AccentBar = reader.Reader.GetAttribute(Constants.AccentBar);
            string x_angle = reader.Reader.GetAttribute(Constants.Angle);
            string o_autoDrop = reader.Reader.GetAttribute(Constants.AutoDrop);
            string o_extHandle = reader.Reader.GetAttribute(Constants.ExtensionHandlingBehavior, Constants.VML_NAMESPACE);
            string lengthSpecified = reader.Reader.GetAttribute(Constants.LengthSpecified);
            string flipH = reader.Reader.GetAttribute(Constants.FlipHorizontal);
            string flipV = reader.Reader.GetAttribute(Constants.FlipVertical);
            string o_insetpen = reader.Reader.GetAttribute(Constants.Display);
            // This attribute is stored in textBorder and is written back under the same name.
            string o_extrusionok = reader.Reader.GetAttribute(Constants.TextBorder);
            string type = reader.Reader.GetAttribute(Constants.Type);
            string dropDistance = reader.Reader.GetAttribute(Constants.DropDistance);
            string dropPosition = reader.Reader.GetAttribute(Constants.DropPosition);
            string gap = reader.Reader.GetAttribute(Constants.Gap);
            string length = reader.Reader.GetAttribute(Constants.Length);

            // A missing or empty attribute leaves the field at its default rather than passing an
            // empty string to the EnumUtil converters or the Unit constructor.
            if (x_AccentBar != null && x_AccentBar.Length > 0)
            {
                this.accentBar = EnumUtil.GetBoolean(x_AccentBar);
            }
            if (x_angle != null && x_angle.Length > 0)
            {
                this.angle = EnumUtil.GetCalloutAngle(x_angle);
            }
            if (o_autoDrop != null && o_autoDrop.Length > 0)
            {
                this.autoDrop = EnumUtil.GetBoolean(o_autoDrop);
            }
            if (o_extHandle != null && o_extHandle.Length > 0)
            {
                this.extensionHandlingBehavior = EnumUtil.GetExtensionHandlingBehavior(o_extHandle);
            }
            if (lengthSpecified != null && lengthSpecified.Length > 0)
            {
                this.isLengthSpecified = EnumUtil.GetBoolean(lengthSpecified);
            }
            if (flipH != null && flipH.Length > 0)
            {
                this.flipX = EnumUtil.GetBoolean(flipH);
            }
            if (flipV != null && flipV.Length > 0)
            {
                this.flipY = EnumUtil.GetBoolean(flipV);
            }
            if (o_insetpen != null && o_insetpen.Length > 0)
            {
                this.display = EnumUtil.GetBoolean(o_insetpen);
            }
            if (o_extrusionok != null && o_extrusionok.Length > 0)
            {
                this.textBorder = EnumUtil.GetBoolean(o_extrusionok);
            }
            if (type != null && type.Length > 0)
            {
                this.type = EnumUtil.GetCalloutType(type);
            }
            if (dropDistance != null && dropDistance.Length > 0)
            {
                this.dropDistance = new Unit(dropDistance);
            }
            // Unlike the other attributes, an empty drop value is kept, so drop="" survives a read
            // and is written back as drop="".
            if (dropPosition != null)
            {
                this.dropPosition = dropPosition;
            }
            if (gap != null && gap.Length > 0)
            {
                this.gap = new Unit(gap);
            }
            if (length != null && length.Length > 0)
            {
                this.length = new Unit(length);
            }

            // Advances the reader until it sits on the end tag of a callout in the Office
            // namespace. Child content is skipped because the element holds no children, and the
            // caller's reader is left on the element's last node.
            while (!(reader.Reader.LocalName == "callout" && reader.Reader.NamespaceURI == Constants.OFFICE_NAMESPACE) || reader.Reader.NodeType != XmlNodeType.EndElement)
            {
 
                // A self-closing element has no end tag to wait for, so the loop stops at once.
                // The EndElement check repeats the loop condition and is never reached.
                if (reader.Reader.LocalName == "callout" && reader.Reader.NamespaceURI == Constants.OFFICE_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement) break;
                    if (reader.Reader.IsEmptyElement) break;
                }

                reader.Read();
            }

        }
 
 


        /// <summary>
        /// A callout holds no content elements, so each call returns a new empty list that callers
        /// may change freely.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Unit fields are copied through Unit.Clone, so changing a Unit in the copy does not reach
        /// the original; null Units stay null. Enums and booleans are copied by value, and the
        /// dropPosition string is shared, which is harmless because strings cannot change.
        /// </summary>
        public Callout Clone()
        {
            Callout newCallout = new Callout();
            newCallout.accentBar = this.accentBar;
            newCallout.angle = this.angle;
            
            if (this.dropDistance != null)
            {
                newCallout.dropDistance = this.dropDistance.Clone();
            }

            newCallout.dropPosition = this.dropPosition;
            newCallout.extensionHandlingBehavior = this.extensionHandlingBehavior;
            
            if (this.gap != null)
            {
                newCallout.gap = this.gap.Clone();
            }

            if (this.length != null)
            {
                newCallout.length = this.length.Clone();
            }

            newCallout.autoDrop = this.autoDrop;
            newCallout.flipX = this.flipX;
            newCallout.flipY = this.flipY;
            newCallout.textBorder = this.textBorder;
            newCallout.isLengthSpecified = this.isLengthSpecified;
            newCallout.display = this.display;
            newCallout.type = this.type;

            return newCallout;
        }

        /// <summary>
        /// The three explicit interface Clone methods all return the same deep copy that the public
        /// Clone makes, so callers get a Callout whichever interface they use.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Attributes are appended in a fixed order no matter how they were parsed. For example, a
        /// callout with only gap set and autoDrop true yields &lt;v:callout gap="…"
        /// autodrop="t"/&gt;, with gap written as an English Metric Unit value.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                // Written under the literal name o:extrusionok, which is not the name the parser
                // looks up, so a read followed by a write does not use the same attribute name.
                attributes = attributes + " " + "o:extrusionok" + "=" + "\"" + EnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }
            if (display)
            {
                attributes = attributes + " " + "o:insetpen" + "=" + "\"" + "t" + "\"";
            }
            if (type != CalloutType.None)
            {
                attributes = attributes + " " + "type" + "=" + "\"" + EnumUtil.ParseCalloutType(type) + "\"";
            }
            if (gap != null)
            {
                // ToEnglishMetricUnit converts whatever unit was parsed, so a gap read as points
                // or inches comes back out as an English Metric Unit value.
                attributes = attributes + " " + "gap" + "=" + "\"" + gap.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (angle != CalloutAngle.None)
            {
                attributes = attributes + " " + "angle" + "=" + "\"" + EnumUtil.ParseCalloutAngle(angle) + "\"";
            }
            if (autoDrop)
            {
                attributes = attributes + " " + "autodrop" + "=" + "\"" + "t" + "\"";
            }
            if (dropPosition != null)
            {
                // Only this free-form string is passed through EncodeXML; the other values come
                // from enums, booleans or numbers and are written as they stand.
                attributes = attributes + " " + "drop" + "=" + "\"" + StringUtil.EncodeXML(dropPosition) + "\"";
            }
            if (dropDistance != null)
            {
                attributes = attributes + " " + "dropdistance" + "=" + "\"" + dropDistance.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (isLengthSpecified)
            {
                attributes = attributes + " " + "lengthspecified" + "=" + "\"" + "t" + "\"";
            }
            if (length != null)
            {
                attributes = attributes + " " + "length" + "=" + "\"" + length.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (accentBar)
            {
                attributes = attributes + " " + "accentbar" + "=" + "\"" + "t" + "\"";
            }
            if (textBorder)
            {
                attributes = attributes + " " + Constants.TextBorder + "=" + "\"" + "t" + "\"";
            }
            if (flipX)
            {
                attributes = attributes + " " + "fliphor" + "=" + "\"" + "t" + "\"";
            }
            if (flipY)
            {
                attributes = attributes + " " + "flipvert" + "=" + "\"" + "t" + "\"";
            }
            // Always self-closing, which matches GetContentElements returning no children.
            string outerXml = "<" + "v:callout" + attributes + "/>";

            return outerXml;
        }
        
        public bool HasAccentBar
        {
            get {  return accentBar;  }
            set { accentBar = value; }
        }

        public CalloutAngle Angle
        {
            get { return angle;  }
            set { angle = value; }
        }

        /// <summary>
        /// The setters do no checks; assigning null removes the attribute from ToString output.
        /// </summary>
        public Unit DropDistance
        {
            get {  return dropDistance;  }
            set { dropDistance = value; }
        }

        /// <summary>
        /// null omits the drop attribute, while an empty string still writes drop="".
        /// </summary>
        public string DropPosition
        {
            get {  return dropPosition;  }
            set { dropPosition = value; }
        }

        public bool HasAutoDrop
        {
            get {  return autoDrop;  }
            set { autoDrop = value; }
        }

        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior;  }
            set { extensionHandlingBehavior = value; }
        }

        public Unit Gap
        {
            get {  return gap;  }
            set { gap = value; }
        }

        public Unit Length
        {
            get {  return length;  }
            set { length = value; }
        }

        public bool IsLengthSpecified
        {
            get {  return isLengthSpecified;  }
            set { isLengthSpecified = value; }
        }

        public bool HasFlipX
        {
            get {  return flipX;  }
            set { flipX = value; }
        }

        public bool HasFlipY
        {
            get {  return flipY;  }
            set { flipY = value; }
        }

        /// <summary>
        /// The value is written back as o:insetpen="t" when true; a false value is omitted rather
        /// than written as "f".
        /// </summary>
        public bool Display
        {
            get {  return display;  }
            set { display = value; }
        }

        public bool HasTextBorder
        {
            get {  return textBorder;  }
            set { textBorder = value; }
        }

        /// <summary>
        /// Setting CalloutType.None omits the type attribute entirely; any other value is written
        /// as the string EnumUtil.ParseCalloutType returns.
        /// </summary>
        public CalloutType Type
        {
            get {  return type;  }
            set { type = value; }
        }

         
    }
}
