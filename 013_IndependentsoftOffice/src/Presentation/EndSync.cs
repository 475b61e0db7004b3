/*
 * Holds a single end-sync condition for presentation timing: an optional trigger event, a delay, a
 * target element, a time node ID and a runtime node. The internal constructor fills it from XML
 * through Parse. ToString writes it back as a p:endSync element, and Clone copies every field.
 * Negative numbers mark values that are absent: a delay of -2 and a time node ID of -1 mean "not
 * set".
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class EndSync
	{
        private Target target;
		private TriggerRuntimeNode triggerRuntimeNode = TriggerRuntimeNode.None;
		private long timeNodeID = -1;
		/// <summary>
		/// -2 means no delay was given. -1 stands for the literal "ptTimeNodeID". Zero or more is a
		/// numeric delay. ToString follows the same convention: 500 writes delay="500", -1 writes
		/// delay="ptTimeNodeID", and -2 writes nothing.
		/// </summary>
		private long delay = -2;
        private TriggerEvent endEvent = TriggerEvent.None;

		public EndSync()
		{

		}

        internal EndSync(InternalXmlReader reader)
		{
            Parse(reader);
		}

        /// <summary>
        /// The reader must be positioned on the endSync start element, because the delay and evt
        /// attributes are read from the current node before any Read call. A delay that is neither
        /// "ptTimeNodeID" nor an integer makes Int64.Parse throw.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string id = reader.XmlReader.GetAttribute("delay");

            if (id != null && id.Length > 0)
            {
                if (id == "ptTimeNodeID")
                {
                    this.delay = -1;
                }
                else
                {
                    this.delay = Int64.Parse(id);
                }
            }

            string evt = reader.XmlReader.GetAttribute("evt");

            if (evt != null && evt.Length > 0)
            {
                endEvent = global::PresentationEnumConverter.ParseTriggerEvent(evt);
            }

            // Walks forward node by node until the endSync element ends. Child elements set the
            // runtime node, the target and the time node ID. Empty or missing val attributes leave
            // the defaults in place.
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "rtn" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    string rId = reader.XmlReader.GetAttribute("val");
					if(rId != null && rId.Length > 0)
					{
						this.triggerRuntimeNode = global::PresentationEnumConverter.ParseTriggerRuntimeNode(rId);
					}
                }
                else if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // Scans the children of tgtEl. If several target kinds appear, the last one
                    // read overwrites the earlier ones. Each target constructor consumes nodes
                    // from the same reader, so the tgtEl end check runs on wherever that
                    // constructor left the reader.
                    while (!reader.XmlReader.EOF)
                    {
                        if (reader.XmlReader.LocalName == "inkTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            target = new InkTarget(reader);
                        }
                        else if (reader.XmlReader.LocalName == "spTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            target = new ShapeTarget(reader);
                        }
                        else if (reader.XmlReader.LocalName == "sldTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            target = new SlideTarget(reader);
                        }
                        else if (reader.XmlReader.LocalName == "sndTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            target = new SoundTarget(reader);
                        }

                        if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "tn" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");
                    if (val != null && val.Length > 0)
                    {
                        this.timeNodeID = Int64.Parse(val);
                    }
                }

                // For an empty element, such as <p:endSync evt="end"/>, the first pass hits this
                // check and stops without reading a child. In both exit cases the reader is left
                // on the endSync node rather than past it.
                if (reader.XmlReader.LocalName == "endSync" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == "endSync" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		public EndSync Clone()
		{
            // The target is deep-copied, so the clone shares no target with the source.
            EndSync entry = new EndSync();
            entry.triggerRuntimeNode = triggerRuntimeNode;
            
            if (target != null)
            {                
				entry.target = target.CloneTarget();
            }
        
			entry.timeNodeID = timeNodeID;
			entry.delay = delay;
            entry.endEvent = endEvent;

			return entry;
		}

		/// <summary>
		/// Builds the XML by string concatenation. The evt and delay attributes come first, then
		/// the tgtEl, tn and rtn children in that order. A separate closing tag is always written,
		/// even when there are no children.
		/// </summary>
		public override string ToString()
        {
			string cond = "";

			if(endEvent != TriggerEvent.None)
			{
				cond += " evt=\"" + global::PresentationEnumConverter.FormatTriggerEvent(endEvent) + "\"";
			}

			if(delay == -1)
			{
				cond += " delay=\"" + "ptTimeNodeID" + "\"";
			}
			else if(delay > -1)
			{
				cond += " delay=\"" + delay.ToString() + "\"";
			}

			string x = "<p:endSync" + cond + ">";

			if(target != null)
            {
                x += "<p:tgtEl>";
                x += target.ToString();
                x += "</p:tgtEl>";
            }

			// A time node ID of 0 is written, and -1 or below is omitted.
			if (timeNodeID > -1) { x = x + "<p:tn val=\"" + timeNodeID.ToString() + "\"/>"; } 
			
			if(triggerRuntimeNode != TriggerRuntimeNode.None){x = x + "<p:rtn val=\"" + global::PresentationEnumConverter.FormatTriggerRuntimeNode(triggerRuntimeNode) + "\"/>";}
		
			x += "</p:endSync>";

			return x;
        }

		public TriggerRuntimeNode RuntimeNode
		{
			get{return triggerRuntimeNode;}
			set{triggerRuntimeNode = value;}
		}

        public Target Target
        {
            get { return target; }
            set { target = value; }
        }

		/// <summary>
		/// Accepts any value. Only values of 0 or more are serialized by ToString.
		/// </summary>
		public long TimeNodeID
		{
			get{return timeNodeID;}
			set{timeNodeID = value;}
		}

		/// <summary>
		/// Uses the sentinel convention noted on the delay field, so setting -1 makes ToString emit
		/// "ptTimeNodeID" instead of a number.
		/// </summary>
		public long Delay
		{
			get{return delay;}
			set{delay = value;}
		}

		public TriggerEvent Event
		{
			get{return endEvent;}
			set{endEvent = value;}
		}
    }
}
