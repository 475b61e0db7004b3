/*
 * Models a w:latentStyles element: document-wide default flags for latent styles plus a list of
 * per-style lsdException overrides. The internal constructor reads the element's attributes from
 * an XmlReader positioned on it, then walks forward collecting each lsdException child until it
 * reaches the element's end. ToString rebuilds the XML text, leaving out any attribute still
 * holding its unset marker: -1 for integers, ExtendedBoolean.False for flags. Clone copies the
 * scalar fields and clones every exception into a new list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Styles
{
    public class LatentStyles
    {
        /// <summary>
        /// -1 marks the count as unset, so ToString writes w:count only when the value is zero or
        /// more.
        /// </summary>
        private int count = -1;
        /// <summary>
        /// ExtendedBoolean.False means the attribute was never given. An explicit false read from
        /// XML is stored as Off instead, so it is written back as "0" rather than dropped.
        /// </summary>
        private ExtendedBoolean defaultLockedState = ExtendedBoolean.False;
        private ExtendedBoolean defaultPrimary = ExtendedBoolean.False;
        private ExtendedBoolean defaultSemiHidden = ExtendedBoolean.False;
        /// <summary>
        /// -1 marks the priority as unset, as with count.
        /// </summary>
        private int defaultUserInterfacePriority = -1;
        private ExtendedBoolean defaultUnhideWhenUsed = ExtendedBoolean.False;
        /// <summary>
        /// Exceptions are kept in the order they were read, and ToString writes them back in that
        /// order.
        /// </summary>
        private IList<LatentStyleException> latentStyleExceptions = new List<LatentStyleException>();

        public LatentStyles()
        {
        }

        /// <summary>
        /// The reader must be positioned on the w:latentStyles start element, because Parse reads
        /// the attributes from the current node. On return, the reader sits on the closing tag, or
        /// on the element itself if it was self-closing.
        /// </summary>
        internal LatentStyles(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string qName = "latentStyles";

            string countAttribute = reader.XmlReader.GetAttribute("w:count", Namespace.W);
            string defLockedStateAttribute = reader.XmlReader.GetAttribute("w:defLockedState", Namespace.W);
            string defPrimaryAttribute = reader.XmlReader.GetAttribute("w:defPrimary", Namespace.W);
            string defSemiHiddenAttribute = reader.XmlReader.GetAttribute("w:defSemiHidden", Namespace.W);
            string defUIPriorityAttribute = reader.XmlReader.GetAttribute("w:defUIPriority", Namespace.W);
            string UnhideWhenUsedAttribute = reader.XmlReader.GetAttribute("w:defUnhideWhenUsed", Namespace.W);

            // An absent or empty count keeps -1. Any other text goes to Int32.Parse, which throws
            // FormatException if it is not an integer.
            if (countAttribute != null && countAttribute.Length > 0)
            {
                this.count = Int32.Parse(countAttribute);
            }

            // Util.ParseBoolean decides what counts as true. A true result is stored as True and
            // anything else as Off; an absent attribute keeps False.
            if (defLockedStateAttribute != null)
            {
                if (Util.ParseBoolean(defLockedStateAttribute))
                {
                    this.defaultLockedState = ExtendedBoolean.True;
                }
                else
                {
                    this.defaultLockedState = ExtendedBoolean.Off;
                }
            }

            if (defPrimaryAttribute != null)
            {
                if (Util.ParseBoolean(defPrimaryAttribute))
                {
                    this.defaultPrimary = ExtendedBoolean.True;
                }
                else
                {
                    this.defaultPrimary = ExtendedBoolean.Off;
                }
            }

            if (defSemiHiddenAttribute != null)
            {
                if (Util.ParseBoolean(defSemiHiddenAttribute))
                {
                    this.defaultSemiHidden = ExtendedBoolean.True;
                }
                else
                {
                    this.defaultSemiHidden = ExtendedBoolean.Off;
                }
            }

            // Unlike count, there is no length check here, so any present value goes straight to
            // Int32.Parse.
            if (defUIPriorityAttribute != null)
            {
               this.defaultUserInterfacePriority =  Int32.Parse(defUIPriorityAttribute);
            }

            if (UnhideWhenUsedAttribute != null)
            {
                if (Util.ParseBoolean(UnhideWhenUsedAttribute))
                {
                    this.defaultUnhideWhenUsed = ExtendedBoolean.True;
                }
                else
                {
                    this.defaultUnhideWhenUsed = ExtendedBoolean.Off;
                }
            }

            // On the first pass the current node is latentStyles itself, so no exception is added.
            // If that element is self-closing, the end check below stops the loop before any Read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lsdException" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string nameAttribute = reader.XmlReader.GetAttribute("w:name", Namespace.W);
                    string lockedAttribute = reader.XmlReader.GetAttribute("w:locked", Namespace.W);
                    string qFormatAttribute = reader.XmlReader.GetAttribute("w:qFormat", Namespace.W);
                    string semiHiddenAttribute = reader.XmlReader.GetAttribute("w:semiHidden", Namespace.W);
                    string uiPriorityAttribute = reader.XmlReader.GetAttribute("w:uiPriority", Namespace.W);
                    string unhideWhenUsedAttribute = reader.XmlReader.GetAttribute("w:unhideWhenUsed", Namespace.W);

                    // Attributes missing from this lsdException leave whatever defaults
                    // LatentStyleException sets in its own constructor.
                    LatentStyleException latentStyleException = new LatentStyleException();

                    if (nameAttribute != null)
                    {
                        latentStyleException.Name = nameAttribute;
                    }

                    if (lockedAttribute != null)
                    {
                        if (Util.ParseBoolean(lockedAttribute))
                        {
                            latentStyleException.Locked = ExtendedBoolean.True;
                        }
                        else
                        {
                            latentStyleException.Locked = ExtendedBoolean.Off;
                        }
                    }

                    // The qFormat attribute is stored in the Primary property, which mirrors how
                    // defPrimary maps to defaultPrimary.
                    if (qFormatAttribute != null)
                    {
                        if (Util.ParseBoolean(qFormatAttribute))
                        {
                            latentStyleException.Primary = ExtendedBoolean.True;
                        }
                        else
                        {
                            latentStyleException.Primary = ExtendedBoolean.Off;
                        }
                    }

                    if (semiHiddenAttribute != null)
                    {
                        if (Util.ParseBoolean(semiHiddenAttribute))
                        {
                            latentStyleException.SemiHidden = ExtendedBoolean.True;
                        }
                        else
                        {
                            latentStyleException.SemiHidden = ExtendedBoolean.Off;
                        }
                    }

                    // An empty uiPriority is skipped, the same way an empty count is.
                    if (uiPriorityAttribute != null && uiPriorityAttribute.Length > 0)
                    {
                        latentStyleException.UserInterfacePriority = Int32.Parse(uiPriorityAttribute);
                    }

                    if (unhideWhenUsedAttribute != null)
                    {
                        if (Util.ParseBoolean(unhideWhenUsedAttribute))
                        {
                            latentStyleException.UnhideWhenUsed = ExtendedBoolean.True;
                        }
                        else
                        {
                            latentStyleException.UnhideWhenUsed = ExtendedBoolean.Off;
                        }
                    }

                    // Each lsdException start element adds one entry. Entries are not merged by
                    // name, so two exceptions with the same name give two list items.
                    latentStyleExceptions.Add(latentStyleException);
                }

                // The loop stops on the closing w:latentStyles tag, or on a self-closing
                // w:latentStyles. Both the local name and the namespace must match. Any other
                // node, including the lsdException just handled, falls through to Read.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// The new instance gets its own list, filled with the result of each exception's Clone().
        /// Adding to or removing from the copy's list leaves the original's list unchanged.
        /// </summary>
        public LatentStyles Clone()
        {
            LatentStyles copy = new LatentStyles();
            copy.count = this.count;
            copy.defaultLockedState = this.defaultLockedState;
            copy.defaultPrimary = this.defaultPrimary;
            copy.defaultSemiHidden = this.defaultSemiHidden;
            copy.defaultUserInterfacePriority = this.defaultUserInterfacePriority;
            copy.defaultUnhideWhenUsed = this.defaultUnhideWhenUsed;

            foreach (LatentStyleException item in this.latentStyleExceptions)
            {
                copy.latentStyleExceptions.Add(item.Clone());
            }

            return copy;
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order, each with a leading space, so an instance
            // with everything unset produces the bare tag <w:latentStyles>.
            string attributes = "";

            if (this.count > -1)
            {
                attributes = attributes + " w:count=\"" + this.count.ToString() + "\"";
            }

            // Each flag has three states. False writes nothing, True writes "1", and any other
            // value (Off) writes "0". For example, parsing defLockedState="0" stores Off, which is
            // written back as w:defLockedState="0".
            if (this.defaultLockedState != ExtendedBoolean.False)
            {
                if (this.defaultLockedState == ExtendedBoolean.True)
                {
                    attributes = attributes + " w:defLockedState=\"1\"";
                }
                else
                {
                    attributes = attributes + " w:defLockedState=\"0\"";
                }
            }

            if (this.defaultPrimary != ExtendedBoolean.False)
            {
                if (this.defaultPrimary == ExtendedBoolean.True)
                {
                    attributes = attributes + " w:defPrimary=\"1\"";
                }
                else
                {
                    attributes = attributes + " w:defPrimary=\"0\"";
                }
            }

            if (this.defaultSemiHidden != ExtendedBoolean.False)
            {
                if (this.defaultSemiHidden == ExtendedBoolean.True)
                {
                    attributes = attributes + " w:defSemiHidden=\"1\"";
                }
                else
                {
                    attributes = attributes + " w:defSemiHidden=\"0\"";
                }
            }

            // Zero is written, while -1 or any lower value is omitted.
            if (this.defaultUserInterfacePriority > -1)
            {
                attributes = attributes + " w:defUIPriority=\"" + this.defaultUserInterfacePriority.ToString() + "\"";
            }

            if (this.defaultUnhideWhenUsed != ExtendedBoolean.False)
            {
                if (this.defaultUnhideWhenUsed == ExtendedBoolean.True)
                {
                    attributes = attributes + " w:defUnhideWhenUsed=\"1\"";
                }
                else
                {
                    attributes = attributes + " w:defUnhideWhenUsed=\"0\"";
                }
            }


            // A separate start tag and end tag are always written, even when there are no
            // exceptions; the element is never self-closing.
            string s = "<w:latentStyles" + attributes + ">";

            int i = 0;

            while (i < latentStyleExceptions.Count)
            {
                // Each exception serializes itself, and its text is placed between the tags in
                // list order.
                s = s + latentStyleExceptions[i].ToString();
                i++;
            }

            s = s + "</w:latentStyles>";

            return s;
        }

        /// <summary>
        /// Returns the live list with no setter. Callers add or remove exceptions directly on it,
        /// and ToString and Clone see those changes.
        /// </summary>
        public IList<LatentStyleException> LatentStyleExceptions
        {
            get { return latentStyleExceptions; }
        }

        /// <summary>
        /// Set to -1 to leave w:count out of the output.
        /// </summary>
        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }


        /// <summary>
        /// Use False to omit the attribute, True to write "1", and Off to write "0"; the same
        /// applies to the other Default flags below.
        /// </summary>
        public ExtendedBoolean DefaultLockedState
        {
            get { return this.defaultLockedState; }
            set { this.defaultLockedState = value; }
        }

        public ExtendedBoolean DefaultPrimary
        {
            get { return this.defaultPrimary; }
            set { this.defaultPrimary = value; }
        }

        public ExtendedBoolean DefaultSemiHidden
        {
            get { return this.defaultSemiHidden; }
            set { this.defaultSemiHidden = value; }
        }


        /// <summary>
        /// Values below zero, such as the initial -1, keep w:defUIPriority out of the output.
        /// </summary>
        public int DefaultUserInterfacePriority
        {
            get { return this.defaultUserInterfacePriority; }
            set { this.defaultUserInterfacePriority = value; }
        }

        public ExtendedBoolean DefaultUnhideWhenUsed
        {
            get { return this.defaultUnhideWhenUsed; }
            set { this.defaultUnhideWhenUsed = value; }
        }
    }
}
