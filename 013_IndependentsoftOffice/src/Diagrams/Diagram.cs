using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// A diagram within Open XML is comprised of multiple parts - the data model consists of all the elements which comprise the information in the diagram. 
	/// The information included includes the hierarchy, the type of information to display and how to display it, much like the source data itself.
	/// </summary>
	public class Diagram : Independentsoft.Office.Drawing.GraphicObject
	{
		private DataModel dataModel;
		private Layout layout;
		private Style style;
		private ColorTransform colorTransform;
	
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Diagram() 
		{
		}

		/// <summary>
		/// Each part is parsed from its own bytes using its own content type. A part whose bytes
		/// are null stays null on the diagram rather than becoming an empty object.
		/// </summary>
		internal Diagram(byte[] dataModel, byte[] layout, byte[] style, byte[] colorTransform, ContentType dataModelContentType, ContentType layoutContentType, ContentType styleContentType, ContentType colorTransformContentType)
		{
			if (dataModel != null)
			{
				this.dataModel = new DataModel(dataModel, dataModelContentType);
			}
			
			if (layout != null)
			{
				this.layout = new Layout(layout, layoutContentType);
			}

			if (style != null)
			{
				this.style = new Style(style, styleContentType);
			}

			if (colorTransform != null)
			{
				this.colorTransform = new ColorTransform(colorTransform, colorTransformContentType);
			}			
		}

		/// <summary>
		/// Gets the child content elements of the diagram.
		/// </summary>		
		/// <returns>A list of child content elements.</returns>
        public override IList<IContentElement> GetContentElements()
        {
			// Returns a fresh empty list on every call, so callers receive no child elements of
			// the diagram through this method.
			return new List<IContentElement>();
        }       
		

		/// <summary>
		/// Creates a copy of the diagram.
		/// </summary>		
		public new Diagram Clone()
		{
			// Copies only the four diagram parts, each cloned when present. Nothing from the
			// GraphicObject base is copied here.
			Diagram graphicObject = new Diagram();

			if (dataModel != null)
			{
				graphicObject.dataModel = dataModel.Clone();
			}

			if (layout != null)
			{
				graphicObject.layout = layout.Clone();
			}

			if (style != null)
			{
				graphicObject.style = style.Clone();
			}

			if (colorTransform != null)
			{
				graphicObject.colorTransform = colorTransform.Clone();
			}

			return graphicObject;		
		}
	
        internal override Independentsoft.Office.Drawing.GraphicObject Copy()
        {
            // Lets base-class copying produce a Diagram by reusing Clone.
            return Clone();
        }

		/// <summary>
		/// Returns a string that represents the object.
		/// </summary>
		public override string ToString()
		{		
			// Writes only an empty graphicData element, so the data model, layout, style and
			// colors are not part of this string.
			return "<a:graphicData />";
		}

		/// <summary>
		/// Gets or sets the <see cref="DataModel"/> of the diagram.
		/// </summary>
		public DataModel DataModel
		{
			get 
			{
				return dataModel;
			}
			set 
			{
				dataModel = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a <see cref="Layout"/> that defines the type of diagram the data model information should be displayed within.
		/// </summary>
		public Layout Layout
		{
			get 
			{
				return layout;
			}
			set 
			{
				layout = value;
			}
		}

		/// <summary>
		/// Gets or sets style associated with the diagram.
		/// </summary>
		public Style Style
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

		/// <summary>
		/// Gets or sets the color transformation associated with the diagram.
		/// </summary>
		public ColorTransform ColorTransform
		{
			get 
			{
				return colorTransform;
			}
			set 
			{
				colorTransform = value;
			}
		}
	}	
}
