/*
 * Describes which properties a preview search should return and renders itself as a request XML
 * fragment through ToString: a base shape, plus an AdditionalProperties block built from each
 * PropertyPath's own ToString.
 */
using System;
using System.Collections;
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
			this.shapeType = type;
		}
		
		/// <summary>
		/// Stores the caller's list itself, so later changes to that list show up in the output;
		/// shapeType keeps its enum default.
		/// </summary>
		public PreviewItemShape(IList<PropertyPath> propertyPaths)
		{
			this.propertyPaths = propertyPaths;
		}
		
		public PreviewItemShape(ShapeType type, IList<PropertyPath> propertyPaths)
		{
			this.shapeType = type;
			this.propertyPaths = propertyPaths;
		}

        public override string ToString()
		{
			string result = "<m:PreviewItemShape>";
			
			result += "<t:PreviewItemResponseShape><t:BaseShape>" + EnumUtilities.Convert(shapeType) + "</t:BaseShape>";	
			
			// Skipped when the list is null or empty, leaving only the base shape; three paths
			// give one AdditionalProperties wrapper holding three entries.
			if(this.propertyPaths != null && this.propertyPaths.Count > 0)
			{
				result += "<t:AdditionalProperties>";
				
				for (int i = 0; i < this.propertyPaths.Count; i++)
				{
					result += this.propertyPaths[i].ToString();				
				}
			
				result += "</t:AdditionalProperties>";
			}
			
			result += "</t:PreviewItemResponseShape>";
			result += "</m:PreviewItemShape>";
						
			return result;
		}													
					
		public ShapeType Type
		{
			get{return shapeType;}
			set{this.shapeType = value;}
		}
		
		/// <summary>
		/// There is no setter, so paths are added through the returned list; it is null when a
		/// constructor was given null.
		/// </summary>
		public IList<PropertyPath> PropertyPaths
		{
			get{return propertyPaths;}
		}
	}
}
