/*
 * Holds the whole element of a diagram: an optional effect DAG, effect list and outline, each read
 * and written by its own DrawingML type. The internal constructor scans forward and builds the
 * children it finds in the DrawingML main namespace until it reaches the whole end tag in the
 * diagram namespace. ToString writes the children that are present in the order outline, effect
 * list, effect DAG, and IsEmpty recognizes the text produced when none is set.
 */
using System.Xml;


namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// This element contains all of the effects that can be applied to a shape
	/// </summary>
	public class Whole
	{
		private Independentsoft.Office.Drawing.EffectDag effectDag;
		private Independentsoft.Office.Drawing.EffectList effectList;
		private Independentsoft.Office.Drawing.Outline outline;

		public Whole()
		{
		}

		internal Whole(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Children are matched in the DrawingML main namespace, while the stop condition looks for
		/// whole in the diagram namespace. A repeated child replaces the earlier one, and a
		/// self-closing whole element ends the loop on the first pass.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endKey = "whole";

			while (true)
			{
				if (reader.XmlReader.LocalName == "effectDag" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" &&
						reader.XmlReader.IsStartElement())
				{
					this.effectDag = new Independentsoft.Office.Drawing.EffectDag(reader);
				}
				else if (reader.XmlReader.LocalName == "effectLst" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" &&
						reader.XmlReader.IsStartElement())
				{
					this.effectList = new Independentsoft.Office.Drawing.EffectList(reader);
				}
				else if (reader.XmlReader.LocalName == "ln" &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" &&
						reader.XmlReader.IsStartElement())
				{
					this.outline = new Independentsoft.Office.Drawing.Outline(reader);
				}

				if (reader.XmlReader.LocalName == endKey &&
						reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
						(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Each child that is present is copied with its own Clone, and null children stay null in
		/// the copy.
		/// </summary>
		public Whole Clone()
		{
			Whole whole = new Whole();

			if (this.effectDag != null)
			{
				whole.effectDag = this.effectDag.Clone();
			}

			if (this.effectList != null)
			{
				whole.effectList = this.effectList.Clone();
			}

			if (this.outline != null)
			{
				whole.outline = this.outline.Clone();
			}

			return whole;
		}

		/// <summary>
		/// The output order is fixed as outline, effect list, effect DAG, whatever order the
		/// children were read in.
		/// </summary>
		public override string ToString()
		{
			string text = "<dgm:whole>";

			if (outline != null)
			{
				text += outline.ToString();
			}

			if (effectList != null)
			{
				text += effectList.ToString();
			}

			if (effectDag != null)
			{
				text += effectDag.ToString();
			}

			text += "</dgm:whole>";

			return text;
		}

		/// <summary>
		/// Matches exactly the ToString output when all three children are null; any other text,
		/// including variants that differ only in whitespace, returns false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<dgm:whole></dgm:whole>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the DAG effect.
		/// </summary>
		public Independentsoft.Office.Drawing.EffectDag EffectDag
		{
			get { return effectDag; }
			set { effectDag = value; }
		}

		/// <summary>
		/// Gets or sets the effect list.
		/// </summary>
		public Independentsoft.Office.Drawing.EffectList EffectList
		{
			get { return effectList; }
			set { effectList = value; }
		}

		/// <summary>
		/// Gets or sets the outline properties.
		/// </summary>
		public Independentsoft.Office.Drawing.Outline Outline
		{
			get { return outline; }
			set { outline = value; }
		}
	}
}
