/*
 * Holds the chart build settings for an animation build entry, read from and written back to a
 * bldChart element. The parser keeps only the type and animBg attributes and skips any content up
 * to the element's end.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AnimationBuildChart : AnimationBuildObject
    {
        /// <summary>
        /// None means no type attribute was present, and it suppresses the attribute on output.
        /// </summary>
        private AnimationChartBuildType type = AnimationChartBuildType.None;
        /// <summary>
        /// Defaults to false. Only true is written, as animBg="1", so a value parsed as false comes
        /// back out as an absent attribute.
        /// </summary>
        private bool animateBackground;
  
        public AnimationBuildChart()
        {
        }

        internal AnimationBuildChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string typeString = reader.XmlReader.GetAttribute("type");
            string animateBackgroundString = reader.XmlReader.GetAttribute("animBg");

            if (typeString != null && typeString.Length > 0)
            {
                type = Independentsoft.Office.EnumConverter.ParseAnimationChartBuildType(typeString);
            }

            if (animateBackgroundString != null && animateBackgroundString.Length > 0)
            {
                animateBackground = Util.ParseBoolean(animateBackgroundString);
            }

            // Advances to the closing or self-closing bldChart element, so the caller's reader
            // resumes after it.
            while (true)
            {   
                if (reader.XmlReader.LocalName == "bldChart" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();         
            }
        }

        public AnimationBuildChart Clone()
        {
            // Both fields are value types, so copying them gives an independent copy.
            return new AnimationBuildChart() { type = type, animateBackground = animateBackground };
        }

        internal override AnimationBuildObject InternalClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string str = "";

            string typeString = "";
            
            if (type != AnimationChartBuildType.None)
            {
                typeString = @" type=""" + Independentsoft.Office.EnumConverter.FormatAnimationChartBuildType(type) + @"""";
            }

            string animateBackgroundString = "";

            if (animateBackground)
            {
                animateBackgroundString = @" animBg=""1""";
            }

            // Always self-closing, since no child content is kept.
            str = "<a:bldChart" + typeString + animateBackgroundString + "/>";

            return str;
        }

        public AnimationChartBuildType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool AnimateBackground
        {
            get { return animateBackground; }
            set { animateBackground = value; }
        }
    }
}
