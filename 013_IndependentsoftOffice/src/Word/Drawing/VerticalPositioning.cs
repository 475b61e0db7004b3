/*
 * Describes how a drawing is placed vertically: a relative-positioning mode, an alignment and an
 * absolute offset, each of which may be unset. The reader constructor runs Parse, which takes the
 * mode from an attribute and the other two from child elements. ToString writes only the parts
 * that are set, and Clone produces an independent copy, including the offset.
 */
using System.Xml;
namespace Independentsoft.Office.Word.Drawing
{
	public class VerticalPositioning
	{
		/// <summary>
		/// Null here, and None in the two enums below, mean "not set". ToString writes a part only
		/// when its field differs from these.
		/// </summary>
		private Unit vertAbsolutePositionOffset;
		private VerticalRelativePositioning vertRelativePositioning = VerticalRelativePositioning.None;
		private RelativeVerticalAlignment vertRelativeVerticalAlignment = RelativeVerticalAlignment.None;
		public VerticalPositioning()
		{
		}
		/// <summary>
		/// Sets only the alignment, leaving the positioning mode None and the offset null.
		/// </summary>
		public VerticalPositioning(RelativeVerticalAlignment alignment)
		{
			this.vertRelativeVerticalAlignment = alignment;
		}
		public VerticalPositioning(VerticalRelativePositioning relativePositioning)
		{
			this.vertRelativePositioning = relativePositioning;
		}
		public VerticalPositioning(VerticalRelativePositioning relativePositioning, Unit absolutePositionOffset)
		{
			this.vertRelativePositioning = relativePositioning;
			this.vertAbsolutePositionOffset = absolutePositionOffset;
		}
		public VerticalPositioning(VerticalRelativePositioning relativePositioning, long absolutePositionOffset)
		{
			this.vertRelativePositioning = relativePositioning;
			// The offset is taken as English Metric Units. For example, 457200 becomes
			// Unit(457200.0, EnglishMetricUnit).
			this.vertAbsolutePositionOffset = new Unit((double)absolutePositionOffset, UnitType.EnglishMetricUnit);
		}
		internal VerticalPositioning(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		private void Parse(InternalXmlReader reader)
		{
			string xmlName = jv.vtr(84187);
			string text = reader.XmlReader.GetAttribute(jv.vtr(82752));
			// A missing or empty attribute keeps the mode at None.
			if (text != null && text.Length > 0)
			{
				this.vertRelativePositioning = JavaConversions.toVerticalRelPos(text);
			}
			while (true)
			{
				// The two recognised child elements give their text through reader.ReadString, and
				// empty text leaves the field unchanged. Any other child is passed over by the
				// Read at the bottom of the loop.
				if (reader.XmlReader.LocalName == jv.vtr(82771) && reader.XmlReader.NamespaceURI == jv.vtr(19286) && reader.XmlReader.IsStartElement())
				{
					string text2 = reader.ReadString();
					if (text2 != null && text2.Length > 0)
					{
						this.vertRelativeVerticalAlignment = JavaConversions.toRelativeVerticalAlignment(text2);
					}
				}
				else if (reader.XmlReader.LocalName == jv.vtr(82773) && reader.XmlReader.NamespaceURI == jv.vtr(19286) && reader.XmlReader.IsStartElement())
				{
					string text3 = reader.ReadString();
					if (text3 != null && text3.Length > 0)
					{
						this.vertAbsolutePositionOffset = new Unit(text3);
					}
				}
				// This check runs after the child handling on every pass, so the loop ends on this
				// element's end tag or empty tag.
				if (reader.XmlReader.LocalName == xmlName && reader.XmlReader.NamespaceURI == jv.vtr(19286) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}
		/// <summary>
		/// The offset is cloned so the copy can change without affecting this instance. The enums
		/// copy by value.
		/// </summary>
		public VerticalPositioning Clone()
		{
			return new VerticalPositioning
			{
				vertAbsolutePositionOffset = this.vertAbsolutePositionOffset != null ? this.vertAbsolutePositionOffset.Clone() : null,
				vertRelativeVerticalAlignment = this.vertRelativeVerticalAlignment,
				vertRelativePositioning = this.vertRelativePositioning
			};
		}
		public override string ToString()
		{
			string text = "";
			if (this.RelativePositioning != VerticalRelativePositioning.None)
			{
				text = text + jv.vtr(82723) + JavaConversions.toString(this.RelativePositioning) + jv.vtr(24950);
			}
			// The opening part is closed here, so the child parts added below sit inside it.
			text = jv.vtr(81985) + text + jv.vtr(32431);
			// Alignment and offset are written independently. If both are set, both appear,
			// alignment first.
			if (this.Alignment != RelativeVerticalAlignment.None)
			{
				text = text + jv.vtr(82701) + JavaConversions.toString(this.Alignment) + jv.vtr(82714);
			}
			if (this.AbsolutePositionOffset != null)
			{
				// The offset is converted to English Metric Units before it is written.
				text = text + jv.vtr(82710) + this.AbsolutePositionOffset.ToEnglishMetricUnit().ToString() + jv.vtr(82151);
			}
			return text + jv.vtr(82003);
		}
		public VerticalRelativePositioning RelativePositioning
		{
			get
			{
				return this.vertRelativePositioning;
			}
			set
			{
				this.vertRelativePositioning = value;
			}
		}
		public RelativeVerticalAlignment Alignment
		{
			get
			{
				return this.vertRelativeVerticalAlignment;
			}
			set
			{
				this.vertRelativeVerticalAlignment = value;
			}
		}
		public Unit AbsolutePositionOffset
		{
			get
			{
				return this.vertAbsolutePositionOffset;
			}
			set
			{
				this.vertAbsolutePositionOffset = value;
			}
		}
	}
}
