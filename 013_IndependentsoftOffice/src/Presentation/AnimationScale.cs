/*
 * Reads a p:animScale element into an optional cBhvr behavior, by, from and to location children
 * and a zoomContents flag, and writes the same shape back in ToString. Read takes the attribute
 * first while the reader is on the start tag, then passes each known p child to its type's reading
 * constructor and skips anything else until the element ends. Null children are neither cloned nor
 * written.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Scale animation node with by, from and to locations and an optional zoomContents flag,
	/// written as a p:animScale element.
	/// </summary>
	public class AnimationScale : TimeNode
	{
		private CommonBehavior commonBehavior;
		private OffsetLocation by;
		private FromLocation from;
		private TargetLocation to;
		private bool zoomContent;

		public AnimationScale()
		{

		}

		/// <summary>
		/// The reader must be positioned on the p:animScale start element, because the zoomContents
		/// attribute is read from the current node.
		/// </summary>
		internal AnimationScale(InternalXmlReader reader)
		{
			Read(reader);
		}

		private void Read(InternalXmlReader reader)
		{
			// The animScale end-element name stops this loop; nested
			// children are parsed by their own readers before the loop checks again.
			String endElementTargetLocation = "animScale";			

			String zoomContentText = reader.XmlReader.GetAttribute("zoomContents");

			if(zoomContentText != null && zoomContentText.Length > 0)
			{
				// An absent or empty attribute leaves the default false.
				zoomContent = Independentsoft.Office.Util.ParseBoolean(zoomContentText);
			}

			while (true)
			{
				if(reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonBehavior = new CommonBehavior(reader);
				}
				else if(reader.XmlReader.LocalName == "by" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					by = new OffsetLocation(reader);
				}
				else if(reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					from = new FromLocation(reader);
				}
				else if(reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					to = new TargetLocation(reader);
				}
				else if(reader.XmlReader.LocalName == endElementTargetLocation && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// by, from and to are cloned through their own Clone methods; a null child stays null in
		/// the copy.
		/// </summary>
		public AnimationScale Clone()
		{
			AnimationScale animateScale = new AnimationScale();

			if(commonBehavior != null)
			{
				animateScale.commonBehavior = commonBehavior.Clone();
			}

			if(by != null)
			{
				animateScale.by = by.Clone();
			}

			if(from != null)
			{
				animateScale.from = from.Clone();
			}

			if(to != null)
			{
				animateScale.to = to.Clone();
			}

			animateScale.zoomContent = zoomContent;		

			return animateScale;
		}

		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}

		public override string ToString()
		{
			String text = "";

			// Only true is written; Read leaves false when the attribute is absent, so omitting it
			// reads back the same value.
			if(zoomContent == true)
			{
				text = text + " zoomContents=\"" + Independentsoft.Office.Drawing.StringHelper.ConvertToString(zoomContent) + "\"";
			}

			// Children are emitted in the order cBhvr, by, from, to, and the element is always
			// closed with a separate end tag.
			String xml = "<p:animScale" + text + ">";
			
			if(commonBehavior != null)
			{
				xml += commonBehavior.ToString();
			}

			if(by != null)
			{
				xml += by.ToString();
			}

			if(from != null)
			{
				xml += from.ToString();
			}

			if(to != null)
			{
				xml += to.ToString();
			}

			xml += "</p:animScale>";

			return xml;
		}

		public CommonBehavior CommonBehavior
		{
			get
			{
				return commonBehavior;
			}
			set
			{
				commonBehavior = value;
			}
		}

		public OffsetLocation By
		{
			get
			{
				return by;
			}
			set
			{
				by = value;
			}
		}

		public FromLocation From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public TargetLocation To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}

		/// <summary>
		/// Bound to the zoomContents attribute in Read and ToString.
		/// </summary>
		public bool ZoomContent
		{
			get
			{
				return zoomContent;
			}
			set
			{
				zoomContent = value;
			}
		}
	}
}
