using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a shape in a drawing.
    /// </summary>
    public abstract class Shape : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
    {
        /// <summary>
        /// These fields are internal so that derived shapes can set them directly when parsing and
        /// cloning.
        /// </summary>
        internal string id;
        internal string layer;
        internal string style;
        internal string textStyle;
        internal string name;
        internal string transform;
        /// <summary>
        /// -1 means no z-index was given. The subclasses rely on this when parsing and only write
        /// the z-index when the value is above -1.
        /// </summary>
        internal int zIndex = -1;
        /// <summary>
        /// A null Size means the attribute is absent, and the subclasses then omit it when writing.
        /// </summary>
        internal Size x;
        internal Size y;
        internal Size width;
        internal Size height;
        /// <summary>
        /// Set through IContentElement.SetParent, for example when a parent lists its content
        /// elements. It is not copied by cloning.
        /// </summary>
        internal IContentElement parent;
        
        /// <summary>
        /// Returns a list of all text content such as paragraphs and lists.
        /// </summary>
        /// <returns>Collection of content elements</returns>
        public abstract IList<IContentElement> GetContentElements();

        /// <summary>
        /// Returns a parent content element.
        /// </summary>
        /// <returns>Text content area, cell, header or footer</returns>
        public abstract IContentElement GetParent();

        /// <summary>
        /// Creates a new copy of the shape.
        /// </summary>
        /// <returns>Copy of the shape</returns>
        internal abstract Shape ShapeClone();

        /// <summary>
        /// This is implemented explicitly, so the parent can be set only through the interface and
        /// not through the public surface of the shape.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// All four interface Clone methods forward to ShapeClone. A derived shape overrides that
        /// one method and gets a correctly typed copy from each of these interfaces.
        /// </summary>
        IParagraphContent IParagraphContent.Clone()
        {
            return ShapeClone();
        }

        ITextContent ITextContent.Clone()
        {
            return ShapeClone();
        }

        ICellContent ICellContent.Clone()
        {
            return ShapeClone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return ShapeClone();
        }

        /// <summary>
        /// Gets or sets the unique document ID.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the layer overlay attribute a drawing shape.
        /// </summary>
        public string Layer
        {
            get { return layer; }
            set { layer = value ; }
        }

        /// <summary>
        /// Gets or sets the style attribute of a draw graphics style.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the text style attribute of a draw style.
        /// </summary>
        public string TextStyle
        {
            get { return textStyle; }
            set { textStyle = value; }
        }

        /// <summary>
        /// Gets or sets the name attribute of a shape.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        ///  Gets or sets the supports the z-index attribute.
        /// </summary>
        public int ZIndex
        {
            // Setting a negative value removes the z-index from the written XML, and only 0 and
            // above are written.
            get { return zIndex; }
            set { zIndex = value; }
        }

        /// <summary>
        /// Gets or sets a list of transform definitions.
        /// </summary>
        public string Transform
        {
            get { return transform; }
            set { transform = value; }
        }

        /// <summary>
        /// Gets or sets the x value of a shape.
        /// </summary>
        public Size X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Gets or sets the y value of a shape.
        /// </summary>
        public Size Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Gets or sets the width value of a shape.
        /// </summary>
        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets or sets the height of the shape.
        /// </summary>
        public Size Height
        {
            get { return height; }
            set { height = value; }
        }
    }
}
