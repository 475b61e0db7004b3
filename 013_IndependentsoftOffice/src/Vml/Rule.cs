/*
 * Holds one o:rule element of the Office namespace: its id, idref, align and type attributes plus
 * the o:proxy children it owns. The internal constructor reads these from an XmlParser positioned
 * on the rule's start tag. Clone makes a deep copy, and ToString writes the element back as markup
 * with only the attributes that are set. RuleSet creates these objects while parsing and calls
 * Clone and ToString on each one it holds.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents a rule in or for a connector in the form of either a callout or an elbow.
    /// </summary>
    public class Rule
    {
        private string id;
        private string reference;
        /// <summary>
        /// Created here and exposed without a setter, so it is never null; Clone and ToString walk
        /// it in insertion order.
        /// </summary>
        private IList<Proxy> proxies = new List<Proxy>();
        /// <summary>
        /// None marks an absent attribute; ToString leaves out align and type while these stay
        /// None.
        /// </summary>
        private AlignmentType alignment = AlignmentType.None;
        private RuleType type = RuleType.None;

		public Rule()
		{

		}

        internal Rule(XmlParser parser)
		{
			Parse(parser);
		}

		/// <summary>
		/// Expects the reader on the o:rule start tag, so the attributes are read first, before
		/// Read moves the reader off the element.
		/// </summary>
		private void Parse(XmlParser parser)
		{
			id = parser.Reader.GetAttribute("id");
            reference = parser.Reader.GetAttribute("idref");

            string alignmentValue = parser.Reader.GetAttribute("align");
            string typeValue = parser.Reader.GetAttribute("type");

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                alignment = EnumParser.ParseAlignmentType(alignmentValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = EnumParser.ParseRuleType(typeValue);
            }

			// Walks nodes until the closing o:rule tag, building a Proxy for each o:proxy start
			// element it meets. On an empty <o:rule/> the first pass reaches the IsEmptyElement
			// break before any Read, so the reader is left on that element.
			do
			{
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "proxy")
                {
                    if (parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Proxy proxy = new Proxy(parser);
                        proxies.Add(proxy);                            
                    }
                }

                if ((parser.Reader.LocalName == "rule" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    if (parser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (parser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }
				
				parser.Reader.Read();
			}while(true);
		}

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
		public Rule Clone()
		{
			Rule rule = new Rule();

			// Each Proxy is cloned so the copy shares no Proxy objects with this rule; the string
			// and enum fields need only plain assignment.
			foreach(Proxy proxy in this.proxies)
			{
				rule.proxies.Add(proxy.Clone());
			}

            rule.alignment = alignment;
            rule.id = id;
            rule.reference = reference;
            rule.type = type;
			
			return rule; 
		}

		public override string ToString()
		{
			// Attributes are written in the order id, type, align, idref, each only when set. An
			// id of "r1" with no other values and no proxies gives <o:rule id="r1"></o:rule>. A
			// separate closing tag is written even when there are no proxies.
			string outerXml = "";

            if (id != null)
            {
                outerXml = outerXml + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (type != RuleType.None)
            {
                outerXml = outerXml + " type=\"" + EnumParser.ToString(type) + "\"";
            }

            if (alignment != AlignmentType.None)
            {
                outerXml = outerXml + " align=\"" + EnumParser.ToString(alignment) + "\"";
            }

            if (reference != null)
            {
                outerXml = outerXml + " idref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }            

            string innerXml = "<o:rule" + outerXml + ">";

            for (int i = 0; i < proxies.Count; i++)
            {
                innerXml += proxies[i].ToString();
            }

            innerXml += "</o:rule>";           

			return innerXml;			
		}

        public IList<Proxy> Proxies
        {
            get
            {
                return proxies;
            }
        }        

        public AlignmentType Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        public RuleType Type
        {
            get { return type; }
            set { type = value; }
        } 
    }
}
