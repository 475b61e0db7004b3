/*
 * Models a VML text-wrap element with optional horizontal anchor, vertical anchor, wrap type and
 * wrap side, and reads and writes these as XML attributes. Parse fills the four fields from an
 * ElementReader, and ToString turns them back into markup. StringTable supplies every attribute
 * name, namespace and markup fragment by integer id. Its strings are loaded once from an embedded
 * resource into a dictionary that Lookup reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Wrap : IShapeElement, IGroupElement, IContentElement
    {
        /// <summary>
        /// None marks a value that was never set; ToString writes no attribute for it.
        /// </summary>
        private HorizontalAnchorType horizontalAnchor = HorizontalAnchorType.None;
        private VerticalAnchorType verticalAnchor = VerticalAnchorType.None;
        private WrapType type = WrapType.None;
        private WrapSide side = WrapSide.None;

        public Wrap()
        {
        }

        /// <summary>
        /// Expects the reader positioned on the wrap element's start tag and leaves it on that
        /// element's end, or on the element itself if it is empty.
        /// </summary>
        internal Wrap(ElementReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(ElementReader xmlReader)
        {
            string name = StringTable.GetString(8572);

            // Each name comes from StringTable by id, so an id missing from the loaded table
            // throws when Lookup runs.
            string anchorx = xmlReader.Reader.GetAttribute(StringTable.GetString(102415));
            string anchory = xmlReader.Reader.GetAttribute(StringTable.GetString(102423));
            string type = xmlReader.Reader.GetAttribute(StringTable.GetString(25107));
            string side = xmlReader.Reader.GetAttribute(StringTable.GetString(102431));

            // A missing or empty attribute leaves the field at None, so EnumMapper only ever sees
            // non-empty text.
            if (anchorx != null && anchorx.Length > 0)
            {
                horizontalAnchor = EnumMapper.ParseHorizontalAnchorType(anchorx);
            }

            if (anchory != null && anchory.Length > 0)
            {
                verticalAnchor = EnumMapper.ParseVerticalAnchorType(anchory);
            }

            if (type != null && type.Length > 0)
            {
                this.type = EnumMapper.ParseWrapType(type);
            }

            if (side != null && side.Length > 0)
            {
                this.side = EnumMapper.ParseWrapSide(side);
            }

            // Advances until the reader sits on this element's end tag or on a self-closing
            // element with the same name and namespace. An empty wrap element satisfies the test
            // at once, so no read happens.
            while (!(xmlReader.Reader.LocalName == name && xmlReader.Reader.NamespaceURI == StringTable.GetString(114680) && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement)))
            {
                xmlReader.Reader.Read();
            }
        }

        /// <summary>
        /// The element has no children, so a new empty list is returned each call and changing it
        /// does not affect this object.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// All four fields are enum values, so the copy shares no state with the source.
        /// </summary>
        public Wrap Clone()
        {
            return new Wrap
            {
                horizontalAnchor = this.horizontalAnchor,
                side = this.side,
                type = this.type,
                verticalAnchor = this.verticalAnchor
            };
        }

        /// <summary>
        /// Both explicit interface clones forward to the public Clone, so all three return the same
        /// kind of copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are emitted in the order type, side, horizontal anchor, vertical anchor. This
        /// need not match the order they were read in.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (type != WrapType.None)
            {
                xml = xml + StringTable.GetString(25110) + EnumMapper.ConvertWrapType(type) + StringTable.GetString(29922);
            }

            if (side != WrapSide.None)
            {
                xml = xml + StringTable.GetString(102626) + EnumMapper.ConvertWrapSide(side) + StringTable.GetString(29922);
            }

            if (horizontalAnchor != HorizontalAnchorType.None)
            {
                xml = xml + StringTable.GetString(102634) + EnumMapper.ConvertHorizontalAnchorType(horizontalAnchor) + StringTable.GetString(29922);
            }

            if (verticalAnchor != VerticalAnchorType.None)
            {
                xml = xml + StringTable.GetString(102647) + EnumMapper.ConvertVerticalAnchorType(verticalAnchor) + StringTable.GetString(29922);
            }

            // The attribute text sits between an opening fragment and a closing fragment, so a
            // Wrap with every field at None still produces an element with no attributes.
            return StringTable.GetString(102592) + xml + StringTable.GetString(29906);
        }

        /// <summary>
        ///  Specifies the horizontal anchor by which to calculate the runs around the shape.
        /// </summary>
        public HorizontalAnchorType HorizontalAnchor
        {
            get { return horizontalAnchor; }
            set { horizontalAnchor = value; }
        }

        /// <summary>
        /// Specifies the vertical anchor by which to calculate the runs around the shape.
        /// </summary>
        public VerticalAnchorType VerticalAnchor
        {
            get { return verticalAnchor; }
            set { verticalAnchor = value; }
        }

        /// <summary>
        /// Specifies the type of text wrapping in effect around a shape.
        /// </summary>
        public WrapType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Specifies on which side of the shape the runs are to be located.
        /// </summary>
        public WrapSide Side
        {
            get { return side; }
            set { side = value; }
        }
    }
}

internal sealed class StringTable
{
    public static string GetString(int id)
    {
        return StringTable.StringLoader.Instance.Lookup(id);
    }

    /// <summary>
    /// Walks the characters from last to first and XORs each with 94 and with key. The result has
    /// the same length as the input.
    /// </summary>
    public static string Decrypt(int key)
    {
        char[] chars = "".ToCharArray();

        for (int i = chars.Length - 1; i >= 0; i--)
        {
            chars[i] = (char)(chars[i] ^ 94 ^ key);
        }

        return new string(chars);
    }

    public StringTable()
    {
    }

    private sealed class StringLoader
    {
        /// <summary>
        /// The static constructor assigns decrypt before Instance because the instance constructor
        /// calls it to get the resource name.
        /// </summary>
        private static readonly StringTable.DecryptDelegate decrypt;
        public static readonly StringTable.StringLoader Instance;
        private Dictionary<int, string> strings;

        static StringLoader()
        {
            decrypt = new StringTable.DecryptDelegate(StringTable.Decrypt);
            Instance = new StringTable.StringLoader();
        }

        private StringLoader()
        {
            // The manifest resource is copied into a MemoryStream so its Length and Position can
            // be read while strings are consumed.
            MemoryStream stream = StreamHelper.ToMemoryStream(IntrospectionExtensions.GetTypeInfo(typeof(StringTable.StringLoader)).Assembly.GetManifestResourceStream(decrypt.Invoke(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            strings = new Dictionary<int, string>();

            while (stream.Position < length)
            {
                // The key is taken from Position before ReadString advances. For example, the
                // string at offset 0 gets key (0 + 61) ^ 31585 = 31580. Add throws if two offsets
                // map to the same key.
                strings.Add(((int)stream.Position + 61) ^ 31585, reader.ReadString());
            }
        }

        /// <summary>
        /// An unknown id throws KeyNotFoundException rather than returning null.
        /// </summary>
        public string Lookup(int id)
        {
            return strings[id];
        }
    }

    private delegate string DecryptDelegate(int key);
}
