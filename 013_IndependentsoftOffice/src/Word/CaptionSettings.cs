/*
 * Holds two lists of caption entries read from a w14 compat element and writes them back as
 * markup. The reader constructor walks forward node by node, turning autoCaption elements into
 * Caption objects and cap elements nested in autoCaptions into AutoCaption objects. Clone copies
 * both lists by cloning each item. ToString emits captions first, then the autoCaptions wrapper,
 * then the closing compat tag.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
	public class CaptionSettings
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new CaptionSettings().ToString();
		}

		public CaptionSettings()
		{
		}

		internal CaptionSettings(InternalXmlReader reader)
		{
			ParseXml(reader);
		}

		private void ParseXml(InternalXmlReader reader)
		{
			// The loop ends only on the w14 compat end tag, or through the break below when compat
			// is an empty element.
			while (reader.XmlReader.IsStartElement() || reader.XmlReader.LocalName != "compat" || reader.XmlReader.NamespaceURI != Namespace.W14)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoCaptions" && reader.XmlReader.NamespaceURI == Namespace.W14)
					{
						// Mirrors the outer loop for autoCaptions, collecting cap entries until
						// its end tag or an empty autoCaptions element.
						while (reader.XmlReader.IsStartElement() || reader.XmlReader.LocalName != "autoCaptions" || reader.XmlReader.NamespaceURI != Namespace.W14)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cap" && reader.XmlReader.NamespaceURI == Namespace.W14)
							{
								AutoCaption autoCaption = new AutoCaption(reader);
								autoCaptions.Add(autoCaption);
							}

							if (reader.XmlReader.LocalName == "autoCaptions" && reader.XmlReader.NamespaceURI == Namespace.W14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}

					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoCaption" && reader.XmlReader.NamespaceURI == Namespace.W14)
					{
						Caption caption = new Caption(reader);
						captions.Add(caption);
					}

					if (reader.XmlReader.LocalName == "compat" && reader.XmlReader.NamespaceURI == Namespace.W14 && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
					{
						break;
					}

					// Advancing after both checks means each node is tested against every element
					// kind before moving on.
					reader.XmlReader.Read();
				}
		}

		/// <summary>
		/// The copy gets its own List objects, so adding or removing items on it leaves this
		/// instance's lists unchanged.
		/// </summary>
		public CaptionSettings Clone()
		{
			CaptionSettings captionSettings = new CaptionSettings();

			foreach (AutoCaption item in autoCaptions)
			{
				captionSettings.autoCaptions.Add(item.Clone());
			}

			foreach (Caption item in captions)
			{
				captionSettings.captions.Add(item.Clone());
			}

			return captionSettings;
		}

		public override string ToString()
		{
			string value = "";

			for (int i = 0; i < captions.Count; i++)
			{
				value += captions[i].ToString();
			}

			// With two captions and no auto captions, the output is the two caption strings
			// followed only by the closing compat tag.
			if (autoCaptions.Count > 0)
			{
				value += "<w14:autoCaptions>";

				for (int i = 0; i < autoCaptions.Count; i++)
				{
					value += autoCaptions[i].ToString();
				}

				value += "</w14:autoCaptions>";
			}

			value += "</w14:compat>";

			return value;
		}

		/// <summary>
		/// Compares only the local name, without checking the namespace.
		/// </summary>
		internal static bool IsMatch(string name)
		{
			if (name == "compat")
			{
				return true;
			}

			return false;
		}

		public IList<AutoCaption> AutoCaptions
		{
			get { return autoCaptions; }
		}

		public IList<Caption> Captions
		{
			get { return captions; }
		}

		/// <summary>
		/// Both lists are created here, so they are non-null after either constructor, and the
		/// properties hand them out for direct editing.
		/// </summary>
		private IList<AutoCaption> autoCaptions = new List<AutoCaption>();
		private IList<Caption> captions = new List<Caption>();
	}
}
