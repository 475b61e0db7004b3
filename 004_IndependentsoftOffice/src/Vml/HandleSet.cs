using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies the manipulations that can be performed on VML curve controls. 
	/// </summary>
	public class HandleSet : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private IList<Handle> handles = new List<Handle>();

        /// <summary>
        /// Initializes a new instance of the HandleSet class.
        /// </summary>
		public HandleSet()
		{
            
		}

        internal HandleSet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Collects every VML "h" child until the matching "handles" end tag or a self-closing
        /// "handles" element is reached.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string element = "handles";

            while (true)
            {
                // The IsStartElement check runs before the end test. On a self-closing
                // <v:handles/> no child is read, and the loop stops at the end test on the same
                // node.
                if(reader.XmlReader.IsStartElement() && 
                   reader.XmlReader.LocalName == "h" &&
                   reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // The Handle constructor leaves the reader on that handle's own element. The
                    // Read call below then moves past it.
                    Handle handle = new Handle(reader);
                    handles.Add(handle);   
                }

                if (reader.XmlReader.LocalName == element &&
                    reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Handles carry no nested content elements, so this list is always new and empty.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

		/// <summary>
		/// Creates a new HandleSet that is a copy of the current instance.
		/// </summary>
		/// <returns>A new HandleSet that is a copy of this instance. </returns>
		public HandleSet Clone()
		{
			// Each handle is cloned, so the two sets share no Handle instances.
			HandleSet handleSet = new HandleSet();

			foreach(Handle handle in handles)
			{
				handleSet.handles.Add(handle.Clone());
			}

			return handleSet;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the XML representation of the current HandleSet instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty list still writes an empty <v:handles></v:handles> pair rather than
			// omitting the element.
			string xml = "<v:handles>";

			for(int i = 0;i < handles.Count; i++)
			{
				xml += handles[i].ToString();			
			}

			xml += "</v:handles>";

			return xml;
		}

		/// <summary>
		/// Specifies a list of handles
		/// </summary>
		public IList<Handle> Handles
		{
			get
			{
				return handles;
			}
		}
	}
}
