/*
 * Models a diagram layout shape: a list of ShapeAdjust entries plus a rotation, a type string, a
 * z-order offset and three flags, read from a shape element and written back by ToString. The
 * numeric fields use MinValue as an unset marker, so attributes that were absent stay absent on
 * output. Parse reads every attribute before walking the child nodes, because moving the reader
 * leaves the element's attributes behind. IElement.Clone and ILayoutNodeElement.Clone both return
 * the same deep copy as the public Clone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Shape : IElement, ILayoutNodeElement
	{
		private List<ShapeAdjust> shapeAdjusts = new List<ShapeAdjust>();
        private bool useImagePlaceholder;
        private bool hideGeometry;
        private bool preventTextEditing;
        /// <summary>
        /// double.MinValue marks rotation as unset. ToString writes val only when the value is
        /// greater than this, so assigning double.MinValue removes the attribute.
        /// </summary>
        private double rotation = double.MinValue;
        private string type;
        /// <summary>
        /// int.MinValue marks the offset as unset. The offset maps to the rev attribute in both
        /// Parse and ToString.
        /// </summary>
        private int zOrderOffset = int.MinValue;  
	
		public Shape()
        {
        }

        internal Shape(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
			// Each flag is paired with an attribute of a different name: useImagePlaceholder with
			// useSpRect, hideGeometry with useFill, and preventTextEditing with useLine. ToString
			// uses the same pairs.
			string uip = reader.Reader.GetAttribute("useSpRect");
			string hg = reader.Reader.GetAttribute("useFill");
			string ptx = reader.Reader.GetAttribute("useLine");
			string rot = reader.Reader.GetAttribute("val");
			string ad = reader.Reader.GetAttribute("type");
			string zOffset = reader.Reader.GetAttribute("rev");
			
			if (uip != null && uip.Length > 0)
            {
				useImagePlaceholder = StringHelper.ParseBoolean(uip);
			}
			
			if (hg != null && hg.Length > 0)
            {
				hideGeometry= StringHelper.ParseBoolean(hg);
			}
			
			if (ptx != null && ptx.Length > 0)
            {
				preventTextEditing = StringHelper.ParseBoolean(ptx);
			}
			
			if (rot != null && rot.Length > 0)
            {
				// The invariant culture makes "1.5" parse to 1.5 under any locale. A value that is
				// not a number throws FormatException, which ends the parse.
				rotation = double.Parse(rot, CultureInfo.InvariantCulture);
			}

            if (zOffset != null && zOffset.Length > 0)
            {
                // int.Parse throws FormatException for a rev value that is not an integer, so
                // parsing stops at this point.
                zOrderOffset = int.Parse(zOffset);
            }
			
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "adjLst" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    // Collects each adj child in document order. This inner loop stops on the
                    // adjLst end tag or on an empty adjLst, and then the outer loop keeps reading
                    // toward the shape end tag.
                    while (true)
                    {
                        if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "adj" && reader.Reader.NamespaceURI == Namespace.Diagram)
                        {
                            ShapeAdjust adjust = new ShapeAdjust(reader);
                            shapeAdjusts.Add(adjust);
                        }

                        if (reader.Reader.LocalName == "adjLst" && reader.Reader.NamespaceURI == Namespace.Diagram)
                        {
                            if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.Reader.IsEmptyElement)
                            {
                                break;                      
                            }
                        }

                        reader.Reader.Read();
                    }
                }

                if (reader.Reader.LocalName == "shape" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
			
            // type comes from the attribute string captured before the reader moved. If the
            // attribute was absent, type stays null and ToString omits it.
            type = ad;
		}

        public Shape Clone()
        {
            Shape clone = new Shape();

            // Each adjustment is cloned into the copy's own list, so the two shapes do not share
            // the list or its entries.
            foreach (ShapeAdjust item in shapeAdjusts)
            {
                clone.shapeAdjusts.Add(item.Clone());
            }

            clone.useImagePlaceholder = this.useImagePlaceholder;
            clone.hideGeometry = this.hideGeometry;
            clone.preventTextEditing = this.preventTextEditing;
            clone.rotation = this.rotation;
            clone.type = this.type;
            clone.zOrderOffset = this.zOrderOffset;

            return clone;
        }

        IElement IElement.Clone()
        {
            return this.Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (rotation > double.MinValue)
            {
                attributes += " val=\"" + rotation.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (type != null)
            {
                attributes += " type=\"" + System.Security.SecurityElement.Escape(type) + "\"";
            }

            if(zOrderOffset > int.MinValue)
            {
                attributes += " rev=\"" + zOrderOffset.ToString() + "\"";
            }

            if (hideGeometry)
            {
                attributes += " useFill=\"1\"";
            }

            if (preventTextEditing)
            {
                attributes += " useLine=\"1\"";
            }

            if (useImagePlaceholder)
            {
                attributes += " useSpRect=\"1\"";
            }

            string outerXml = "<dgm:shape" + attributes + ">";

            outerXml += "<dgm:adjLst>";
            
            // The loop tests for the end of the list after the increment. An empty list still
            // makes one pass, adds nothing, and yields an empty adjLst element. With two entries,
            // i goes 0 and then 1, and the loop breaks when i reaches 2.
            int i = 0;
            while (true)
            {
                if(i < shapeAdjusts.Count)
                {
                    outerXml += shapeAdjusts[i].ToString();
                }
            
                i++;

                if (i >= shapeAdjusts.Count)
                {
                    break;
                }
            }
         
            outerXml += "</dgm:adjLst>";

            outerXml += "</dgm:shape>";

            return outerXml;
        }

        /// <summary>
        /// Returns the live list, and there is no setter. Adding to or removing from the returned
        /// list changes what ToString writes.
        /// </summary>
        public IList<ShapeAdjust> ShapeAdjusts
        {
            get { return shapeAdjusts; }
        }

        public bool UseImagePlaceholder
        {
            get { return useImagePlaceholder; }
            set { useImagePlaceholder = value; }
        }

        public bool HideGeometry
        {
            get { return hideGeometry; }
            set { hideGeometry = value; }
        }

        public bool PreventTextEditing
        {
            get { return preventTextEditing; }
            set { preventTextEditing = value; }
        }

        public double Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public int ZOrderOffset
        {
            get { return zOrderOffset; }
            set { zOrderOffset = value; }
        }
	}
}
