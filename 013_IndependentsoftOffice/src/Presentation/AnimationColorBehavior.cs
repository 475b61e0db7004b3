/*
 * Holds the settings of a color animation element, p:animClr, and moves them between XML and
 * objects. The internal reader constructor reads the colorSpace and dir attributes, then walks
 * forward node by node to fill the common behavior, the by transform and the from and to colors.
 * It stops at the animClr end tag or an empty animClr. ToString writes the same element back,
 * leaving out None attributes and null children, and Clone builds a copy field by field.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Animates color from one color to another using specified values.
    /// </summary>
	public class AnimationColorBehavior : TimeNode 
	{
        private CommonBehavior commonBehavior;
        private AnimationColorTransform by;
        private FromColor from;
        private ToColor to;

        /// <summary>
        /// None stands for "not given": Read keeps it when the attribute is missing or empty, and
        /// ToString writes no attribute for it.
        /// </summary>
        private AnimationColorSpace space = AnimationColorSpace.None;
        private AnimationColorDirection direction = AnimationColorDirection.None;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public AnimationColorBehavior()
		{		
		}

        internal AnimationColorBehavior(InternalXmlReader reader)
        {
            // The attributes are read from whatever node is current, so the reader must already
            // sit on the animClr start element.
            Read(reader);
        }

		private void Read(InternalXmlReader reader)
		{
            string spaceStr = reader.XmlReader.GetAttribute("colorSpace");
            string directionStr = reader.XmlReader.GetAttribute("dir");

            // An empty attribute value is treated like a missing one, so the parser is only called
            // with real text.
            if (spaceStr != null && spaceStr.Length > 0)
            {
                space = global::PresentationEnumConverter.ParseAnimationColorSpace(spaceStr);
            }

            if (directionStr != null && directionStr.Length > 0)
            {
                direction = global::PresentationEnumConverter.ParseAnimationColorDirection(directionStr);
            }

			while(true)
			{
				// Each pass builds a child if the current node is a known start element, then
				// tests for the end of animClr and moves one node on; any other node is skipped.
				if(reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonBehavior = new CommonBehavior(reader);
				}
				else if(reader.XmlReader.LocalName == "by" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// Scans the children of by, keeping the last hsl or rgb transform found. It
					// stops at the by end tag or at an empty by element, which leaves the by field
					// unchanged.
					while(true)
					{
						if(reader.XmlReader.LocalName == "hsl" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
						{
							by = new HslColorTransform(reader);
						}
						else if(reader.XmlReader.LocalName == "rgb" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							by = new RgbColorTransform(reader);
						}

						if (reader.XmlReader.LocalName == "by" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					from = new FromColor(reader);
				}
				else if(reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					to = new ToColor(reader);
				}

                // This also ends a self-closing animClr on the first pass, since that node is both
                // current and empty, so no child is read.
                if (reader.XmlReader.LocalName == "animClr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Returns a copy of AnimationColorBehavior.
        /// </summary>
        /// <returns>Copied AnimationColorBehavior.</returns>
        public AnimationColorBehavior Clone()
        {
            AnimationColorBehavior myClone = new AnimationColorBehavior();

            // Reference parts are copied only when set, so a null part stays null in the clone;
            // the enums are copied by value.
            if (commonBehavior != null)
            {
                myClone.commonBehavior = commonBehavior.Clone();
            }

            if (by != null)
            {
                myClone.by = by.CloneTransform();
            }

            if (from != null)
            {
                // The from and to wrappers are new objects, and only their ColorChoice is carried
                // across.
                myClone.from = new FromColor();
                myClone.from.ColorChoice = from.ColorChoice.CloneColorChoice();
            }

            if (to != null)
            {
                myClone.to = new ToColor();
                myClone.to.ColorChoice = to.ColorChoice.CloneColorChoice();
            }

            myClone.space = space;
            myClone.direction = direction;

            return myClone;
        }

        public override TimeNode CloneTimeNode()
        {
            // Gives code that holds a TimeNode the AnimationColorBehavior copy made by Clone.
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current AnimationColorBehavior.
        /// </summary>
        /// <returns>String that represents the current AnimationColorBehavior.</returns>
		public override string ToString()
		{
			// Each attribute is added with a leading space. With nothing set, the tag is plain
			// <p:animClr>; with only a direction, it becomes <p:animClr dir="...">.
			string retValue = "";
			
            if (space != AnimationColorSpace.None)
            {
                retValue = retValue + " colorSpace=\"" + global::PresentationEnumConverter.FormatAnimationColorSpace(space) + "\"";
			}

			if(direction != AnimationColorDirection.None)
			{
                retValue = retValue + " dir=\"" + global::PresentationEnumConverter.FormatAnimationColorDirection(direction) + "\"";
			}

            // Children are written in the fixed order cBhvr, by, from, to, and the element always
            // gets an explicit end tag, even with no children.
            string xml = "<p:animClr" + retValue + ">";
			
			if(commonBehavior != null)
			{
                xml += commonBehavior.ToString();
            }

			if(by != null)
			{
                // The transform's ToString supplies the inner markup and only the p:by wrapper is
                // added here; from and to follow the same pattern.
                xml += "<p:by>";
                xml += by.ToString();
                xml += "</p:by>";
			}

			if(from != null)
			{
                xml += "<p:from>";
				xml += from.ToString();
                xml += "</p:from>";
			}

			if(to != null)
			{
                xml += "<p:to>";
				xml += to.ToString();
                xml += "</p:to>";
			}

            xml += "</p:animClr>";

			return xml;
		}
		
		/// <summary>
		/// Gets or sets the behaviors that are common to all animations.
		/// </summary>
		public CommonBehavior CommonBehavior
		{
			get
			{
				return commonBehavior;
			}
			
			set
			{
				commonBehavior = value;
			}
		}
		    
		/// <summary>
		/// Gets or sets the value for the color offset.
		/// </summary>
		public AnimationColorTransform By
		{
			get
			{
				return this.by;
			}
			
			// Setting null removes p:by from ToString output.
			set
			{
				this.by = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value for the start of the color animation.
		/// </summary>
		public FromColor From
		{
			get
			{
				return from;
			}
			
			set
			{
				from = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the value for the end of the color animation.
		/// </summary>
		public ToColor To
		{
			get
			{
				return to;
			}
			
			set
			{
				to = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the color space for the color transition.
		/// </summary>
		public AnimationColorSpace Space
		{
			get
			{
				return space;
			}
			
			// Setting None drops the colorSpace attribute from output.
			set
			{
				space = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the direction of color transition.
		/// </summary>
		public AnimationColorDirection Direction
		{
			get
			{
				return direction;
			}
			
			// Setting None drops the dir attribute from output.
			set
			{
				direction = value;
			}
		}
	}
}
