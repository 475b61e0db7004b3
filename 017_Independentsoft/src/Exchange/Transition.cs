/*
 * Parses and serializes the base transition element, which holds a target kind and its optional
 * description text. Derived transitions reuse the internal fields.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Transition
	{
		internal TransitionTarget target;
		internal string targetDescription;

        public Transition()
        {
        }

 		internal Transition(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.GetAttribute("Kind");

					if(str != null && str.Length > 0)
					{
						this.target = global::EnumStrings.GetTransitionTarget(str);
					}

					this.targetDescription = reader.ReadString();
				}

				// The loop stops at the closing Transition tag or an empty Transition element;
				// otherwise it reads one node and checks again.
				if (reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		public override string ToString()
		{
			string str = "<t:Transition>";

			// Kind is always written, even when no target was ever assigned.
			str = str + "<t:To Kind=\"" + global::EnumStrings.GetTransitionTarget(target) + "\">";

			// A null description leaves the To element empty; any other text is XML-escaped.
			if (targetDescription != null)
			{
				str = str + Util.EscapeXml(targetDescription);
			}

			str = str + "</t:To>";

			str = str + "</t:Transition>";

			return str;
		}

		public TransitionTarget Target
		{
			get{return target;}
			set{target = value;}
		}

		public string TargetDescription
		{
			get{return targetDescription;}
			set{targetDescription = value;}
		}
	}
}
