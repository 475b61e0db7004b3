/*
 * Holds four attribute values (id, name, description and a boolean flag) and any child markup kept
 * as raw XML, so an element read by Parse can be written back by ToString. The reader constructor
 * runs Parse, which reads the attributes and then walks the children until the end tag or empty
 * tag of its own element. Clone and the properties work on the same five fields, and IsElementName
 * lets a caller test a local name before building one.
 */
using System.Xml;

internal class NonVisualElementProperties {
    private string id;
    private string name;
    private string description;
    private bool flag;
    /// <summary>
    /// Stays null until Parse captures a child element. ToString uses null versus non-null to
    /// choose its ending, so an empty but non-null string still produces the longer form.
    /// </summary>
    private string innerXml;

    internal NonVisualElementProperties() {
    }

    internal NonVisualElementProperties(af reader) {
        Parse(reader);
    }

    private void Parse(af reader) {
        string xmlName = jv.vtr(84066);
        this.id = reader.wat.GetAttribute(jv.vtr(31210));
        this.name = reader.wat.GetAttribute(jv.vtr(28655));
        this.description = reader.wat.GetAttribute(jv.vtr(82095));
        string flagValue = reader.wat.GetAttribute(jv.vtr(48441));
        // An absent or empty value leaves flag at its default of false.
        if (flagValue != null && flagValue.Length > 0) {
            this.flag = bv.cdr(flagValue);
        }
        while (true) {
            // Any start element that is not xmlName in that namespace is copied whole.
            // ReadOuterXml also moves the reader past it, so the loop continues without an extra
            // Read. Appending to the initial null works because C# concatenation treats null as
            // empty.
            if (reader.wat.IsStartElement() && (reader.wat.LocalName != xmlName || reader.wat.NamespaceURI != jv.vtr(19286))) {
                this.innerXml += reader.wat.ReadOuterXml();
                continue;
            }
            // Stops on this element's end tag or empty tag and leaves the reader there for the
            // caller.
            if (reader.wat.LocalName == xmlName && reader.wat.NamespaceURI == jv.vtr(19286) && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)) {
                break;
            }
            reader.wat.Read();
        }
    }

    /// <summary>
    /// Strings are immutable, so copying the references gives a fully independent copy.
    /// </summary>
    internal NonVisualElementProperties Clone() {
        return new NonVisualElementProperties
        {
            description = this.description,
            id = this.id,
            flag = this.flag,
            name = this.name,
            innerXml = this.innerXml
        };
    }

    public override string ToString() {
        string text = "";
        // Each attribute is written only when its field is non-null, and its value passes through
        // al.akp first.
        if (this.id != null) {
            text = text + jv.vtr(82081) + al.akp(this.id) + jv.vtr(24950);
        }
        if (this.name != null) {
            text = text + jv.vtr(82107) + al.akp(this.name) + jv.vtr(24950);
        }
        if (this.description != null) {
            text = text + jv.vtr(82099) + al.akp(this.description) + jv.vtr(24950);
        }
        // A false flag is never written.
        if (this.flag) {
            text += jv.vtr(82058);
        }
        string x;
        if (this.innerXml != null) {
            // A non-null innerXml goes between the two fixed pieces unchanged. A null innerXml
            // takes the shorter ending with nothing inside.
            x = jv.vtr(82075) + text + jv.vtr(32431) + this.innerXml + jv.vtr(82065);
        }
        else {
            x = jv.vtr(82075) + text + jv.vtr(24870);
        }
        return x;
    }

    /// <summary>
    /// Compares the local name only, not the namespace, so a null or different name gives false.
    /// </summary>
    internal static bool IsElementName(string localName) {
        if (localName == jv.vtr(82029)) {
            return true;
        }
        return false;
    }

    internal string InnerXml {
        get {
            return innerXml;
        }
        set {
            innerXml = value;
        }
    }

    internal string Id {
        get {
            return id;
        }
        set {
            id = value;
        }
    }

    internal string Name {
        get {
            return name;
        }
        set {
            name = value;
        }
    }

    internal string Description {
        get {
            return description;
        }
        set {
            description = value;
        }
    }

    internal bool Flag {
        get {
            return flag;
        }
        set {
            flag = value;
        }
    }
}
