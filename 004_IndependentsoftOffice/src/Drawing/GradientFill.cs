/*
 * Models a DrawingML gradient fill. It reads a gradFill element from an InternalXmlReader into
 * gradient stops, linear or path shading, a tile rectangle and two optional attributes, and
 * ToString writes them back as a:gradFill markup. Parse walks the reader forward and hands each
 * recognized child to its own class. That class consumes the child up to its end tag before the
 * loop resumes. Clone deep-copies every part, so a copy shares no child objects with its source.
 * Unset state is kept apart from default values (null fields, TileFlipMode.NotSet, a null bool?),
 * so ToString can leave out anything that was never given.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GradientFill : IFill
    {
        private LinearGradientFill linearGradientFill = null;      
        private PathGradient pathGradient = null;
        private TileRectangle tileRectangle = null;
        /// <summary>
        /// NotSet marks the flip attribute as absent; ToString writes flip only for other values.
        /// </summary>
        private TileFlipMode tileFlip = TileFlipMode.NotSet;
        /// <summary>
        /// Nullable so that an absent rotWithShape attribute stays absent on output; the
        /// RotateWithShape property shows how it becomes set.
        /// </summary>
        private bool? rotateWithShape = null;
        /// <summary>
        /// Never null. It is exposed as a live list through GradientStops, so callers add or remove
        /// stops on it directly.
        /// </summary>
        private IList<GradientStop> gradientStops = new List<GradientStop>();

        public GradientFill()
        {
        }

        internal GradientFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the gradFill start element, so that GetAttribute reads that
        /// element's attributes. It returns with the reader on the matching end tag, or on the
        /// start element itself when the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "gradFill";
            string flip = reader.XmlReader.GetAttribute("flip");
            string rotWithShape = reader.XmlReader.GetAttribute("rotWithShape");

            // An attribute that is present but empty is treated as absent, which leaves the NotSet
            // and null defaults in place.
            if (flip != null && flip.Length > 0)
            {
                this.tileFlip = DrawingEnumUtil.ParseTileFlipMode(flip);
            }

            if (rotWithShape != null && rotWithShape.Length > 0)
            {
                this.rotateWithShape = DrawingEnumUtil.ParseBoolean(rotWithShape);
            }              

            while (true)
            {   
                // Each branch hands off to a child parser that leaves the reader on that child's
                // end tag; the closing check below then fails and Read moves past it.
                if (reader.XmlReader.LocalName == "gsLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //gsLst   == CT_GradientStopList
                {
                    // Collects each gs element in document order until the gsLst end tag; a
                    // self-closing gsLst leaves the list as it was.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "gs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //gs  == CT_GradientStop
                        {
                            GradientStop gradientStop = new GradientStop(reader);
                            gradientStops.Add(gradientStop);
                        }

                        if (reader.XmlReader.LocalName == "gsLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "lin" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //lin    == CT_LinearGradientFillProperties
                {
                    this.linearGradientFill = new LinearGradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //path   == CT_PathGradientFillProperties
                {
                    this.pathGradient = new PathGradient(reader);
                }
                else if (reader.XmlReader.LocalName == "tileRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //tileRect == CT_RelativeRect
                {
                    this.tileRectangle = new TileRectangle(reader);
                }                   

                // Stops on gradFill's own end tag, or at once when the start element was
                // self-closing, since no end tag follows in that case.
                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GradientFill Clone()
        {
            GradientFill gradientFill = new GradientFill();

            // Each stop is cloned, so editing the copy's stops leaves the source's stops
            // unchanged.
            foreach (GradientStop gradientStop in gradientStops)
            {
                gradientFill.gradientStops.Add(gradientStop.Clone());
            }
            if (linearGradientFill != null)
            {
                gradientFill.linearGradientFill = this.linearGradientFill.Clone();
            }
            if (pathGradient != null)
            {
                gradientFill.pathGradient = this.pathGradient.Clone();
            }
            if (tileRectangle != null)
            {
                gradientFill.tileRectangle = this.tileRectangle.Clone();
            }
            
            gradientFill.tileFlip = tileFlip;
            gradientFill.rotateWithShape = rotateWithShape;

            return gradientFill;
        }

        IFill IFill.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string gradientFill = "";

            if (tileFlip != TileFlipMode.NotSet)
            {
                // The ParseTileFlipMode overload taking the enum turns it back into attribute
                // text.
                gradientFill = gradientFill + " flip=\"" + DrawingEnumUtil.ParseTileFlipMode(tileFlip) + "\"";
            }

            if (rotateWithShape != null)
            {
                // Written as 1 or 0, so a false value that was set explicitly still appears as
                // rotWithShape="0".
                gradientFill = gradientFill + " rotWithShape=\"" + (rotateWithShape.Value ? "1" : "0") + "\"";
            }

            string retVal = "<a:gradFill" + gradientFill + ">";

            // An empty stop list leaves out gsLst entirely. The children always follow in the
            // fixed order gsLst, lin, path, tileRect, whatever order they were read in.
            if (gradientStops.Count > 0)
            {
                retVal = retVal + "<a:gsLst>";

                for (int i = 0; i < gradientStops.Count; i++)
                {
                    retVal = retVal + gradientStops[i].ToString();
                }

                retVal = retVal + "</a:gsLst>";
            }

            if (linearGradientFill != null)
            {
                retVal = retVal + linearGradientFill.ToString();
            }

            if (pathGradient != null)
            {
                retVal = retVal + pathGradient.ToString();
            }

            if (tileRectangle != null)
            {
                retVal = retVal + tileRectangle.ToString();
            }

            retVal = retVal + "</a:gradFill>";

            return retVal;
        }

        /// <summary>
        /// Get-only: the list instance is fixed, so callers edit its contents rather than replace
        /// it.
        /// </summary>
        public IList<GradientStop> GradientStops
        {
            get
            {
                return gradientStops;
            }
        }

        public LinearGradientFill LinearGradientFill
        {
            get
            {
                return this.linearGradientFill;
            }
            set
            {
                this.linearGradientFill = value;
            }
        }

        public PathGradient PathGradient
        {
            get
            {
                return this.pathGradient;
            }
            set
            {
                this.pathGradient = value;
            }
        }

        public TileRectangle TileRectangle
        {
            get
            {
                return this.tileRectangle;
            }
            set
            {
                this.tileRectangle = value;
            }
        }

        public TileFlipMode TileFlip
        {
            get
            {
                return this.tileFlip;
            }
            set
            {
                this.tileFlip = value;
            }
        }

        /// <summary>
        /// Reading an unset value yields false. Any assignment, false included, makes rotWithShape
        /// appear in ToString output.
        /// </summary>
        public bool RotateWithShape
        {
            get
            {
                return rotateWithShape ?? default(bool);
            }
            set
            {
                rotateWithShape = value;
            }
        }
    }

    
}
