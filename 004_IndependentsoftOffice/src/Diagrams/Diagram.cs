/*
 * Represents a diagram graphic as four optional parts: data model, layout, style and color
 * transform. Each part is parsed from its own byte buffer and relationship. The class also carries
 * raw drawing bytes and the data model's relationship, which Clone passes to the copy by reference
 * while it deep-copies the four parts.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
	public class Diagram : Drawing.GraphicObject
	{
		public Diagram()
		{
		}

		/// <summary>
		/// A null buffer leaves that part null. The data model relationship is kept even when its
		/// buffer is null.
		/// </summary>
		internal Diagram(byte[] dataModelBuffer, byte[] layoutBuffer, byte[] styleBuffer, byte[] colorBuffer, Relationship dataModelRelationship, Relationship layoutRelationship, Relationship styleRelationship, Relationship colorRelationship)
		{
			dataModelOriginalRelationship = dataModelRelationship;

			if(dataModelBuffer != null)
			{
				dataModel = new DataModel(dataModelBuffer, dataModelRelationship);
			}

			if(layoutBuffer != null)
			{
				layout = new Layout(layoutBuffer, layoutRelationship);
			}

			if(styleBuffer != null)
			{
				style = new Style(styleBuffer, styleRelationship);
			}

			if(colorBuffer != null)
			{
				colorTransform = new ColorTransform(colorBuffer, colorRelationship);
			}
		}

		/// <summary>
		/// Returns a new empty list on every call, so this graphic contributes no content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// The two byte arrays and the relationship are shared with the copy rather than
		/// duplicated, so a change to the array contents shows up in both objects.
		/// </summary>
		public Diagram Clone()
		{
			Diagram graphicObject = new Diagram();

			if(dataModel != null)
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

			if(colorTransform != null)
			{
				graphicObject.colorTransform = colorTransform.Clone();
			}

			graphicObject.drawingBuffer = drawingBuffer;
			graphicObject.drawingRelationshipBuffer = drawingRelationshipBuffer;
			graphicObject.dataModelOriginalRelationship = dataModelOriginalRelationship;

			return graphicObject;
		}

		internal override Drawing.GraphicObject CloneGraphicObject()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a fixed type name, not XML markup.
		/// </summary>
		public override string ToString()
		{
			return "Independentsoft.Office.Diagrams.Diagram";
		}

		public DataModel DataModel
		{
			get{ return dataModel;}
			set{ dataModel = value;}
		}
		public Layout Layout
		{
			get{ return layout;}
			set{ layout = value;}
		}
		public Style Style
		{
			get{ return style;}
			set{ style = value;}
		}
		public ColorTransform ColorTransform
		{
			get{ return colorTransform;}
			set{ colorTransform = value;}
		}

		private DataModel dataModel;
		private Layout layout;
		private Style style;
		private ColorTransform colorTransform;

		internal byte[] drawingBuffer;
		internal byte[] drawingRelationshipBuffer;
		internal Relationship dataModelOriginalRelationship;
	}
}
