using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents guide line. 
    /// </summary>
    public class Guide
    {
        /// <summary>
        /// Null means no position: Clone leaves the copy's position null and ToString omits the pos
        /// attribute.
        /// </summary>
        private Unit position;
        /// <summary>
        /// Direction.None is the "unset" value; ToString writes no orient attribute for it.
        /// </summary>
        private Direction orientation = Direction.None;

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide()
        {

        }

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide(Direction orientation)
        {
            this.orientation = orientation;
        }

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide(Unit position)
        {
            this.position = position;
        }

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide(long position)
        {
            // A bare long is taken as English Metric Units, the same unit ToString writes back.
            this.position = new Unit(position, UnitType.EnglishMetricUnit);
        }

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide(Direction orientation, Unit position)
        {
            this.orientation = orientation;
            this.position = position;
        }

        /// <summary>
        /// Initializes a new instance of the Guide class.
        /// </summary>
        public Guide(Direction orientation, long position)
        {
            this.orientation = orientation;
            this.position = new Unit(position, UnitType.EnglishMetricUnit);
        }

        internal Guide(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
        /// Gets or sets direction of the guide. 
        /// </summary>
        public Direction Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// Gets or sets position of the guide line.
        /// </summary>
        public Unit Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The reader must be on the guide's start element: both attributes are read before the
        /// reader moves, because GetAttribute only sees the current element.
        /// </summary>
        private void Parse(InternalXmlReader packagePart)
        {
            string localName = "guide";
            string orient = packagePart.XmlReader.GetAttribute("orient");
            string posAttValue = packagePart.XmlReader.GetAttribute("pos");

            // A missing or empty attribute keeps the constructor default rather than overwriting
            // it.
            if (orient != null && orient.Length > 0)
            {
                orientation = Independentsoft.Office.EnumConverter.ParseDirection(orient);
            }

            if (posAttValue != null && posAttValue.Length > 0)
            {
                position = new Unit(posAttValue);
            }

            // Consume the element, stopping on its end tag or, if it is self-closing, on the
            // element itself, so the caller's next Read moves past it.
            while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P &&
                (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
            {
                packagePart.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of the guide.
        /// </summary>
        public Guide Clone()
        {
            Guide copy = new Guide();

            copy.orientation = orientation;
            // Position is the only reference-typed field, so it is the only one that needs its own
            // Clone.
            if (position != null)
            {
                copy.position = position.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the XML representation of the guide.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (orientation != Direction.None)
            {
                attributes = attributes + " orient=" + "\"" + Independentsoft.Office.EnumConverter.FormatDirection(orientation) + "\"";
            }

            if (position != null)
            {
                // The value is always converted to EMU, whatever unit it was created with, so pos
                // is always a whole EMU count.
                attributes = attributes + " pos=" + "\"" + position.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<p:guide" + attributes + "/>";
        }
    }
}
