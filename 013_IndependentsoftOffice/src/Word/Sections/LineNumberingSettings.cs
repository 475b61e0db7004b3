/*
 * Holds the line numbering options of a section: count step, distance, restart mode and starting
 * number. They are loaded from the attributes of a w:lnNumType element and written back as a
 * self-closing element. Numeric fields use -1 and the restart mode uses None for unset, and
 * ToString writes only set values, which lets IsEmpty recognise markup that carries no settings.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
	public class LineNumberingSettings
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// Null, empty, or exactly "<w:lnNumType/>" (the output of a fresh instance) all count
			// as empty; markup carrying any attribute does not.
			return xml == null || xml.Length == 0 || xml == new LineNumberingSettings().ToString();
		}

		private int countBy = -1;
		private int distance = -1;
		private LineNumberRestart restart = LineNumberRestart.None;
		private int start = -1;

		public LineNumberingSettings() 
		{			
		}

		internal LineNumberingSettings(InternalXmlReader r)
		{
			Load(r);
		}

		private void Load(InternalXmlReader r)
		{
			string elementName = "lnNumType";

			string countByValue = r.XmlReader.GetAttribute("countBy", Namespace.W);
			string distanceValue = r.XmlReader.GetAttribute("distance", Namespace.W);
			string restartValue = r.XmlReader.GetAttribute("restart", Namespace.W);
			string startValue = r.XmlReader.GetAttribute("start", Namespace.W);

			if (countByValue != null && countByValue.Length > 0) 
			{
				countBy = Util.ParseInt(countByValue);
			}

			if (distanceValue != null && distanceValue.Length > 0) 
			{
				distance = Util.ParseInt(distanceValue);
			}

			if (restartValue != null && restartValue.Length > 0) 
			{
				restart = global::WordEnumConverter.ParseLineNumberRestart(restartValue);
			}

			if (startValue != null && startValue.Length > 0) 
			{
				start = Util.ParseInt(startValue);
			}

			// Reads forward to this element's end tag, or stops on the start tag when it is
			// self-closing, leaving the reader at the end of w:lnNumType.
			for( ; ; r.XmlReader.Read() ) 
			{
				if (r.XmlReader.LocalName == elementName && r.XmlReader.NamespaceURI == Namespace.W)
				{
					if (r.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (r.XmlReader.IsEmptyElement == true)
					{
						break;
					}
				}
			}

		}

		/// <summary>
		/// Copies value fields only, so the clone shares nothing with this instance.
		/// </summary>
		public LineNumberingSettings Clone()
		{
			LineNumberingSettings lineNumberingSettings = new LineNumberingSettings();
			lineNumberingSettings.countBy = countBy;
			lineNumberingSettings.distance = distance;
			lineNumberingSettings.restart = restart;
			lineNumberingSettings.start = start;

			return lineNumberingSettings;
		}
									   
		public override string ToString()
		{
			string value = "";		

			// Any negative value counts as unset here, so setting CountBy to -3 writes no countBy
			// attribute; 0 and above are written.
			if (countBy > -1)
			{
				value = value + " w:countBy=\"" + countBy.ToString() + "\"";
			}

			if (distance > -1)
			{
				value = value + " w:distance=\"" + distance.ToString() + "\"";
			}

			if (restart != LineNumberRestart.None)
			{
				value = value + " w:restart=\"" + global::WordEnumConverter.LineNumberRestartToString(restart) + "\"";
			}

			if (start > -1)
			{
				value = value + " w:start=\"" + start.ToString() + "\"";
			}

			return "<w:lnNumType" + value + "/>";
		}

		/// <summary>
		/// Only the exact lowercase text "on" gives true; "On", "true", null or anything else gives
		/// false.
		/// </summary>
		internal static bool ToOnOffBoolean(string value)
		{
			if (value == "on") 
			{
				return true;
			}

			return false;
		}

		public int CountBy
		{
			get
			{
				return countBy;
			}
			set
			{
				countBy = value;
			}
		}

		public int Distance
		{
			get
			{
				return distance;
			}
			set
			{
				distance = value;
			}
		}

		public LineNumberRestart Restart
		{
			get
			{
				return restart;
			}
			set
			{
				restart = value;
			}
		}

		public int Start
		{
			get
			{
				return start;
			}
			set
			{
				start = value;
			}
		}
	}
}
