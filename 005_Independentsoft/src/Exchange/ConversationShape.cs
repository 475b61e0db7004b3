using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies the properties to include in findings for a conversation.
	/// </summary>
	public class ConversationShape
	{
	    private ShapeType type;
	    private IList<PropertyPath> propertyPaths = new List<PropertyPath>();

	    /// <summary>
	    /// Create new ConversationShape instance.
	    /// </summary>
	    public ConversationShape()
		{
	    
		}
	    
	    /// <summary>
	    /// Create new ConversationShape instance.
	    /// </summary>
	    /// <param name="type">Specifies the property set that is returned in search results.</param>
	    public ConversationShape(ShapeType type)
		{
	        this.type = type;
		}
	    
	    /// <summary>
	    /// Create new ConversationShape instance.
	    /// </summary>
	    /// <param name="propertyPaths">Specifies additional properties that can be returned in the search results.</param>
	    public ConversationShape(IList<PropertyPath> propertyPaths)
		{
	        // The caller's list is stored without copying, so later changes to it show up in the
	        // generated XML.
	        this.propertyPaths = propertyPaths;
		}
	    
	    /// <summary>
	    /// Create new ConversationShape instance.
	    /// </summary>
	    /// <param name="type">Specifies the property set that is returned in search results.</param>
	    /// <param name="propertyPaths">Specifies additional properties that can be returned in the search results.</param>
	    public ConversationShape(ShapeType type, IList<PropertyPath> propertyPaths)
		{
	        this.type = type;
	        this.propertyPaths = propertyPaths;
		}

	    /// <summary>
	    /// ToString returns the request XML for this shape, using the "t:" prefix. BaseShape is
	    /// always written, including when the type was never set and so holds the enum default.
	    /// </summary>
	    public override string ToString()
		{
	        string xml = "<t:ConversationShape>";
	    
	        xml += "<t:BaseShape>" + EnumUtil.ParseShapeType(type) + "</t:BaseShape>";
	    
            // A null or empty list omits AdditionalProperties entirely rather than writing an
            // empty element.
            if(propertyPaths != null && propertyPaths.Count > 0)
            {
                xml += "<t:AdditionalProperties>";
                
                for (int i = 0; i < propertyPaths.Count; i++)
                {
                    // Each PropertyPath writes its own XML through ToString, in list order.
                    xml += propertyPaths[i].ToString();
                }
                
                xml += "</t:AdditionalProperties>";
            }
	    
	        xml += "</t:ConversationShape>";

	        return xml;
		}

		/// <summary>
		/// Gets or sets the property set that is returned in search results.
		/// </summary>
		public ShapeType Type
		{
			get {return type;}
			set {type = value;}
		}

		/// <summary>
		/// Gets a list of additional properties that can be returned in search results.
		/// </summary>
		public IList<PropertyPath> PropertyPaths
		{
			// The stored list is returned without copying. Adding to it extends
			// AdditionalProperties, except when the list is null because a constructor was given
			// null.
			get {return propertyPaths;}
		}
	}
}
