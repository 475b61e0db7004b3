/*
 * Pairs an hk drawing-properties object with an hg picture-properties object. Both are created at
 * construction, so neither is null unless the reader constructor or Clone replaces it. The Name,
 * Description, Title, Hidden and Locking properties forward straight to fields of those two
 * objects.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

internal class PictureNonVisualProperties
{
	private hk drawingProperties = new hk();
	private hg pictureProperties = new hg();
	internal PictureNonVisualProperties()
	{
	}

	internal PictureNonVisualProperties(af reader)
	{
		// A start element with either matching name replaces the matching object. One that never
		// appears keeps its default instance. The loop stops on the closing or self-closing
		// element with the third name.
		while (true) {
			if (reader.wat.LocalName == jv.vtr(114410) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement()) {
				drawingProperties = new hk(reader);
			} else if (reader.wat.LocalName == jv.vtr(113653) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement()) {
				pictureProperties = new hg(reader);
			}

			if (reader.wat.LocalName == jv.vtr(113249) && reader.wat.NamespaceURI == jv.vtr(83999)) {
				if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement) {
					break;
				}
			}

			reader.wat.Read();
		}
	}

	internal PictureNonVisualProperties Clone()
	{
		return new PictureNonVisualProperties() { drawingProperties = drawingProperties.mcc(), pictureProperties = pictureProperties.lwt() };
	}

	public override string ToString()
	{
		string text = jv.vtr(137488);
		string drawingPropertiesText = drawingProperties.ToString();
		// The drawing-properties text is left out when hk.mcd returns true for it. The
		// picture-properties text is always appended.
		if (!hk.mcd(drawingPropertiesText))
		{
			text += drawingPropertiesText;
		}

		text += pictureProperties.ToString();
		text += jv.vtr(136940);
		return text;
	}

	internal static bool IsEmpty(string value)
	{
		return value == jv.vtr(136959);
	}

	internal string Name
	{
		get
		{
			return drawingProperties.wks;
		}

		set
		{
			drawingProperties.wks = value;
		}
	}

	internal string Description
	{
		get
		{
			return drawingProperties.wkt;
		}

		set
		{
			drawingProperties.wkt = value;
		}
	}

	internal string Title
	{
		get
		{
			return drawingProperties.wku;
		}

		set
		{
			drawingProperties.wku = value;
		}
	}

	internal bool Hidden
	{
		get
		{
			return drawingProperties.wkv;
		}

		set
		{
			drawingProperties.wkv = value;
		}
	}

	internal PictureLocking Locking
	{
		get
		{
			return pictureProperties.wka;
		}

		set
		{
			pictureProperties.wka = value;
		}
	}
}
