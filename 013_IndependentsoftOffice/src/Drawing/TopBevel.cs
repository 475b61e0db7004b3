/*
 * Holds the width, height and preset type of a top bevel, taken from the w, h and prst attributes
 * of a bevelT element. Width and height are Unit objects parsed from the attribute text and left
 * null when absent, and the preset defaults to None. ToString writes only the values that are set,
 * width first, and maps the preset through Util.GetBevelPresetType, the counterpart of the parser
 * used when reading.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TopBevel
	{
		private Unit height;
		private Unit width;
		private BevelPresetType presetType = BevelPresetType.None;

		public TopBevel()
		{

		}

		internal TopBevel(OoxmlReader reader)
		{
			Read(reader);
		}

		private void Read(OoxmlReader reader)
		{
			while (true)
			{
				// Attributes are re-read at every node the loop passes, ending at the closing or
				// self-closing bevelT element.
				string strHeight = reader.GetAttribute("h");
				string strWidth = reader.GetAttribute("w");
				string strPreset = reader.GetAttribute("prst");


				if (strHeight != null && strHeight.Length > 0)
				{
					height = new Unit(strHeight);
				}

				if (strWidth != null && strWidth.Length > 0)
				{
					width = new Unit(strWidth);
				}

				if (strPreset != null && strPreset.Length > 0)
				{
					presetType = Util.ParseBevelPresetType(strPreset);
				}


				if ((reader.LocalName == "bevelT" && reader.NamespaceURI == OoxmlNamespace.drawing) &&
					(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public TopBevel Clone()
		{
			TopBevel topBevel = new TopBevel();

			if (height != null)
			{
				topBevel.height = height.Clone();
			}

			if (width != null)
			{
				topBevel.width = width.Clone();
			}

			topBevel.presetType = presetType;

			return topBevel;
		}

		public override string ToString()
		{
			string xml = "";

			if (width != null)
			{
				xml = xml + " w=" + "\"" + width.ToEnglishMetricUnit() + "\"";
			}

			if (height != null)
			{
				xml = xml + " h=" + "\"" + height.ToEnglishMetricUnit() + "\"";
			}

			// None stands for no preset, so it is never written as a prst attribute.
			if (presetType != BevelPresetType.None)
			{
				xml = xml + " prst=" + "\"" + Util.GetBevelPresetType(presetType) + "\"";
			}

			return "<a:bevelT " + xml + "/>";
		}

		public Unit Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public Unit Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public BevelPresetType PresetType
		{
			get
			{
				return presetType;
			}
			set
			{
				presetType = value;
			}
		}
	}
}
