using System.Xml;
using System.Runtime;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the current state of any language checking of the document contents after the last modification.
    /// </summary>
    public class ProofState
    {
        /// <summary>
        /// None for either state means the matching attribute is absent on load and omitted on
        /// save.
        /// </summary>
        private ProofStateType grammaticalCheckingState = ProofStateType.None;
        private ProofStateType spellCheckingState = ProofStateType.None;

        /// <summary>
        /// Creates a new ProofState object.
        /// </summary>
        public ProofState()
        {

        }

        internal ProofState(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "proofState";

            string grammaticalAttributeValue = reader.XmlReader.GetAttribute("grammar", Namespace.W);
            string spellingAttributeValue = reader.XmlReader.GetAttribute("spelling", Namespace.W);

            if (grammaticalAttributeValue != null && grammaticalAttributeValue.Length > 0)
            {
                grammaticalCheckingState = global::WordEnumConverter.ParseProofState(grammaticalAttributeValue);
            }

            if (spellingAttributeValue != null && spellingAttributeValue.Length > 0)
            {
                spellCheckingState = global::WordEnumConverter.ParseProofState(spellingAttributeValue);
            }                                                            

            // Skips forward to the end of w:proofState; any child elements are ignored.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }  
        }

        /// <summary>
        /// Creates a new ProofState object as a copy of the current instance.
        /// </summary>
        /// <returns>ProofState</returns>
        public ProofState Clone()
        {
            ProofState state = new ProofState();
            state.grammaticalCheckingState = grammaticalCheckingState;
            state.spellCheckingState = spellCheckingState;            

            return state;
        }  

        public override string ToString()
        {
            string elementString = "";

            // Written as spelling first, then grammar; attribute order does not affect XML
            // meaning.
            if (spellCheckingState != ProofStateType.None)
            {
                elementString += " w:spelling=\"" + global::WordEnumConverter.FormatProofState(spellCheckingState) + "\"";
            }

            if (grammaticalCheckingState != ProofStateType.None)
            {
                elementString += " w:grammar=\"" + global::WordEnumConverter.FormatProofState(grammaticalCheckingState) + "\"";
            }

            return "<w:proofState" + elementString + "/>";
        }

        /// <summary>
        /// Gets or sets the grammar checking state of the current document contents.
        /// </summary>
        public ProofStateType GrammaticalCheckingState
        {
            get
            {
                return this.grammaticalCheckingState;
            }
            set
            {
                this.grammaticalCheckingState = value;
            }
        }

        /// <summary>
        /// Gets or sets the spell checking state of the current document contents.
        /// </summary>
        public ProofStateType SpellCheckingState
        {
            get
            {
                return this.spellCheckingState;
            }
            set
            {
                this.spellCheckingState = value;
            }
        }        
    }
}
