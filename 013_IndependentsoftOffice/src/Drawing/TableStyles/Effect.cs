/*
 * Wraps the effect element of a table style, which can carry an effect list, an effect DAG, or
 * both, as child objects. Parse reads the children from the shared SourceReader, Clone copies them
 * through their own Clone methods, and ToString writes the markup back.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class Effect 
	{
		private EffectDag effectDag;
		private EffectList effectList;

		public Effect()
		{
		}

		internal Effect(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			// The Read at the bottom skips unrelated nodes; the loop stops on the effect end tag
			// or on a self-closing effect.
			while (true)
			{
				// A later effectDag overwrites an earlier one.
				if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					if (reader.XmlReader.IsStartElement())
					{
						effectDag = new EffectDag(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					if (reader.XmlReader.IsStartElement())
					{
						effectList = new EffectList(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "effect" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public Effect Clone()
		{
			Effect effect = new Effect();

			if (effectDag != null)
			{
				effect.effectDag = effectDag.Clone();
			}

			if (effectList != null)
			{
				effect.effectList = effectList.Clone();
			}

			return effect;
		}

        public override string ToString()
        {
			string xml = "<a:effect>";

			// effectLst is written before effectDag; when both are set, both appear in the output.
			if (effectList != null)
            {
				xml += effectList.ToString();
            }

			if (effectDag != null)
			{
				xml += effectDag.ToString();
			}

			xml += "</a:effect>";

			return xml;
		}

		/// <summary>
		/// Setting this to null hides the child from ToString.
		/// </summary>
		public EffectDag Dag
		{
			get { return effectDag; }
			set { effectDag = value; }
		}

		public EffectList List
		{
			get { return effectList; }
			set { effectList = value; }
		}
	}
}
