/*
 * Loads a MapInfo XML part from bytes into lists of Schema and Map objects plus a namespaces
 * string, makes deep copies of them, and writes them back out as MapInfo markup. The loading
 * constructor walks the whole document once and gives each schema or map start element to that
 * type's own constructor, reading past every other node.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
	using XmlNamespaces = Namespaces;

	public class MapInfo
	{
		/// <summary>
		/// ToString does not write this stored value; it builds the namespaces attribute again from
		/// the schemas.
		/// </summary>
		internal string namespaces;

		private IList<Map> maps = new List<Map>();

		private IList<Schema> schemas = new List<Schema>();

		public IList<Map> Maps => maps;

		public IList<Schema> Schemas => schemas;

		public string Namespaces
		{
			get
			{
				return namespaces;
			}
			set
			{
				namespaces = value;
			}
		}

		public MapInfo()
		{
		}

		internal MapInfo(byte[] stream)
		{
			using (MemoryStream memoryStream = new MemoryStream(stream))
			{
				XmlLoader xmlLoader = new XmlLoader((Stream)memoryStream);
				namespaces = xmlLoader.reader.GetAttribute("SpreadsheetMLPackageNamespaces");
				while (!xmlLoader.reader.EOF)
				{
					if (xmlLoader.reader.IsStartElement() && xmlLoader.reader.LocalName == "schema" && xmlLoader.reader.NamespaceURI == XmlNamespaces.spreadsheetml)
					{
						Schema schema = new Schema(xmlLoader);
						schemas.Add(schema);
					}
					else if (xmlLoader.reader.IsStartElement() && xmlLoader.reader.LocalName == "map" && xmlLoader.reader.NamespaceURI == XmlNamespaces.spreadsheetml)
					{
						Map map = new Map(xmlLoader);
						maps.Add(map);
						// Map's constructor leaves the reader on the map's closing or self-closing
						// node; this Read moves past it so a self-closing map is not seen again as
						// a start element and parsed a second time.
						xmlLoader.reader.Read();
					}
					else
					{
						xmlLoader.reader.Read();
					}
				}
			}
		}

		public MapInfo Clone()
		{
			MapInfo result = new MapInfo();
			result.namespaces = namespaces;
			foreach (Map map in maps)
			{
				result.maps.Add(map.Clone());
			}
			foreach (Schema schema in schemas)
			{
				result.schemas.Add(schema.Clone());
			}
			return result;
		}

		/// <summary>
		/// Only schemas with a non-null Namespace get a prefix, and the counter goes up only for
		/// those, so namespaces X, null, Y become xmlns:ns1='X' xmlns:ns2='Y'; Trim removes the
		/// trailing space. Schemas are written before maps.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			int index = 1;
			string schemaNamespaces = "";
			for (int i = 0; i < schemas.Count; i++)
			{
				if (schemas[i].Namespace != null)
				{
					schemaNamespaces = schemaNamespaces + "xmlns:ns" + index++ + "='" + schemas[i].Namespace + "' ";
				}
			}
			text = text + " SpreadsheetMLPackageNamespaces=\"" + schemaNamespaces.Trim() + "\"";
			string result = "<MapInfo xmlns=\"" + XmlNamespaces.spreadsheetml + "\"" + text + ">";
			for (int j = 0; j < schemas.Count; j++)
			{
				result += schemas[j].ToString();
			}
			for (int k = 0; k < maps.Count; k++)
			{
				result += maps[k].ToString();
			}
			return result + "</MapInfo>";
		}
	}
}
