namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents an embedded control.
    /// </summary>
    public class EmbeddedControl
    {
        private string name;
        private string relationshipID;
        private ex resPackage;
        private int shapeID = -1;

        /// <summary>
        /// Initializes a new instance of the EmbeddedControl class.
        /// </summary>
        public EmbeddedControl()
        {
        }

        /// <summary>
        /// Reads one control element from the current reader position and leaves the reader on its
        /// end element or on the element itself when it is self-closing.
        /// </summary>
        internal EmbeddedControl( af xmlReader )
        {
            init( xmlReader );
        }

        private void init( af xmlReader )
        {
            name = xmlReader.wat.GetAttribute(jv.vtr(28655));
            relationshipID = xmlReader.wat.GetAttribute( jv.vtr(31210), jv.vtr(24139) );
            // The shape ID stays -1 when the attribute is missing or empty; a value that is not an
            // integer makes int.Parse throw.
            string id = xmlReader.wat.GetAttribute(jv.vtr(73892));

            if ( id != null && id.Length > 0 )
            {
                shapeID = int.Parse( id );
            }

            // The binary part of the control is loaded only when both the relationship and its
            // target exist; otherwise the resource package stays null.
            if ( relationshipID != null )
            {
                if ( xmlReader.wau != null )
                {
                    ah part = xmlReader.wau.wav[relationshipID];

                    if ( part != null )
                    {
                        string path = part.way;
                        path = path.Trim( new char[] { '.' } );
                        path = path.Trim( new char[] { '/' } );

                        ez resolver = ez.gkz();

                        byte[] package = resolver.gkx.age[resolver.gkx.agh + jv.vtr(27454) + path];
                        // The file name is taken from the untrimmed target: for
                        // "../activeX/activeX1.bin" it is "activeX1.bin".
                        int index = part.way.LastIndexOf( jv.vtr(27454) );
                        string fileName = part.way.Substring( index + 1 );
                        this.resPackage = new ex( fileName, package );
                    }
                }
            }

            // Skips any child content so that the next element the caller reads comes after this
            // control.
            while ( true )
            {
                if ( jv.vtr(18451) == xmlReader.wat.LocalName && al.ake == xmlReader.wat.NamespaceURI && ( System.Xml.XmlNodeType.EndElement == xmlReader.wat.NodeType || xmlReader.wat.IsEmptyElement ) )
                {
                    break;
                }

                xmlReader.wat.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the EmbeddedControl.
        /// </summary>
        /// <returns>Cloned object</returns>
        public EmbeddedControl Clone()
        {
            // The copy leaves out the binary package, so a cloned control refers to its data only
            // by the relationship ID.
            return new EmbeddedControl() { name = name, relationshipID = relationshipID, shapeID = shapeID };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            string element = "";

            // When binary data is present, the relationship ID is replaced with one built from the
            // hash code of the package, so the part written for the package must use the same
            // value.
            if ( resPackage != null )
            {
                if (resPackage.weo != null && resPackage.weo.Length != 0)
                {
                    relationshipID = jv.vtr(24891) + resPackage.GetHashCode().ToString();
                }
            }

            if ( name != null )
            {
                element += jv.vtr(82107) + al.akp( name ) + jv.vtr(24950);
            }

            if ( relationshipID != null )
            {
                element += jv.vtr(24432) + al.akp( relationshipID ) + jv.vtr(24950);
            }

            // The shape ID attribute is written only when it is zero or greater; -1 means unset.
            if ( shapeID > -1 )
            {
                element += jv.vtr(73916) + shapeID.ToString() + jv.vtr(24950);
            }

            return jv.vtr(73865) + element + jv.vtr(24870);
        }

        /// <summary>
        /// Gets or sets  a name that can be used to uniquely identify this OLE object from other objects contained within the spreadsheet that may need to refer to it.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the id of a relationship that contains all of the binary data for this embedded ActiveX control.
        /// </summary>
        public string RelationshipID
        {
            get { return relationshipID; }
            set { relationshipID = value; }
        }

        /// <summary>
        /// Gets or sets the id of SHAPE that contains all of the data for this embedded ActiveX control.
        /// </summary>
        public int ShapeID
        {
            get { return shapeID; }
            set { shapeID = value; }
        }

        internal ex Package
        {
            get { return resPackage; }
        }
    }
}
