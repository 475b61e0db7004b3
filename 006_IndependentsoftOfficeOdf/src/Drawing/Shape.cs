/*
 * Abstract base for drawing shapes. It holds the identity, style, position, size, z-order and
 * parent fields that every subclass parses, clones and serialises. The fields are internal so that
 * subclasses such as the circle and regular polygon can assign them directly. Each explicit
 * interface Clone routes to the abstract CloneShape, so a shape cloned through any content
 * interface comes back as its subclass's deep copy.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Drawing
{
    public abstract class Shape : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
    {
        internal string id;
        internal string layer;
        internal string style;
        internal string textStyle;
        internal string transform;
        internal string name;

        /// <summary>
        /// -1 marks "not set"; the subclasses' ToString methods write z-index only when the value
        /// is above -1.
        /// </summary>
        internal int zIndex = -1;

        /// <summary>
        /// Null means the coordinate is absent, and subclasses then omit the matching svg
        /// attribute.
        /// </summary>
        internal Size x;
        internal Size y;

        internal Size width;
        internal Size height;

        /// <summary>
        /// Set only through the explicit SetParent implementation, which containers call while
        /// flattening content; clones start with no parent.
        /// </summary>
        internal IContentElement parent;

        protected Shape()
        {
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
            }
        }

        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public string TextStyle
        {
            get
            {
                return textStyle;
            }
            set
            {
                textStyle = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
            
        public int ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                zIndex = value;
            }
        }

        public string Transform
        {
            get
            {
                return transform;
            }
            set
            {
                transform = value;
            }
        }

        public Size X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public Size Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public Size Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public Size Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public abstract IList<IContentElement> GetContentElements();

        public abstract IContentElement GetParent();

        internal abstract Shape CloneShape();

        /// <summary>
        /// Explicit implementation, so callers reach it only through an IContentElement reference,
        /// as GetContentElements does.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// All four explicit Clone implementations return the same CloneShape result, typed to the
        /// interface that was asked for.
        /// </summary>
        IParagraphContent IParagraphContent.Clone()
        {
            return CloneShape();
        }

        ITextContent ITextContent.Clone()
        {
            return CloneShape();
        }

        ICellContent ICellContent.Clone()
        {
            return CloneShape();
        }

        IIndexContent IIndexContent.Clone()
        {
            return CloneShape();
        }
    }
}
