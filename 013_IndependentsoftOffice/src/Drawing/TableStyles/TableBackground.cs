/*
 * Holds the default fill and effect settings applied to a whole table in a table style: an inline
 * effect, an effect reference, an inline fill and a fill reference, each optional. The internal
 * constructor reads them from the tblBg element, Clone deep-copies each non-null part, and
 * ToString writes the present parts back followed by the closing tag.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
	/// Default fill and effect properties for the entire table. 
	/// </summary>
    public class TableBackground
    {
        /// <summary>
        /// Any of the four may be null when its element was absent or never set; every method
        /// checks for null before use.
        /// </summary>
        private Effect effect;
        private EffectReference effectReference;
        private FillEffect fillEffect;
        private FillReference fillReference;

        public TableBackground()
		{
		}

		internal TableBackground(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "tblBg";

			// Each pass inspects the current node: a matching start element in namespace A is
			// handed to its constructor, other nodes are passed over, and a later element with the
			// same name replaces the earlier value. The loop ends on the tblBg end element, or on
			// tblBg itself when it is empty.
			while (true)
			{
				if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "effect" && reader.Reader.NamespaceURI == Namespace.A)
				{
					effect = new Effect(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "effectRef" && reader.Reader.NamespaceURI == Namespace.A)
				{
					effectReference = new EffectReference(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "fillEffect" && reader.Reader.NamespaceURI == Namespace.A)
				{
					fillEffect = new FillEffect(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "fillRef" && reader.Reader.NamespaceURI == Namespace.A)
				{
					fillReference = new FillReference(reader);
				}

				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == Namespace.A && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Reader.Read();
			}
		}		

		public TableBackground Clone()
		{
			// Each non-null part is copied through its own Clone rather than shared by reference.
			TableBackground clone = new TableBackground();
			
			if(effect != null)
			{
				clone.effect = effect.Clone();
			}
			
			if(effectReference != null)
			{
				clone.effectReference = effectReference.Clone();
			}
			
			if(fillEffect != null)
			{
				clone.fillEffect = fillEffect.Clone();
			}
			
			if(fillReference != null)
			{
				clone.fillReference = fillReference.Clone();
			}		
			
			return clone;
		}

		public override string ToString()
		{
			// Output order is fill, fill reference, effect, effect reference, independent of the
			// order in which Parse met them.
			string stringBuilder = "";
		
			if(fillEffect != null)
			{
				stringBuilder += fillEffect.ToString();
			}
			
			if(fillReference != null)
			{
				stringBuilder += fillReference.ToString();
			}

			if (effect != null)
			{
				stringBuilder += effect.ToString();
			}

			if (effectReference != null)
			{
				stringBuilder += effectReference.ToString();
			}
			
			stringBuilder += "</tblBg>";

			return stringBuilder;
		}		

        /// <summary>
        /// Reference to an effect in the theme effects list. 
        /// </summary>
        public Effect Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        /// <summary>
        /// Reference to an effect style in the theme effect list. 
        /// </summary>
        public EffectReference EffectReference
        {
            get { return effectReference; }
            set { effectReference = value; }
        }

        /// <summary>
        /// Fill formatting that is applied to the background of the table. 
        /// </summary>
        public FillEffect FillEffect
        {
            get { return fillEffect; }
            set { fillEffect = value; }
        }

        /// <summary>
        /// Reference to a fill style in the theme. 
        /// </summary>
        public FillReference FillReference
        {
            get { return fillReference; }
            set { fillReference = value; }
        }
    }
}
