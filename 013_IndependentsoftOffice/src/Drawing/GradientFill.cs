/*
 * Represents a DrawingML gradient fill: an ordered list of gradient stops, optional linear and
 * path shading, an optional tile rectangle, and the flip and rotWithShape flags. The XmlReader
 * constructor reads the attributes, then walks the reader until the closing or empty gradFill,
 * collecting gs stops from inside gsLst with a nested loop. Clone copies every part, the explicit
 * IFill.Clone lets callers copy through the interface, and ToString writes the parts back in a
 * fixed order.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class GradientFill : IFill
    {
        /// <summary>
        /// Created empty and never replaced, so the GradientStops getter hands out this same list
        /// for callers to add to or remove from.
        /// </summary>
        private IList<GradientStop> gradientStops = new List<GradientStop>();
        private LinearGradientFill linearGradientFill;
        private PathGradient pathGradient;
        private TileRectangle tileRectangle;
        /// <summary>
        /// None is the default, and it also means no flip attribute is written.
        /// </summary>
        private TileFlipMode tileFlip = TileFlipMode.None;
        /// <summary>
        /// Null means rotWithShape was never given, and only then is the attribute left out of
        /// ToString.
        /// </summary>
        private bool? rotateWithShape;

        public GradientFill()
        {
        }


        internal GradientFill(XmlReader reader)
        {
            ParseAttributes(reader);
        }

        private void ParseAttributes(XmlReader reader)
        {
            string attribute = reader.GetAttribute("flip");

            if (attribute != null)
            {
                if (attribute.Length > 0)
                {
                    // Only a non-empty attribute is parsed, so a missing or empty flip leaves the
                    // default None.
                    tileFlip = Enums.ParseTileFlip(attribute);
                }
            }

            attribute = reader.GetAttribute("rotWithShape");

            if (attribute != null)
            {
                if (attribute.Length > 0)
                {
                    rotateWithShape = Enums.ParseBool(attribute);
                }
            }

            while (true)
            {
                if (reader.LocalName == "gsLst" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        // Collects stops in document order and stops on the gsLst end tag, or at
                        // once if gsLst is empty; the outer loop then advances past that node.
                        while (true)
                        {
                            if (reader.LocalName == "gs" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                            {
                                if (reader.IsStartElement())
                                {
                                    GradientStop gradientStop = new GradientStop(reader);
                                    gradientStops.Add(gradientStop);
                                }
                            }

                            if (reader.LocalName == "gsLst" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }
                else if (reader.LocalName == "lin" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // lin and path are read independently, so a document containing both sets both
                    // fields, and ToString then writes both.
                    if (reader.IsStartElement())
                    {
                        linearGradientFill = new LinearGradientFill(reader);
                    }
                }
                else if (reader.LocalName == "path" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        pathGradient = new PathGradient(reader);
                    }
                }
                else if (reader.LocalName == "tileRect" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        tileRectangle = new TileRectangle(reader);
                    }
                }

                // The loop ends on the gradFill end tag, or at once when gradFill itself is empty,
                // leaving every part unset.
                if (reader.LocalName == "gradFill" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }
       

        public GradientFill Clone()
        {
            GradientFill clone = new GradientFill();

            // Each stop is cloned into the clone's own list, so editing the copy's stops leaves
            // the original untouched.
            foreach (GradientStop gradientStop in gradientStops)
            {
                clone.gradientStops.Add(gradientStop.Clone());
            }

            if (linearGradientFill != null)
            {
                clone.linearGradientFill = linearGradientFill.Clone();
            }
            if (pathGradient != null)
            {
                clone.pathGradient = pathGradient.Clone();
            }
            if (tileRectangle != null)
            {
                clone.tileRectangle = tileRectangle.Clone();
            }

            clone.tileFlip = tileFlip;
            clone.rotateWithShape = rotateWithShape;

            return clone;
        }

        /// <summary>
        /// Explicit IFill implementation that returns the typed copy, so copying through the
        /// interface gives the same result.
        /// </summary>
        IFill IFill.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<gradFill xmlns=\"\"";

            if (tileFlip != TileFlipMode.None)
            {
                xml = xml + " flip=\"" + Enums.ToString(tileFlip) + "\"";
            }

            if (rotateWithShape.HasValue)
            {
                // Written as 1 or 0, so for example RotateWithShape = true yields
                // rotWithShape="1".
                xml = xml + " rotWithShape=\"" + (rotateWithShape.Value ? "1" : "0") + "\"";
            }

            xml = xml + ">";

            // An empty stop list leaves out the gsLst element entirely instead of writing an empty
            // one.
            if (gradientStops.Count > 0)
            {
                xml += "<gsLst>";

                for (int i = 0; i < gradientStops.Count; i++)
                {
                    xml += gradientStops[i].ToString(); 
                }

                xml += "</gsLst>";
            }

            if (linearGradientFill != null)
            {
                xml += linearGradientFill.ToString();
            }
            if (pathGradient != null)
            {
                xml += pathGradient.ToString();
            }
            if (tileRectangle != null)
            {
                xml += tileRectangle.ToString();
            }

            xml += "</gradFill>";

            return xml;
        }

        public IList<GradientStop> GradientStops
        {
            get { return gradientStops; }
        }

        public LinearGradientFill LinearGradientFill
        {
            get { return linearGradientFill; }
            set { linearGradientFill = value; }
        }

        public PathGradient PathGradient
        {
            get { return pathGradient; }
            set { pathGradient = value; }
        }

        public TileRectangle TileRectangle
        {
            get { return tileRectangle; }
            set { tileRectangle = value; }
        }

        public TileFlipMode TileFlip
        {
            get { return tileFlip; }
            set { tileFlip = value; }
        }

        /// <summary>
        /// Reads as false when unset, so false here cannot tell an explicit 0 from a missing
        /// attribute, and any assignment makes the attribute appear in ToString.
        /// </summary>
        public bool RotateWithShape
        {
            get 
            {
                if (rotateWithShape.HasValue)
                {
                    return rotateWithShape.Value;
                }

                return false;
            }
            set { rotateWithShape = value; }
        }
    }
}
