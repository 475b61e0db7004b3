/*
 * Represents the p:push slide transition, set by a single side direction. The reader-based
 * constructor copies a non-empty dir attribute and then advances the reader to the element's end.
 * ToString emits dir only when it is not None, and CloneTransition returns a typed copy so a base
 * Transition can be duplicated.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class PushSlideTransition : Transition
	{
		private TransitionSideDirection directionField = TransitionSideDirection.None;

		public PushSlideTransition()
		{

		}

		internal PushSlideTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			// Missing and empty dir attributes both leave the direction at None.
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = global::PresentationEnumConverter.ParseTransitionSideDirection(value);
			}
			// The loop stops only at the p:push end tag or a self-closing p:push.
			while(!(reader.XmlReader.LocalName == "push" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public PushSlideTransition Clone()
		{
			return new PushSlideTransition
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
			if (this.directionField != TransitionSideDirection.None)
			{
				str = str + " dir=\"" + global::PresentationEnumConverter.FormatTransitionSideDirection(this.directionField) + "\"";
			}
			// A default instance serialises as "<p:push />".
			return ("<p:push" + str + " />");
		}

		public TransitionSideDirection Direction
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
