using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AnimationBuildDiagram : AnimationBuildObject
    {
        private AnimationDiagramBuildType type = AnimationDiagramBuildType.None;
        private bool reverseAnimation;

	public AnimationBuildDiagram()
        {
        }

        internal AnimationBuildDiagram(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads type and rev, then moves the reader to the end of bldDgm. A self-closing element
        /// stops at once.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string typeString = reader.GetAttribute("type");
            string reverseString = reader.GetAttribute("rev");

            if (typeString != null && typeString.Length > 0)
            {
                type = typeString.ParseAnimationDiagramBuildType();
            }

            // A missing or empty rev keeps reverseAnimation false.
            if (reverseString != null && reverseString.Length > 0)
            {
                reverseAnimation = reverseString.ParseBool();
            }

            while (true)
            {  
                if (reader.LocalName == "bldDgm" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();         
            }
        }

        public AnimationBuildDiagram Clone()
        {
            // Both fields are value types, so this copy shares nothing with the source.
            return new AnimationBuildDiagram() { type = type, reverseAnimation = reverseAnimation };
        }

        internal override AnimationBuildObject InternalClone()
        {
            return Clone();
        }

        /// <summary>
        /// Defaults write nothing: None drops type, and false drops rev. Output is always a
        /// self-closing element.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            string typeString = "";

            if (type != AnimationDiagramBuildType.None)
            {
                typeString = @" type=""" + type.ToAnimationDiagramBuildTypeString() + @"""";
            }

            string reverseAnimationString = "";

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
