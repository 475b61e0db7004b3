/*
 * Represents the p:pull slide transition, whose only setting is one of eight directions. Parsing
 * takes a non-empty dir attribute and advances the reader to the element's end. ToString writes
 * dir only when it is not None, and Clone and CloneTransition copy it.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class PullSlideTransition : Transition
	{
		private TransitionEightDirection directionField = TransitionEightDirection.None;

		public PullSlideTransition()
		{

		}

		internal PullSlideTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			// An empty dir is treated like a missing one and leaves the direction at None.
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = global::PresentationEnumConverter.ParseTransitionEightDirection(value);
			}
			// The loop stops only at the p:pull end tag or a self-closing p:pull.
			while(!(reader.XmlReader.LocalName == "pull" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public PullSlideTransition Clone()
		{
			return new PullSlideTransition
			{
				directionField = this.directionField
			};
		}

		internal override Transition CloneTransition()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string str = "";
			if (this.directionField != TransitionEightDirection.None)
			{
				str = str + " dir=\"" + global::PresentationEnumConverter.FormatTransitionEightDirection(this.directionField) + "\"";
			}
			// With no direction set, the output is just "<p:pull />".
			return ("<p:pull" + str + " />");
		}

		public TransitionEightDirection Direction
		{
			get
			{
				return this.directionField;
			}
			set
			{
				this.directionField = value;
			}
		}
	}
}
