/*
 * Models a dgm "choose" element: an ordered list of "if" branches, an optional "else" branch and a
 * name. Parsing reads the name, then walks node by node until the choose end tag, or the choose
 * element itself when it is empty. Each dgm if or else start tag is handed to that child's own
 * constructor. Clone copies each if branch through its Clone but reuses the else element. ToString
 * writes the name, then the if branches in list order, then the else branch.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public class Choose : IElement, ILayoutNodeElement
    {
        private IList<IfElement> ifList = new List<IfElement>();
        private ElseElement elseElement;
        private string name;

        public IList<IfElement> IfElements
        {
            get { return ifList; }
        }

        public ElseElement ElseElement
        {
            get { return elseElement; }
            set { elseElement = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Choose()
		{
		
		}

		internal Choose(OpenXmlReader reader)
		{
			ParseChoose(reader);
		}

		private void ParseChoose(OpenXmlReader reader)
		{
			name = reader.XmlReader.GetAttribute("name");	

			// The loop ends at once on a self-closing choose, so such an element yields no
			// branches.
			while(!(reader.XmlReader.LocalName == "choose" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
			{			
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "if" && reader.XmlReader.NamespaceURI == Namespace.dgm)
				{
					IfElement element = new IfElement(reader);
					ifList.Add(element);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "else" && reader.XmlReader.NamespaceURI == Namespace.dgm)
				{
					// Each else start tag overwrites the field, so only the last one in the
					// element is kept.
					elseElement = new ElseElement(reader);
				}

				// The reader moves one node per pass, including right after a child constructor
				// returns.
				reader.XmlReader.Read();	
			}
		}

		public Choose Clone()
		{
			Choose choose = new Choose();

			foreach(IfElement element in ifList)
			{
				choose.ifList.Add(element.Clone());
			}

			// The else element is assigned as is, not cloned, so the copy and the original hold
			// the same object.
			choose.elseElement = elseElement;
			choose.name = name;

			return choose;
		}

		/// <summary>
		/// Both interface Clone methods forward to the typed Clone, so callers using either
		/// interface still get a Choose copy.
		/// </summary>
		IElement IElement.Clone()
		{
			return Clone();
		}

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
		{
			string value = "";

			if(name != null)
			{
				value = value + " name=\"" + Escape.String(name) + "\"";
			}

			value = "<dgm:choose" + value + ">";

			for(int i = 0; i < ifList.Count; i++)
			{
				value = value + ifList[i].ToString();
			}

            if (elseElement != null)
            {
                value = value + elseElement.ToString();
            }

            value = value + "</dgm:choose>";

            return value;
		}
	}
}
