using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents blend effect of image.
	/// </summary> 	
	public class BlendEffect
	{
		private EffectContainer effectContainer;
		private BlendMode blend = BlendMode.None;

		/// <summary>
		/// Creates new instance of the BlendEffect class.
		/// </summary>
		public BlendEffect()
		{
		}

		internal BlendEffect(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			Parse(prefixManager, reader);
		}

		private void Parse(XmlNamespaceManager prefixManager, XmlReader reader)
		{
			string tagName = "blend";

			// The mode comes from the blend attribute of the blend element itself.
			string blendValue = reader.GetAttribute("blend");

			if (blendValue != null && blendValue.Length > 0)
			{
				blend = EnumConverter.ParseBlendMode(blendValue);
			}

			while (true)
			{
				// A nested effectDag start element is handed to EffectContainer, which reads its
				// content; if several appear, the last one read is kept.
				if (reader.LocalName == "effectDag" && reader.NamespaceURI == OfficeNamespaceURI.A)
				{
					if (reader.IsStartElement())
		    		{
		    			effectContainer = new EffectContainer(prefixManager, reader);
		    		}
				}

				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				// A self-closing blend has no end tag and no children, so the loop ends here.
				if (reader.LocalName == tagName && reader.NamespaceURI == OfficeNamespaceURI.A && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Creates an identical copy of this BlendEffect object.
		/// </summary>
		/// <returns>The BlendEffect that was created.</returns>
		public BlendEffect Clone()
		{
			BlendEffect copy = new BlendEffect();

		    if (effectContainer != null)
		    {
		        copy.effectContainer = effectContainer.Clone();
		    }

		    copy.blend = blend;
		    
			return copy;
		}

		/// <summary>
		/// Gets XML representation of this object.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			if (blend != BlendMode.None)
			{
				result = result + " blend=\"" + EnumConverter.ToString(blend) + "\"";
			}

			// The element is always written with an explicit closing tag, even when there is no
			// container to put inside it.
			result = "<a:blend" + result + ">";

			if (effectContainer != null)
			{
				result += effectContainer.ToString();
			}

			result += "</a:blend>";
			
			return result;
		}

		/// <summary>
		/// Specifies a container element specifying the list of effects to blend with the lower effects in the effect tree.
		/// </summary>
		public EffectContainer EffectContainer
		{
			get { return effectContainer; }
			set { effectContainer = value; }
		}

		/// <summary>
		/// Specifies the blend mode used in this blend element.
		/// </summary>
		public BlendMode Blend
		{
			get { return blend; }
			set { blend = value; }
		}
	}
}
