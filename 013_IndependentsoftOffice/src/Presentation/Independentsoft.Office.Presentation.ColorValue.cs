/*
 * Defines an abstract base for animation colour transforms, which only requires a way to copy
 * itself, and ColorValue, the p:clrVal animation value that wraps one colour choice. ColorValue's
 * internal constructor scans the clrVal element and builds the matching Office.Drawing colour
 * object for each colour child it meets. Clone and CloneITimeAnimationValue produce deep copies,
 * and ToString writes the element back out.
 */
namespace Independentsoft.Office.Presentation
{
    public abstract class AnimationColorTransform
    {
        /// <summary>
        /// Subclasses return a copy of themselves typed as the base, so code holding a transform
        /// can copy it without knowing its concrete type.
        /// </summary>
        internal abstract AnimationColorTransform CloneTransform();

        protected AnimationColorTransform()
        {
        }
    }

    /// <summary>
    /// An animation value that holds a single colour, using the color field inherited from
    /// Office.Drawing.Color.
    /// </summary>
    public class ColorValue : Office.Drawing.Color, ITimeAnimationValue
    {
        /// <summary>
        /// Starts with no colour choice, so ToString yields an empty p:clrVal pair until one is
        /// set.
        /// </summary>
        public ColorValue()
        {
        }

        internal ColorValue(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "clrVal";

            // Loops until the clrVal end tag in the P namespace, or stops at once if clrVal is
            // empty. Each recognised a: colour start element replaces colorChoice, so when several
            // appear, the last one read wins.
            while(!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                if(xmlReader.XmlReader.LocalName == "hslClr" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                        colorChoice = new Office.Drawing.HslColor(xmlReader);
                    }
                }
                else  if(xmlReader.XmlReader.LocalName == "prstClr" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                         colorChoice = new Office.Drawing.PresetColor(xmlReader);
                    }
                }
                else if(xmlReader.XmlReader.LocalName == "schemeClr" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                        colorChoice = new Office.Drawing.SchemeColor(xmlReader);
                    }
                }
                else if(xmlReader.XmlReader.LocalName == "scrgbClr"  && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                        colorChoice = new Office.Drawing.RgbColor(xmlReader);
                    }
                }
                else if(xmlReader.XmlReader.LocalName == "srgbClr" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                        colorChoice = new Office.Drawing.RgbHexColor(xmlReader);
                    }
                }
                else if(xmlReader.XmlReader.LocalName == "sysClr" && xmlReader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if(xmlReader.XmlReader.IsStartElement())
                    {
                        colorChoice = new Office.Drawing.SystemColor(xmlReader);
                    }
                }

                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Hides the base Clone with one typed as ColorValue. The colour choice is copied through
        /// CloneColorChoice rather than shared, and a null choice stays null in the copy.
        /// </summary>
        public new ColorValue Clone()
        {
            ColorValue colorValue = new ColorValue();

            if(colorChoice != null)
            {
                colorValue.colorChoice = colorChoice.CloneColorChoice();
            }

            return colorValue;
        }

        /// <summary>
        /// Satisfies ITimeAnimationValue by returning the same deep copy that Clone makes.
        /// </summary>
        public ITimeAnimationValue CloneITimeAnimationValue()
        {
            return Clone();
        }

        /// <summary>
        /// A null colour still produces an empty p:clrVal pair.
        /// </summary>
        public override string ToString()
        {
            string outString = "<p:clrVal>";
            
            if(colorChoice != null)
            {
                outString += colorChoice.ToString();
            }

            outString += "</p:clrVal>";
            
            return outString; 
        }    
    }
}
