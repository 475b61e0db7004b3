using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents MS-OXWSCONV ConversationShape complex type.
    /// </summary>
	public class ConversationShape
	{
        private ShapeType type;
        private IList<PropertyPath> propertyPaths = new List<PropertyPath>();

        /// <summary>
        /// Initializes a new instance of the ConversationShape class.
        /// </summary>
        public ConversationShape()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConversationShape class using the specified shape type.
        /// </summary>
        /// <param name="type">Shape type.</param>
        public ConversationShape(ShapeType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the ConversationShape class using the specified list of property paths.
        /// </summary>
        /// <param name="propertyPaths">List of property paths.</param>
        public ConversationShape(IList<PropertyPath> propertyPaths)
        {
            // The caller's list is stored by reference, not copied, so later changes to it show up
            // in the output. Passing null is tolerated by ToString.
            this.propertyPaths = propertyPaths;
        }

        /// <summary>
        /// Initializes a new instance of the ConversationShape class using the specified shape type and list of property paths.
        /// </summary>
        /// <param name="type">Shape type.</param>
        /// <param name="propertyPaths">List of property paths.</param>
        public ConversationShape(ShapeType type ,IList<PropertyPath> propertyPaths)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
        }        

		/// <summary>
		/// Unlike ConversationRequest, this serialises through ToString; the result assumes the m
		/// and t prefixes are declared by the surrounding request.
		/// </summary>
		public override string ToString()
		{
			string xml = "<m:ConversationShape>";

            // BaseShape is always written. When no type was given it comes from the enum's default
            // value.
            xml += "<t:BaseShape>" + Enumeration.CreateShapeType(type) + "</t:BaseShape>";

            // AdditionalProperties is emitted only when at least one path exists, so a null or
            // empty list yields just BaseShape.
            if (propertyPaths != null && propertyPaths.Count > 0)
            {
                xml += "<t:AdditionalProperties>";

                for (int i = 0; i < propertyPaths.Count; ++i)
                {
                    xml += propertyPaths[i].ToString();
                }

                xml += "</t:AdditionalProperties>";
            }

            xml += "</m:ConversationShape>";

			return xml;
		}

		/// <summary>
        /// Gets or sets shape type. 
		/// </summary>
		public ShapeType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
        /// Gets or sets list of property paths.
		/// </summary>
        public IList<PropertyPath> PropertyPaths
		{
            // There is no setter; add paths to the returned list. It can be null only if a null
            // list was passed to a constructor.
            get { return propertyPaths; }
		}
	}
}
