namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This element specifies a time node which indicates that time nodes specified as children of this element's time node shall have their time running in parallel with respect to each other.
	/// </summary>
	public class ParallelTimeNode : TimeNode
	{
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();	

		/// <summary>
		/// Represents a ParallelTimeNode object.
		/// </summary>
		public ParallelTimeNode()
		{
		}

		internal ParallelTimeNode(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// This element specifies the common time node data for a given instance of a container time node as a child element to a given instance of any container time node; this data applies to the current time node and any child time nodes which it may define.
		/// </summary>
		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			get{return commonTimeNodeProperties;}
		}

		/// <summary>
		/// The loop stops at the first cTn end tag in the Presentation namespace, or at a
		/// self-closing cTn, and the inner cTn is parsed by CommonTimeNodeProperties.
		/// </summary>
		private void Load(InternalXmlReader doc)
		{
			string localName = "cTn";

			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.P || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if(doc.XmlReader.LocalName == "cTn" && doc.XmlReader.NamespaceURI == Namespace.P && doc.XmlReader.IsStartElement())
				{
					commonTimeNodeProperties = new CommonTimeNodeProperties(doc);
				}

				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.P && (doc.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || doc.XmlReader.IsEmptyElement))
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of current object as a ParallelTimeNode object.
		/// </summary>
		/// <returns>A ParallelTimeNode object.</returns>
		public ParallelTimeNode Clone()
		{
			ParallelTimeNode copy = new ParallelTimeNode();
			copy.commonTimeNodeProperties = commonTimeNodeProperties.Clone();
			return copy;
		}

		/// <summary>
		/// Lets code that holds only the TimeNode base type clone a parallel node.
		/// </summary>
		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "<p:par>";

			string s = commonTimeNodeProperties.ToString();

			// The cTn markup is added inside p:par only when it is not empty.
			if(!CommonTimeNodeProperties.IsEmpty(s))
			{
				attributes = attributes + s;
			}

			attributes = attributes + "</p:par>";
			return attributes;
		}
	}
}
