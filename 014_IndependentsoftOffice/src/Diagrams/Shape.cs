/*
 * Models a diagram shape element. Parse reads its attributes and the adjust lists inside its
 * preset geometry from an XML reader, and ToString writes the same structure back out as markup
 * text. An unset number is held as its type's MinValue and an unset flag as false, so ToString
 * writes only values that were parsed or assigned. Clone returns a copy whose adjust list holds a
 * clone of each entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Diagrams
{
	public class Shape : IElement, ILayoutNodeElement
	{
		/// <summary>
		/// Filled by Parse, one entry per avLst element found inside prstGeom. Callers can also add
		/// or remove entries through ShapeAdjusts.
		/// </summary>
		private IList<ShapeAdjust> shapeAdjusts = new List<ShapeAdjust>();
		private bool useImagePlaceholder;
		private bool hideGeometry;
		private bool preventTextEditing;
		/// <summary>
		/// Double.MinValue means no rotation is set, and ToString then leaves out the rot
		/// attribute.
		/// </summary>
		private double rotation = Double.MinValue;
		private string type;
		/// <summary>
		/// Int32.MinValue means no offset is set, and ToString then leaves out the zOrderOff
		/// attribute.
		/// </summary>
		private int zOrderOffset = Int32.MinValue;

		public Shape()
		{
		}

		/// <summary>
		/// The reader must be positioned on the sp start element, because Parse reads the
		/// attributes from the current node.
		/// </summary>
		internal Shape(ElementReader reader)
		{
			Parse(reader);
		}

		private void Parse(ElementReader reader)
		{
			string endName = "sp";

			string attr6 = reader.Reader.GetAttribute("useImagePlaceholder");
			string attr4 = reader.Reader.GetAttribute("hideGeometry");
			string attr2 = reader.Reader.GetAttribute("preventTextEditing");
			string attr5 = reader.Reader.GetAttribute("rot");
			string attr1 = reader.Reader.GetAttribute("type");
			string attr3 = reader.Reader.GetAttribute("zOrderOff");

			type = attr1;

			// An absent or empty attribute leaves the flag false.
			if (attr6 != null && attr6.Length > 0)
			{
				useImagePlaceholder = ValueParser.ParseBoolean(attr6);
			}

			if (attr4 != null && attr4.Length > 0)
			{
				hideGeometry = ValueParser.ParseBoolean(attr4);
			}

			if (attr2 != null && attr2.Length > 0)
			{
				preventTextEditing = ValueParser.ParseBoolean(attr2);
			}

			if (attr5 != null && attr5.Length > 0)
			{
				rotation = Double.Parse(attr5, CultureInfo.InvariantCulture);
			}

			if (attr3 != null && attr3.Length > 0)
			{
				zOrderOffset = Int32.Parse(attr3);
			}

			// Reads forward until the closing sp element in the expected namespace. If sp is an
			// empty element, the first pass stops at the check below without reading further. The
			// reader is left on that closing node.
			while (true)
			{
				if (reader.Reader.IsStartElement())
				{
					if (reader.Reader.LocalName == "prstGeom" && reader.Reader.NamespaceURI == StringTable.GetString(7912))
					{
						while (true)
						{
							if (reader.Reader.IsStartElement())
							{
								// Each avLst start element inside prstGeom becomes one new
								// ShapeAdjust, which reads its own content from the same reader.
								if (reader.Reader.LocalName == "avLst" && reader.Reader.NamespaceURI == StringTable.GetString(7912))
								{
									ShapeAdjust shapeAdjust = new ShapeAdjust(reader);
									shapeAdjusts.Add(shapeAdjust);
								}
							}

							// Leaves the inner loop at the end of prstGeom, or right away when
							// prstGeom is empty.
							if (reader.Reader.LocalName == "prstGeom" && reader.Reader.NamespaceURI == StringTable.GetString(7912) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
							{
								break;
							}

							reader.Reader.Read();
						}
					}
				}

				if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == StringTable.GetString(7912) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}


		/// <summary>
		/// Each adjust is cloned, so changing an adjust in the copy does not touch this shape's
		/// list.
		/// </summary>
		public Shape Clone()
		{
			Shape copy = new Shape();


			foreach (ShapeAdjust shapeAdjust in shapeAdjusts)
			{
				copy.shapeAdjusts.Add(shapeAdjust.Clone());
			}

			copy.useImagePlaceholder = useImagePlaceholder;
			copy.hideGeometry = hideGeometry;
			copy.preventTextEditing = preventTextEditing;
			copy.rotation = rotation;
			copy.type = type;
			copy.zOrderOffset = zOrderOffset;

			return copy;
		}

		/// <summary>
		/// The explicit interface members both return the typed Clone.
		/// </summary>
		IElement IElement.Clone()
		{
			return Clone();
		}

		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string retval = "";
			retval += "<sp";

			if (rotation > Double.MinValue)
			{
				retval += " rot=\"" + rotation.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (type != null)
			{
				retval += " type=\"" + XmlEscaper.ReplaceExtraCharacters(type) + "\"";
			}

			if (zOrderOffset > Int32.MinValue)
			{
				// The attribute is written as zOrderOff, the same name Parse reads.
				retval += " zOrderOff=\"" + zOrderOffset.ToString() + "\"";
			}

			// Flags are written only when true, as "1", so a false flag and a missing attribute
			// produce the same output.
			if (hideGeometry)
			{
				retval += " hideGeometry=\"1\"";
			}

			if (preventTextEditing)
			{
				retval += " preventTextEditing=\"1\"";
			}

			if (useImagePlaceholder)
			{
				retval += " useImagePlaceholder=\"1\"";
			}

			retval += ">";

			// prstGeom is always written, even when the list is empty.
			retval += "<prstGeom";
			retval += ">";

			for (int i = 0; i < shapeAdjusts.Count; i++)
			{
				retval += shapeAdjusts[i].ToString();
			}

			retval += "</prstGeom>";
			retval += "</sp>";

			return retval;
		}

		/// <summary>
		/// There is no setter, so the list is changed in place.
		/// </summary>
		public IList<ShapeAdjust> ShapeAdjusts
		{
			get
			{
				return shapeAdjusts;
			}
		}

		public bool UseImagePlaceholder
		{
			get
			{
				return useImagePlaceholder;
			}
			set
			{
				useImagePlaceholder = value;
			}
		}

		public bool HideGeometry
		{
			get
			{
				return hideGeometry;
			}
			set
			{
				hideGeometry = value;
			}
		}

		public bool PreventTextEditing
		{
			get
			{
				return preventTextEditing;
			}
			set
			{
				preventTextEditing = value;
			}
		}

		/// <summary>
		/// Setting Double.MinValue clears the value from the output.
		/// </summary>
		public double Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Setting Int32.MinValue clears the value from the output.
		/// </summary>
		public int ZOrderOffset
		{
			get
			{
				return zOrderOffset;
			}
			set
			{
				zOrderOffset = value;
			}
		}
	}
}
