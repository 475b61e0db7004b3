/*
 * Reads, copies and writes the p:bldDgm build element, which carries only a group id and a build
 * step taken from its grpId and bldStr attributes. The reader constructor reads both attributes
 * and skips the rest of the element. Clone copies the two fields, and ToString writes them back as
 * attributes of a contentless element.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class AnimationDiagramElement : AnimationElement 
	{
		private DiagramAnimationBuildStep buildStep = DiagramAnimationBuildStep.None;
        private string id;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public AnimationDiagramElement()
		{		
		}

        internal AnimationDiagramElement(InternalXmlReader reader)
        {
            Read(reader);
        }

		private void Read(InternalXmlReader reader)
		{
            // Stored exactly as read, and null when the attribute is absent. ToString escapes it
            // on output and leaves it out only when it is null.
            id = reader.XmlReader.GetAttribute("grpId");
            string bldStr = reader.XmlReader.GetAttribute("bldStr");

            // An absent or empty bldStr leaves buildStep at None, and ToString then leaves the
            // attribute out.
            if (bldStr != null && bldStr.Length > 0)
            {
                buildStep = Independentsoft.Office.EnumConverter.ParseDiagramAnimationBuildStep(bldStr);
            }

            // Child content is not kept: the reader advances until it sits on the bldDgm end tag,
            // or stops at once on an empty bldDgm element.
            while (!(reader.XmlReader.LocalName == "bldDgm" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
		}

        /// <summary>
        /// Returns a copy of AnimationDiagramElement.
        /// </summary>
        /// <returns>Copied AnimationDiagramElement.</returns>
        public AnimationDiagramElement Clone()
        {
            AnimationDiagramElement myClone = new AnimationDiagramElement();
            
            myClone.buildStep = buildStep;
            myClone.id = id;
            
            return myClone;
        }

        internal override AnimationElement CloneAnimationElement()
        {
            return Clone();
        }

        /// <summary>
		/// Returns a string that represents the current AnimationDiagramElement.
		/// </summary>
        /// <returns>String that represents the current AnimationDiagramElement.</returns>
		public override string ToString()
		{
			string retValue = "";
			
			if(id != null)
			{
				retValue = retValue + " grpId=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(id) + "\"";
			}
			
			if(buildStep != DiagramAnimationBuildStep.None)
			{
                retValue = retValue + " bldStr=\"" + Independentsoft.Office.EnumConverter.FormatDiagramAnimationBuildStep(buildStep) + "\"";
			}
			
			// Always written with an explicit end tag and no content, since no child nodes are
			// stored.
			return "<p:bldDgm" + retValue + "></p:bldDgm>";
		}

        public DiagramAnimationBuildStep BuildStep
        {
            get
            {
                return buildStep;
            }

            set
            {
                buildStep = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagram ID of this element.
        /// </summary>
        public string ID
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }
    }
}
