/*
 * Builds the PreviewItemShape request fragment. It holds a base shape plus an optional list of
 * property paths and serialises them in ToString. The m: and t: prefixes are not declared here, so
 * the fragment has to be placed inside XML that declares them.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class PreviewItemShape
	{
		private ShapeType shapeType;
		private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
		
		public PreviewItemShape()
		{
		}

		public PreviewItemShape(ShapeType type)
		{
			shapeType = type;
		}

		public PreviewItemShape(IList<PropertyPath> propertyPaths)
		{
			// Keeps the caller's list reference, so later changes to that list show up in
			// ToString. A null list is allowed and just omits AdditionalProperties.
			this.propertyPaths = propertyPaths;
		}

		public PreviewItemShape(ShapeType type, IList<PropertyPath> propertyPaths)
		{
			shapeType = type;
			this.propertyPaths = propertyPaths;
		}

        public override string ToString()
        {
            string xml = "<m:PreviewItemShape>";
			xml += "<t:BaseShape>" + Enumeration.CreateShapeType(shapeType) + "</t:BaseShape>";

			// With a base shape and two paths p1 and p2, the result is
			// <m:PreviewItemShape><t:BaseShape>…</t:BaseShape><t:AdditionalProperties>p1p2</t:AdditionalProperties></m:PreviewItemShape>.
			// With no paths, the AdditionalProperties element is left out entirely.
			if (propertyPaths != null && propertyPaths.Count > 0)
			{
				xml += "<t:AdditionalProperties>";

				for (int i = 0; i < propertyPaths.Count; i++)
				{
					xml += propertyPaths[i].ToString();
				}

				xml += "</t:AdditionalProperties>";
			}

			xml += "</m:PreviewItemShape>";

			return xml;
        }

        public ShapeType Type
		{
			get { return shapeType; }
			set { shapeType = value; }
		}

		public IList<PropertyPath> PropertyPaths
		{
			get { return propertyPaths; }
		}		
	}
}
