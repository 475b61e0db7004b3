/*
 * Describes which attachment data a request asks for and renders it as an m:AttachmentShape XML
 * fragment. The constructors and setters fill the options. ToString then emits only the options
 * that differ from their defaults, in the fixed order IncludeMimeContent, BodyType,
 * FilterHtmlContent, AdditionalProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class AttachmentShape
	{
        /// <summary>
        /// Starts as an empty list so callers can add paths through PropertyPaths. The constructors
        /// that take a list store the caller's reference instead, which may be null.
        /// </summary>
        private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
        private bool includeMimeContent;
        /// <summary>
        /// None means no BodyType element is written.
        /// </summary>
        private BodyType bodyType = BodyType.None;
        /// <summary>
        /// Set only through the FilterHtmlContent property; no constructor takes it.
        /// </summary>
        private Boolean filterHtmlContent;

        public AttachmentShape()
        {
        }

        public AttachmentShape(bool includeMimeContent)
        {
            this.includeMimeContent = includeMimeContent;
        }

        public AttachmentShape(BodyType bodyType)
        {
            this.bodyType = bodyType;
        }

        public AttachmentShape(bool includeMimeContent, BodyType bodyType)
        {
            this.includeMimeContent = includeMimeContent;
            this.bodyType = bodyType;
        }

        public AttachmentShape(IList<PropertyPath> propertyPaths)
        {
            this.propertyPaths = propertyPaths;
        }

        public AttachmentShape(IList<PropertyPath> propertyPaths, bool includeMimeContent)
        {
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
        }

        public AttachmentShape(IList<PropertyPath> propertyPaths, BodyType bodyType)
        {
            this.propertyPaths = propertyPaths;
            this.bodyType = bodyType;
        }

        public AttachmentShape(IList<PropertyPath> propertyPaths, bool includeMimeContent, BodyType bodyType)
        {
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// The m: and t: prefixes are not declared here, so the surrounding XML must bind them.
        /// Example: IncludeMimeContent true, BodyType None and no paths give
        /// &lt;m:AttachmentShape&gt;&lt;t:IncludeMimeContent&gt;true&lt;/t:IncludeMimeContent&gt;&lt;/m:AttachmentShape&gt;.
        /// </summary>
        public override string ToString()
        {
            string result = "<m:AttachmentShape>";

            if (includeMimeContent)
            {
                result += "<t:IncludeMimeContent>true</t:IncludeMimeContent>";
            }
            
            if (bodyType != BodyType.None)
            {
                result += "<t:BodyType>" + EnumValue.GetBodyType(bodyType) + "</t:BodyType>";
            }

            if (filterHtmlContent)
            {
                result += "<t:FilterHtmlContent>true</t:FilterHtmlContent>";
            }

            // Skipped for a null or empty list, so no empty AdditionalProperties element is
            // written. Each path contributes whatever its ToString returns.
            if (propertyPaths != null && propertyPaths.Count > 0)
            {
                result += "<t:AdditionalProperties>";

                for (int i = 0; i < propertyPaths.Count; i++)
                {
                    result += propertyPaths[i].ToString();
                }

                result += "</t:AdditionalProperties>";
            }

            result += "</m:AttachmentShape>";

            return result;
        }

        public IList<PropertyPath> PropertyPaths
        {
            get { return propertyPaths; }
        }

        public bool IncludeMimeContent
        {
            get { return includeMimeContent; }
            set { includeMimeContent = value; }
        }

        public BodyType BodyType
        {
            get { return bodyType; }
            set { bodyType = value; }
        }
        
        public Boolean FilterHtmlContent
        {
            get { return filterHtmlContent; }
            set { filterHtmlContent = value; }
        }
    }
}
