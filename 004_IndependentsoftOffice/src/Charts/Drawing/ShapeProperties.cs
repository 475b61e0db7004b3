/*
 * Holds the spPr element of a chart drawing shape: an optional black-and-white mode attribute and
 * thirteen optional DrawingML children covering transform, preset geometry, fills, outline,
 * effects, 3-D settings and extensions. The reader constructor scans forward until the closing
 * spPr in the chartDrawing namespace and gives each recognised child to its own parser. Clone
 * deep-copies whatever is set, and ToString writes the children in one fixed order that does not
 * follow the order they were read in. Every child field stays null until parsed or assigned, and a
 * null field is skipped both when cloning and when writing.
 */
using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Represents the visual shape properties that can be applied to a drawing object.
    /// </summary>
    public class ShapeProperties
    {
        /// <summary>
        /// Read from blipFill and exposed through PictureFill. The fill fields are independent:
        /// assigning one does not clear the others, and ToString writes every fill that is not
        /// null.
        /// </summary>
        private Independentsoft.Office.Drawing.PictureFill              fill;
        private Independentsoft.Office.Drawing.EffectList               effectList;
        private Independentsoft.Office.Drawing.GradientFill             gradientFill;
	    private Independentsoft.Office.Drawing.GroupFill                groupFill;
        private Independentsoft.Office.Drawing.Outline                  outline;
        private Independentsoft.Office.Drawing.NoFill                   noFill;
        private Independentsoft.Office.Drawing.PatternFill              patternFill;
	    private Independentsoft.Office.Drawing.PresetGeometry           presetGeometry;	
        private Independentsoft.Office.Drawing.Scene3D                  scene3D;
	    private Independentsoft.Office.Drawing.SolidFill                solidFill;	
	    private Independentsoft.Office.Drawing.Shape3D                  shape3D;
        private Independentsoft.Office.Drawing.Transform2D              transform2D;
        private Independentsoft.Office.Drawing.ExtensionList            extensionList;
        /// <summary>
        /// None acts as the not-set value: Parse changes it only for a non-empty bwMode, and
        /// ToString omits the attribute while it is None.
        /// </summary>
        private Independentsoft.Office.Drawing.BlackWhiteMode           blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None;

        /// <summary>
        /// Default constructor	   
        /// </summary>
		public ShapeProperties()
        {           
        }

		/// <summary>
		/// The reader must sit on the spPr start tag, since bwMode is read from the current node
		/// before the loop advances.
		/// </summary>
		internal ShapeProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementLocalName = "spPr";

            // Read before the loop starts, because after the first Read the reader is on another
            // node and GetAttribute would look at that node instead.
            string blackWhiteModeString = reader.XmlReader.GetAttribute("bwMode");

            if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                // The string overload of ParseBlackWhiteMode turns the attribute text into the
                // enum; the enum overload is used on the way back out in ToString.
                blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeString);
            }

            // Each pass tests the current node against the known child names in the main DrawingML
            // namespace, then checks for the end of spPr, then advances one node; an unknown child
            // is passed over node by node until its end.
            while (true)
            {
                // Only start elements match, so reaching the end tag of a child already handled
                // does not create it a second time.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // If a child appears twice, the later one replaces the earlier, since each
                    // match assigns the field again.
                    fill = new Independentsoft.Office.Drawing.PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new Independentsoft.Office.Drawing.EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new Independentsoft.Office.Drawing.GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // grpFill carries no content, so it is created without handing over the reader
                    // and the loop steps past it on its own.
                    groupFill = new Independentsoft.Office.Drawing.GroupFill();
                }
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    outline = new Independentsoft.Office.Drawing.Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // noFill is handled the same way as grpFill: no reader is passed, and the loop
                    // walks over the element.
                    noFill = new Independentsoft.Office.Drawing.NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new Independentsoft.Office.Drawing.PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    presetGeometry = new Independentsoft.Office.Drawing.PresetGeometry(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new Independentsoft.Office.Drawing.SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Independentsoft.Office.Drawing.Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Independentsoft.Office.Drawing.Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // The exit check also accepts an empty spPr, so a self-closing cdr:spPr stops on
                // the first pass instead of reading past the element.
                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // One node per pass; the break above is the only way out of the loop.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this object
        /// </summary>
        /// <returns>Returns a new object of this type</returns>
        public ShapeProperties Clone()
        {
            // The default constructor leaves every child null, so only the children set on this
            // object are cloned into the copy.
            ShapeProperties copy = new ShapeProperties();

            // The mode is an enum value and is copied directly.
            copy.blackWhiteMode = this.blackWhiteMode;

            // Each child is cloned only when present, so the copy has nulls exactly where the
            // source does.
            if (this.extensionList != null)
            {
                copy.extensionList = this.extensionList.Clone();
            }

            // The picture fill is held in the field named fill, which backs the PictureFill
            // property.
            if (this.fill != null)
            {
                copy.fill = this.fill.Clone();
            }

            if (this.effectList != null)
            {
                copy.effectList = this.effectList.Clone();
            }

            if (this.gradientFill != null)
            {
                copy.gradientFill = this.gradientFill.Clone();
            }

            if (this.groupFill != null)
            {
                copy.groupFill = this.groupFill.Clone();
            }

            if (this.outline != null)
            {
                copy.outline = this.outline.Clone();
            }

            if (this.noFill != null)
            {
                copy.noFill = this.noFill.Clone();
            }

            if (this.patternFill != null)
            {
                copy.patternFill = this.patternFill.Clone();
            }

            if (this.presetGeometry != null)
            {
                copy.presetGeometry = this.presetGeometry.Clone();
            }

            if (this.scene3D != null)
            {
                copy.scene3D = this.scene3D.Clone();
            }

            if (this.solidFill != null)
            {
                copy.solidFill = this.solidFill.Clone();
            }

            if (this.shape3D != null)
            {
                copy.shape3D = this.shape3D.Clone();
            }

            if (this.transform2D != null)
            {
                copy.transform2D = this.transform2D.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {
            string xml = "";

            // A None mode writes no attribute at all, which reads back as None.
            if (this.blackWhiteMode != Independentsoft.Office.Drawing.BlackWhiteMode.None)
            {
                // The enum overload of ParseBlackWhiteMode produces the attribute text written
                // here.
                xml += " bwMode=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(this.blackWhiteMode) + "\"";
            }

            // Children follow in a fixed order: transform, preset geometry, the fills (none,
            // solid, gradient, picture, pattern, group), outline, effects, 3-D scene, 3-D shape,
            // then extensions. For example, an object with only an outline and a solid fill writes
            // the solid fill first.
            string value = "<cdr:spPr" + xml + ">";

            if (this.transform2D != null)
            {
                value += this.transform2D.ToString();
            }

            if (this.presetGeometry != null)
            {
                value += this.presetGeometry.ToString();
            }

            if (this.noFill != null)
            {
                value += this.noFill.ToString();
            }

            if (this.solidFill != null)
            {
                value += this.solidFill.ToString();
            }

            if (this.gradientFill != null)
            {
                value += this.gradientFill.ToString();
            }

            if (this.fill != null)
            {
                value += this.fill.ToString();
            }

            if (this.patternFill != null)
            {
                value += this.patternFill.ToString();
            }

            if (this.groupFill != null)
            {
                value += this.groupFill.ToString();
            }

            if (this.outline != null)
            {
                // The outline is written after all fills and before the effect list, whatever
                // order they were read in.
                value += this.outline.ToString();                
            }

            if (this.effectList != null)
            {
                value += this.effectList.ToString();
            }

            if (this.scene3D != null)
            {
                value += this.scene3D.ToString();                
            }

            if (this.shape3D != null)
            {
                value += this.shape3D.ToString();                
            }

            if (this.extensionList != null)
            {
                // The extension list is given its element name, a:extLst, here; the other children
                // supply their own tags from their ToString.
                value += this.extensionList.ToXml("a:extLst");
            }

            value += "</cdr:spPr>";

            return value;
        }

        /// <summary>
        /// Works on rendered text: it matches exactly what ToString returns when the mode is None
        /// and every child is null, for example the output of a new ShapeProperties.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:spPr></cdr:spPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Specifies extended shape properties
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList 
	    {
		    get 
            { 
                return extensionList;
            }
		    set 
            {
                extensionList = value;
            }
	    }
        
        /// <summary>
        /// Specifies how the parent shape should look when displayed in black &amp; white color mode.
        /// </summary>
		public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode 
	    {
		    // Setting None removes the bwMode attribute from the output; any other value is
		    // written.
		    get 
            { 
                return blackWhiteMode;
            }
		    set 
            {
                blackWhiteMode = value;
            }
	    }

        /// <summary>
        /// Specifies a picture fill.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureFill PictureFill
        {
            // Backed by the field named fill, which Parse fills from a blipFill child.
            get
            {
                return fill;
            }
            set
            {
                fill = value;
            }
        }

        /// <summary>
        /// Specifies the effects for this drawing shape.
        /// </summary>
        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get
            {
                return effectList;
            }
            set
            {
                effectList = value;
            }
        }

        /// <summary>
        /// Specifies a gradient fill.
        /// </summary>
        public Independentsoft.Office.Drawing.GradientFill GradientFill
        {
            get
            {
                return gradientFill;
            }
            set
            {
                gradientFill = value;
            }
        }
        
        /// <summary>
        /// Specifies a group fill.
        /// </summary>
        public Independentsoft.Office.Drawing.GroupFill GroupFill
        {
            get
            {
                return groupFill;
            }
            set
            {
                groupFill = value;
            }
        }

        /// <summary>
        /// Specifies an outline.
        /// </summary>
        public Independentsoft.Office.Drawing.Outline Outline
        {
            get
            {
                return outline;
            }
            set
            {
                outline = value;
            }
        }

        /// <summary>
        /// Specifies no fill.
        /// </summary>
        public Independentsoft.Office.Drawing.NoFill NoFill
        {
            // Assigning a NoFill leaves any solid, gradient, picture, pattern or group fill set;
            // all of them are written.
            get
            {
                return noFill;
            }
            set
            {
                noFill = value;
            }
        }

        /// <summary>
        /// Specifies a pattern fill. 
        /// </summary>
        public Independentsoft.Office.Drawing.PatternFill PatternFill
        {
            get
            {
                return patternFill;
            }
            set
            {
                patternFill = value;
            }
        }

        /// <summary>
        /// Specifies a preset geometry.
        /// </summary>
        public Independentsoft.Office.Drawing.PresetGeometry PresetGeometry
        {
            get
            {
                return presetGeometry;
            }
            set
            {
                presetGeometry = value;
            }
        }

        /// <summary>
        /// Specifies 3-D scene properties for this drawing shape.
        /// </summary>
        public Independentsoft.Office.Drawing.Scene3D Scene3D
        {
            get
            {
                return scene3D;
            }
            set
            {
                scene3D = value;
            }
        }

        /// <summary>
        /// Specifies a solid fill.
        /// </summary>
        public Independentsoft.Office.Drawing.SolidFill SolidFill
        {
            get
            {
                return solidFill;
            }
            set
            {
                solidFill = value;
            }
        }

        /// <summary>
        /// Specifies shape 3-D formatting properties
        /// </summary>
        public Independentsoft.Office.Drawing.Shape3D Shape3D
        {
            get
            {
                return shape3D;
            }
            set
            {
                shape3D = value;
            }
        }

        /// <summary>
        /// Specifies the transform for a shape in a chart drawing.
        /// </summary>
        public Independentsoft.Office.Drawing.Transform2D Transform2D
        {
            // Returns the DrawingML transform read from an xfrm child in the main namespace, or
            // the one assigned here; it is written first inside spPr.
            get
            {
                return transform2D;
            }
            set
            {
                transform2D = value;
            }
        }
    }
}
