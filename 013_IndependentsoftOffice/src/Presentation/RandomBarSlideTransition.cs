/*
 * Represents the p:randomBar transition with one Direction value, which is parsed from and written
 * to the dir attribute. The conversion uses the general Direction parse and format methods of
 * Independentsoft.Office.EnumConverter. Parsing leaves the reader at the element's end, and
 * ToString omits dir while it is None.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RandomBarSlideTransition : Transition
	{
		private Direction directionField = Direction.None;

		public RandomBarSlideTransition()
		{

		}

		internal RandomBarSlideTransition(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("dir");
			// An empty attribute is ignored, so the field keeps None.
			if ((value != null) && (value.Length > 0))
			{
				this.directionField = Independentsoft.Office.EnumConverter.ParseDirection(value);
			}
			// The loop stops only at the p:randomBar end tag or a self-closing p:randomBar.
			while(!(reader.XmlReader.LocalName == "randomBar" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RandomBarSlideTransition Clone()
		{
			return new RandomBarSlideTransition
			{
				directionField = this.directionField
			};
		}

		/// <summary>
		/// Returns the typed copy, so code that holds a base Transition gets a
		/// RandomBarSlideTransition back.
		/// </summary>
		internal override Transition CloneTransition()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string str = "";
			if (this.directionField != Direction.None)
			{
				str = str + " dir=\"" + Independentsoft.Office.EnumConverter.FormatDirection(this.directionField) + "\"";
			}
			return ("<p:randomBar" + str + " />");
		}

		public Direction Direction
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
