/*
 * Holds the six lock flags of a graphicFrameLocks element plus an optional extension list. The
 * flags are read from the reader's attributes and written back as a:graphicFrameLocks markup. Each
 * attribute (noChangeAspect, noDrilldown, noGrp, noMove, noResize, noSelect) maps to one bool
 * field that defaults to false. Output names only the flags that are true, and the element carries
 * its own declaration of the DrawingML main namespace for the a prefix.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GraphicFrameLocking
    {
        /// <summary>
        /// Every flag defaults to false, which matches an absent attribute; ToString depends on
        /// this by writing only the flags that are true.
        /// </summary>
        private bool disallowAspectRatioChange = false;
        private bool disallowSelectionOfChildShapes = false;
        private bool disallowGrouping = false;
        private bool disallowMove = false;
        private bool disallowResize = false;
        private bool disallowSelection = false;
        private ExtensionList extensionList = null;

        public GraphicFrameLocking()
        {
        }

        internal GraphicFrameLocking(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the graphicFrameLocks start element. It reads all attributes
        /// first, then scans forward for an extLst until the element's end tag, or stops at once
        /// when the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname             = "graphicFrameLocks";
            string noChangeAspect     = reader.XmlReader.GetAttribute("noChangeAspect");
            string noDrilldown        = reader.XmlReader.GetAttribute("noDrilldown");
            string noGrp              = reader.XmlReader.GetAttribute("noGrp");
            string noMove             = reader.XmlReader.GetAttribute("noMove");
            string noResize           = reader.XmlReader.GetAttribute("noResize");
            string noSelect           = reader.XmlReader.GetAttribute("noSelect");           
            
            // An attribute that is present but empty is treated as absent and leaves its flag
            // false.
            if(noChangeAspect !=  null && noChangeAspect.Length > 0)
            {
                disallowAspectRatioChange = DrawingEnumUtil.ParseBoolean(noChangeAspect);
            }          
            if(noDrilldown !=  null && noDrilldown.Length > 0)
            {
                // noDrilldown maps to DisallowSelectionOfChildShapes.
                disallowSelectionOfChildShapes = DrawingEnumUtil.ParseBoolean(noDrilldown);
            }            
            if(noGrp !=  null && noGrp.Length > 0)
            {
                disallowGrouping = DrawingEnumUtil.ParseBoolean(noGrp);
            }
            if(noMove !=  null && noMove.Length > 0)
            {
                disallowMove = DrawingEnumUtil.ParseBoolean(noMove);
            }
            if(noResize !=  null && noResize.Length > 0)
            {
                disallowResize = DrawingEnumUtil.ParseBoolean(noResize);
            }
            if(noSelect !=  null && noSelect.Length > 0)
            {
                disallowSelection = DrawingEnumUtil.ParseBoolean(noSelect);
            }

            // extLst is the only child recognized; any other child is read past.
            while (true)
            {   
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //extLst    == CT_OfficeArtExtensionList
                {
                    extensionList = new ExtensionList(reader);
                }                

                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }     

        /// <summary>
        /// Copies all six flags and deep-copies the extension list, so the copy shares no objects
        /// with its source.
        /// </summary>
        public GraphicFrameLocking Clone()
        {
            GraphicFrameLocking graphicFrameLocks = new GraphicFrameLocking();           
            
            graphicFrameLocks.disallowAspectRatioChange = disallowAspectRatioChange;
            graphicFrameLocks.disallowGrouping = disallowGrouping;
            graphicFrameLocks.disallowMove = disallowMove;
            graphicFrameLocks.disallowResize = disallowResize;
            graphicFrameLocks.disallowSelection = disallowSelection;
            graphicFrameLocks.disallowSelectionOfChildShapes = disallowSelectionOfChildShapes;
            
            if (extensionList != null)
            {
                graphicFrameLocks.extensionList = extensionList.Clone();
            }

            return graphicFrameLocks;
        }

        public override string ToString()
        {          
            string graphicFrameLocks = "";

            // A flag is written as 1, and only when it is true, so an explicit false read from
            // input is dropped on output. Example: with DisallowMove and DisallowResize set, the
            // output contains noMove="1" noResize="1".
            if (disallowAspectRatioChange)
            {
                graphicFrameLocks += " noChangeAspect=\"1\"";
            }
            if (disallowSelectionOfChildShapes)
            {
                graphicFrameLocks += " noDrilldown=\"1\"";
            }
            if (disallowGrouping)
            {
                graphicFrameLocks += " noGrp=\"1\"";
            }

            if (disallowMove)
            {
                graphicFrameLocks += " noMove=\"1\"";
            }
            if (disallowResize)
            {
                graphicFrameLocks += " noResize=\"1\"";
            }
            if (disallowSelection)
            {
                graphicFrameLocks += " noSelect=\"1\"";            
            }

            string retVal;

            // With an extension list the element gets a body holding a:extLst; without one it is
            // written self-closing.
            if (extensionList != null)
            {
                retVal = "<a:graphicFrameLocks xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" + graphicFrameLocks + ">" + extensionList.ToXml("a:extLst") + "</a:graphicFrameLocks>";
            }
            else
            {
                retVal = "<a:graphicFrameLocks xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" + graphicFrameLocks + "/>";
            }

            return retVal;
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        public bool DisallowAspectRatioChange
        {
            get
            {
                return disallowAspectRatioChange;
            }
            set
            {
                disallowAspectRatioChange = value;
            }
        }

        public bool DisallowSelectionOfChildShapes
        {
            get
            {
                return disallowSelectionOfChildShapes;
            }
            set
            {
                disallowSelectionOfChildShapes = value;
            }
        }

        public bool DisallowGrouping
        {
            get
            {
                return disallowGrouping;
            }
            set
            {
                disallowGrouping = value;
            }
        }

        public bool DisallowMove
        {
            get
            {
                return disallowMove;
            }
            set
            {
                disallowMove = value;
            }
        }

        public bool DisallowResize
        {
            get
            {
                return disallowResize;
            }
            set
            {
                disallowResize = value;
            }
        }

        public bool DisallowSelection
        {
            get
            {
                return disallowSelection;
            }
            set
            {
                disallowSelection = value;
            }
        }
    }
}
