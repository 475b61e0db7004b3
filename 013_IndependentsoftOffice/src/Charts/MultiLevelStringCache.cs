/*
 * Holds a multi-level string cache: a point count plus an ordered list of Level objects, parsed
 * from c:multiLvlStrCache and written back as XML text. Parse appends each lvl child in document
 * order, Clone copies each level through Level.Clone, and ToString writes the count before the
 * levels whatever order they were read in.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class MultiLevelStringCache
	{
		IList<Level> levels= new List<Level> ();
		/// <summary>
		/// -1 marks the count as unset; ToString writes any value from 0 upward.
		/// </summary>
		int pointCount = -1;

		public MultiLevelStringCache ()
		{
		}

		internal MultiLevelStringCache (XmlReaderWrapper reader)
		{
			Parse (reader);
		}

		void Parse (XmlReaderWrapper reader)
		{
			while (!(reader.XmlReader.LocalName == "multiLvlStrCache" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006 
				&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "lvl" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					Level level = new Level(reader);
					levels.Add(level);
				}
				else if (reader.XmlReader.LocalName == "ptCount" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					string pointCountString = reader.XmlReader.GetAttribute ("val");

					if (pointCountString != null && pointCountString.Length > 0)
					{
						// int.Parse throws on a non-integer val; a missing or empty val keeps -1.
						pointCount = int.Parse(pointCountString);
					}
				}

				reader.XmlReader.Read ();
			}
		}

		public MultiLevelStringCache Clone()
        {
			MultiLevelStringCache copy = new MultiLevelStringCache();

			foreach (Level level in levels)
			{
				copy.levels.Add(level.Clone());
			}

			copy.pointCount = this.pointCount;
	
			return copy;
        }
			
		public override String ToString()
		{
			string s = "<c:multiLvlStrCache xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";

			if(pointCount > -1)
			{
				s = s + "<c:ptCount val=\"" + this.pointCount + "\"/>";
			}

			// Levels are written in list order, which after Parse is document order.
			for(int i=0; i<levels.Count; i++)
			{
				s = s + levels[i].ToString();
			}
			
			s = s + "</c:multiLvlStrCache>";

			return s;
		}

		/// <summary>
		/// Returns the live list, so callers add or remove levels directly; there is no setter.
		/// </summary>
		public IList<Level> Levels
        {
			get { return levels; }
        }

		public int PointCount
		{
			get { return pointCount; }
			set { pointCount = value; }
		}
	}
}
