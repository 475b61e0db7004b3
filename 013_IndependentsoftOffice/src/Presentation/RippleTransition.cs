/*
 * Represents the p14:ripple transition, whose single setting is a TransitionCornerCenterDirection.
 * Parsing reads a non-empty dir attribute, then advances the reader until it sits on the end of
 * p14:ripple or on a self-closing start tag. ToString and the two clone methods carry that one
 * value.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RippleTransition : Transition
	{
		private TransitionCornerCenterDirection directionField = TransitionCornerCenterDirection.None;

		public RippleTransition()
		{

		}

		internal RippleTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = global::PresentationEnumConverter.ParseTransitionCornerCenterDirection(value);
			}
			// A ripple element in the P namespace rather than P14 does not meet the stop test.
			while(!(reader.XmlReader.LocalName == "ripple" && reader.XmlReader.NamespaceURI == Namespace.P14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RippleTransition Clone()
		{
			return new RippleTransition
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
			// None is the unset value and is left out, which gives "<p14:ripple />".
			if (this.directionField != TransitionCornerCenterDirection.None)
			{
				str = str + " dir=\"" + global::PresentationEnumConverter.FormatTransitionCornerCenterDirection(this.directionField) + "\"";
			}
			return ("<p14:ripple" + str + " />");
		}

		public TransitionCornerCenterDirection Direction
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
