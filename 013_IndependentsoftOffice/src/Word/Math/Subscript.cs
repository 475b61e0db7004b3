/*
 * Models an m:sSub subscript, pairing a base expression (m:e) with a lower script (m:sub) and an
 * m:sSubPr properties block. The internal constructor passes each of those three children to its
 * own parser while walking to </m:sSub>. ToString writes the parts back in the order properties,
 * base, script, and Clone copies each part.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents subscript
    /// </summary>
	public class Subscript : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
        /// <summary>
        /// The base and script stay null until read or set; Clone and ToString skip them when null.
        /// </summary>
        private Base baseElement;
        private SubPreSubSuperscript subPreSubSuperscript;
        /// <summary>
        /// Starts non-null and is only ever replaced by a freshly built object, so ToString, Clone
        /// and ControlProperties use it without a null check.
        /// </summary>
        private SubscriptProperties subscriptProperties = new SubscriptProperties();

        /// <summary>
        /// Default constructor of Subscript class.
        /// </summary>
        public Subscript()
		{
		}

        /// <summary>
        /// Expects the reader on the &lt;m:sSub&gt; start tag and returns with it on the matching
        /// end tag, or on the tag itself if it is empty, for the caller's Read to step past. If a
        /// child appears twice, the later one replaces the earlier; other nodes are skipped.
        /// </summary>
        internal Subscript(InternalXmlReader xmlReader)
        {
            if (xmlReader.XmlReader.LocalName == "sSub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
            {
                while (!(xmlReader.XmlReader.LocalName == "sSub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
                {
                    if (xmlReader.XmlReader.LocalName == "e" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        baseElement = new Base(xmlReader);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        subPreSubSuperscript = new SubPreSubSuperscript(xmlReader);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sSubPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        subscriptProperties = new SubscriptProperties(xmlReader);
                    }

                    xmlReader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Returns all contained content elements.
        /// </summary>
        /// <returns></returns>
        public IList<IContentElement> GetContentElements()
        {
            // Always returns a new empty list; the base and script are not reported as content
            // elements.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Copy of this object</returns>        
        public Subscript Clone()
        {
            Subscript clone = new Subscript();

            if (baseElement != null)
            {
                clone.baseElement = baseElement.Clone();
            }

            if (this.subPreSubSuperscript != null)
            {
                clone.subPreSubSuperscript = this.subPreSubSuperscript.Clone();
            }

            clone.subscriptProperties = subscriptProperties.Clone();

            return clone;
        }

        /// <summary>
        /// Both interface Clone methods return the typed copy, so callers holding either interface
        /// get the same copy as Clone.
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
            string str = "<m:sSub>";

            // The properties block is left out when it carries nothing, which IsNullOrEmpty
            // detects from its exact text.
            string subscriptPropertiesString = subscriptProperties.ToString();

            if (!SubscriptProperties.IsNullOrEmpty(subscriptPropertiesString))
            {
                str += subscriptPropertiesString;
            }

            if (baseElement != null)
            {
                str += baseElement.ToString();
            }

            if (subPreSubSuperscript != null)
            {
                str += subPreSubSuperscript.ToString();
            }

            str += "</m:sSub>";

            return str;
        }

        /// <summary>
        /// Gets or sets the base element.
        /// </summary>
        public Base Base
        {
            get
            {
                return baseElement;
            }
            set
            {
                baseElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the sub/pre-sub/super-script.
        /// </summary>
        public SubPreSubSuperscript SubPreSubSuperscript
        {
            get
            {
                return subPreSubSuperscript;
            }
            set
            {
                subPreSubSuperscript = value;
            }
        }

        /// <summary>
		/// Gets the control properties of the element.
		/// </summary>
        public ControlProperties ControlProperties
        {
            // Returns the object held inside subscriptProperties, so changes made through it show
            // up in later ToString output.
            get
            {
                return subscriptProperties.ControlProperties;
            }
        }
    }
}
