/// <summary>
/// Holds two parts parsed from one element and writes them back in reverse order: the second part
/// first, then the first part. The second part is skipped when its text matches what
/// GroupSecondPart.IsEmpty tests for. Both fields start as new parts, so a group built without
/// parsing, or one whose element lacks either child, still has non-null parts for ToString,
/// CreateCopy and the properties.
/// </summary>
internal class DrawingElementGroup {
    private GroupFirstPart first = new GroupFirstPart();
    private GroupSecondPart second = new GroupSecondPart();
    public DrawingElementGroup() {
    }
    internal DrawingElementGroup(ParseContext context) {
        Parse(context);
    }
    private void Parse(ParseContext context) {
        string elementName = StringTable.Get(106933);
        while (true) {
            if (context.Reader.LocalName == StringTable.Get(106866) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                first = new GroupFirstPart(context);
            } else if (context.Reader.LocalName == StringTable.Get(114410) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                second = new GroupSecondPart(context);
            }
            if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == StringTable.Get(83999) && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement)) {
                break;
            }
            context.Reader.Read();
        }
    }
    internal DrawingElementGroup CreateCopy() {
        // This relies on both fields being set at construction, and each part is copied through
        // its own CreateCopy.
        return new DrawingElementGroup(){first = first.CreateCopy(), second = second.CreateCopy()};
    }
    public override string ToString() {
        string result = StringTable.Get(147233);
        string secondXml = second.ToString();
        if (!GroupSecondPart.IsEmpty(secondXml)) {
            result += secondXml;
        }
        result += first.ToString();
        result += StringTable.Get(147251);
        return result;
    }
    internal static bool IsEmpty(string xml) {
        // Lets callers detect a group whose serialized text equals one fixed string from the
        // table.
        return xml == StringTable.Get(147212);
    }
    internal GroupFirstPart First {
        get {
            return first;
        }
    }
    internal GroupSecondPart Second {
        get {
            return second;
        }
    }
}
