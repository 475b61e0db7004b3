/*
 * Represents the hover hyperlink of a DrawingML element: a set of string and flag attributes plus
 * an optional sound and an optional extension list. Parsing reads the attributes from the
 * hlinkHover start tag, resolves r:id against the reader's relationship table, and then walks the
 * children. Clone copies every value and deep-copies the two children. ToXml rebuilds the element
 * and uses the self-closing form when there are no children. ToString is ToXml with no extra
 * namespace declarations.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class HoverHyperlink
    {
        /// <summary>
        /// A null string means the attribute was absent, and it is left out of the output.
        /// </summary>
        private string action;
        /// <summary>
        /// endSounds and highlightClick are plain bools, so false and absent look the same and
        /// false is never written. history is nullable so that "not given" can be told apart from
        /// an explicit false.
        /// </summary>
        private bool endSounds;
        private bool highlightClick;
        private bool? history;
        private string invalidUrl;
        private string relationshipId;
        private string targetFrame;
        private string tooltip;

        private Sound sound;
        private ExtensionList extensionList;
	
	    /// <summary>
	    /// Has no setter. The field is filled only by Parse or copied by Clone, so an instance
	    /// built with the public constructor always writes an empty r:id.
	    /// </summary>
	    internal string RelationshipId
        {
            get
            {
                return relationshipId;
            }
        }

        public HoverHyperlink()
        {
        }
    
        internal HoverHyperlink(InternalXmlReader reader)
        {
            Parse(reader);
        }
	
	    /// <summary>
	    /// The attribute reads happen first, so the reader must be on the hlinkHover start tag.
	    /// </summary>
	    private void Parse(InternalXmlReader reader)
	    {
		    string endElement = "hlinkHover";
		
		    action = reader.XmlReader.GetAttribute("action");
		    invalidUrl = reader.XmlReader.GetAttribute("invalidUrl");
		    targetFrame = reader.XmlReader.GetAttribute("tgtFrame");
		    tooltip = reader.XmlReader.GetAttribute("tooltip");
		
		    string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		
		    // The id is kept only when it is non-empty, a relationship table exists, the lookup
		    // returns an item and that item's TargetMode is External. An internal target leaves
		    // relationshipId null.
		    if(id != null && id.Length > 0 && reader.Relationship != null)
		    {
                RelationshipItem item = reader.Relationship.Items[id];

                if (item != null && item.TargetMode == "External")
                {
                    relationshipId = id;
                }
		    }
		
		    string endSoundsAttr = reader.XmlReader.GetAttribute("endSnd");
		    string highlightClickAttr = reader.XmlReader.GetAttribute("highlightClick");
		    string historyAttr = reader.XmlReader.GetAttribute("history");
		
		    // Empty attribute text is treated like a missing attribute, so the field keeps its
		    // default.
		    if(endSoundsAttr != null && endSoundsAttr.Length > 0)
		    {
			    endSounds = DrawingEnumUtil.ParseBoolean(endSoundsAttr);
		    }
		    if(highlightClickAttr != null && highlightClickAttr.Length > 0)
		    {
			    highlightClick = DrawingEnumUtil.ParseBoolean(highlightClickAttr);
		    }
		    if(historyAttr != null && historyAttr.Length > 0)
		    {
			    history = DrawingEnumUtil.ParseBoolean(historyAttr);
		    }
		
		
		    // Children are matched by name, and a repeated snd or extLst replaces the earlier one.
		    // The loop exits with the reader on the end tag or on a self-closing hlinkHover start
		    // tag.
		    while(true)
		    {
			    if(reader.XmlReader.LocalName == "snd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    sound = new Sound(reader);
			    }
			    else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
			    {
				    extensionList = new ExtensionList(reader);
			    }
			
			    if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			    {
				    break;
			    }
			
			    reader.XmlReader.Read();	
		    }   
	    }
    
	    public HoverHyperlink Clone()
	    {
		    HoverHyperlink copy = new HoverHyperlink();
		
		    copy.action = action;
		    copy.invalidUrl = invalidUrl;
		    copy.targetFrame = targetFrame;
		    copy.tooltip = tooltip;
		
		    copy.endSounds = endSounds;
		    copy.highlightClick = highlightClick;
		    copy.history = history;
		    copy.relationshipId = relationshipId;
		
		    if(sound != null)
		    {
			    copy.sound = sound.Clone();
		    }
		
		    if(extensionList != null)
		    {
			    copy.extensionList = extensionList.Clone();
		    }
		
		    return copy;	
	    }

	    public override string ToString()
	    {
		    return ToXml("");
	    }
	

	    /// <summary>
	    /// declarations is inserted straight after the element name, so if it is not empty it must
	    /// begin with a space.
	    /// </summary>
	    internal string ToXml(string declarations)
	    {
		    string attributes = "";
		
		    // r:id is always written. Without a resolved relationship it is written with an empty
		    // value.
		    if(relationshipId != null)
		    {
			    attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
		    }
		    else
		    {
			    attributes += " r:id=\"\"";
		    }
		
		    if(invalidUrl != null)
		    {
			    attributes += " invalidUrl=\"" + Util.EncodeEscapeCharacters(invalidUrl) + "\"";
		    }
		
		    if(action != null)
		    {
			    attributes += " action=\"" + Util.EncodeEscapeCharacters(action) + "\"";
		    }
		
		    if(targetFrame != null)
		    {
			    attributes += " tgtFrame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
		    }
		
		    if(tooltip != null)
		    {
			    attributes += " tooltip=\"" + Util.EncodeEscapeCharacters(tooltip) + "\"";
		    }
		
		    // history is written only when it was parsed or set, as 1 or 0. For example, a new
		    // instance with History set to false gives <a:hlinkHover r:id="" history="0"/>.
		    if(history != null)
		    {
			    attributes += " history=\"" + (history.Value ? "1" : "0") + "\"";
		    }

		    // The two plain flags appear only when they are true, and always as "1".
		    if(highlightClick)
		    {
			    attributes += " highlightClick=\"1\"";
		    }
	    
		    if(endSounds)
		    {
			    attributes += " endSnd=\"1\"";
		    }
		
		    string value;
		
		    // If either child is present, the element gets an open and a close tag, with the sound
		    // written before extLst. Otherwise it is self-closing.
		    if(sound != null || extensionList != null)
		    {
			    value = "<a:hlinkHover" + declarations +  attributes + ">";
		    	
			    if(sound != null)
			    {
				    value += sound.ToString();
			    }  
		    	
			    if(extensionList != null)
			    {
				    value += extensionList.ToXml("a:extLst");
			    } 
		    	
			    value += "</a:hlinkHover>";
		    }
		    else
		    {
			    value = "<a:hlinkHover" + declarations +  attributes + "/>";
		    }	
		
		    return value;
	    }

        public Sound Sound
        {
            get
            {
                return sound;
            }
            set
            {
                sound = value;
            }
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

        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        public bool EndSounds
        {
            get
            {
                return endSounds;
            }
            set
            {
                endSounds = value;
            }
        }

        public bool HighlightClick
        {
            get
            {
                return highlightClick;
            }
            set
            {
                highlightClick = value;
            }
        }

        /// <summary>
        /// Reports true when history was never set or parsed, but ToXml still omits the attribute
        /// in that case.
        /// </summary>
        public bool History
        {
            get
            {
                if (history != null)
                {
                    return (bool)history;
                }

                return true;
            }
            set
            {
                history = value;
            }
        }

        public string InvalidUrl
        {
            get
            {
                return invalidUrl;
            }
            set
            {
                invalidUrl = value;
            }
        }

        public string TargetFrame
        {
            get
            {
                return targetFrame;
            }
            set
            {
                targetFrame = value;
            }
        }

        public string Tooltip
        {
            get
            {
                return tooltip;
            }
            set
            {
                tooltip = value;
            }
        }
    }
}
