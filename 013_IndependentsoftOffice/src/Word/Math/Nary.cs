/*
 * Models an OfficeMath nary element (m:nary), holding a base, an sSub part, an sSup part and its
 * properties. The internal constructor reads these from the reader up to the nary end tag,
 * ToString writes them back in a fixed order, and Clone copies each part that is set. The operator
 * settings exposed as properties live in the NaryProperties instance rather than in this class, so
 * they reach the output through its markup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// OfficeMath nary.
    /// </summary>
    public class Nary : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// The three parts stay null until they are parsed or set; ToString and Clone skip a null
        /// part.
        /// </summary>
        private Base base1;
        private SubPreSubSuperscript subSup;
        private SupSuperscript supSup;
        /// <summary>
        /// Starts as a default instance so the delegating properties and ToString never meet null.
        /// A naryPr child replaces it, and the delegating properties then act on the parsed
        /// instance.
        /// </summary>
        private NaryProperties naryProperties = new NaryProperties();

        internal Nary(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Initalizes new nary.
        /// </summary>
        public Nary()
        {
        }

        /// <summary>
        /// Moves forward node by node, assigning each recognized start element in the math
        /// namespace to its field; a repeated element overwrites the earlier one. Each part's
        /// constructor reads from the same reader. The loop ends on the nary end tag, or at once
        /// when nary is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    base1 = new Base(reader);
                }
                else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    subSup = new SubPreSubSuperscript(reader);
                }
                else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    supSup = new SupSuperscript(reader);
                }
                else if (reader.XmlReader.LocalName == "naryPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    naryProperties = new NaryProperties(reader);
                }

                if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Returns a list of content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Always returns a new empty list; the base and scripts are not included.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns a copy of this object instance.
        /// </summary>
        public Nary Clone()
        {
             // Null parts stay null in the copy. Each part that is set, and the properties, are
             // copied with their own Clone.
             Nary copy = new Nary();

             if (base1 != null)
             {
                copy.base1 = base1.Clone();
             }
            
             if (subSup != null)
             {
                 copy.subSup = subSup.Clone();
             }

             if (supSup != null)
             {
                copy.supSup = supSup.Clone();
             }

             copy.naryProperties = naryProperties.Clone();

             return copy;
        }

        /// <summary>
        /// Both explicit interface Clone methods return the same typed copy, so callers going
        /// through IMathElement or IRunTrackChangeContent get a full Nary clone.
        /// </summary>
        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents this object instance.
        /// </summary>
        public override string ToString()
        {
            // Writes the properties first, then the sSub part, the sSup part and the base,
            // whatever order they were read in. With nothing set, the output is <m:nary>, then
            // whatever the default properties write, then </m:nary>.
            string str = "<m:nary>";

            string naryPr = naryProperties.ToString();

            if (!String.IsNullOrEmpty(naryPr))
            {
                str += naryPr;
            }

            if (subSup != null)
            {
                str += subSup.ToString();
            }

            if (supSup != null)
            {
                str += supSup.ToString();
            }

            if (base1 != null)
            {
                str += base1.ToString();
            }

            str += "</m:nary>";

            return str;
        }

        /// <summary>
        /// Nary base.
        /// </summary>
        public Base Base
        {
            get {return base1;}
            set {base1 = value;}
        }

        /// <summary>
        /// Subscript base.
        /// </summary>
        public SubPreSubSuperscript Subscript
        {
            get {return subSup;}
            set {subSup = value;}
        }

        /// <summary>
        /// Superscript base.
        /// </summary>
        public SupSuperscript Superscript
        {
            get {return supSup;}
            set {supSup = value;}
        }

        /// <summary>
        /// Nary operand character.
        /// </summary>
        public char Character
        {
            // Reads and writes through naryProperties, so the value shows up in ToString via the
            // properties markup.
            get {return naryProperties.Character;}
            set {naryProperties.Character = value;}
        }

        /// <summary>
        /// Specifies that the application shall grow the operand within its structure. For instance, an integral grows longer to accommodate its content.
        /// </summary>
        public ExtendedBoolean Grow
        {
            get {return naryProperties.Grow;}
            set {naryProperties.Grow = value;}
        }

        /// <summary>
        /// Specifies how the upper and lower limits relate to the nary operator character.
        /// </summary>
        public LimitLocation LimitLocation
        {
            get { return naryProperties.LimitLocation; }
            set { naryProperties.LimitLocation = value; }
        }

        /// <summary>
        /// Specifies whether to hide the subscript.
        /// </summary>
        public ExtendedBoolean HideSubscript
        {
            get {return naryProperties.HideSubscript;}
            set {naryProperties.HideSubscript = value;}
        }

        /// <summary>
        /// Specifies whether to hide the superscript.
        /// </summary>
        public ExtendedBoolean HideSuperscript
        {
            get {return naryProperties.HideSuperscript;}
            set {naryProperties.HideSuperscript = value;}
        }

        /// <summary>
        /// Control properties.
        /// </summary>
        public ControlProperties ControlProperties
        {
            // Returns the live control properties of the current naryProperties instance.
            get { return naryProperties.ControlProperties; }
        }
    }
}
