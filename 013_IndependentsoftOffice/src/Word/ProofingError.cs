/*
 * Models a content-free language-check marker, written as a self-closing w:proofErr element whose
 * only data is an optional type. It implements the content interfaces of paragraphs, runs, table
 * rows and cells, tracked-change runs and math, so one class can sit in any of those containers.
 * Every explicit interface Clone forwards to the public Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents an marker indicating the location of an editing mark or a language check.
    /// </summary>
    public class ProofingError : IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent
    {
        /// <summary>
        /// None means no type; it survives parsing when the type attribute is missing or empty.
        /// </summary>
        private ProofingErrorType type = ProofingErrorType.None;

        /// <summary>
        /// Creates a new ProofingError object.
        /// </summary>
        public ProofingError()
        {

        }

        internal ProofingError(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "proofErr";
            // Read before the loop below, while the reader is still positioned on the start tag
            // and its attributes are available.
            string typeString = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (typeString != null && typeString.Length > 0)
            {
                type = EnumHelper.GetProofingErrorType(typeString);
            }

            while (true)
            {
                // Consumes the reader up to this element's end tag; a self-closing element matches
                // on the first pass, so the reader is left on it without moving.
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
        /// Returns a fresh empty list on each call, since the marker holds no child content to
        /// enumerate.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new ProofingError object as a copy of the current instance.
        /// </summary>
        /// <returns>ProofingError</returns>
        public ProofingError Clone()
        {
            // The type is the only state, so a copy needs nothing deeper.
            ProofingError error = new ProofingError();
            error.type = type;
            return error;
        }

        IRowContent IRowContent.Clone()
        {
            return this.Clone();
        }
        ICellContent ICellContent.Clone()
        {
            return this.Clone();
        } 

        IMathElement IMathElement.Clone()
        {
            return this.Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return this.Clone();
        } 

        IBlockElement IBlockElement.Clone()
        {
            return this.Clone();
        } 

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string elementString = "";

            // With type None the result is just the bare self-closing tag with no attributes.
            if (type != ProofingErrorType.None)
            {
                elementString += " w:type=\"" + EnumHelper.GetString(type) + "\"";
            }
 
            return "<w:proofErr" + elementString + "/>";
        }

        /// <summary>
        /// Gets or sets the type of language checking error that has been detected.
        /// </summary>           
        public ProofingErrorType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
