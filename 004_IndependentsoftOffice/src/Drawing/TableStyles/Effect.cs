using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents effect properties for a formatted shape.
    /// </summary>
    public class Effect
    {
        private EffectDag dag;
        private EffectList list;

        /// <summary>
        /// A parameter-less constructor that creates an empty table style effect.
        /// </summary>
        public Effect()
        {
        }

        internal Effect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only effectDag and effectLst children are kept, each replacing any earlier one. The loop
        /// ends at the effect end tag or at a self-closing effect.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "effect";

            while (true)
            {
                if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    dag = new EffectDag(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    list = new EffectList(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current table style effect.
        /// </summary>
        /// <returns>A deep copy of the current table style effect.</returns>		
        public Effect Clone()
        {
            Effect effect = new Effect();

            if (dag != null)
            {
                effect.dag = dag.Clone();
            }

            if (list != null)
            {
                effect.list = list.Clone();
            }

            return effect;
        }

        /// <summary>
        /// Returns a XML string of the current table style effect.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The list is written before the dag, the reverse of the order in which they are
            // checked when parsing. Both are written if both are set.
            string effect = "<a:effect>";

            if (list != null)
            {
                effect += list.ToString();
            }

            if (dag != null)
            {
                effect += dag.ToString();
            }

            effect += "</a:effect>";

            return effect;
        }

        /// <summary>
        /// Gets or sets the effect properties associated with the current table style effect.
        /// </summary>		
        public EffectDag Dag
        {
            get { return dag; }
            set { dag = value; }
        }

        /// <summary>
        /// Gets or sets the effects list associated with the current table style effect.
        /// </summary>		
        public EffectList List
        {
            get { return list; }
            set { list = value; }
        }
    }
}
