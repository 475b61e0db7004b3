/*
 * Represents an a:bldDgm entry: a diagram build type plus a reverse flag. Parsing reads both
 * attributes from the start tag, then discards every node through the closing bldDgm tag. Clone
 * copies the two values, and ToString writes a self-closing element holding only the values that
 * were set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AnimationBuildDiagram : AnimationBuildObject
    {
        /// <summary>
        /// The None default doubles as the unset marker that ToString checks before writing type.
        /// </summary>
        private AnimationDiagramBuildType type = AnimationDiagramBuildType.None;
        private bool reverseAnimation;

	public AnimationBuildDiagram()
        {
        }

        internal AnimationBuildDiagram(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string typeString = reader.XmlReader.GetAttribute("type");
            string reverseString = reader.XmlReader.GetAttribute("rev");

            if (typeString != null && typeString.Length > 0)
            {
                type = global::EnumConverter.ParseAnimationDiagramBuildType(typeString);
            }

            // A missing or empty rev leaves reverseAnimation false.
            if (reverseString != null && reverseString.Length > 0)
            {
                reverseAnimation = Util.ParseBoolean(reverseString);
            }

            // A self-closing bldDgm stops the loop at once; otherwise any children are read past
            // without being stored.
            while (true)
            {  
                if (reader.XmlReader.LocalName == "bldDgm" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();         
            }
        }

        public AnimationBuildDiagram Clone()
        {
            return new AnimationBuildDiagram() { type = type, reverseAnimation = reverseAnimation };
        }

        internal override AnimationBuildObject InternalClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string str = "";

            string typeString = "";

            if (type != AnimationDiagramBuildType.None)
            {
                typeString = @" type=""" + global::EnumConverter.FormatAnimationDiagramBuildType(type) + @"""";
            }

            string reverseAnimationString = "";

            // Only a true flag is written, as rev="1", and false is expressed by leaving the
            // attribute out; for example, type set with rev false yields <a:bldDgm type="..."/>.
            if (reverseAnimation)
            {
                reverseAnimationString = @" rev=""1""";
            }

            str = "<a:bldDgm" + typeString + reverseAnimationString + "/>";
            
            return str;
        }

        public AnimationDiagramBuildType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool ReverseAnimation
        {
            get { return reverseAnimation; }
            set { reverseAnimation = value; }
        }
    }
}
