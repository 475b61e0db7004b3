/*
 * Represents a numbering instance that refers to an abstract numbering definition by number and
 * may carry a list of level overrides. Parse reads the instance id from the current element's
 * attribute, then walks the child nodes until it reaches the element's end. Along the way it takes
 * the abstract numbering id from one child and hands the reader to NumberingLevelOverride's
 * constructor for each override child. ToString writes the id, the reference and the overrides
 * back out, and Clone copies them deeply. The properties expose the fields, with the override list
 * given out as the live list.
 */
namespace Independentsoft.Office.Word.Numbering
{
    using Independentsoft.Office.Word;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    
    [Serializable]
    public class NumberingDefinitionInstance
    {
        /// <summary>
        /// -1 means no reference is set, and ToString then writes no reference child. An id of -1
        /// likewise writes no id attribute.
        /// </summary>
        private int abstractNumberingID = -1;
        private int id = -1;
        private IList<NumberingLevelOverride> numberingLevelOverrideList = new List<NumberingLevelOverride>();

        public NumberingDefinitionInstance()
        {
        }

        internal NumberingDefinitionInstance(InternalXmlReader stream)
        {
            Parse(stream);
        }

        /// <summary>
        /// Walks the nodes the same way as the other readers here. It checks the current node
        /// against the known children in the W namespace, then checks for this element's end or a
        /// self-closing start, then calls Read.
        /// </summary>
        private void Parse(InternalXmlReader stream)
        {
            string elementName = StringTable.Get(51496);

            string idValue = stream.XmlReader.GetAttribute(StringTable.Get(35740), Namespace.W);

            if (idValue != null && idValue.Length > 0)
            {
                id = Util.ParseInt(idValue);
            }

            while (true)
            {
                if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35540) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    string value = stream.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);

                    // A missing or empty value keeps the previous abstractNumberingID, which is -1
                    // unless an earlier child set it. If the child appears twice with values, the
                    // later value wins.
                    if (value != null && value.Length > 0)
                    {
                        abstractNumberingID = Util.ParseInt(value);
                    }
                }
                else if (stream.XmlReader.IsStartElement() && stream.XmlReader.LocalName == StringTable.Get(35734) && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The override reads from the same reader, and the end check below tests
                    // whatever node the reader is on once its constructor returns.
                    NumberingLevelOverride levelOverride = new NumberingLevelOverride(stream);
                    numberingLevelOverrideList.Add(levelOverride);
                }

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
        /// Each override is cloned, so the copy can be changed without touching this instance's
        /// overrides.
        /// </summary>
        public NumberingDefinitionInstance Clone()
        {
            NumberingDefinitionInstance instance = new NumberingDefinitionInstance();
            instance.abstractNumberingID = abstractNumberingID;
            instance.id = id;

            foreach (NumberingLevelOverride levelOverride in numberingLevelOverrideList)
            {
                instance.numberingLevelOverrideList.Add(levelOverride.Clone());
            }

            return instance;
        }

        public override string ToString()
        {
            string attributes = "";

            if (id > -1)
            {
                attributes += StringTable.Get(35682) + id.ToString() + StringTable.Get(24950);
            }

            // Example: with id 2, abstract id 5 and no overrides, the output is the start piece
            // with the id attribute, one reference child holding 5, then the closing piece.
            string result = StringTable.Get(35711) + attributes + StringTable.Get(32431);

            if (abstractNumberingID > -1)
            {
                result += StringTable.Get(35696) + abstractNumberingID.ToString() + StringTable.Get(46344);
            }

            // Overrides are written in list order after the reference child.
            for (int i = 0; i < numberingLevelOverrideList.Count; i++)
            {
                result += numberingLevelOverrideList[i].ToString();
            }

            result += StringTable.Get(35679);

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

        public int AbstractNumberingID
        {
            get
            {
                return abstractNumberingID;
            }
            set
            {
                abstractNumberingID = value;
            }
        }

        /// <summary>
        /// No setter: each instance keeps its own list, which callers edit in place.
        /// </summary>
        public IList<NumberingLevelOverride> NumberingLevelOverrides
        {
            get
            {
                return numberingLevelOverrideList;
            }
        }
    }
}
