/*
 * Represents the p14:reveal transition, with a left or right direction and a flag for passing
 * through black. Parsing copies the dir and thruBlk attributes when they are present and
 * non-empty, then advances the reader to the element's end. ToString writes only non-default
 * values. Clone copies both fields, and CloneTransition returns that copy through the base
 * Transition type.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RevealTransition : Transition
	{
		private TransitionLeftRightDirection directionField = TransitionLeftRightDirection.None;
		private bool isThroughBlackField;

		public RevealTransition()
		{

		}

		internal RevealTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			// thruBlk is the attribute name in the markup, and it maps to IsThroughBlack.
			string str2 = reader.XmlReader.GetAttribute("thruBlk");
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(value);
			}
			if ((str2 != null) && (str2.Length > 0))
			{
				this.isThroughBlackField = Independentsoft.Office.Util.ParseBoolean(str2);
			}
			// The loop stops only at this element's own end, p14:reveal as an end tag or
			// self-closing.
			while(!(reader.XmlReader.LocalName == "reveal" && reader.XmlReader.NamespaceURI == Namespace.P14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RevealTransition Clone()
		{
			return new RevealTransition
			{
				directionField = this.directionField,
				isThroughBlackField = this.isThroughBlackField
			};
		}

		internal override Transition CloneTransition()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string str = "";
			if (this.directionField != TransitionLeftRightDirection.None)
			{
				str = str + " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(this.directionField) + "\"";
			}
			// Only a true flag is written, as thruBlk="1", so false and an absent attribute read
			// back the same.
			if (this.isThroughBlackField)
			{
				str = str + " thruBlk=\"1\"";
			}
			// With both values at their defaults, the result is "<p14:reveal />".
			return ("<p14:reveal" + str + " />");
		}

		public TransitionLeftRightDirection Direction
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

		public bool IsThroughBlack
		{
			get
			{
				return this.isThroughBlackField;
			}
			set
			{
				this.isThroughBlackField = value;
			}
		}
	}
}
