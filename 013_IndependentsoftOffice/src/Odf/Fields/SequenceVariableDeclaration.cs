/*
 * Holds a sequence variable declaration, made of a name, an outline level and a separation
 * character, which is read from or written as a text:sequence-decl element. The reader constructor
 * pulls the three attributes and then advances the reader past the element. ToString writes a
 * self-closing element with only the attributes that are set, and Clone copies all three fields.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public partial class SequenceVariableDeclaration
    {
        private string name;
        /// <summary>
        /// -1 means no outline level. Parse keeps it when the attribute is absent or empty, and
        /// ToString skips the attribute for any value below 0.
        /// </summary>
        private int outlineLevel = -1;
        private string separationCharacter;

        public SequenceVariableDeclaration()
        { 
        }

        internal SequenceVariableDeclaration( OdfReader reader) 
        {
            Parse(reader);
        }

        private void Parse( OdfReader reader) 
        {   
            string nodeName = "sequence-decl";

            name = reader.XmlReader.GetAttribute("name", ns);
            separationCharacter = reader.XmlReader.GetAttribute("separation-character", ns);

            string tempDisplayOutlineLevel = reader.XmlReader.GetAttribute("display-outline-level",ns);

            // int.Parse throws a FormatException on text that is not an integer, and the exception
            // propagates out of the constructor.
            if (tempDisplayOutlineLevel != null && tempDisplayOutlineLevel.Length > 0)
            {
                outlineLevel= int.Parse(tempDisplayOutlineLevel);
            }

            // Attributes are read first because they belong to the current start element. The loop
            // then calls Read until the reader is on a sequence-decl element in the same namespace
            // that is either an end tag or self-closing. An empty element therefore ends at once,
            // and a non-empty one ends on its closing tag.
            while(true) 
            {
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == ns)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public SequenceVariableDeclaration Clone()
        {
            SequenceVariableDeclaration sequenceVariableDeclaration = new SequenceVariableDeclaration();
            sequenceVariableDeclaration.name = name;
            sequenceVariableDeclaration.outlineLevel = outlineLevel;
            sequenceVariableDeclaration.separationCharacter = separationCharacter;

            return sequenceVariableDeclaration;

        }

        public override string ToString()
        {
            string attributesText = "";

            if (name != null)
            {
                attributesText += "text:name = \"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            // For example, an OutlineLevel of 2 adds text:display-outline-level="2", and 0 is
            // still written.
            if (outlineLevel > -1)
            {
                attributesText += " text:display-outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            if (separationCharacter != null)
            {
                attributesText += " text:separation-character=\"" + System.Security.SecurityElement.Escape(separationCharacter) + "\"";
            }

            // The result is always self-closing, so a declaration carries no content.
            return "<text:sequence-decl " + attributesText + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        public string SeparationCharacter
        {
            get { return separationCharacter; }
            set { separationCharacter = value; }
        }
    }
}
