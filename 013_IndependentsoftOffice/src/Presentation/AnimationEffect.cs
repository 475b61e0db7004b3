/*
 * Holds an animation effect element, p:animEffect, with its transition, filter and property-list
 * attributes, an optional common behavior and an optional progress value. Read takes the
 * attributes from the current node, then steps through child nodes until the animEffect end tag or
 * an empty animEffect. Along the way it builds the common behavior and, inside progress, one of
 * five typed values. ToString writes the element back, skipping None or null parts and escaping
 * the two string attributes, and Clone builds a copy field by field.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Animation effects.
    /// </summary>
	public class AnimationEffect : TimeNode 
	{
        private CommonBehavior commonBehavior;
        /// <summary>
        /// Holds whichever typed value was found last inside progress; when it is null, no progress
        /// element is written.
        /// </summary>
        private ITimeAnimationValue animationValue;

        /// <summary>
        /// None marks a missing transition, while filter and propertyList use null instead; these
        /// markers decide whether ToString writes each attribute.
        /// </summary>
        private AnimationEffectTransition transition = AnimationEffectTransition.None;
        private string filter;
        private string propertyList;

        /// <summary>
        /// Constructor.
        /// </summary>
		public AnimationEffect()
		{		
		}

        internal AnimationEffect(InternalXmlReader reader)
        {
            Read(reader);
        }

		private void Read(InternalXmlReader reader)
		{
            // GetAttribute returns null for a missing attribute, so these fields stay null. An
            // empty string is kept as given and later written back as an empty attribute.
            filter = reader.XmlReader.GetAttribute("filter");
            propertyList = reader.XmlReader.GetAttribute("prLst");
            string optStr = reader.XmlReader.GetAttribute("transition");

            // Only a non-empty transition value is passed to the parser; otherwise the field keeps
            // None.
            if (optStr != null && optStr.Length > 0)
            {
                transition = global::PresentationEnumConverter.ParseAnimationEffectTransition(optStr);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonBehavior = new CommonBehavior(reader);
                }
                else if (reader.XmlReader.LocalName == "progress" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // Scans the progress children, each recognised value element replacing the
                    // previous one. It stops at the progress end tag or an empty progress element,
                    // which leaves the field unchanged.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "boolVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            animationValue = new BooleanValue(reader);
                        }
                        else if (reader.XmlReader.LocalName == "clrVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            animationValue = new ColorValue(reader);
                        }
                        else if (reader.XmlReader.LocalName == "fltVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            animationValue = new FloatValue(reader);
                        }
                        else if (reader.XmlReader.LocalName == "intVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            animationValue = new IntegerValue(reader);
                        }
                        else if (reader.XmlReader.LocalName == "strVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                        {
                            animationValue = new StringValue(reader);
                        }

                        if (reader.XmlReader.LocalName == "progress" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // The end test runs on every pass, so a self-closing animEffect ends the loop at
                // once without reading children. Unknown children are passed over one node at a
                // time.
                if (reader.XmlReader.LocalName == "animEffect" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
		}

        /// <summary>
        /// Returns a copy of AnimationEffect.
        /// </summary>
        /// <returns>Copied AnimationEffect.</returns>
        public AnimationEffect Clone()
        {
            AnimationEffect myClone = new AnimationEffect();

            // Reference parts are cloned only when present. The enum and the two strings are
            // assigned directly, and since .NET strings are immutable, the clone's text cannot
            // change through the original.
            if (commonBehavior != null)
            {
                myClone.commonBehavior = commonBehavior.Clone();
            }
            
            if(animationValue!= null)
            {
                myClone.animationValue = animationValue.CloneITimeAnimationValue();
            }

            myClone.transition = transition;
            myClone.filter = filter;
            myClone.propertyList = propertyList;

            return myClone;
        }

        public override TimeNode CloneTimeNode()
        {
            // Gives code that holds a TimeNode the AnimationEffect copy made by Clone.
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current AnimationEffect.
        /// </summary>
        /// <returns>String that represents the current AnimationEffect.</returns>
		public override string ToString()
		{
			// For example, with transition None, filter null and propertyList set, only prLst is
			// written, giving <p:animEffect prLst="...">.
			string retValue = "";
			
			if(transition != AnimationEffectTransition.None)
			{
                retValue = retValue + " transition=\"" + global::PresentationEnumConverter.FormatAnimationEffectTransition(transition) + "\"";
			}

			if(filter != null)
			{
				// The filter and property-list text pass through EncodeEscapeCharacters before
				// being placed inside double quotes. The transition text comes from the enum
				// formatter and is not escaped.
				retValue = retValue + " filter=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(filter) + "\"";
			}

			if(propertyList != null)
			{
				retValue = retValue + " prLst=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(propertyList) + "\"";
			}

            string xml = "<p:animEffect" + retValue + ">";

			// Children come in the order cBhvr then progress. The p:progress wrapper is added here
			// around the value's own markup, and the end tag is always explicit.
			if(commonBehavior != null)
			{
                xml += commonBehavior.ToString();
            }

			if(animationValue != null)
			{
				xml += "<p:progress>";
				xml += animationValue.ToString();
				xml += "</p:progress>";
			}
			
            xml += "</p:animEffect>";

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
		/// Gets or sets the value of the animation at the current tick of the animation.
		/// </summary>
		public ITimeAnimationValue Progress
		{
			get
			{
				return animationValue;
			}
			
			// Any ITimeAnimationValue implementation can be set; ToString relies on its ToString
			// for the markup inside p:progress.
			set
			{
				animationValue = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the transition type for the animation effect.
		/// </summary>
		public AnimationEffectTransition Transition
		{
			get
			{
				return transition;
			}
			
			// Setting None drops the transition attribute from ToString output.
			set
			{
				transition = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the filter that defines the visible effect when the animation executes.
		/// </summary>
		public string Filter
		{
			get
			{
				return filter;
			}
			
			// Setting null drops the filter attribute, but an empty string still writes filter="".
			set
			{
				filter = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the list of revolving properties that are modified in order to create the animation.
		/// </summary>
		public string PropertyList
		{
			get
			{
				return propertyList;
			}
			
			// Setting null drops the prLst attribute, but an empty string still writes prLst="".
			set
			{
				propertyList = value;
			}
		}
	}
}
