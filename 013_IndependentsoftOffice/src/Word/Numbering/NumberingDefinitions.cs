/*
 * Reads and writes the numbering part of a Word document as XML. Parse walks the whole buffer once
 * and does three things: it hands each num, abstractNum and numPicBullet element to that item's
 * constructor, it adds the result to one of three lists, and it keeps the numIdMacAtCleanup value
 * as an integer. ToString rebuilds the part in a fixed order: pictures, abstract definitions,
 * numbering instances, then the cleanup value. The three list properties return the live lists, so
 * items added or removed through them show up in the next ToString output. Clone builds a new
 * object and clones every list item into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word.Numbering
{
	/// <summary>
	/// Container for numbering  definition.
	/// </summary>
	public class NumberingDefinitions
	{
        /// <summary>
        /// Raw mc:Ignorable value read from the root element; null means ToString leaves the
        /// attribute off entirely.
        /// </summary>
        private string ignorable;
        private IList<NumberingPictureSymbol> pictures = new List<NumberingPictureSymbol>();
        private IList<NumberingDefinitionInstance> numberings = new List<NumberingDefinitionInstance>();
        private IList<AbstractNumbering> abstractNumberings = new List<AbstractNumbering>();
        /// <summary>
        /// -1 stands for "no numIdMacAtCleanup element"; ToString writes the element only for
        /// values of 0 or more.
        /// </summary>
        private int lastReviewedAbstractNumbering = -1;
      
        /// <summary>
        /// Empty constructor
        /// </summary>
        public NumberingDefinitions()
		{
		}

        internal NumberingDefinitions(byte[] buffer, Relationship package)
        {
            Parse(buffer, package);
        }

        private void Parse(byte[] buffer, Relationship package)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, package);

                // IsStartElement moves to the root element, so Ignorable is read from the root's
                // own attributes before the loop's first Read steps past them.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numbering" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                }

                // Flat scan of every node: each matching element is passed, with the shared
                // reader, to its item's constructor, so wherever that constructor leaves the
                // reader decides where scanning resumes; any other node is skipped.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "num" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        NumberingDefinitionInstance item = new NumberingDefinitionInstance(reader);
                        numberings.Add(item);
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "abstractNum" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        AbstractNumbering item = new AbstractNumbering(reader);
                        abstractNumberings.Add(item);
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numPicBullet" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        NumberingPictureSymbol item = new NumberingPictureSymbol(reader);
                        pictures.Add(item);
                        continue;
                    }

                    // A missing or empty val keeps -1; non-numeric text makes Int32.Parse throw a
                    // FormatException, which ends the load.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numIdMacAtCleanup" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                lastReviewedAbstractNumbering = Int32.Parse(valueString);
                            }
                        }
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        public NumberingDefinitions Clone()
        {
            // The ignorable string is shared because strings are immutable; each list gets its own
            // cloned items, so editing the copy leaves this object unchanged.
            NumberingDefinitions copy = new NumberingDefinitions();
            copy.ignorable = ignorable;

            foreach (AbstractNumbering item in abstractNumberings)
            {
                copy.abstractNumberings.Add(item.Clone());
            }

            copy.lastReviewedAbstractNumbering = lastReviewedAbstractNumbering;

            foreach (NumberingDefinitionInstance item in numberings)
            {
                copy.numberings.Add(item.Clone());
            }

            foreach (NumberingPictureSymbol item in pictures)
            {
                copy.pictures.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Returns a String object representing the NumberingDefinitions object.
        /// </summary>
        public override string ToString()
        {
            // 16384 is only the starting capacity; StringBuilder grows past it for larger parts.
            StringBuilder builder = new StringBuilder(16384);

            builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");

            // The mc, r and w namespace declarations are always written, whichever ones the source
            // part declared.
            builder.Append(("<w:numbering xmlns:mc=\"" + "http://schemas.openxmlformats.org/markup-compatibility/2006" + "\" xmlns:r=\"" + "http://schemas.openxmlformats.org/officeDocument/2006/relationships" + "\" xmlns:w=\"" + "http://schemas.openxmlformats.org/wordprocessingml/2006/main" + "\""));

            if(ignorable != null)
            {
               // The stored value is passed through Util.RemoveXmlns and then
               // Util.EncodeEscapeCharacters before it is quoted into the attribute.
               builder.Append(" mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"");
            }

            builder.Append(">");

            // Pictures, then abstract definitions, then instances: output follows this order, not
            // the order the elements had in the source.
            for (int i = 0; i < pictures.Count; i++)
            {
                builder.Append(pictures[i].ToString());
            }

            for (int i = 0; i < abstractNumberings.Count; i++)
            {
                builder.Append(abstractNumberings[i].ToString());
            }

            for (int i = 0; i < numberings.Count; i++)
            {
                builder.Append(numberings[i].ToString());
            }

            // For example, 0 writes <w:numIdMacAtCleanup w:val="0"/>, while the default -1 writes
            // nothing.
            if (lastReviewedAbstractNumbering > -1)
            {
                builder.Append("<w:numIdMacAtCleanup w:val=\"" + lastReviewedAbstractNumbering.ToString() + "\"/>");
            }

            builder.Append("</w:numbering>");

            return builder.ToString();
        }

        /// <summary>
        /// Gets or sets the list of compatibility mode namespaces in which the current component was created.
        /// </summary>
        public string Ignorable
        {
            get { return ignorable; }
            set { ignorable = value; }
        }

        /// <summary>
        /// Gets the list of all pictures in this part of the numbering definitions.
        /// </summary>
        public IList<NumberingPictureSymbol> Pictures
        {
            // Returns the internal list, not a copy; changes made through it are serialized.
            get { return pictures; }
        }

        /// <summary>
        /// Gets the list of all numberings in this part of the numbering definitions.
        /// </summary>
        public IList<NumberingDefinitionInstance> Numberings
        {
            get { return numberings; }
        }

        /// <summary>
        /// Gets the list of all abstract numbering definitions in this part of the numbering definitions.
        /// </summary>
        public IList<AbstractNumbering> AbstractNumberings
        {
            get { return abstractNumberings; }
        }

        /// <summary>
        /// Gets or sets the integer ID of the last abstract numbering definition that was reviewed.
        /// </summary>
        public int LastReviewedAbstractNumbering
        {
            get { return lastReviewedAbstractNumbering; }
            set { lastReviewedAbstractNumbering = value; }
        }
    }
}
