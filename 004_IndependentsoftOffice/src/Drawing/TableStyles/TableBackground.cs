/*
 * Reads, copies and writes a DrawingML tblBg element, which holds up to four optional parts: an
 * effect, an effect reference, a fill and a fill reference. The reader constructor hands the
 * reader to Parse, which builds each part from its own child element. Clone rebuilds the object
 * part by part, and ToString writes the parts back as an a:tblBg fragment. A part stays null when
 * its element is absent, and null parts are skipped by both Clone and ToString.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents table background formatting. 
	/// </summary>
	public class TableBackground
	{
		private Effect effect;
		private EffectReference effectReference;
		private FillEffect fillEffect;
		private FillReference fillReference;

        /// <summary>
        /// Initializes a new instance of the TableBackground class.
        /// </summary>
        public TableBackground()
		{
		}
		internal TableBackground(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "tblBg";
			
			// Walks node by node until the closing tblBg tag. A self-closing <a:tblBg/> passes the
			// exit test on the first pass, so Read is never called and every part stays null.
			// Children may come in any order, and if one appears twice the later one replaces the
			// earlier.
			while(true)
			{ 
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					effect = new Effect(reader);
				}	
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					effectReference = new EffectReference(reader);
				}	
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					fillEffect = new FillEffect(reader);
				}	
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					fillReference = new FillReference(reader);
				}	
				
				// Runs after any child constructor in the same pass, so it tests whichever node
				// that constructor left current. The namespace check stops a tblBg element from
				// another namespace from ending the loop.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new TableBackground object that is a copy of the current instance.
        /// </summary>
		public TableBackground Clone()
		{
			// A null part stays null in the copy; each other part is set from its own Clone.
			TableBackground tableBackground = new TableBackground();
			
			if(effect != null)
			{
				tableBackground.effect = effect.Clone();
			}
			
			if(effectReference != null)
			{
				tableBackground.effectReference = effectReference.Clone();
			}
			
			if(fillEffect != null)
			{
				tableBackground.fillEffect = fillEffect.Clone();
			}
			
			if(fillReference != null)
			{
				tableBackground.fillReference = fillReference.Clone();
			}
			
			return tableBackground;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Output order is fixed as fill, fillRef, effect, effectRef, whatever the input order
			// was. With every part null the result is <a:tblBg></a:tblBg>. The a prefix is not
			// declared here, so the fragment needs an enclosing element that binds it.
			string xml = "<a:" + "tblBg" + ">";
			
			if(fillEffect != null)
			{
				xml += fillEffect.ToString();
			}
			
			if(fillReference != null)
			{
				xml += fillReference.ToString();
			}
			
			if(effect != null)
			{
				xml += effect.ToString();
			}
			
			if(effectReference != null)
			{
				xml += effectReference.ToString();
			}

			xml += "</a:" + "tblBg" + ">";
			
			return xml;
		}
		
        /// <summary>
        /// Gets or sets Effect.
        /// </summary>
        public Effect Effect
        {
            get
            {
				return effect;
            }
            // A null assigned here drops the effect from both Clone and ToString.
            set
            {
				effect = value;
            }
        }
		
        /// <summary>
        /// Gets or sets EffectReference.
        /// </summary>
        public EffectReference EffectReference
        {
            get
            {
				return effectReference;
            }
            set
            {
				effectReference = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Fill Effect.
        /// </summary>
        public FillEffect FillEffect
        {
            get
            {
				return fillEffect;
            }
            set
            {
				fillEffect = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Fill Reference.
        /// </summary>
        public FillReference FillReference
        {
            get
            {
				return fillReference;
            }
            set
            {
				fillReference = value;
            }
        }
	}
}
