/*
 * Reads an OOXML math accent element (m:acc) from the shared forward-only reader into a base
 * expression and a property set, deep-copies it, and writes it back as markup. Parse walks node by
 * node and hands the reader to the Base and AccentProperties constructors when their start tags
 * appear. It stops on the closing or self-closing acc tag, so the reader ends on that node for the
 * caller. ToString writes properties before the base and drops the property block when
 * AccentProperties.IsEmpty reports it empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.Math
{
    public class Accent : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        private Base mathBase;
        /// <summary>
        /// Created up front so Character, ControlProperties, Clone and ToString can use it even
        /// when the parsed element had no accPr child.
        /// </summary>
        private AccentProperties properties = new AccentProperties();
        
        public Accent()
        {       
        }

        internal Accent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "acc";
            while (true)
            {
                // Whatever node the child constructor leaves the reader on is still tested against
                // the acc end tag below before the next Read, within the same pass.
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        this.mathBase = new Base(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "accPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        this.properties = new AccentProperties(reader);
                    }
                }
                // An empty <m:acc/> yields no EndElement node, so the IsEmptyElement branch is the
                // only way the loop ends for it.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsEmptyElement == true)
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each call returns a new empty list; the accent reports no content elements of its own.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public Accent Clone()
        {
            Accent accent = new Accent();
            // Properties are always copied; the base only when set, so cloning an accent without a
            // base gives a copy without one too.
            accent.properties = this.properties.Clone();
            if (this.mathBase != null)
            {
                accent.mathBase = this.mathBase.Clone();
            }
            return accent;
        }
        
        IMathElement IMathElement.Clone()
        {
            return this.Clone();
        }
        
        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return this.Clone();
        }

        public Base Base
        {
            get
            {
                return mathBase;
            }
            set
            {
                mathBase = value;
            }
        }

        public char Character
        {
            get
            {
                return properties.Character;
            }
            set
            {
                properties.Character = value;
            }
        }

        public ControlProperties ControlProperties
        {
            get
            {
                return properties.ControlProperties;
            }
        }

        public override string ToString()
        {
            string str = "<m:acc>";
            string str2 = this.properties.ToString();
            // A property block that IsEmpty judges empty is left out, so a default accent writes
            // only its base between the acc tags.
            if (!AccentProperties.IsEmpty(str2))
            {
                str = str + str2;
            }
            if (mathBase != null)
            {
                str = str + mathBase.ToString();
            }
            str = str + "</m:acc>";
            return str;
        }
    }
}
