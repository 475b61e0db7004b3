/*
 * Represents a boxed math expression: an optional Base argument plus a BorderBoxProperties object
 * carrying the edge-hiding, strikethrough and control settings. The internal constructor reads the
 * borderBox element and hands its e and borderBoxPr children to their own reading constructors.
 * The public settings forward to that properties object, so it is the one place holding them.
 * Clone and ToString mirror this structure, with ToString writing the properties before the
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class BorderBox : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// Null until assigned or read; Clone and ToString both skip it when null.
        /// </summary>
        private Base e;
        /// <summary>
        /// Starts as a fresh instance so the forwarding properties work on a new box; reading a
        /// borderBoxPr child replaces it.
        /// </summary>
        private BorderBoxProperties borderBoxPr = new BorderBoxProperties();
		
		public BorderBox()
		{			
		}

		/// <summary>
		/// Runs from the borderBox start tag to its end tag, or stops at once on an empty element;
		/// children other than e and borderBoxPr are stepped over node by node.
		/// </summary>
		internal BorderBox(InternalXmlReader reader)
		{     		
			while(!(reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M  && 
				    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))) 
			{
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    e = new Base(reader);
                }
                else if (reader.XmlReader.LocalName == "borderBoxPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    borderBoxPr = new BorderBoxProperties(reader);
                }

                reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public BorderBox Clone()
		{
			BorderBox copy = new BorderBox();

            if(this.e != null)
            {
                copy.e = this.e.Clone();
            }

            copy.borderBoxPr = this.borderBoxPr.Clone();

            return copy;
        }

        /// <summary>
        /// Both explicit interface forms return the typed Clone, so callers through either
        /// interface get a BorderBox copy.
        /// </summary>
        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
		{
			string retVal = "<m:borderBox>";
            
            string borderBoxPrsString = borderBoxPr.ToString();

            // The properties text is left out when BorderBoxProperties.IsEmpty returns true for
            // it, and it always precedes the argument in the output.
            if(!BorderBoxProperties.IsEmpty(borderBoxPrsString))
            { 
			    retVal += borderBoxPrsString;
            }

            if (e != null)
            {
                retVal += e.ToString();
            }

            retVal += "</m:borderBox>";

			return retVal;
		}

        public Base Base
        {
            get { return e; }
            set { e = value; }
        }

        /// <summary>
        /// These settings read and write straight through to borderBoxPr, so they act on whichever
        /// properties object is current, including one replaced during reading.
        /// </summary>
        public ExtendedBoolean HideBottomEdge
        {
            get {return borderBoxPr.HideBottomEdge;}
            set {borderBoxPr.HideBottomEdge = value;}
        }

        public ExtendedBoolean HideLeftEdge
        {
            get {return borderBoxPr.HideLeftEdge;}
            set {borderBoxPr.HideLeftEdge = value;}
        }

        public ExtendedBoolean HideRightEdge
        {
            get {return borderBoxPr.HideRightEdge;}
            set {borderBoxPr.HideRightEdge = value;}
        }

        public ExtendedBoolean HideTopEdge
        {
            get {return borderBoxPr.HideTopEdge;}
            set {borderBoxPr.HideTopEdge = value;}
        }

        public ExtendedBoolean StrikethroughBottomLeftToTopRight
        {
            get {return borderBoxPr.StrikethroughBottomLeftToTopRight;}
            set {borderBoxPr.StrikethroughBottomLeftToTopRight = value;}
        }

        public ExtendedBoolean StrikethroughHorizontal
        {
            get {return borderBoxPr.StrikethroughHorizontal;}
            set {borderBoxPr.StrikethroughHorizontal = value;}
        }

        public ExtendedBoolean StrikethroughTopLeftToBottomRight
        {
            get {return borderBoxPr.StrikethroughTopLeftToBottomRight;}
            set {borderBoxPr.StrikethroughTopLeftToBottomRight = value;}
        }

        public ExtendedBoolean StrikethroughVertical
        {
            get {return borderBoxPr.StrikethroughVertical;}
            set {borderBoxPr.StrikethroughVertical = value;}
        }

        /// <summary>
        /// Read-only here; the value comes from borderBoxPr and is not copied by this class.
        /// </summary>
        public ControlProperties ControlProperties
        { 
            get {return borderBoxPr.ControlProperties;}
        }
    }
}
