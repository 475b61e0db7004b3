/*
 * Holds which persona properties to request, a ShapeType plus an optional list of PropertyPath
 * entries, and serializes them in ToString as a PersonaShape XML fragment.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class PersonaShape
    {
        private ShapeType type;        
        private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
        
        public PersonaShape ()
        {
        }

        public PersonaShape (ShapeType type)
        {
            this.type = type;
        }

        public PersonaShape (IList<PropertyPath> propertyPaths)
        {
            // Keeps the caller's list reference, not a copy; a null list is accepted and simply
            // omits the property paths element.
            this.propertyPaths = propertyPaths;
        }

        public PersonaShape(ShapeType type, IList<PropertyPath> propertyPaths)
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
            string xml = "<PersonaShape>";

            // ShapeType is written even when type was never set, in which case it holds its field
            // default.
            xml += "<t:ShapeType>" + Enumeration.CreateShapeType(type) + "</t:ShapeType>";

            // Example: with AllPropertyPaths, 85 path strings go inside one t:PropertyPaths
            // element; with a null or empty list that element is left out.
            if (propertyPaths != null && propertyPaths.Count > 0)
            {
                xml += "<t:PropertyPaths>";

                for (int i = 0; i < propertyPaths.Count; i++)
                {
                    xml += propertyPaths[i].ToString();
                }

                xml += "</t:PropertyPaths>";
            }

            xml += "</PersonaShape>";

            return xml;
        }        
    }    
}
