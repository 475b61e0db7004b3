/*
 * Holds the text-body settings of a DrawingML bodyPr element. It can read them from an Open XML
 * reader, deep-copy them, and write them back as a bodyPr XML string. The internal constructor
 * first reads the attributes of the current element through ParseAttributes. It then walks forward
 * node by node until the matching bodyPr end, storing recognised child elements in fields. Each
 * field starts at an "unset" marker: None for enums, null for references and nullable bools, -1
 * for the column count, Int32.MinValue for the rotation, or a false flag. ToString writes only
 * what differs from that marker, so parsed input round-trips without gaining defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TextBodyProperties
    {
        public TextBodyProperties()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the bodyPr start element. Attributes are read before any
        /// Read call because the reader leaves the element once it advances. For a self-closing
        /// bodyPr, the end test below matches on the first pass, so the loop breaks without reading
        /// further.
        /// </summary>
        internal TextBodyProperties(Word.OpenXmlReader reader)
        {
            ParseAttributes(reader);
            while (true)
            {

                // Only the presence of noAutofit matters here; any content it has is not read, and
                // the node is passed over by the Read at the bottom of the loop.
                if ((reader.XmlReader.LocalName == "noAutofit") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    noAutoFit = true;
                }
                else if ((reader.XmlReader.LocalName == "normAutofit") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    // The child constructor receives the reader positioned on its own start
                    // element. The end test then runs on whatever node the constructor leaves
                    // current.
                    normalAutoFit = new NormalAutoFit(reader);
                }
                else if ((reader.XmlReader.LocalName == "prstTxWarp") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    presetTextWarp = new PresetTextWarp(reader);
                }
                else if ((reader.XmlReader.LocalName == "scene3d") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    scene3d = new Scene3D(reader);
                }
                else if ((reader.XmlReader.LocalName == "sp3d") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    shape3d = new Shape3D(reader);
                }
                else if ((reader.XmlReader.LocalName == "textPlain") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    // A missing or empty val leaves noTextIn3DScene null, and ToString then writes
                    // no textPlain element at all.
                    string noTextIn3dScene = reader.XmlReader.GetAttribute("val");

                    if (noTextIn3dScene != null && noTextIn3dScene.Length > 0)
                    {
                        this.noTextIn3DScene = new Unit(noTextIn3dScene);
                    }
                }
                else if ((reader.XmlReader.LocalName == "spAutoFit") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    // spAutoFit is stored in the autoFit flag, which ToString turns back into an
                    // empty a:spAutoFit element.
                    autoFit = true;
                }
                else if ((reader.XmlReader.LocalName == "extLst") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    // Both Skip and ReadInnerXml move the reader past the whole extLst element, so
                    // the loop continues without the extra Read that would otherwise step over the
                    // following node. An empty extLst leaves extensionListXml null, so it is not
                    // written back.
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        reader.XmlReader.Skip();
                    }
                    else
                    {
                        // The extension content is kept as a raw string, without its extLst
                        // wrapper, and reinserted verbatim by ToString.
                        extensionListXml = reader.XmlReader.ReadInnerXml();
                    }

                    continue;
                }

                // The loop stops at the bodyPr end tag, or when the current node is a self-closing
                // bodyPr. Only the local name and the A namespace are compared, not depth.
                if ((reader.XmlReader.LocalName == "bodyPr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Unrecognised elements, text and their descendants are stepped through one
                    // node at a time and dropped, so they do not survive into ToString.
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Each attribute is applied only when present and non-empty; otherwise its field keeps its
        /// unset marker, so ToString omits it. Booleans and enums are parsed by the Enums helpers,
        /// and lengths become Unit objects.
        /// </summary>
        private void ParseAttributes(Word.OpenXmlReader reader)
        {
            string value = reader.XmlReader.GetAttribute("anchor");

            if (value != null && value.Length > 0)
            {
                this.anchor = Enums.ParseTextAnchoringType(value);
            }

            value = reader.XmlReader.GetAttribute("anchorCtr");

            if (value != null && value.Length > 0)
            {
                this.centerAnchor = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("bIns");

            if (value != null && value.Length > 0)
            {
                this.bottomInset = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("compatLnSpc");

            if (value != null && value.Length > 0)
            {
                this.compatibleLineSpacing = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("forceAA");

            if (value != null && value.Length > 0)
            {
                this.forceAntiAlias = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("fromWordArt");

            if (value != null && value.Length > 0)
            {
                this.fromWordArt = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("horzOverflow");

            if (value != null && value.Length > 0)
            {
                this.horizontalOverflow = Enums.ParseTextHorizontalOverflowType(value);
            }

            value = reader.XmlReader.GetAttribute("lIns");

            if (value != null && value.Length > 0)
            {
                this.leftInset = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("numCol");

            if (value != null && value.Length > 0)
            {
                // Int32.Parse throws FormatException on non-integer text, which aborts the whole
                // constructor. A parsed numCol="0" is kept, because ToString writes any value
                // above -1.
                this.columnCount = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute("rIns");

            if (value != null && value.Length > 0)
            {
                this.rightInset = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("rot");

            if (value != null && value.Length > 0)
            {
                // The rotation is stored as the raw integer from the attribute; for example,
                // rot="5400000" is written back as rot="5400000".
                this.rotation = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute("rtlCol");

            if (value != null && value.Length > 0)
            {
                this.columnsRightToLeft = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("spcCol");

            if (value != null && value.Length > 0)
            {
                this.spaceBetweenColumns = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("spcFirstLastPara");

            if (value != null && value.Length > 0)
            {
                this.enableParagraphSpacing = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("tIns");

            if (value != null && value.Length > 0)
            {
                this.topInset = new Unit(value);
            }

            value = reader.XmlReader.GetAttribute("upright");

            if (value != null && value.Length > 0)
            {
                this.textUpright = Enums.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("vert");

            if (value != null && value.Length > 0)
            {
                this.verticalText = Enums.ParseVerticalTextType(value);
            }

            value = reader.XmlReader.GetAttribute("vertOverflow");

            if (value != null && value.Length > 0)
            {
                this.verticalOverflow = Enums.ParseTextVerticalOverflowType(value);
            }

            value = reader.XmlReader.GetAttribute("wrap");

            if (value != null && value.Length > 0)
            {
                this.wrapping = Enums.ParseTextWrappingType(value);
                // Wrapping is the only enum with a separate presence flag. ToString checks this
                // flag instead of comparing wrapping with None, so wrap is written whenever it was
                // present.
                this.hasWrappingValue = true;
            }
        }

        /// <summary>
        /// Compares only the local name, case-sensitively, and ignores the namespace.
        /// </summary>
        internal static bool IsExtensionList(string localName)
        {
            if (localName == "extLst")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts from the public constructor, so every field begins at its unset marker before
        /// being overwritten. Units and child objects are cloned only when non-null. Nullable
        /// bools, enums, ints, flags and the extension string are assigned directly.
        /// </summary>
        public TextBodyProperties Clone()
        {
            TextBodyProperties copy = new TextBodyProperties();

            copy.noTextIn3DScene = this.noTextIn3DScene;

            if (this.normalAutoFit != null)
            {
                copy.normalAutoFit = this.normalAutoFit.Clone();
            }

            if (this.presetTextWarp != null)
            {
                copy.presetTextWarp = this.presetTextWarp.Clone();
            }

            if (this.scene3d != null)
            {
                copy.scene3d = this.scene3d.Clone();
            }

            if (this.shape3d != null)
            {
                copy.shape3d = this.shape3d.Clone();
            }

            copy.noAutoFit = this.noAutoFit;

            copy.anchor = this.anchor;
            copy.centerAnchor = this.centerAnchor;

            if (this.bottomInset != null)
            {
                copy.bottomInset = this.bottomInset.Clone();
            }

            copy.compatibleLineSpacing = this.compatibleLineSpacing;
            copy.forceAntiAlias = this.forceAntiAlias;
            copy.fromWordArt = this.fromWordArt;
            copy.horizontalOverflow = this.horizontalOverflow;

            if (this.leftInset != null)
            {
                copy.leftInset = this.leftInset.Clone();
            }

            copy.columnCount = this.columnCount;

            if (this.rightInset != null)
            {
                copy.rightInset = this.rightInset.Clone();
            }

            copy.rotation = this.rotation;
            copy.columnsRightToLeft = this.columnsRightToLeft;

            if (this.spaceBetweenColumns != null)
            {
                copy.spaceBetweenColumns = this.spaceBetweenColumns.Clone();
            }

            copy.enableParagraphSpacing = this.enableParagraphSpacing;

            if (this.topInset != null)
            {
                copy.topInset = this.topInset.Clone();
            }

            copy.textUpright = this.textUpright;
            copy.verticalText = this.verticalText;
            copy.verticalOverflow = this.verticalOverflow;
            copy.wrapping = this.wrapping;
            copy.hasWrappingValue = this.hasWrappingValue;

            copy.autoFit = this.autoFit;
            copy.extensionListXml = this.extensionListXml;

            return copy;
        }

        /// <summary>
        /// Builds the element with the a: prefix and no namespace declaration, so the surrounding
        /// XML must bind that prefix. Attributes come out in a fixed order and booleans as "1" or
        /// "0". Units are converted with ToEnglishMetricUnit. An explicit closing tag is always
        /// written, even with no children.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Int32.MinValue is the unset marker set by the field initializer, so any other
            // rotation, including 0, is written.
            if (rotation != Int32.MinValue)
            {
                attributes = attributes + " rot=\"" + this.rotation + "\"";
            }

            if (enableParagraphSpacing.HasValue == true)
            {
                attributes = attributes + " spcFirstLastPara=\"" + (this.enableParagraphSpacing.Value == true ? "1" : "0") + "\"";
            }

            if (verticalOverflow != TextVerticalOverflowType.None)
            {
                attributes = attributes + " vertOverflow=\"" + Enums.ToString(this.verticalOverflow) + "\"";
            }

            if (horizontalOverflow != TextHorizontalOverflowType.None)
            {
                attributes = attributes + " horzOverflow=\"" + Enums.ToString(this.horizontalOverflow) + "\"";
            }

            if (verticalText != VerticalTextType.None)
            {
                attributes = attributes + " vert=\"" + Enums.ToString(this.verticalText) + "\"";
            }

            // Uses the flag rather than a None comparison, unlike vertOverflow, horzOverflow and
            // vert above.
            if (this.hasWrappingValue == true)
            {
                attributes = attributes + " wrap=\"" + Enums.ToString(this.wrapping) + "\"";
            }

            if (leftInset != null)
            {
                attributes = attributes + " lIns=\"" + this.leftInset.ToEnglishMetricUnit() + "\"";
            }

            if (topInset != null)
            {
                attributes = attributes + " tIns=\"" + this.topInset.ToEnglishMetricUnit() + "\"";
            }

            if (rightInset != null)
            {
                attributes = attributes + " rIns=\"" + this.rightInset.ToEnglishMetricUnit() + "\"";
            }

            if (bottomInset != null)
            {
                attributes = attributes + " bIns=\"" + this.bottomInset.ToEnglishMetricUnit() + "\"";
            }

            // -1 is the unset marker, so numCol is written for 0 and above and omitted for -1 or
            // lower.
            if (columnCount > -1)
            {
                attributes = attributes + " numCol=\"" + this.columnCount + "\"";
            }

            if (spaceBetweenColumns != null)
            {
                attributes = attributes + " spcCol=\"" + this.spaceBetweenColumns.ToEnglishMetricUnit() + "\"";
            }

            if (columnsRightToLeft.HasValue == true)
            {
                attributes = attributes + " rtlCol=\"" + (this.columnsRightToLeft.Value == true ? "1" : "0") + "\"";
            }

            if (fromWordArt.HasValue == true)
            {
                attributes = attributes + " fromWordArt=\"" + (this.fromWordArt.Value == true ? "1" : "0") + "\"";
            }

            if (anchor != TextAnchoringType.None)
            {
                attributes = attributes + " anchor=\"" + Enums.ToString(this.anchor) + "\"";
            }

            if (centerAnchor.HasValue == true)
            {
                attributes = attributes + " anchorCtr=\"" + (this.centerAnchor.Value == true ? "1" : "0") + "\"";
            }

            if (forceAntiAlias.HasValue == true)
            {
                attributes = attributes + " forceAA=\"" + (this.forceAntiAlias.Value == true ? "1" : "0") + "\"";
            }

            if (textUpright.HasValue == true)
            {
                attributes = attributes + " upright=\"" + (this.textUpright.Value == true ? "1" : "0") + "\"";
            }

            if (compatibleLineSpacing.HasValue == true)
            {
                attributes = attributes + " compatLnSpc=\"" + (this.compatibleLineSpacing.Value == true ? "1" : "0") + "\"";
            }

            // Children are appended in a fixed order: prstTxWarp, normAutofit, noAutofit,
            // spAutoFit, scene3d, sp3d, textPlain, extLst. Each is written independently of the
            // others whenever its field is set.
            string xml = "<a:bodyPr" + attributes + ">";

            if (presetTextWarp != null)
            {
                xml = xml + presetTextWarp.ToString();
            }
            if (normalAutoFit != null)
            {
                xml = xml + normalAutoFit.ToString();
            }
            if (noAutoFit == true)
            {
                xml = xml + "<a:noAutofit/>";
            }
            if (autoFit == true)
            {
                xml = xml + "<a:spAutoFit/>";
            }
            if (scene3d != null)
            {
                xml = xml + scene3d.ToString();
            }
            if (shape3d != null)
            {
                xml = xml + shape3d.ToString();
            }
            if (noTextIn3DScene != null)
            {
                // The plain-text value is emitted as a Unit converted with ToEnglishMetricUnit,
                // the same way the insets are written.
                xml = xml + "<a:textPlain val=\"" + this.noTextIn3DScene.ToEnglishMetricUnit() + "\"/>";
            }
            if (extensionListXml != null)
            {
                // extensionListXml is inserted without escaping, so it must already be well-formed
                // inner XML, such as the string captured while parsing.
                xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml = xml + "</a:bodyPr>";

            return xml;
        }

        /// <summary>
        /// Holds the inner XML of extLst only; ToString adds the a:extLst wrapper. Null means no
        /// extLst is written.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Each flag maps to an empty child element in ToString: a:noAutofit here and a:spAutoFit
        /// for AutoFit.
        /// </summary>
        public bool NoAutoFit
        {
            get { return noAutoFit; }
            set { noAutoFit = value; }
        }

        public bool AutoFit
        {
            get { return autoFit; }
            set { autoFit = value; }
        }

        public PresetTextWarp PresetTextWarp
        {
            get { return presetTextWarp; }
            set { presetTextWarp = value; }
        }

        public Shape3D Shape3D
        {
            get { return shape3d; }
            set { shape3d = value; }
        }

        public Scene3D Scene3D
        {
            get { return scene3d; }
            set { scene3d = value; }
        }

        public Unit NoTextIn3DScene
        {
            get { return noTextIn3DScene; }
            set { noTextIn3DScene = value; }
        }

        public NormalAutoFit NormalAutoFit
        {
            get { return normalAutoFit; }
            set { normalAutoFit = value; }
        }

        public TextAnchoringType Anchor
        {
            get { return anchor; }
            set { anchor = value; }
        }

        /// <summary>
        /// The getter returns false when the value was never set, but any assignment, including
        /// false, makes ToString write anchorCtr. This also applies to the other bool properties
        /// backed by nullable fields.
        /// </summary>
        public bool CenterAnchor
        {
            get { return centerAnchor.GetValueOrDefault(); }
            set { centerAnchor = value; }
        }

        public Unit BottomInset
        {
            get { return bottomInset; }
            set { bottomInset = value; }
        }

        public bool CompatibleLineSpacing
        {
            get { return compatibleLineSpacing.GetValueOrDefault(); }
            set { compatibleLineSpacing = value; }
        }

        public bool ForceAntiAlias
        {
            get { return forceAntiAlias.GetValueOrDefault(); }
            set { forceAntiAlias = value; }
        }

        public bool FromWordArt
        {
            get { return fromWordArt.GetValueOrDefault(); }
            set { fromWordArt = value; }
        }

        public TextHorizontalOverflowType HorizontalOverflow
        {
            get { return horizontalOverflow; }
            set { horizontalOverflow = value; }
        }

        public Unit LeftInset
        {
            get { return leftInset; }
            set { leftInset = value; }
        }

        /// <summary>
        /// The getter returns -1 when numCol was never set; assigning -1 or less makes ToString
        /// omit numCol again.
        /// </summary>
        public int ColumnCount
        {
            get { return columnCount; }
            set { columnCount = value; }
        }

        public Unit RightInset
        {
            get { return rightInset; }
            set { rightInset = value; }
        }

        /// <summary>
        /// Int32.MinValue stands for unset here; assigning it makes ToString omit rot.
        /// </summary>
        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public bool ColumnsRightToLeft
        {
            get { return columnsRightToLeft.GetValueOrDefault(); }
            set { columnsRightToLeft = value; }
        }

        public Unit SpaceBetweenColumns
        {
            get { return spaceBetweenColumns; }
            set { spaceBetweenColumns = value; }
        }

        public bool EnableParagraphSpacing
        {
            get { return enableParagraphSpacing.GetValueOrDefault(); }
            set { enableParagraphSpacing = value; }
        }

        public Unit TopInset
        {
            get { return topInset; }
            set { topInset = value; }
        }

        public bool TextUpright
        {
            get { return textUpright.GetValueOrDefault(); }
            set { textUpright = value; }
        }

        /// <summary>
        /// Assigning VerticalTextType.None makes ToString omit vert, and the same holds for both
        /// overflow properties below.
        /// </summary>
        public VerticalTextType VerticalText
        {
            get { return verticalText; }
            set { verticalText = value; }
        }

        public TextVerticalOverflowType VerticalOverflow
        {
            get { return verticalOverflow; }
            set { verticalOverflow = value; }
        }

        /// <summary>
        /// The setter also sets hasWrappingValue. A Wrapping value set through this property is
        /// therefore written by ToString.
        /// </summary>
        public TextWrappingType Wrapping
        {
            get { return wrapping; }
            set { wrapping = value; hasWrappingValue = true; }
        }

        /// <summary>
        /// The Unit, child-object and string fields stay null when unset, and null means the
        /// matching attribute or element is not written.
        /// </summary>
        private Unit noTextIn3DScene;
        private bool noAutoFit;
        private NormalAutoFit normalAutoFit;
        private PresetTextWarp presetTextWarp;
        private Scene3D scene3d;
        private Shape3D shape3d;
        private bool autoFit;
        /// <summary>
        /// None marks the anchor as unset; ToString writes anchor only for other values.
        /// </summary>
        private TextAnchoringType anchor = TextAnchoringType.None;
        /// <summary>
        /// Nullable bools separate "never set" (null, not written) from an explicit false (written
        /// as "0").
        /// </summary>
        private bool? centerAnchor;
        private Unit bottomInset;
        private bool? compatibleLineSpacing;
        private bool? forceAntiAlias;
        private bool? fromWordArt;
        private TextHorizontalOverflowType horizontalOverflow = TextHorizontalOverflowType.None;
        private Unit leftInset;
        /// <summary>
        /// -1 marks the column count as unset; ToString's check is columnCount &gt; -1.
        /// </summary>
        private int columnCount = -1;
        private Unit rightInset;
        /// <summary>
        /// This literal equals Int32.MinValue, the value ToString compares against to decide
        /// whether rot is written.
        /// </summary>
        private int rotation = -2147483648;
        private bool? columnsRightToLeft;
        private Unit spaceBetweenColumns;
        private bool? enableParagraphSpacing;
        private Unit topInset;
        private bool? textUpright;
        private VerticalTextType verticalText = VerticalTextType.None;
        private TextVerticalOverflowType verticalOverflow = TextVerticalOverflowType.None;
        private TextWrappingType wrapping = TextWrappingType.None;
        /// <summary>
        /// Set by ParseAttributes when wrap is present and by the Wrapping setter. Clone copies it,
        /// and ToString reads it to decide whether wrap is written.
        /// </summary>
        private bool hasWrappingValue;
        /// <summary>
        /// Raw inner XML of extLst, copied by reference in Clone; strings are immutable, so the
        /// copies stay independent.
        /// </summary>
        private string extensionListXml;
    }
}
