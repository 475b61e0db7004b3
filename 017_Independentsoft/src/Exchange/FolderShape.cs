/*
 * Builds the FolderShape XML fragment that pairs a base shape with optional extra property paths.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class FolderShape
	{
		private ShapeType type;
		private IList<PropertyPath> propertyPaths = new List<PropertyPath>();

		public FolderShape()
		{

		}

		public FolderShape(ShapeType type)
		{
			this.type = type;
		}

		public FolderShape(IList<PropertyPath> propertyPaths)
		{
			// The caller's list is kept by reference, so later changes to it appear in the output;
			// passing null makes PropertyPaths return null.
			this.propertyPaths = propertyPaths;
		}

		public FolderShape(ShapeType type, IList<PropertyPath> propertyPaths)
		{
			this.type = type;
			this.propertyPaths = propertyPaths;
		}

		public ShapeType Type
		{
			get { return type; }
			set { type = value; }
		}

		public IList<PropertyPath> PropertyPaths
		{
			get { return propertyPaths; }
		}

		public override string ToString()
		{
			string xmlns = "";

			xmlns += "<m:FolderShape>";
			xmlns += "<t:BaseShape>" + Enumeration.CreateShapeType(type) + "</t:BaseShape>";

			// With a null or empty list, the AdditionalProperties wrapper is left out entirely;
			// otherwise it wraps each path's own ToString text in list order.
			if (propertyPaths != null && propertyPaths.Count > 0)
			{
				xmlns += "<t:AdditionalProperties>";

				for (int i = 0; i < propertyPaths.Count; i++)
				{
					xmlns += propertyPaths[i].ToString();
				}

				xmlns += "</t:AdditionalProperties>";
			}

			xmlns += "</m:FolderShape>";

			return xmlns;
		}
	}
}
