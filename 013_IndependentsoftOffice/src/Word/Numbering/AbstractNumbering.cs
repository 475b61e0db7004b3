/*
 * Holds one abstract numbering definition: an optional numeric id, a list of NumberingLevel
 * entries and several optional text settings, read from markup and written back to it. The
 * internal constructor passes an InternalXmlReader positioned on the element to Parse. Parse walks
 * forward node by node, hands level children to NumberingLevel's reader constructor and copies
 * single attribute values from the other recognised children. ToString rebuilds the markup from
 * the fields, Clone makes an independent copy, and the properties expose the fields directly.
 * Unset numbers are -1 and unset strings are null, and both are left out of the output.
 */
namespace Independentsoft.Office.Word.Numbering
{
    using Independentsoft.Office;
    using Independentsoft.Office.Word;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    
    [Serializable]
    public class AbstractNumbering
    {
        /// <summary>
        /// -1 marks the id as unset; ToString writes the id attribute only for values of 0 or more.
        /// </summary>
        private int id = -1;
        /// <summary>
        /// Parse fills this in document order and ToString writes it back in the same order. The
        /// Levels property hands out this same list, so edits made through it change what ToString
        /// emits.
        /// </summary>
        private IList<NumberingLevel> levelList = new List<NumberingLevel>();
        /// <summary>
        /// None is both the default and the value ToString skips, so a definition without a
        /// multi-level setting writes no such child.
        /// </summary>
        private MultiLevelType multiLevelType = MultiLevelType.None;
        private string name;
        private string parentID;
        private string styleName;
        private string styleReference;
        private string templateCode;

        public AbstractNumbering()
        {
        }

        /// <summary>
        /// The reader must be positioned on the definition's start element, because Parse reads the
        /// id attribute from the current node before it advances.
        /// </summary>
        internal AbstractNumbering(InternalXmlReader stream)
        {
            Parse(stream);
        }

        /// <summary>
        /// Reads the id attribute, then loops over nodes until it stands on this element's closing
        /// tag, or on the element itself when it is self-closing. Each start element is matched by
        /// local name in the W namespace. Unrecognised nodes are passed over by the Read at the
        /// bottom of the loop.
        /// </summary>
        private void Parse(InternalXmlReader stream)
        {
            string elementName = StringTable.Get(35544);

            string idValue = stream.XmlReader.GetAttribute(StringTable.Get(35540), Namespace.W);

            // A missing or empty attribute leaves id at -1 instead of passing an empty string to
            // Util.ParseInt.
            if (idValue != null && idValue.Length > 0)
            {
                id = Util.ParseInt(idValue);
            }

            while (true)
            {
                // The reader is passed on to the level's constructor, and the end check below then
                // tests whatever node the reader is on after that constructor returns.
                if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35494) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    NumberingLevel level = new NumberingLevel(stream);
                    levelList.Add(level);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35514) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    // This branch and the next four read the same attribute key from their child
                    // element. A child without that attribute sets the field to null.
                    styleName = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35504) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    parentID = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(28655) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    name = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35467) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    styleReference = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35462) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    templateCode = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35481) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    string value = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);

                    // Only a non-empty value is converted, so an absent attribute keeps the
                    // earlier multiLevelType, which is None by default.
                    if (value != null && value.Length > 0)
                    {
                        multiLevelType = EnumHelper.GetMultiLevelType(value);
                    }
                }

                // Stops on this element's end tag, or on its start tag when it is self-closing.
                // For an empty definition this happens on the first pass, before any Read.
                if (stream.XmlReader.LocalName == elementName && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (stream.XmlReader.NodeType == XmlNodeType.EndElement || stream.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                stream.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each level is cloned, so the copy's list shares no NumberingLevel objects with this one.
        /// The remaining fields are ints, an enum and strings, and they are copied by assignment.
        /// </summary>
        public AbstractNumbering Clone()
        {
            AbstractNumbering numbering = new AbstractNumbering();
            numbering.id = id;

            foreach (NumberingLevel level in levelList)
            {
                numbering.levelList.Add(level.Clone());
            }

            numbering.multiLevelType = multiLevelType;
            numbering.name = name;
            numbering.parentID = parentID;
            numbering.styleName = styleName;
            numbering.styleReference = styleReference;
            numbering.templateCode = templateCode;

            return numbering;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: an id of 0 or 7 is written as the attribute, while the default -1 gives an
            // element with no attributes.
            if (id > -1)
            {
                attributes += StringTable.Get(35434) + id.ToString() + StringTable.Get(24950);
            }

            // Child pieces follow in a fixed order: parent id, multi-level type, template code,
            // name, style name, style reference, then the levels. This order holds whatever order
            // Parse met them in.
            string result = StringTable.Get(35455) + attributes + StringTable.Get(32431);

            if (parentID != null)
            {
                // Each text value goes through Util.EncodeEscapeCharacters before it is placed in
                // the markup.
                result += StringTable.Get(35400) + Util.EncodeEscapeCharacters(parentID) + StringTable.Get(26786);
            }

            if (multiLevelType != MultiLevelType.None)
            {
                result += StringTable.Get(35416) + EnumHelper.GetString(multiLevelType) + StringTable.Get(26786);
            }

            if (templateCode != null)
            {
                result += StringTable.Get(35366) + Util.EncodeEscapeCharacters(templateCode) + StringTable.Get(26786);
            }

            if (name != null)
            {
                result += StringTable.Get(17389) + Util.EncodeEscapeCharacters(name) + StringTable.Get(26786);
            }

            if (styleName != null)
            {
                result += StringTable.Get(35382) + Util.EncodeEscapeCharacters(styleName) + StringTable.Get(26786);
            }

            if (styleReference != null)
            {
                result += StringTable.Get(35353) + Util.EncodeEscapeCharacters(styleReference) + StringTable.Get(26786);
            }

            for (int i = 0; i < levelList.Count; i++)
            {
                result += levelList[i].ToString();
            }

            result += StringTable.Get(35809);

            return result;
        }

        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Read-only property that returns the live list rather than a copy; callers add or remove
        /// levels through it.
        /// </summary>
        public IList<NumberingLevel> Levels
        {
            get
            {
                return levelList;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string ParentID
        {
            get
            {
                return parentID;
            }
            set
            {
                parentID = value;
            }
        }

        public string StyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        public string StyleReference
        {
            get
            {
                return styleReference;
            }
            set
            {
                styleReference = value;
            }
        }

        public string TemplateCode
        {
            get
            {
                return templateCode;
            }
            set
            {
                templateCode = value;
            }
        }

        public MultiLevelType MultiLevelType
        {
            get
            {
                return multiLevelType;
            }
            set
            {
                multiLevelType = value;
            }
        }
    }
}
