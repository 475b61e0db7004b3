using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the size of a bullet.
    /// </summary>
    public abstract class TextBulletSize
    {
        /// <summary>
        /// Each subclass returns an independent instance, so a copied paragraph's bullet size can
        /// be changed without affecting the source.
        /// </summary>
        internal abstract TextBulletSize Copy();
    }

    /// <summary>
    /// Specifies that the size of the bullet shall be the same as the text size.
    /// </summary>
    public class TextBulletSizeFollowText : TextBulletSize
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBulletSizeFollowText()
        { 

        }

        /// <summary>
        /// Creates a new instance of the TextBulletSizeFollowText class.
        /// </summary>
        public TextBulletSizeFollowText Clone()
        {
            // This type holds no state, so a fresh instance is a full copy.
            return new TextBulletSizeFollowText();
        }

        internal override TextBulletSize Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the bullet size.
        /// </summary>
        public override string ToString()
        {
            // Always written as an empty element because this option has no attributes.
            return "<a:buSzTx />"; 
        }
    }

    /// <summary>
    /// Specifies that bullets size is defined as a percentage.
    /// </summary>
    public class TextBulletSizePercent : TextBulletSize
    {
        /// <summary>
        /// Holds the parsed or assigned number; Parse and ToString scale it by 1000 in opposite
        /// directions.
        /// </summary>
        private double value;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBulletSizePercent()
        { 

        }

        /// <summary>
        /// Constructor with percentage size value as parameter.
        /// </summary>
        /// <param name="value">Percentage value. For example value 0.35 means 35% of the font size.</param>
        public TextBulletSizePercent(double value)
        {
            this.value = value;
        }

        /// <summary>
        /// The reader is expected to be positioned on the start of a buSzPct element.
        /// </summary>
        internal TextBulletSizePercent(AXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(AXmlReader reader)
        {
            // A missing or empty val attribute leaves the value at 0.
            string valAttribute = reader.XmlReader.GetAttribute("val");

            if(valAttribute != null && valAttribute.Length > 0)
            {
                // int.Parse throws FormatException on non-integer text and OverflowException
                // outside the Int32 range.
                int percentValue = int.Parse(valAttribute);
                // Divides by 1000.0 rather than 1000 to avoid integer division. For example, val
                // "35000" gives 35.0.
                value = percentValue / 1000.0;
            }

            // Advances until the reader sits on this element's end tag, or on the element itself
            // when it is self-closing. The caller's next Read then moves past it. For a
            // self-closing element the loop body never runs.
            while (!((reader.XmlReader.LocalName == "buSzPct") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the TextBulletSizePercent class.
        /// </summary>
        public TextBulletSizePercent Clone()
        {
            // Only the number is copied, so the clone shares no state with the source.
            return new TextBulletSizePercent() { value = value};
        }

        internal override TextBulletSize Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the bullet size.
        /// </summary>
        public override string ToString()
        {
            // The cast truncates toward zero. For example, 35.0 gives 35000, and 0.0123 gives 12
            // rather than 12.3.
            int percentValue = (int)(value * 1000);

            return "<a:buSzPct val=\"" + percentValue.ToString() + "\" />";
        }

        /// <summary>
        /// Gets or sets the percentage value. For example value 0.35 means 35% of the font size.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Specifies that bullets size is defined as 100ths of a point.
    /// </summary>
    public class TextBulletSizePoint : TextBulletSize
    {
        /// <summary>
        /// Holds the size in points; Parse and ToString scale it by 100 in opposite directions.
        /// </summary>
        private double value;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBulletSizePoint()
        { 

        }

        /// <summary>
        /// Constructor with point size value as parameter.
        /// </summary>
        /// <param name="value">Double value which represents the bullet size in points.</param>
        public TextBulletSizePoint(double value)
        {
            this.value = value;
        }

        /// <summary>
        /// The reader is expected to be positioned on the start of a buSzPts element.
        /// </summary>
        internal TextBulletSizePoint(AXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(AXmlReader reader)
        {
            // A missing or empty val attribute leaves the value at 0.
            string valAttribute = reader.XmlReader.GetAttribute("val");

            if (valAttribute != null && valAttribute.Length > 0)
            {
                // int.Parse throws on non-integer or out-of-range text.
                int percentValue = int.Parse(valAttribute);
                // The attribute is in hundredths of a point. For example, val "1200" gives 12.0
                // points.
                value = percentValue / 100.0;
            }

            // Stops on the end tag, or on the element itself when it is self-closing, so the
            // caller's Read moves past it.
            while (!((reader.XmlReader.LocalName == "buSzPts") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the TextBulletSizePoint class.
        /// </summary>
        public TextBulletSizePoint Clone()
        {
            return new TextBulletSizePoint(){ value = value};
        }

        internal override TextBulletSize Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the bullet size.
        /// </summary>
        public override string ToString()
        {
            // The cast truncates. For example, 12.345 points becomes 1234.
            int pointValue = (int)(value * 100);

            return "<a:buSzPts val=\"" + pointValue.ToString() + "\" />";
        }

        /// <summary>
        /// Gets or sets a double value which represents the bullet size in points.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
