/*
 * Reads and writes the cMediaNode element, which carries the playback settings of a media node:
 * mute, slide count, show-when-stopped and volume, plus a nested common time node and an optional
 * target. Parsing reads the element's own attributes and then walks the children up to the closing
 * tag, and the last target child read wins. Unset numbers are marked with -1 so that ToString can
 * leave them out, and the booleans are only written when true.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents common properties for media in this presentation.
	/// The CTCommonMediaNodeProperties element defines the set of properties that are common among all media nodes. These properties affect how the media will be presented during playback.
	/// </summary>
	public class CommonMediaNodeProperties
	{
		private CommonTimeNodeProperties commonTimeNodeProperties = new CommonTimeNodeProperties();
		private Target target;
		private bool mute;
		/// <summary>
		/// -1 marks the slide count as unset; ToString writes numSld only for values of zero or
		/// more.
		/// </summary>
		private long numSlides = -1;
		private bool showWhenStopped;
		/// <summary>
		/// Holds the file value divided by 1000, with -1 meaning unset, so vol="80000" is held as
		/// 80.0.
		/// </summary>
		private double volume = -1;

		public CommonMediaNodeProperties()
		{
		}

		/// <summary>
		/// Expects the reader on the cMediaNode start element, since the attributes are read before
		/// the reader moves.
		/// </summary>
		internal CommonMediaNodeProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string muteAttribute = reader.XmlReader.GetAttribute("mute");
			string numSlidesAttribute = reader.XmlReader.GetAttribute("numSld");
			string showWhenStoppedAttribute = reader.XmlReader.GetAttribute("showWhenStopped");
			string volumeAttribute = reader.XmlReader.GetAttribute("vol");

			if (muteAttribute != null && muteAttribute.Length > 0)
			{
				mute = Independentsoft.Office.Util.ParseBoolean(muteAttribute);
			}

			if (numSlidesAttribute != null && numSlidesAttribute.Length > 0)
			{
				// Parsed as int even though the field is long, so non-numeric text or text outside
				// the int range throws from int.Parse instead of being skipped.
				numSlides = int.Parse(numSlidesAttribute);
			}

			if (showWhenStoppedAttribute != null && showWhenStoppedAttribute.Length > 0)
			{
				showWhenStopped = Independentsoft.Office.Util.ParseBoolean(showWhenStoppedAttribute);
			}

			if (volumeAttribute != null && volumeAttribute.Length > 0)
			{
				int volInt = int.Parse(volumeAttribute);
				// Dividing by 1000d keeps the fraction: vol="12345" becomes 12.345, not 12.
				volume = volInt / 1000d;
			}

			// Stops at the closing cMediaNode, or at once if the element is empty; each child
			// handler leaves the reader on its own end tag, and the Read at the bottom moves past
			// it.
			while (true)
			{
				if (reader.XmlReader.LocalName == "cTn" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonTimeNodeProperties = new CommonTimeNodeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					while (true)
					{
						if (reader.XmlReader.LocalName == "inkTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new InkTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "spTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new ShapeTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "sldTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new SlideTarget(reader);
						}
						else if (reader.XmlReader.LocalName == "sndTgt" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							target = new SoundTarget(reader);
						}

						if (reader.XmlReader.LocalName == "tgtEl" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				if (reader.XmlReader.LocalName == "cMediaNode" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public CommonMediaNodeProperties Clone()
		{
			CommonMediaNodeProperties clone = new CommonMediaNodeProperties();

			clone.commonTimeNodeProperties = this.commonTimeNodeProperties.Clone();

			if (this.target != null)
			{
				clone.target = this.target.CloneTarget();
			}

			clone.mute = this.mute;
			clone.numSlides = this.numSlides;
			clone.showWhenStopped = this.showWhenStopped;
			clone.volume = this.volume;

			return clone;
		}

		public override string ToString()
		{
			string cMediaNode = "";

			// False is left out rather than written as 0, so a parsed mute="0" comes back out with
			// no mute attribute at all.
			if (mute)
			{
				cMediaNode += " mute=\"1\"";
			}

			if (numSlides > -1)
			{
				cMediaNode += " numSld=\"" + numSlides.ToString() + "\"";
			}

			if (showWhenStopped)
			{
				cMediaNode += " showWhenStopped=\"1\"";
			}

			// Only values above -1 and up to 100 are written, multiplied back by 1000 and
			// truncated toward zero: 75.5 gives vol="75500", while 150 or the -1 default writes
			// nothing.
			if (volume > -1 && volume <= 100)
			{
				int volInt = (int)(volume * 1000);
				cMediaNode += " vol=\"" + volInt.ToString() + "\"";
			}

			string xml = "<p:cMediaNode" + cMediaNode + ">";

			string tn = commonTimeNodeProperties.ToString();

			if (!CommonTimeNodeProperties.IsEmpty(tn))
			{
				xml += tn;
			}

			if (target != null)
			{
				xml += "<p:tgtEl>";
				xml += target.ToString();
				xml += "</p:tgtEl>";
			}

			xml += "</p:cMediaNode>";

			return xml;
		}

		internal static bool IsEmpty(string content)
		{
			// Matches only this exact self-closing text with its single space; any other spacing,
			// or a null string, returns false.
			if (content == "<p:cMediaNode />")
			{
				return true;
			}
			return false;
		}

		public CommonTimeNodeProperties CommonTimeNodeProperties
		{
			get { return this.commonTimeNodeProperties; }
		}

		public Target Target
		{
			get { return this.target; }
			set { this.target = value; }
		}

		public bool Mute
		{
			get { return this.mute; }
			set { this.mute = value; }
		}

		public long NumberOfSlides
		{
			get { return this.numSlides; }
			set { this.numSlides = value; }
		}

		public bool ShowWhenStopped
		{
			get { return this.showWhenStopped; }
			set { this.showWhenStopped = value; }
		}

		public double Volume
		{
			get { return this.volume; }
			set { this.volume = value; }
		}
	}
}
