using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Phantom Object. It specifies an area of the document to be invisible.
    /// </summary>
    public class Phantom : IMathMathElement, IRunTrackChangeContent
    {
        /// <summary>
        /// May stay null when the markup has no e child, or when it is never set. Clone and
        /// ToString both allow for that.
        /// </summary>
        private Base element;
        /// <summary>
        /// Starts as a default instance, so the property accessors below can be used before any
        /// markup is parsed.
        /// </summary>
        private PhantomProperties properties = new PhantomProperties();

        /// <summary>
        /// Initializes a new instance of the Phantom class.
        /// </summary>
        public Phantom()
        {
        }

        internal Phantom(InternalXmlReader xmlReader)
        {
            // Reads the phant element until its end tag, or stops at once on an empty phant tag.
            // An e or phantPr child replaces any earlier one, so with duplicates the last one
            // wins.
            while (true)
            {
                if (xmlReader.XmlReader.LocalName == "e" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    element = new Base(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "phantPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    properties = new PhantomProperties(xmlReader);
                }

                // Any other node, including the end tags left by the Base and PhantomProperties
                // parsers, is stepped over.
                if (xmlReader.XmlReader.LocalName != "phant" || xmlReader.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/officeDocument/2006/math" || (xmlReader.XmlReader.NodeType != XmlNodeType.EndElement && !(xmlReader.XmlReader.IsEmptyElement)))
                {
                    xmlReader.XmlReader.Read();
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Returns a collection of items that contain Word content.
        /// </summary>
        /// <returns>A collection of items that contain Word content.</returns>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        /// <summary>
        /// Creates a new Phantom object that is a copy of the current instance.
        /// </summary>
        /// <returns>Phantom object that is a copy of this instance.</returns>
        public Phantom Clone()
        {
            // The base is copied only when present, so a phantom without content clones to one
            // without content. Properties are always copied, so the two objects never share
            // settings.
            Phantom phantom = new Phantom();

            if (element != null)
            {
                phantom.element = element.Clone();
            }

            phantom.properties = properties.Clone();

            return phantom;
        }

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
            // The properties are written before the base. They are left out when they hold no
            // settings (an empty phantPr), so a phantom with only default settings writes just
            // its base.
            string xml = "<m:phant>";

            string props = properties.ToString();
            if (!PhantomProperties.IsEmpty(props))
            {
                xml += props;
            }


            if (element != null)
            {
                xml += element.ToString();
            }

            xml += "</m:phant>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the specified math argument.
        /// </summary>
        public Base Base
        {
            get
            {
                return element;
            }
            set
            {
                this.element = value;
            }
        }

        /// <summary>
        /// Gets or sets if phant should actually display as normal text.
        /// </summary>
        public ExtendedBoolean Show
        {
            get
            {
                // These accessors read and write through to the properties object. Values set here
                // appear in the phantPr markup that ToString writes.
                return properties.Show;
            }
            set
            {
                this.properties.Show = value;
            }
        }

        /// <summary>
        /// Gets or sets if phant is shown with a set of brackets around the empty rectangle or only as a empty rectangle.
        /// </summary>
        public ExtendedBoolean Transparent
        {
            get
            {
                return properties.Transparent;
            }
            set
            {
                this.properties.Transparent = value;
            }
        }

        /// <summary>
        /// Gets or sets if phant should have its height set be zero or measured.
        /// </summary>
        public ExtendedBoolean ZeroAscent
        {
            get
            {
                return properties.ZeroAscent;
            }
            set
            {
                this.properties.ZeroAscent = value;
            }
        }

        /// <summary>
        /// Gets or sets if phant should have its descent set be zero or measured.
        /// </summary>
        public ExtendedBoolean ZeroDescent
        {
            get
            {
                return properties.ZeroDescent;
            }
            set
            {
                this.properties.ZeroDescent = value;
            }
        }

        /// <summary>
        /// Gets or sets if phant should use the width of the argument it contains for its width.
        /// </summary>
        public ExtendedBoolean ZeroWidth
        {
            get
            {
                return properties.ZeroWidth;
            }
            set
            {
                this.properties.ZeroWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the control properties.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                // Read-only access to the properties object's control properties. Changes made to
                // the returned object are written out with this phantom.
                return properties.ControlProperties;
            }
        }
    }
}
