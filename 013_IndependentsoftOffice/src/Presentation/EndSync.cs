using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// End synchronization condition; -1 and -2 sentinels mark absent or special values, so a round
	/// trip writes back only what was set.
	/// </summary>
	public class EndSync
	{
        private Target target;
		private TriggerRuntimeNode triggerRuntimeNode = TriggerRuntimeNode.None;
		private long timeNodeID = -1;
		/// <summary>
		/// -2 means no delay attribute; -1 means the ptTimeNodeID keyword; 0 and above is a literal
		/// delay, e.g. "500" becomes 500.
		/// </summary>
		private long delay = -2;
        private TriggerEvent endEvent = TriggerEvent.None;

		public EndSync()
		{

		}

        internal EndSync(XmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            string id = reader.GetAttribute("delay");

            if (id != null && id.Length > 0)
            {
                // The keyword must be checked before Int64.Parse, which would throw on it.
                if (id == "ptTimeNodeID")
                {
                    this.delay = -1;
                }
                else
                {
                    this.delay = Int64.Parse(id);
                }
            }

            string evt = reader.GetAttribute("evt");

            if (evt != null && evt.Length > 0)
            {
                endEvent = OfficeConvert.ToTriggerEvent(evt);
            }

            while (!reader.EOF)
            {
                // The child elements may come in any order; each is recognised by name while
                // walking to the endSync end.
                if (reader.LocalName == "rtn" && reader.NamespaceURI == Namespace.P && reader.IsStartElement())
                {
                    string rId = reader.GetAttribute("val");
					if(rId != null && rId.Length > 0)
					{
						this.triggerRuntimeNode = OfficeConvert.ToTriggerRuntimeNode(rId);
					}
                }
                else if (reader.LocalName == "tgtEl" && reader.NamespaceURI == Namespace.P && reader.IsStartElement())
                {
                    // Inner walk stops on the tgtEl end or an empty tgtEl; the outer loop then
                    // reads past it.
                    while (!reader.EOF)
                    {
                        if (reader.LocalName == "inkTgt" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                        {
                            target = new InkTarget(reader);
                        }
                        else if (reader.LocalName == "spTgt" && reader.NamespaceURI == Namespace.P && reader.IsStartElement())
                        {
                            target = new ShapeTarget(reader);
                        }
                        else if (reader.LocalName == "sldTgt" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                        {
                            target = new SlideTarget(reader);
                        }
                        else if (reader.LocalName == "sndTgt" && reader.NamespaceURI == Namespace.P && reader.IsStartElement())
                        {
                            target = new SoundTarget(reader);
                        }

                        if (reader.LocalName == "tgtEl" && reader.NamespaceURI == Namespace.P && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.LocalName == "tn" && reader.NamespaceURI == Namespace.P && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");
                    if (val != null && val.Length > 0)
                    {
                        // Int64.Parse throws on a non-numeric tn value.
                        this.timeNodeID = Int64.Parse(val);
                    }
                }

                // An empty endSync stops here, so the rtn, tgtEl and tn children are never seen.
                if (reader.LocalName == "endSync" && reader.NamespaceURI == Namespace.P && reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.LocalName == "endSync" && reader.NamespaceURI == Namespace.P && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.Read();
            }
        }

		public EndSync Clone()
		{
            // The target is not copied, so a clone always has a null Target and writes no tgtEl.
            EndSync entry = new EndSync();
            entry.triggerRuntimeNode = triggerRuntimeNode;
            
            if (target != null)
            {                
				entry.delay = delay;
            }
        
			entry.timeNodeID = timeNodeID;
			entry.delay = delay;
            entry.endEvent = endEvent;

			return entry;
		}

		public override string ToString()
        {
			string cond = "";

			if(endEvent != TriggerEvent.None)
			{
				cond += " evt=\"" + OfficeConvert.ToString(endEvent) + "\"";
			}

			// -1 goes back out as the keyword, so values parsed from ptTimeNodeID round-trip; -2
			// and other negatives write nothing.
			if(delay == -1)
			{
				cond += " delay=\"" + OfficeConvert.ToString(TimeNodeDelayValue.IndefinitePerentDelay) + "\"";
			}
			else if(delay > -1)
			{
				cond += " delay=\"" + delay.ToString() + "\"";
			}

			// Always written as an open and close pair, even with no children.
			string x = "<p:endSync" + cond + ">";

			if(target != null)
            {
                x += "<p:tgtEl>";
                x += target.ToString();
                x += "</p:tgtEl>";
            }

			if (timeNodeID > -1) { x = x + "<p:tn val=\"" + timeNodeID.ToString() + "\"/>"; } 
			
			if(triggerRuntimeNode != TriggerRuntimeNode.None){x = x + "<p:rtn val=\"" + OfficeConvert.ToString(triggerRuntimeNode) + "\"/>";}
		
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

		public long TimeNodeID
		{
			get{return timeNodeID;}
			set{timeNodeID = value;}
		}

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
