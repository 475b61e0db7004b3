/*
 * Holds one ext element of an extension list: its uri attribute and an ordered list of child
 * contents. Parsing walks the children of the ext element, turning each known element, matched by
 * local name and namespace, into its own IExtensionContent type and keeping every other child
 * element as raw XML text in a RawExtensionContent, so unrecognised extension data is still
 * written out. ToXml rebuilds the element under a name chosen by the caller, which lets
 * ExtensionList emit either a:ext or c:ext, and Clone copies each child through its own Clone.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class Extension
    { 
        private string uri;
        /// <summary>
        /// Created with the object and exposed only through a getter, so callers add and remove
        /// children on this same list; its order is the output order.
        /// </summary>
        private IList<IExtensionContent> content = new List<IExtensionContent>();

        public Extension()
        {            
        }

        /// <summary>
        /// Creates an extension with only the uri set and no children; ToXml then writes it as a
        /// self-closing element.
        /// </summary>
        public Extension(string uri)
        {          
            this.uri = uri;
        }

        internal Extension(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The ext element's own namespace is captured before reading on, because the end check
            // and the raw-content filter must recognise this element again, whichever namespace it
            // is in, for example DrawingML main or chart.
            string ns = reader.XmlReader.NamespaceURI;
            uri = reader.XmlReader.GetAttribute("uri");
        
            // For a self-closing ext there are no children: Skip moves the reader past the element
            // and the method returns with empty content, unlike the non-empty case, which ends
            // with the reader on the end tag.
            if (reader.XmlReader.IsEmptyElement)
            {
                reader.XmlReader.Skip();
                return;
            }

            // Each pass looks at the current node; a recognised child is handed to its own
            // constructor, which takes the shared reader, and control then falls through to the
            // end-tag check and a Read.
            while (true)
            {                
                // Matching needs both the local name and the namespace: the same local name in any
                // other namespace is not taken by these branches and ends up as raw content
                // instead.
                if (reader.XmlReader.LocalName == "dataModelExt" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.DataModelExtension(reader));
                }
                else if (reader.XmlReader.LocalName == "useLocalDpi" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2010/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.UseLocalDpi(reader));
                }
                else if (reader.XmlReader.LocalName == "shadowObscured" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2010/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.ShadowObscured(reader));
                }
                else if (reader.XmlReader.LocalName == "compatExt" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2010/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.CompatibilityExtension(reader));
                }
                else if (reader.XmlReader.LocalName == "creationId" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.CreationId(reader));
                }
                else if (reader.XmlReader.LocalName == "predDERef" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.PredecessorDrawingElementReference(reader));
                }
                else if (reader.XmlReader.LocalName == "rowId" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.RowId(reader));
                }
                else if (reader.XmlReader.LocalName == "colId" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.ColId(reader));
                }
                else if (reader.XmlReader.LocalName == "decorative" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2017/decorative" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.Decorative(reader));
                }
                else if (reader.XmlReader.LocalName == "classification" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2020/classificationShape" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.Classification(reader));
                }
                else if (reader.XmlReader.LocalName == "svgBlip" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2016/SVG/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.SvgBlip(reader));
                }
                else if (reader.XmlReader.LocalName == "picAttrSrcUrl" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2016/11/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.PictureAttributionSourceUrl(reader));
                }
                else if (reader.XmlReader.LocalName == "themeFamily" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/thememl/2012/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.ThemeFamily(reader));
                }
                else if (reader.XmlReader.LocalName == "wrappingTextBoxFlag" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/mac/drawingml/2011/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.WrappingTextBoxFlag(reader));
                }
                else if (reader.XmlReader.LocalName == "placeholderFlag" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/mac/drawingml/2011/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.PlaceholderFlag(reader));
                }
                else if (reader.XmlReader.LocalName == "hlinkClr" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2018/hyperlinkcolor" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.HyperlinkColor(reader));
                }
                else if (reader.XmlReader.LocalName == "recolorImg" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2010/diagram" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.RecolorImage(reader));
                }
                else if (reader.XmlReader.LocalName == "designElem" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/powerpoint/2015/main" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.DesignElement(reader));
                }
                else if (reader.XmlReader.LocalName == "showLeaderLines" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2012/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.ShowLeaderLines(reader));
                }
                else if (reader.XmlReader.LocalName == "showDataLabelsRange" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2012/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.ShowDataLabelsRange(reader));
                }
                else if (reader.XmlReader.LocalName == "xForSave" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2012/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.XForSave(reader));
                }
                else if (reader.XmlReader.LocalName == "uniqueId" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.UniqueId(reader));
                }
                else if (reader.XmlReader.LocalName == "webVideoPr" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2012/wordprocessingDrawing" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.WebVideoProperties(reader));
                }
                else if (reader.XmlReader.LocalName == "formulaRef" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2012/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.FormulaReference(reader));
                }
                else if (reader.XmlReader.LocalName == "fullRef" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2012/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.FullReference(reader));
                }
                else if (reader.XmlReader.LocalName == "pivotOptions" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2007/8/2/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.C14PivotOptions(reader));
                }
                else if (reader.XmlReader.LocalName == "pivotOptions16" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2014/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.PivotOptions16(reader));
                }
                else if (reader.XmlReader.LocalName == "dataDisplayOptions16" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2017/03/chart" && reader.XmlReader.IsStartElement())
                {
                    content.Add(new Extensions.DataDisplayOptions16(reader));
                }
                else if (reader.XmlReader.IsStartElement() && !(reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == ns))
                {
                    // ReadOuterXml consumes the whole element with its descendants and leaves the
                    // reader on the node after it, so continue is needed: a Read here would skip
                    // that next node, which may be another child or the closing ext tag.
                    content.Add(new RawExtensionContent(reader.XmlReader.ReadOuterXml()));
                    continue;
                }

                // Stops when the reader reaches the closing ext tag in the captured namespace,
                // leaving the reader on that tag for the caller.
                if (reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Extension Clone()
        {
            // The copy gets its own list, filled with each child's Clone result in the same order;
            // the uri string is assigned directly.
            Extension copy = new Extension();

            copy.uri = uri;

            foreach (IExtensionContent child in content)
            {
                copy.content.Add(child.Clone());
            }

            return copy;
        }

        /// <summary>
        /// qualifiedName is written as given, so the caller picks the prefix; ExtensionList passes
        /// c:ext or a:ext, and ToString uses a:ext.
        /// </summary>
        internal string ToXml(string qualifiedName)
        {
            string nsAttributes = "";

            if (uri != null)
            {
                // Only the uri value goes through Util.EncodeEscapeCharacters; a null uri drops
                // the attribute altogether, while an empty one is still written as uri="".
                nsAttributes += " uri=\"" + Util.EncodeEscapeCharacters(uri) + "\"";
            }

            if (content.Count == 0)
            {
                // Example: uri "u" with no children and qualifiedName c:ext gives <c:ext
                // uri="u"/>.
                return "<" + qualifiedName + nsAttributes + "/>";
            }

            string xml = "<" + qualifiedName + nsAttributes + ">";

            for (int i = 0; i < content.Count; i++)
            {
                // Each child supplies its own XML through ToString; a RawExtensionContent returns
                // its stored text, or an empty string when that text is null.
                xml += content[i].ToString();
            }

            xml += "</" + qualifiedName + ">";

            return xml;
        }

        public override string ToString()
        {
            return ToXml("a:ext");
        }

        public string Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so additions made through it appear in the
        /// next ToXml output.
        /// </summary>
        public IList<IExtensionContent> Content
        {
            get { return content; }
        }
    }
}
