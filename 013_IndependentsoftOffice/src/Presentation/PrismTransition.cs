/*
 * Represents the prism slide transition from the p14 namespace, with a side direction and two
 * flags. Parsing copies the dir, isContent and isInverted attributes when they are present and
 * non-empty, then advances the reader to the end of p14:prism. ToString writes back only
 * non-default values under the p14 prefix. CloneTransition lets code that holds a base Transition
 * copy it as a PrismTransition.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class PrismTransition : Transition
	{
		private TransitionSideDirection directionField = TransitionSideDirection.None;
		private bool isContentField;
		private bool isInvertedField;

		public PrismTransition()
		{

		}

		internal PrismTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		/// <summary>
		/// Attributes are read before the loop because they are no longer visible once the reader
		/// moves off the start element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			string str3 = reader.XmlReader.GetAttribute("isContent");
			string str4 = reader.XmlReader.GetAttribute("isInverted");
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = global::PresentationEnumConverter.ParseTransitionSideDirection(value);
			}
			if ((str3 != null) && (str3.Length > 0))
			{
				this.isContentField = Independentsoft.Office.Util.ParseBoolean(str3);
			}
			if ((str4 != null) && (str4.Length > 0))
			{
				this.isInvertedField = Independentsoft.Office.Util.ParseBoolean(str4);
			}
			// The element must be in Namespace.P14, so a prism element in any other namespace does
			// not end the loop.
			while(!(reader.XmlReader.LocalName == "prism" && reader.XmlReader.NamespaceURI == Namespace.P14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public PrismTransition Clone()
		{
			return new PrismTransition
			{
				directionField = this.directionField,
				isContentField = this.isContentField,
				isInvertedField = this.isInvertedField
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
			// Flags are written as "1" only when true, and false is left out, which matches an
			// absent attribute when the text is parsed again.
			if (this.isContentField)
			{
				str = str + " isContent=\"1\"";
			}
			if (this.isInvertedField)
			{
				str = str + " isInverted=\"1\"";
			}
			return ("<p14:prism" + str + " />");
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

		public bool IsContent
		{
			get
			{
				return this.isContentField;
			}
			set
			{
				this.isContentField = value;
			}
		}

		public bool IsInverted
		{
			get
			{
				return this.isInvertedField;
			}
			set
			{
				this.isInvertedField = value;
			}
		}
	}
}
