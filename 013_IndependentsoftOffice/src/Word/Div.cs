/*
 * Represents one w:div element and its nested divs as a tree: the internal constructor reads it
 * from an XML reader positioned on the w:div start tag, Clone copies the whole tree, and ToString
 * writes it back as XML. Parse walks forward through the reader until it reaches the matching
 * closing div, recursing into a new Div for each w:div inside w:divs, so each nested instance
 * consumes its own subtree before the parent loop continues. The id and the four margins use -1 to
 * mean unset. The two flags start as ExtendedBoolean.False, which Parse never assigns, so False
 * marks a flag absent from the input while Off marks one explicitly set to false.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    public class Div
    {
        TopBorder topBorder;
        BottomBorder bottomBorder;
        LeftBorder leftBorder;
        RightBorder rightBorder;

        /// <summary>
        /// -1 means no id; ToString only writes w:id when the value is zero or greater.
        /// </summary>
        long id=-1;
        ExtendedBoolean blockQuote=ExtendedBoolean.False;
        ExtendedBoolean bodyDiv=ExtendedBoolean.False;

        /// <summary>
        /// Margins default to -1 as an unset marker; ToString turns -1 and int.MinValue into 0 and
        /// writes any other value, including other negatives, as is.
        /// </summary>
        int leftMargin=-1;
        int rightMargin=-1;
        int topMargin=-1;
        int bottomMargin=-1;

        
        /// <summary>
        /// Child divs from the w:divs container, kept in document order; the list is exposed
        /// directly by Children.
        /// </summary>
        IList<Div> children=new List<Div>();


        public Div()
        {
        }

        internal Div(InternalXmlReader reader)
        {
            Parse( reader);
        }

        /// <summary>
        /// The reader must be on the w:div start tag when this runs, since the id is read from the
        /// current element before the loop starts moving the reader.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string closeTagName = "div";

            string startValue =reader.XmlReader.GetAttribute("id", Namespace.W);
            if (startValue != null)
            {
                // A missing or empty id keeps -1; a non-numeric one makes long.Parse throw and
                // aborts the parse.
                if (startValue.Length > 0)
                {
                    id = long.Parse(startValue);              
                }
            }
        
            // Each pass inspects the current node, then checks for the closing div and otherwise
            // reads one node further; a self-closing w:div ends on the first pass with no children
            // or properties.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "blockQuote" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    // An element without w:val counts as True; a value that Util.ParseBoolean
                    // reports as false becomes Off rather than False.
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (valueString != null)
                    {
                        if (Util.ParseBoolean(valueString))
                        {
                            blockQuote = ExtendedBoolean.True;
                        }
                        else
                        {
                            blockQuote = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        blockQuote = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "bodyDiv" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    // Same rule as blockQuote: no w:val means True, a false value means Off.
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (valueString != null)
                    {
                        if (Util.ParseBoolean(valueString))
                        {
                            bodyDiv = ExtendedBoolean.True;
                        }
                        else
                        {
                            bodyDiv = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        bodyDiv = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "marBottom" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    // Only a present, non-empty w:val replaces the -1 default; Int32.Parse throws
                    // on anything non-numeric or out of int range.
                    if (valueString != null && valueString.Length > 0)
                    {
                        bottomMargin = Int32.Parse(valueString);              
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "marLeft" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (valueString != null && valueString.Length > 0)
                    {
                        leftMargin = Int32.Parse(valueString);              
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "marRight" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (valueString != null && valueString.Length > 0)
                    {
                        rightMargin = Int32.Parse(valueString);              
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "marTop" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    string valueString =reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (valueString != null && valueString.Length > 0)
                    {
                        topMargin = Int32.Parse(valueString);              
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "divBdr" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    // Reads the border children until the divBdr end tag, or stops at once when
                    // divBdr is self-closing; the four sides may come in any order and a repeated
                    // side overwrites the earlier one.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "top" && reader.XmlReader.NamespaceURI==Namespace.W)
                        {
                            topBorder = new TopBorder(reader);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "left" && reader.XmlReader.NamespaceURI==Namespace.W)
                        {
                            leftBorder = new LeftBorder(reader);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "bottom" && reader.XmlReader.NamespaceURI==Namespace.W)
                        {
                            bottomBorder = new BottomBorder(reader);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "right" && reader.XmlReader.NamespaceURI==Namespace.W)
                        {
                            rightBorder = new RightBorder(reader);
                        }

                        // The end test comes before Read so the loop stops on the divBdr end tag
                        // itself, leaving the outer loop to step past it.
                        if(reader.XmlReader.LocalName=="divBdr" && reader.XmlReader.NamespaceURI==Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement==true))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "divs" && reader.XmlReader.NamespaceURI==Namespace.W)
                {
                    while (true)
                    {
                        // Each nested Div parses its own subtree and returns with the reader on
                        // its closing div, which the divs end test below ignores because the name
                        // differs.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName== "div" && reader.XmlReader.NamespaceURI==Namespace.W)
                        {
                            Div div = new Div(reader);
                            children.Add(div);
                        }


                        if(reader.XmlReader.LocalName=="divs" && reader.XmlReader.NamespaceURI==Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement==true))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Matching only the local name div is enough because nested divs are consumed by
                // their own recursive Parse before control returns here.
                if (reader.XmlReader.LocalName == closeTagName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement==true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a separate copy: borders are copied through their own Clone when present, and
        /// each child Div is cloned recursively, so editing the copy's Children list leaves this
        /// tree untouched.
        /// </summary>
        public Div Clone()
        {
            Div div=new Div();

            div.blockQuote=blockQuote;
            div.bodyDiv=bodyDiv;

            if(bottomBorder!=null)
            {
                div.bottomBorder=bottomBorder.Clone();
            }
            div.bottomMargin=bottomMargin; 

            foreach(Div item in children)
            {
                div.children.Add(item.Clone());
            }

            div.id=id;

            if(leftBorder!=null)
            {
                div.leftBorder=leftBorder.Clone();
            }
            div.leftMargin=leftMargin; 

            if(rightBorder!=null)
            {
                div.rightBorder=rightBorder.Clone();
            }  
            div.rightMargin=rightMargin; 

            if(topBorder!=null)
            {
                div.topBorder=topBorder.Clone();
            }
            div.topMargin=topMargin; 
            
            return div;
        }

        /// <summary>
        /// Output order is fixed regardless of input order: id attribute, blockQuote, bodyDiv, the
        /// four margins, then divBdr and divs only when they have content.
        /// </summary>
        public override string ToString()
        {
            string xml="<w:div";

            if(id>-1)
            {
                xml+=" w:id=\""+id.ToString()+"\"";
            }

            xml+=">";
            // Both False and Off write w:val="off", so a flag that was absent from the input is
            // still emitted as explicitly switched off.
            if(blockQuote==ExtendedBoolean.True)
            {
                xml+="<w:blockQuote/>";
            }
            else
            {
                xml+="<w:blockQuote w:val=\"off\"/>";
            }

            if(bodyDiv==ExtendedBoolean.True)
            {
                xml+="<w:bodyDiv/>";
            }
            else
            {
                xml+="<w:bodyDiv w:val=\"off\"/>";
            }

            // Example: leftMargin -1 writes w:val="0", while 720 writes "720"; every margin
            // element is always present even when none was parsed.
            xml+="<w:marLeft w:val=\""+(leftMargin>int.MinValue && leftMargin!=-1 ? leftMargin : 0).ToString()+"\"/>";

            xml+="<w:marRight w:val=\""+(rightMargin>int.MinValue && rightMargin!=-1 ? rightMargin : 0).ToString()+"\"/>";

            xml+="<w:marTop w:val=\""+(topMargin>int.MinValue && topMargin!=-1 ? topMargin : 0).ToString()+"\"/>";

            xml+="<w:marBottom w:val=\""+(bottomMargin>int.MinValue && bottomMargin!=-1 ? bottomMargin : 0).ToString()+"\"/>";

            // divBdr is written only if at least one side exists, with sides in top, left, bottom,
            // right order.
            if(topBorder != null || leftBorder != null || bottomBorder != null || rightBorder != null)
            {
                xml+="<w:divBdr>";

                if(topBorder != null)
                {
                    xml+=topBorder.ToString();
                }

                if(leftBorder != null)
                {
                    xml+=leftBorder.ToString();
                }

                if(bottomBorder != null)
                {
                    xml+=bottomBorder.ToString();
                }

                if(rightBorder != null)
                {
                    xml+=rightBorder.ToString();
                }

                xml+="</w:divBdr>";
            }

            // An empty Children list omits w:divs entirely; each child writes its own full w:div,
            // so the tree nests to any depth.
            if(children.Count >0)
            {
                xml+="<w:divs>";

                for(int i=0; i < children.Count; i++)
                {
                    xml+=children[i].ToString();
                }

                xml+="</w:divs>";
            }

            xml+="</w:div>";
            
            return xml;
        }

        /// <summary>
        /// Any negative id suppresses the w:id attribute on output.
        /// </summary>
        public long ID
        {
            get{return id;}
            set{this.id=value;}
        }

        public ExtendedBoolean BlockQuote
        {
            get{return blockQuote;}
            set{this.blockQuote=value;}
        }

        public ExtendedBoolean BodyDiv
        {
            get{return bodyDiv;}
            set{this.bodyDiv=value;}
        }

        public BottomBorder BottomBorder
        {
            get{return bottomBorder;}
            set{this.bottomBorder=value;}
        }

        public TopBorder TopBorder
        {
            get{return topBorder;}
            set{this.topBorder=value;}
        }

        public LeftBorder LeftBorder
        {
            get{return leftBorder;}
            set{this.leftBorder=value;}
        }

        public RightBorder RightBorder
        {
            get{return rightBorder;}
            set{this.rightBorder=value;}
        }

        public int LeftMargin
        {
            get{return leftMargin;}
            set{this.leftMargin=value;}
        }

        public int RightMargin
        {
            get{return rightMargin;}
            set{this.rightMargin=value;}
        }

        public int TopMargin
        {
            get{return topMargin;}
            set{this.topMargin=value;}
        }

        public int BottomMargin
        {
            get{return bottomMargin;}
            set{this.bottomMargin=value;}
        }

        /// <summary>
        /// Returns the live list, so callers add or remove child divs directly; there is no setter.
        /// </summary>
        public IList<Div> Children
        {
            get{return children;}
        }
    }
}
