/*
 * Describes which part of a chart an animation targets: a build step plus optional category and
 * series indices. These are read from the element's attributes and written back as a self-closing
 * element. int.MinValue serves as the unset marker for both indices, and ToString emits an index
 * only when it differs from that marker.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class AnimationChartElement : AnimationElement
    {
        private ChartAnimationBuildStep buildStep = ChartAnimationBuildStep.None;
        /// <summary>
        /// int.MinValue means unset, so assigning it through CategoryIndex also removes the
        /// attribute from the output; seriesIndex follows the same rule.
        /// </summary>
        private int categoryIndex = int.MinValue;
        private int seriesIndex = int.MinValue;

        public AnimationChartElement()
        {
        }

        internal AnimationChartElement(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string buildStepString = reader.XmlReader.GetAttribute("bldStep");
            string categoryIndexString = reader.XmlReader.GetAttribute("categoryIdx");
            string seriesIndexString = reader.XmlReader.GetAttribute("seriesIdx");

            if (buildStepString != null && buildStepString.Length > 0)
            {
                buildStep = global::PresentationEnumConverter.ParseChartAnimationBuildStep(buildStepString);
            }

            if (categoryIndexString != null && categoryIndexString.Length > 0)
            {
                // int.Parse throws on text that is not an integer or lies outside the int range,
                // so malformed input aborts parsing.
                categoryIndex = int.Parse(categoryIndexString);
            }

            if (seriesIndexString != null && seriesIndexString.Length > 0)
            {
                seriesIndex = int.Parse(seriesIndexString);
            }

            // The only exit is a closing or self-closing bldChart element in the A namespace.
            while (true)
            {   
                if (reader.XmlReader.LocalName == "bldChart" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();         
            }
        }

        public AnimationChartElement Clone()
        {
            // All three fields are value types, so this copies the whole state this class
            // declares.
            return new AnimationChartElement() { buildStep = buildStep, categoryIndex = categoryIndex, seriesIndex=seriesIndex };
        }

        internal override AnimationElement CloneAnimationElement()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are written in the order seriesIdx, categoryIdx, bldStep. Example:
        /// seriesIndex 2 with the other two unset gives &lt;a:bldChart seriesIdx="2"/&gt;. A
        /// seriesIndex of 0 is still written, because only int.MinValue counts as unset.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            string seriesIndexString = "";

            if (seriesIndex > int.MinValue)
            {
                seriesIndexString = @" seriesIdx=""" + seriesIndex.ToString() + @"""";
            }

            string categoryIndexString = "";

            if (categoryIndex > int.MinValue)
            {
                categoryIndexString = @" categoryIdx=""" + categoryIndex.ToString() + @"""";
            }

            string buildStepString = "";
            
            if (buildStep != ChartAnimationBuildStep.None)
            {
                buildStepString = @" bldStep=""" + global::PresentationEnumConverter.FormatChartAnimationBuildStep(buildStep) + @"""";
            }

            str = "<a:bldChart" + seriesIndexString + categoryIndexString + buildStepString + "/>";

            return str;
        }

        public ChartAnimationBuildStep BuildStep
        {
            get { return buildStep; }
            set { buildStep = value; }
        }

        public int CategoryIndex
        {
            get { return categoryIndex; }
            set { categoryIndex = value; }
        }

        public int SeriesIndex
        {
            get { return seriesIndex; }
            set { seriesIndex = value; }
        }
    }
}
