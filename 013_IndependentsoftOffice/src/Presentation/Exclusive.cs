using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Exclusive time container; all settings live in the common time node properties.
	/// </summary>
	public class Exclusive : TimeNode
	{
		/// <summary>
		/// Initialised to an empty instance so ToString and Clone never see null.
		/// </summary>
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();
		
		public Exclusive()
		{

		}

        internal Exclusive(XmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            while (!reader.EOF)
            {
                // Reads the properties element under the name par, not cTn.
                if (reader.LocalName == "par" && reader.NamespaceURI == Namespace.P)
                {
                    if (reader.IsStartElement())
                    {
                        // A later par replaces an earlier one; only the last is kept.
                        commonTimeNodeProperties = new CommonTimeNodeProperties(reader);
                    }
                }

                if (reader.LocalName == "excl" && reader.NamespaceURI == Namespace.P && reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement)
                {
                    break;
                }
                else if (reader.LocalName == "excl" && reader.NamespaceURI == Namespace.P && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        public Exclusive Clone()
        {	
			Exclusive entry = new Exclusive();
            // Deep copy, so edits to the clone's properties leave the source untouched.
            entry.commonTimeNodeProperties = commonTimeNodeProperties.Clone();

			return entry;
		}

        public override TimeNode CloneTimeNode()
        {
            return Clone();
        }

        public override string ToString()
        {
			string xml = "<p:excl>";
			string p = commonTimeNodeProperties.ToString();

			// Empty properties are left out, giving a bare excl pair.
			if(!CommonTimeNodeProperties.IsEmpty(p))
			{
				xml += p;
			}

			xml += "</p:excl>";

			return xml;
        }

		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			// Read-only; callers change the returned instance in place rather than replacing it.
			get{return commonTimeNodeProperties;}
		}
    }
}
