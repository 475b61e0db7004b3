using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents DrawingML text body properties.
    /// </summary>
    public class TextBodyProperties
    {
        /// <summary>
        /// Represents no text in 3-D scene. Defines the amount of space the text in a shape should be flattened back from the current location in 3-D space. 
        /// </summary>
        private Unit noTextIn3DScene;
        /// <summary>
        /// The anchoring position of a block of text. Whether to anchor the text to the side of the text body bounds.
        /// </summary>
        private TextAnchoringType anchor = TextAnchoringType.None;
        /// <summary>
        /// Represents a specification for whether to anchor the text to the side of the text body bounds.
        /// </summary>
        private bool? centerAnchor;
        /// <summary>
        /// Represents the inset from the bottom of the bounding box.
        /// </summary>
        private Unit bottomInset;
        /// <summary>
        /// Represents a specification for whether to compatible line spacing.
        /// </summary>
        private bool? compatibleLineSpacing;
        /// <summary>
        /// Represents the number of columns in which to display text.
        /// </summary>
        private int columnCount = -1;
        /// <summary>
        /// Represents a specification for whether to force AntiAlias or not.
        /// </summary>
        private bool? forceAntiAlias;
        /// <summary>
        /// Represents a specification for whether the text of host shape originated from WordArt.
        /// </summary>
        private bool? fromWordArt;
        /// <summary>
        /// Represents the inset from the left of the bounding box.
        /// </summary>
        private Unit leftInset;
        /// <summary>
        /// Represents the inset from the right of the bounding box.
        /// </summary>
        private Unit rightInset;
        /// <summary>
        /// Represents text rotation.
        /// </summary>
        private int rotation = int.MinValue;
        /// <summary>
        /// Represents a specification for whether the columns of text flow right to left (RTL).
        /// </summary>
        private bool? columnsRightToLeft;
        /// <summary>
        /// Represents the space between columns of text.
        /// </summary>
        private Unit spaceBetweenColumns;
        /// <summary>
        /// Represents a specification for whether to enable paragraph spacing.
        /// </summary>
        private bool? enableParagraphSpacing;
        /// <summary>
        /// Specifies the inset from the top of the bounding box.
        /// </summary>
        private Unit topInset;
        /// <summary>
        /// Represents a setting for whether paragraph text should remain upright, even when the text is within a rotated shape.
        /// </summary>
        private bool? textUpright;
        /// <summary>
        /// Represents the vertical orientation for any text present in the body.
        /// </summary>
        private VerticalTextType verticalText = VerticalTextType.None;
        /// <summary>
        /// Represents text vertical overflow option.
        /// </summary>
        private TextVerticalOverflowType verticalOverflow = TextVerticalOverflowType.None;
        /// <summary>
        /// Represents text horizontal overflow option.
        /// </summary>
        private TextHorizontalOverflowType horizontalOverflow = TextHorizontalOverflowType.None;
        /// <summary>
        /// Represents option for wrapping text within a shape bounding box.
        /// </summary>
        private TextWrappingType wrapping = TextWrappingType.None;
        /// <summary>
        /// Represents a specification for whether the wrapping option has been set or not.
        /// </summary>
        private bool wrappingSet;
        /// <summary>
        /// Represents preset text warp.
        /// </summary>
        private PresetTextWarp presetTextWarp;
        /// <summary>
        /// Represents no AutoFit specification for a text body.
        /// </summary>
        private bool noAutoFit;
        /// <summary>
        /// Represents normal AutoFit specification.
        /// </summary>
        private NormalAutoFit normalAutoFit;
        /// <summary>
        /// Represents a shape specific AutoFit.
        /// </summary>
        private bool autoFit;
        /// <summary>
        /// Represents 3-D scene properties.
        /// </summary>
        private Scene3D scene3D;
        /// <summary>
        /// Represents 3-D shape properties.
        /// </summary>
        private Shape3D shape3D;
        /// <summary>
        /// Represents an extension list.
        /// </summary>
        private ExtensionList extensionList;

        /// <summary>
        /// Creates new text body properties.
        /// </summary>
        public TextBodyProperties()
        {
        }

        /// <summary>
        /// Reads the attributes and children of a bodyPr element. The reader must be positioned on
        /// that start element, and it is left on its end tag, or on the element itself if it is
        /// empty.
        /// </summary>
        internal TextBodyProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader still sits on the bodyPr start tag. Once the
        /// loop below advances, GetAttribute would read from child nodes instead.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "bodyPr";

            string anchorValue = reader.XmlReader.GetAttribute("anchor");
            string anchorCenterValue = reader.XmlReader.GetAttribute("anchorCtr");
            string bottomInsetValue = reader.XmlReader.GetAttribute("bIns");
            string compatibleLineSpacingValue = reader.XmlReader.GetAttribute("compatLnSpc");
            string forceAntiAliasValue = reader.XmlReader.GetAttribute("forceAA");
            string fromWordArtValue = reader.XmlReader.GetAttribute("fromWordArt");
            string horizontalOverflowValue = reader.XmlReader.GetAttribute("horzOverflow");
            string leftInsetValue = reader.XmlReader.GetAttribute("lIns");
            string columnCountValue = reader.XmlReader.GetAttribute("numCol");
            string rightInsetValue = reader.XmlReader.GetAttribute("rIns");
            string rotationValue = reader.XmlReader.GetAttribute("rot");
            string columnsRightToLeftValue = reader.XmlReader.GetAttribute("rtlCol");
            string spaceBetweenColumnsValue = reader.XmlReader.GetAttribute("spcCol");
            string enableParagraphSpacingValue = reader.XmlReader.GetAttribute("spcFirstLastPara");
            string topInsetValue = reader.XmlReader.GetAttribute("tIns");
            string textUprightValue = reader.XmlReader.GetAttribute("upright");
            string verticalTextValue = reader.XmlReader.GetAttribute("vert");
            string verticalOverflowValue = reader.XmlReader.GetAttribute("vertOverflow");
            string wrappingValue = reader.XmlReader.GetAttribute("wrap");

            // An attribute that is missing or empty leaves the field at its default. For enums
            // that default is None, for nullables it is null, and for Unit fields it is null.
            // ToString then leaves such attributes out, so an absent attribute stays absent on
            // write.
            if (anchorValue != null && anchorValue.Length > 0)
            {
                anchor = DrawingEnumUtil.ParseTextAnchoringType(anchorValue);
            }
            if (anchorCenterValue != null && anchorCenterValue.Length > 0)
            {
                centerAnchor = DrawingEnumUtil.ParseBoolean(anchorCenterValue);
            }
            if (bottomInsetValue != null && bottomInsetValue.Length > 0)
            {
                bottomInset = new Unit(bottomInsetValue);
            }
            if (compatibleLineSpacingValue != null && compatibleLineSpacingValue.Length > 0)
            {
                compatibleLineSpacing = DrawingEnumUtil.ParseBoolean(compatibleLineSpacingValue);
            }
            if (forceAntiAliasValue != null && forceAntiAliasValue.Length > 0)
            {
                forceAntiAlias = DrawingEnumUtil.ParseBoolean(forceAntiAliasValue);
            }
            if (fromWordArtValue != null && fromWordArtValue.Length > 0)
            {
                fromWordArt = DrawingEnumUtil.ParseBoolean(fromWordArtValue);
            }
            if (horizontalOverflowValue != null && horizontalOverflowValue.Length > 0)
            {
                horizontalOverflow = DrawingEnumUtil.ParseTextHorizontalOverflowType(horizontalOverflowValue);
            }
            if (leftInsetValue != null && leftInsetValue.Length > 0)
            {
                leftInset = new Unit(leftInsetValue);
            }
            // A numCol value that is not an integer makes int.Parse throw, and the whole parse
            // fails. The same holds for rot below.
            if (columnCountValue != null && columnCountValue.Length > 0)
            {
                columnCount = int.Parse(columnCountValue);
            }
            if (rightInsetValue != null && rightInsetValue.Length > 0)
            {
                rightInset = new Unit(rightInsetValue);
            }
            if (rotationValue != null && rotationValue.Length > 0)
            {
                // int.MinValue is the sentinel for "not set". A document that literally holds that
                // value would therefore be dropped on write.
                rotation = int.Parse(rotationValue);
            }
            if (columnsRightToLeftValue != null && columnsRightToLeftValue.Length > 0)
            {
                columnsRightToLeft = DrawingEnumUtil.ParseBoolean(columnsRightToLeftValue);
            }
            if (spaceBetweenColumnsValue != null && spaceBetweenColumnsValue.Length > 0)
            {
                spaceBetweenColumns = new Unit(spaceBetweenColumnsValue);
            }
            if (enableParagraphSpacingValue != null && enableParagraphSpacingValue.Length > 0)
            {
                enableParagraphSpacing = DrawingEnumUtil.ParseBoolean(enableParagraphSpacingValue);
            }
            if (topInsetValue != null && topInsetValue.Length > 0)
            {
                topInset = new Unit(topInsetValue);
            }
            if (textUprightValue != null && textUprightValue.Length > 0)
            {
                textUpright = DrawingEnumUtil.ParseBoolean(textUprightValue);
            }
            if (verticalTextValue != null && verticalTextValue.Length > 0)
            {
                verticalText = DrawingEnumUtil.ParseVerticalTextType(verticalTextValue);
            }
            if (verticalOverflowValue != null && verticalOverflowValue.Length > 0)
            {
                verticalOverflow = DrawingEnumUtil.ParseTextVerticalOverflowType(verticalOverflowValue);
            }
            if (wrappingValue != null && wrappingValue.Length > 0)
            {
                // Wrapping has a separate flag because TextWrappingType.None is the default.
                // Without the flag, a wrap attribute that was read could not be told apart from
                // one that was never given.
                wrapping = DrawingEnumUtil.ParseTextWrappingType(wrappingValue);
                wrappingSet = true;
            }

            // The loop steps through every node until the closing bodyPr tag. It checks the
            // current node before calling Read, so the start tag itself is also tested against the
            // child names. That test is harmless because the names differ.
            while (true)
            {
                if (reader.XmlReader.LocalName == "noAutofit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noAutoFit = true;
                }
                else if (reader.XmlReader.LocalName == "normAutofit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The child constructors consume their own elements. The end check below then
                    // sees that child's end tag, which has a different local name, so the loop
                    // goes on.
                    normalAutoFit = new NormalAutoFit(reader);
                }
                else if (reader.XmlReader.LocalName == "prstTxWarp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    presetTextWarp = new PresetTextWarp(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "flatTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // flatTx carries only the z depth, so it is stored as a Unit and not as its
                    // own object.
                    string noTextIn3DSceneValue = reader.XmlReader.GetAttribute("z");

                    if (noTextIn3DSceneValue != null && noTextIn3DSceneValue.Length > 0)
                    {
                        noTextIn3DScene = new Unit(noTextIn3DSceneValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "spAutoFit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    autoFit = true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // An empty bodyPr (<a:bodyPr/>) has no end tag. IsEmptyElement stops the loop on
                // the start tag itself.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the properties.
        /// </summary>
        /// <returns>Copy of the properties.</returns>
        public TextBodyProperties Clone()
        {
            // Unit, auto-fit, warp, 3-D and extension objects are cloned deeply, so the copy can
            // be edited without touching the source. Nullable and enum fields are value types and
            // are copied directly.
            TextBodyProperties copy = new TextBodyProperties();
            // noTextIn3DScene is assigned by reference, unlike the inset Units, so the copy and
            // the source share that instance.
            copy.noTextIn3DScene = noTextIn3DScene;
            copy.noAutoFit = noAutoFit;

            if (normalAutoFit != null)
            {
                copy.normalAutoFit = normalAutoFit.Clone();
            }
            if (presetTextWarp != null)
            {
                copy.presetTextWarp = presetTextWarp.Clone();
            }
            if (scene3D != null)
            {
                copy.scene3D = scene3D.Clone();
            }
            if (shape3D != null)
            {
                copy.shape3D = shape3D.Clone();
            }

            copy.autoFit = autoFit;
            copy.anchor = anchor;
            copy.centerAnchor = centerAnchor;

            if (bottomInset != null)
            {
                copy.bottomInset = bottomInset.Clone();
            }

            copy.compatibleLineSpacing = compatibleLineSpacing;
            copy.forceAntiAlias = forceAntiAlias;
            copy.fromWordArt = fromWordArt;
            copy.horizontalOverflow = horizontalOverflow;

            if (leftInset != null)
            {
                copy.leftInset = leftInset.Clone();
            }

            copy.columnCount = columnCount;

            if (rightInset != null)
            {
                copy.rightInset = rightInset.Clone();
            }

            copy.rotation = rotation;
            copy.columnsRightToLeft = columnsRightToLeft;

            if (spaceBetweenColumns != null)
            {
                copy.spaceBetweenColumns = spaceBetweenColumns.Clone();
            }

            copy.enableParagraphSpacing = enableParagraphSpacing;

            if (topInset != null)
            {
                copy.topInset = topInset.Clone();
            }

            copy.textUpright = textUpright;
            copy.verticalText = verticalText;
            copy.verticalOverflow = verticalOverflow;
            copy.wrapping = wrapping;
            copy.wrappingSet = wrappingSet;

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns a String representation of the text body properties.
        /// </summary>
        /// <returns>The String representation of the text body properties.</returns>
        public override string ToString()
        {
            // Each attribute is emitted only when it differs from its "not set" value. For
            // rotation that value is int.MinValue, for the column count it is -1, for the enums it
            // is None, and for the nullables and Units it is null. Round-tripping therefore keeps
            // absent attributes absent.
            string bodyAttributes = "";

            if (rotation > int.MinValue)
            {
                bodyAttributes += " rot=\"" + rotation.ToString() + "\"";
            }
            if (enableParagraphSpacing != null)
            {
                // Booleans are written as "1" and "0". A nullable set to false is still written,
                // as "0".
                bodyAttributes += " spcFirstLastPara=\"" + (enableParagraphSpacing == true ? "1" : "0") + "\"";
            }
            if (verticalOverflow != TextVerticalOverflowType.None)
            {
                bodyAttributes += " vertOverflow=\"" + DrawingEnumUtil.ParseTextVerticalOverflowType(verticalOverflow) + "\"";
            }
            if (horizontalOverflow != TextHorizontalOverflowType.None)
            {
                bodyAttributes += " horzOverflow=\"" + DrawingEnumUtil.ParseTextHorizontalOverflowType(horizontalOverflow) + "\"";
            }
            if (verticalText != VerticalTextType.None)
            {
                bodyAttributes += " vert=\"" + DrawingEnumUtil.ParseVerticalTextType(verticalText) + "\"";
            }
            if (wrappingSet)
            {
                bodyAttributes += " wrap=\"" + DrawingEnumUtil.ParseTextWrappingType(wrapping) + "\"";
            }
            if (leftInset != null)
            {
                // Units are written in English Metric Units whatever unit they were created in.
                // For example, one inch is written as 914400.
                bodyAttributes += " lIns=\"" + leftInset.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (topInset != null)
            {
                bodyAttributes += " tIns=\"" + topInset.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (rightInset != null)
            {
                bodyAttributes += " rIns=\"" + rightInset.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (bottomInset != null)
            {
                bodyAttributes += " bIns=\"" + bottomInset.ToEnglishMetricUnit().ToString() + "\"";
            }
            // A column count of 0 is written. Only a negative count is left out.
            if (columnCount > -1)
            {
                bodyAttributes += " numCol=\"" + columnCount.ToString() + "\"";
            }
            if (spaceBetweenColumns != null)
            {
                bodyAttributes += " spcCol=\"" + spaceBetweenColumns.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (columnsRightToLeft != null)
            {
                bodyAttributes += " rtlCol=\"" + (columnsRightToLeft == true ? "1" : "0") + "\"";
            }
            if (fromWordArt != null)
            {
                bodyAttributes += " fromWordArt=\"" + (fromWordArt == true ? "1" : "0") + "\"";
            }
            if (anchor != TextAnchoringType.None)
            {
                bodyAttributes += " anchor=\"" + DrawingEnumUtil.ParseTextAnchoringType(anchor) + "\"";
            }
            if (centerAnchor != null)
            {
                bodyAttributes += " anchorCtr=\"" + (centerAnchor == true ? "1" : "0") + "\"";
            }
            if (forceAntiAlias != null)
            {
                bodyAttributes += " forceAA=\"" + (forceAntiAlias == true ? "1" : "0") + "\"";
            }
            if (textUpright != null)
            {
                bodyAttributes += " upright=\"" + (textUpright == true ? "1" : "0") + "\"";
            }
            if (compatibleLineSpacing != null)
            {
                bodyAttributes += " compatLnSpc=\"" + (compatibleLineSpacing == true ? "1" : "0") + "\"";
            }

            string tempValue = "<a:bodyPr" + bodyAttributes + ">";
            
            // The child elements are written in a fixed order: the warp, then the auto-fit
            // options, then the 3-D scene and shape, then flatTx and extLst. Parse accepts them in
            // any order, but a writer must keep this sequence for the output to follow the schema
            // order.
            if (presetTextWarp != null)
            {
                tempValue += presetTextWarp.ToString();
            }
            if (normalAutoFit != null)
            {
                tempValue += normalAutoFit.ToString();
            }
            // noAutoFit, normalAutoFit and autoFit are independent. If more than one is set, all
            // of them are emitted.
            if (noAutoFit)
            {
                tempValue += "<a:noAutofit/>";
            }
            if (autoFit)
            {
                tempValue += "<a:spAutoFit/>";
            }
            if (scene3D != null)
            {
                tempValue += scene3D.ToString();
            }
            if (shape3D != null)
            {
                tempValue += shape3D.ToString();
            }
            if (noTextIn3DScene != null)
            {
                tempValue += "<a:flatTx z=\"" + noTextIn3DScene.ToEnglishMetricUnit().ToString() + "\"/>";
            }
            if (extensionList != null)
            {
                tempValue += extensionList.ToXml("a:extLst");
            }

            tempValue += "</a:bodyPr>";
            return tempValue;
        }

        /// <summary>
        /// Compares the string against the exact output for an instance with nothing set. Any
        /// attribute or child makes this false. It does not recognise the self-closing form.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:bodyPr></a:bodyPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Represents an extension list.
        /// </summary>
        public ExtensionList ExtensionList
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
        /// Represents no AutoFit specification for a text body.
        /// </summary>
        public bool NoAutoFit
        {
            get
            {
                return noAutoFit;
            }
            set
            {
                noAutoFit = value;
            }
        }
        /// <summary>
        /// Represents a shape specific AutoFit.
        /// </summary>
        public bool AutoFit
        {
            get
            {
                return autoFit;
            }
            set
            {
                autoFit = value;
            }
        }
        /// <summary>
        /// Represents preset text warp.
        /// </summary>
        public PresetTextWarp PresetTextWarp
        {
            get
            {
                return presetTextWarp;
            }
            set
            {
                presetTextWarp = value;
            }
        }
        /// <summary>
        /// Represents 3-D shape properties.
        /// </summary>
        public Shape3D Shape3D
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
        /// Represents 3-D scene properties.
        /// </summary>
        public Scene3D Scene3D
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
        /// Represents no text in 3-D scene. Defines the amount of space the text in a shape should be flattened back from the current location in 3-D space. 
        /// </summary>
        public Unit NoTextIn3DScene
        {
            get
            {
                return noTextIn3DScene;
            }
            set
            {
                noTextIn3DScene = value;
            }
        }
        /// <summary>
        /// Represents normal AutoFit specification
        /// </summary>
        public NormalAutoFit NormalAutoFit
        {
            get
            {
                return normalAutoFit;
            }
            set
            {
                normalAutoFit = value;
            }
        }
        /// <summary>
        /// Represents the anchoring position of a block of text.
        /// </summary>
        public TextAnchoringType Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }
        /// <summary>
        /// Represents whether to anchor the text to the side of the text body bounds.
        /// </summary>
        public bool CenterAnchor
        {
            // The getter returns false when the attribute was never set. Assigning either value
            // through the setter marks it as set, so false is then written explicitly.
            get
            {
                return centerAnchor.GetValueOrDefault();
            }
            set
            {
                centerAnchor = value;
            }
        }
        /// <summary>
        /// Represents the inset from the bottom of the bounding box.
        /// </summary>
        public Unit BottomInset
        {
            get
            {
                return bottomInset;
            }
            set
            {
                bottomInset = value;
            }
        }
        /// <summary>
        /// Represents a specification for whether to compatible line spacing.
        /// </summary>
        public bool CompatibleLineSpacing
        {
            get
            {
                return compatibleLineSpacing.GetValueOrDefault();
            }
            set
            {
                compatibleLineSpacing = value;
            }
        }
        /// <summary>
        /// Represents a setting for whether to force AntiAlias or not.
        /// </summary>
        public bool ForceAntiAlias
        {
            get
            {
                return forceAntiAlias.GetValueOrDefault();
            }
            set
            {
                forceAntiAlias = value;
            }
        }
        /// <summary>
        /// Represents a setting for whether the text of host shape originated from WordArt.
        /// </summary>
        public bool FromWordArt
        {
            get
            {
                return fromWordArt.GetValueOrDefault();
            }
            set
            {
                fromWordArt = value;
            }
        }
        /// <summary>
        /// Represents text horizontal overflow option.
        /// </summary>
        public TextHorizontalOverflowType HorizontalOverflow
        {
            get
            {
                return horizontalOverflow;
            }
            set
            {
                horizontalOverflow = value;
            }
        }
        /// <summary>
        /// Represents the inset from the left of the bounding box.
        /// </summary>
        public Unit LeftInset
        {
            get
            {
                return leftInset;
            }
            set
            {
                leftInset = value;
            }
        }
        /// <summary>
        /// Represents the number of columns in which to display text.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return columnCount;
            }
            set
            {
                columnCount = value;
            }
        }
        /// <summary>
        /// Represents the inset from the right of the bounding box.
        /// </summary>
        public Unit RightInset
        {
            get
            {
                return rightInset;
            }
            set
            {
                rightInset = value;
            }
        }
        /// <summary>
        /// Represents the rotation of text within a shape bounding box.
        /// </summary>
        public int Rotation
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
        /// <summary>
        /// Represents whether the columns of text flow right to left (RTL).
        /// </summary>
        public bool ColumnsRightToLeft
        {
            get
            {
                return columnsRightToLeft.GetValueOrDefault();
            }
            set
            {
                columnsRightToLeft = value;
            }
        }
        /// <summary>
        /// Represents the space between columns of text.
        /// </summary>
        public Unit SpaceBetweenColumns
        {
            get
            {
                return spaceBetweenColumns;
            }
            set
            {
                spaceBetweenColumns = value;
            }
        }
        /// <summary>
        /// Represents whether to enable paragraph spacing.
        /// </summary>
        public bool EnableParagraphSpacing
        {
            get
            {
                return enableParagraphSpacing.GetValueOrDefault();
            }
            set
            {
                enableParagraphSpacing = value;
            }
        }
        /// <summary>
        /// Represents the inset from the top of the bounding box.
        /// </summary>
        public Unit TopInset
        {
            get
            {
                return topInset;
            }
            set
            {
                topInset = value;
            }
        }
        /// <summary>
        /// Represents a setting for whether paragraph text should remain upright, even when the text is within a rotated shape.
        /// </summary>
        public bool TextUpright
        {
            get
            {
                return textUpright.GetValueOrDefault();
            }
            set
            {
                textUpright = value;
            }
        }
        /// <summary>
        /// Represents the vertical orientation for any text present in the body. 
        /// </summary>
        public VerticalTextType VerticalText
        {
            get
            {
                return verticalText;
            }
            set
            {
                verticalText = value;
            }
        }
        /// <summary>
        /// Represents text vertical overflow option.
        /// </summary>
        public TextVerticalOverflowType VerticalOverflow
        {
            get
            {
                return verticalOverflow;
            }
            set
            {
                verticalOverflow = value;
            }
        }
        /// <summary>
        /// Represents option for wrapping text within a shape bounding box.
        /// </summary>
        public TextWrappingType Wrapping
        {
            get
            {
                return wrapping;
            }
            // Setting Wrapping also sets wrappingSet, so a value assigned here is written by
            // ToString.
            set
            {
                wrapping = value;
                wrappingSet = true;
            }
        }
    }
}
