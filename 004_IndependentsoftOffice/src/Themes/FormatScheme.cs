/*
 * Reads and writes a theme format scheme, which holds four ordered lists of drawing styles
 * (background fills, effect styles, fills and line outlines) and an optional name. The internal
 * constructor runs a forward-only pull parse over a shared reader. When it reaches one of the list
 * elements, a nested loop hands the same reader to the constructors of the fill, effect and
 * outline types, which consume their own markup. ToString writes the lists back as a:-prefixed
 * markup in the order fill, line, effect, background, and leaves out any list that is empty. The
 * properties expose the live lists, so callers edit styles in place. Clone gives a new object with
 * separate list instances.
 */
using System.Collections.Generic;
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	/// <summary>
	/// Holds one fmtScheme element; each list keeps its items in document order, and parsing
	/// appends to the lists rather than replacing them.
	/// </summary>
	public class FormatScheme
    {
        /// <summary>
        /// The four lists start out empty and are never null, so ToString and Clone use Count and
        /// the list constructors without null checks.
        /// </summary>
        private IList<IFill> backgroundFillStyles = new List<IFill>();        
        private IList<EffectStyle> effectStyles = new List<EffectStyle>();
        private IList<IFill> fillStyles = new List<IFill>();
        private IList<Outline> lineStyles = new List<Outline>();
        /// <summary>
        /// Stays null when the fmtScheme element has no name attribute, because
        /// XmlReader.GetAttribute returns null for a missing attribute.
        /// </summary>
        private string name;


        /// <summary>
        /// Leaves every list empty and name null, so ToString on a new instance yields
        /// "&lt;a:fmtScheme&gt;&lt;/a:fmtScheme&gt;".
        /// </summary>
        public FormatScheme()
        {
        }

        /// <summary>
        /// Precondition: the reader must be on the fmtScheme start element, because the name is
        /// read from the current node's attributes before any Read call.
        /// </summary>
        internal FormatScheme(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {          
            // Used only by the outer loop's exit test; the child list loops compare against their
            // own literal names.
            string endElement = "fmtScheme";

            name = reader.XmlReader.GetAttribute("name");

            // Each pass tests the current node against the four list element names, then checks
            // for the end of fmtScheme, then advances one node. Anything that is not recognised,
            // including all its descendants, is stepped over one node at a time. For an empty
            // "<a:fmtScheme name=\"x\"/>", no list matches on the first pass, IsEmptyElement is
            // true, and the loop breaks with name set to "x".
            while (true)
            {
                
                #region start elements

                // Both the local name and the DrawingML main namespace must match. An element with
                // the same local name in another namespace is skipped like any unknown node.
                if (reader.XmlReader.LocalName == "bgFillStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Inner loop over the background list's children. Each recognised fill
                    // constructor takes the reader and moves it through its own element. The loop
                    // then checks whether it has reached the list's end and, if not, reads one
                    // more node. A second bgFillStyleLst in the same scheme appends to the same
                    // list.
                    while (true)
                    {

                        #region start elements

                        if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            PictureFill fill = new PictureFill(reader);
                            backgroundFillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            GradientFill fill = new GradientFill(reader);
                            backgroundFillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            // GroupFill and NoFill are built without the reader, so none of their
                            // attributes or content is read. The loop then walks over those
                            // elements node by node.
                            GroupFill fill = new GroupFill();
                            backgroundFillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            NoFill noFill = new NoFill();
                            backgroundFillStyles.Add(noFill);
                        }
                        else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            PatternFill fill = new PatternFill(reader);
                            backgroundFillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            SolidFill fill = new SolidFill(reader);
                            backgroundFillStyles.Add(fill);
                        }

                        #endregion

                        // Stops on the list's closing tag or on a self-closing list. For
                        // "<a:bgFillStyleLst/>", IsStartElement and IsEmptyElement are both true
                        // on the same node, so no children are added and the loop breaks at once.
                        // The reader is left on the list element, and the outer loop's Read then
                        // moves past it.
                        if (reader.XmlReader.LocalName == "bgFillStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "effectStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        #region start elements

                        // Only effectStyle children are kept; any other child of effectStyleLst is
                        // read past without being stored.
                        if (reader.XmlReader.LocalName == "effectStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            EffectStyle effectStyle = new EffectStyle(reader);
                            effectStyles.Add(effectStyle);
                        }

                        #endregion

                        // Same exit rule as the other lists: an end tag or a self-closing
                        // effectStyleLst.
                        if (reader.XmlReader.LocalName == "effectStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "fillStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Parses fill styles the same way as the background list, but stores them in
                    // fillStyles. The two lists accept the same six fill kinds.
                    while (true)
                    {

                        #region start elements

                        if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            PictureFill fill = new PictureFill(reader);
                            fillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            GradientFill fill = new GradientFill(reader);
                            fillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            GroupFill fill = new GroupFill();
                            fillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            NoFill noFill = new NoFill();
                            fillStyles.Add(noFill);
                        }
                        else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            PatternFill fill = new PatternFill(reader);
                            fillStyles.Add(fill);
                        }
                        else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            SolidFill fill = new SolidFill(reader);
                            fillStyles.Add(fill);
                        }

                        #endregion

                        if (reader.XmlReader.LocalName == "fillStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "lnStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {

                        #region start elements

                        // Each ln child becomes an Outline, which reads its own markup from the
                        // shared reader; other children of lnStyleLst are ignored.
                        if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            Outline outline = new Outline(reader);
                            lineStyles.Add(outline);
                        }

                        #endregion

                        if (reader.XmlReader.LocalName == "lnStyleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                #endregion

                // Reached after any list has been handled. Because the names differ, a list's own
                // end tag never satisfies this test, so the outer loop reads on until the
                // fmtScheme end tag or the empty fmtScheme element.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Copies the name and the contents of the four lists into new lists on the new instance.
        /// </summary>
        public FormatScheme Clone()
        {
            // The new lists are filled from the old ones. No Clone call is made on the items, so
            // the new object holds the same item objects as the original.
            FormatScheme clone = new FormatScheme();
            clone.backgroundFillStyles = new List<IFill>(this.backgroundFillStyles);
            clone.effectStyles = new List<EffectStyle>(this.effectStyles);
            clone.fillStyles = new List<IFill>(this.fillStyles);
            clone.lineStyles = new List<Outline>(this.lineStyles);
            clone.name = this.name;
            return clone;
        }

        /// <summary>
        /// Builds the markup by string concatenation. Only the name is escaped, through
        /// Util.EncodeEscapeCharacters. Each item's ToString is appended as it is, so each item
        /// type must produce its own complete element. The output uses the a: prefix with no
        /// namespace declaration of its own.
        /// </summary>
        public override string ToString()
        {           
            string xml = "";

            // A null name leaves out the attribute entirely, so a scheme parsed without a name
            // writes no name attribute.
            if (name != null)
            {
                xml = xml + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }


            string fmtScheme = "<a:fmtScheme" + xml + ">";

            // The write order is fill, line, effect, background, whatever order the lists were
            // read in. For example, one solid fill and one outline give fillStyleLst followed by
            // lnStyleLst, and no effect or background wrapper.
            if (fillStyles.Count > 0)
            {
                fmtScheme = fmtScheme + "<a:fillStyleLst>";

                for (int i = 0; i < fillStyles.Count; i++)
                {
                    fmtScheme += fillStyles[i].ToString();
                }                

                fmtScheme = fmtScheme + "</a:fillStyleLst>";                
             }

            if (lineStyles.Count > 0)
            {
                fmtScheme = fmtScheme + "<a:lnStyleLst>";

                for (int i = 0; i < lineStyles.Count; i++)
                {
                    fmtScheme += lineStyles[i].ToString();
                }

                fmtScheme = fmtScheme + "</a:lnStyleLst>";                
            }

            if (effectStyles.Count > 0)
            {
                fmtScheme = fmtScheme + "<a:effectStyleLst>";

                for (int i = 0; i < effectStyles.Count; i++)
                {
                    fmtScheme += effectStyles[i].ToString();
                }

                fmtScheme = fmtScheme + "</a:effectStyleLst>";                
            }

            // The background list is written last. If it is empty, no bgFillStyleLst element is
            // produced, and the same holds for the other three lists.
            if (backgroundFillStyles.Count > 0)
            {
                fmtScheme = fmtScheme + "<a:bgFillStyleLst>";

                for (int i = 0; i < backgroundFillStyles.Count; i++)
                {
                    fmtScheme += backgroundFillStyles[i].ToString();
                }

                fmtScheme = fmtScheme + "</a:bgFillStyleLst>";                
            }


            fmtScheme = fmtScheme + "</a:fmtScheme>";

            return fmtScheme;
        }
        
        /// <summary>
        /// There is no setter, so the list object cannot be replaced; callers change its contents,
        /// and ToString picks up those changes.
        /// </summary>
        public IList<IFill> BackgroundFillStyles
        {
            get
            {
                return backgroundFillStyles;
            }
        }

        public IList<EffectStyle> EffectStyles
        {
            get
            {
                return effectStyles;
            }
        }

        public IList<IFill> FillStyles
        {
            get
            {
                return fillStyles;
            }
        }

        public IList<Outline> LineStyles
        {
            get
            {
                return lineStyles;
            }
        }

        /// <summary>
        /// Setting null removes the name attribute from the output. Any other value is escaped only
        /// when written, not when it is set.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

	}
}
