/*
 * Reads the office scripts element from an XML reader into a list of scripts and a list of event
 * listeners, and writes them back as markup text. Parsing walks forward from the reader's current
 * node. It builds a Script for each office script start element and, inside an event listeners
 * block, a ScriptEventListener for each script event listener element. It stops at the end or
 * self-closing form of the scripts element. Clone copies both lists through each item's own Clone,
 * and ToString emits the scripts before any listeners.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents list of scripts and event listeners.
    /// </summary>
    public class OfficeScripts
    {
        /// <summary>
        /// Set to true by parsing and left false by the public constructor; Clone carries it over
        /// and the internal property exposes it.
        /// </summary>
        private bool emptyScripts = false;
		private IList<Script> scripts = new List<Script>();
		private IList<IEventListener> eventListeners = new List<IEventListener>();
 
		public OfficeScripts()
		{
		}

		internal OfficeScripts(XmlTextReaderExtend reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReaderExtend reader)
		{
			// Marks the instance as read from markup even when no scripts or listeners are found.
			emptyScripts = true;

			while(true)
			{	
				if(reader.IsStartElement() && reader.LocalName == Constants.Script && reader.NamespaceURI == Constants.OfficeNamespace)
				{
					Script script = new Script(reader);
					scripts.Add(script);
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.EventListeners && reader.NamespaceURI == Constants.OfficeNamespace)
				{
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == Constants.EventListener && reader.NamespaceURI == Constants.ScriptNamespace)
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							eventListeners.Add(scriptEventListener);	
						}
						
						// The inner loop ends on the event listeners end tag or when that element
						// is self-closing, so an empty block adds no listeners.
						if(reader.LocalName == Constants.EventListeners && reader.NamespaceURI == Constants.OfficeNamespace)
						{
							if((reader.NodeType == System.Xml.XmlNodeType.EndElement) )
							{
								break;
							}

							if(reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}		
				}
			
				// Checked after both branches, so a self-closing scripts element ends parsing on
				// the first pass and leaves the reader on that node.
				if(reader.LocalName == Constants.OfficeScripts && reader.NamespaceURI == Constants.OfficeNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement)))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Returns a deep copy of this OfficeScripts instance.
		/// </summary>
		/// <returns>A new OfficeScripts instance with the same properties as this instance.</returns>
		public OfficeScripts Clone()
		{
			OfficeScripts clone = new OfficeScripts();
			clone.emptyScripts = this.emptyScripts;

			foreach(Script item in scripts)
			{
				clone.scripts.Add(item.Clone());
			}

            foreach (IEventListener item in eventListeners)
            {
                clone.eventListeners.Add(item.Clone());
            }

            return clone;
		}

		/// <summary>
		/// Returns string that represents the current object.
		/// </summary>
		/// <returns>String representation of current object.</returns>
		public override string ToString()
		{
			string s = "";

			int index = 0
;
			while(index < scripts.Count)
			{
				s += scripts[index].ToString();
				index++;
			}
			
			// The events wrapper is written only when at least one listener exists.
			if (eventListeners.Count > 0)
			{
				s += "<events>";

				for (int i = 0; i < eventListeners.Count; i++)
				{
					s += eventListeners[i].ToString();
				}

				s += "</events>";
			}

			s += "</office:scripts>";

			return s;
		}

        internal bool EmptyScripts
        {
            get
            {
                return emptyScripts;
            }
            set
            {
                emptyScripts = value;
            }
        }

        /// <summary>
        /// Gets scripts.
        /// </summary>
        public IList<Script> Scripts
        {
            // Returns the internal list itself, so items added by callers are seen by Clone and
            // ToString.
            get
            {
                return scripts;
            }
        }

        /// <summary>
        /// Gets event listeners.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }
        }
	}
}
