/*
 * Represents an o:shapelayout element. The XmlReader constructor reads its v:ext attribute and its
 * idmap, regrouptable and rules children into fields. The properties expose those fields, Clone
 * copies them, and ToString writes them back as markup. The child types read themselves from the
 * same shared reader and write themselves through their own ToString.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class ShapeLayout : IVmlElement, IContentElement
    {
        private IDMap idMap;
        private RegroupTable regroupTable; 
        private RuleSet ruleSet;
        /// <summary>
        /// None stands for an absent or empty ext attribute, and ToString omits v:ext in that case,
        /// so None is never written.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

        public ShapeLayout()
        {
        }

        /// <summary>
        /// Expects the reader on the o:shapelayout start element. On return the reader sits on that
        /// element's end tag, or on the element itself if it is empty.
        /// </summary>
        internal ShapeLayout(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            String value = reader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");

            if (value != null && value.Length > 0)
            {
                extensionHandlingBehavior = EnumConverter.ParseExtensionHandlingBehavior(value);
            }

            // Runs until the reader is on an office-namespace shapelayout node that is an end tag
            // or an empty element. An empty start element therefore ends the loop before any Read.
            // Children other than the three recognised ones are stepped over node by node.
            while ((!(reader.LocalName == "shapelayout" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")) || (reader.NodeType != XmlNodeType.EndElement && !reader.IsEmptyElement))
            {
                if (reader.IsStartElement() && reader.LocalName == "idmap" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // A repeated child overwrites the earlier one, so only the last idmap,
                    // regrouptable or rules element is kept.
                    idMap = new IDMap(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "regrouptable" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    regroupTable = new RegroupTable(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "rules" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    ruleSet = new RuleSet(reader);
                }

                // Gives progress on unrecognised nodes, and after a child constructor it moves
                // past wherever that constructor stopped.
                reader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public ShapeLayout Clone()
        {
            ShapeLayout copy = new ShapeLayout();

            if (idMap != null)
            {
                copy.idMap = idMap.Clone();
            }

            if (regroupTable != null)
            {
                copy.regroupTable = regroupTable.Clone();
            }

            if (ruleSet != null)
            {
                copy.ruleSet = ruleSet.Clone();
            }

            copy.extensionHandlingBehavior = extensionHandlingBehavior;            

            return copy;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        public override String ToString()
        {
            // The o and v prefixes are written literally with no xmlns declarations, so the
            // surrounding markup must bind them. Children always come out in idmap, regrouptable,
            // rules order, and both tags are written even when all three are null.
            String retVal = "<o:shapelayout";

            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                retVal += " v:ext=\"" + EnumConverter.ToString(extensionHandlingBehavior) + "\"";
            }

            retVal += ">";

            if (idMap != null)
            {
                retVal += idMap.ToString();
            }

            if (regroupTable != null)
            {
                retVal += regroupTable.ToString();
            }

            if (ruleSet != null)
            {
                retVal += ruleSet.ToString();
            }

            retVal += "</o:shapelayout>";

            return retVal;
        }

        public IDMap IDMap
        {
            get { return idMap; }
            set { idMap = value; }
        }

        public RegroupTable RegroupTable
        {
            get { return regroupTable; }
            set { regroupTable = value; }
        }

        public RuleSet RuleSet
        {
            get { return ruleSet; }
            set { ruleSet = value; }
        }

        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }
    }
}
