/*
 * Holds a wrap polygon: an optional start point, an ordered list of line end points and an edited
 * flag. Parse builds the child point objects as it meets their elements, and each child
 * constructor consumes its own element before this loop continues. ToString writes the start and
 * then every line end in list order, and Clone deep-copies all of them.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;
namespace Independentsoft.Office.Word.Drawing
{
	public class WrapPolygon
	{
		/// <summary>
		/// Keeps document order from Parse, and ToString writes the points in that same order.
		/// </summary>
		private IList<WrapPoligonLineEndPosition> wrapPoligonLines = new List<WrapPoligonLineEndPosition>();
		/// <summary>
		/// Typed as Point2D, so any subclass can be assigned through Start, and ToString will write
		/// that subclass's own element.
		/// </summary>
		private Point2D wrapPoligonStart;
		private bool edited;
		public WrapPolygon()
		{
		}
		internal WrapPolygon(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		private void Parse(InternalXmlReader reader)
		{
			string xmlName = jv.vtr(81955);
			string text = reader.XmlReader.GetAttribute(jv.vtr(81983));
			// An absent or empty attribute leaves edited false. The value is converted with
			// JavaConversions.isAllowOverlap.
			if (text != null && text.Length > 0)
			{
				this.edited = JavaConversions.isAllowOverlap(text);
			}
			while (true)
			{
				// Uses the same name key as WrapPoligonStart's own Parse. If there are several
				// start elements, the last one wins.
				if (reader.XmlReader.LocalName == jv.vtr(23314) && reader.XmlReader.NamespaceURI == jv.vtr(19286) && reader.XmlReader.IsStartElement())
				{
					this.wrapPoligonStart = new WrapPoligonStart(reader);
				}
				else if (reader.XmlReader.LocalName == jv.vtr(81968) && reader.XmlReader.NamespaceURI == jv.vtr(19286) && reader.XmlReader.IsStartElement())
				{
					// Each line end element is appended, so duplicates are kept.
					WrapPoligonLineEndPosition item = new WrapPoligonLineEndPosition(reader);
					this.wrapPoligonLines.Add(item);
				}
				// The children stop on their own end tags, so only this polygon's end tag or empty
				// tag ends the loop.
				if (reader.XmlReader.LocalName == xmlName && reader.XmlReader.NamespaceURI == jv.vtr(19286) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}
		public WrapPolygon Clone()
		{
			WrapPolygon wrapPolygon = new WrapPolygon();
			wrapPolygon.edited = this.edited;
			foreach (WrapPoligonLineEndPosition current in this.wrapPoligonLines)
			{
				wrapPolygon.wrapPoligonLines.Add(current.Clone());
			}
			if (this.wrapPoligonStart != null)
			{
				// ClonePoint2D is virtual, so the copy keeps the start point's concrete type.
				wrapPolygon.wrapPoligonStart = this.wrapPoligonStart.ClonePoint2D();
			}
			return wrapPolygon;
		}
		public override string ToString()
		{
			string text = "";
			// The edited flag chooses between two fixed attribute texts. One of them is always
			// written.
			if (!this.IsEdited)
			{
				text += jv.vtr(81925);
			}
			else
			{
				text += jv.vtr(81929);
			}
			string text2 = jv.vtr(81937) + text + jv.vtr(32431);
			if (this.wrapPoligonStart != null)
			{
				text2 += this.wrapPoligonStart.ToString();
			}
			for (int i = 0; i < this.wrapPoligonLines.Count; i++)
			{
				text2 += this.wrapPoligonLines[i].ToString();
			}
			return text2 + jv.vtr(82401);
		}
		public bool IsEdited
		{
			get
			{
				return this.edited;
			}
			set
			{
				this.edited = value;
			}
		}
		public Point2D Start
		{
			get
			{
				return this.wrapPoligonStart;
			}
			set
			{
				this.wrapPoligonStart = value;
			}
		}
		/// <summary>
		/// Returns the live list, so callers add or remove points directly. There is no setter.
		/// </summary>
		public IList<WrapPoligonLineEndPosition> LineEndPositions
		{
			get
			{
				return this.wrapPoligonLines;
			}
		}
	}
}
