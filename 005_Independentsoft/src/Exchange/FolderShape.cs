/*
 * Describes which folder properties an Exchange request should return and serializes that choice
 * to a w:FolderShape XML element. The element holds the base shape and, when paths are present, an
 * AdditionalProperties block made from each path's own ToString output.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class FolderShape
	{
		ShapeType type;
		/// <summary>
		/// Starts empty. Constructors taking a list store the caller's list itself, so later
		/// changes to that list show up in ToString.
		/// </summary>
		IList<PropertyPath> propertyPaths = new List<PropertyPath>();

		public FolderShape()
		{
			
		}

		public FolderShape(ShapeType type)
		{
			this.type = type;
		}

		public FolderShape(IList<PropertyPath> propertyPaths)
		{
			this.propertyPaths = propertyPaths;
		}

        public FolderShape(ShapeType type, IList<PropertyPath> propertyPaths)
        {		
			this.type = type;
			this.propertyPaths = propertyPaths;
		}

		public override string ToString() { 
			
			string xml = "<w:FolderShape xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:w=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
			xml += "<t:BaseShape>" + EnumUtil.GetValue(type) + "</t:BaseShape>";

			// A null or empty list drops the AdditionalProperties element entirely, leaving only
			// BaseShape.
			if(propertyPaths != null && propertyPaths.Count > 0)
			{
				xml += "<t:AdditionalProperties>";

				for(int i = 0; i < propertyPaths.Count; i++)
				{
					xml += propertyPaths[i].ToString();
				}

				xml += "</t:AdditionalProperties>";
			}
			
			xml += "</w:FolderShape>";

			return xml;
		}

		public ShapeType Type
		{
			get{ return type;}
			set{ type = value;}
		}

		public IList<PropertyPath> PropertyPaths
		{
			get{ return propertyPaths;}
		}
	}
}
