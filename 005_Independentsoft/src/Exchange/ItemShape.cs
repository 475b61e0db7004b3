using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the amount of information to use in a response of web service operation.
    /// </summary>
    public class ItemShape
    {
        /// <summary>
        /// Left at its default until set, so a parameterless ItemShape writes whatever BaseShape
        /// name EnumUtil gives for the default ShapeType value.
        /// </summary>
        private ShapeType type;
        /// <summary>
        /// Starts as an empty list so PropertyPaths can be added to at once; the constructors that
        /// take a list replace it with the caller's list, which may be null.
        /// </summary>
        private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
        private bool includeMimeContent = false;
        private BodyType bodyType = BodyType.None;
        private bool filterHtmlContent = false;
        private bool convertHtmlCodePageToUTF8 = false;
        private string inlineImageUrlTemplate = null;
        private bool blockExternalImages = false;
        private bool addBlankTargetToLinks = false;
        /// <summary>
        /// Zero or any negative value means no limit is sent; only values above zero are written as
        /// MaximumBodySize.
        /// </summary>
        private int maximumBodySize = 0;

        /// <summary>
        /// Initialises a new instance of the ItemShape class.
        /// </summary>
        public ItemShape()
        {
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with shape type.
        /// </summary>
        /// <param name="type"></param>
        public ItemShape(ShapeType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with shape type and a value indicating whether this instance includes or exclude mime content.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="includeMimeContent"></param>
        public ItemShape(ShapeType type, bool includeMimeContent)
        {
            this.type = type;
            this.includeMimeContent = includeMimeContent;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with shape type and body type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="bodyType"></param>
        public ItemShape(ShapeType type, BodyType bodyType)
        {
            this.type = type;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with shape type, a value indicating whether this instance includes or exclude mime content, and body type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="includeMimeContent"></param>
        /// <param name="bodyType"></param>
        public ItemShape(ShapeType type, bool includeMimeContent, BodyType bodyType)
        {
            this.type = type;
            this.includeMimeContent = includeMimeContent;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a list of properties.
        /// </summary>
        /// <param name="propertyPaths"></param>
        public ItemShape(IList<PropertyPath> propertyPaths)
        {
            // The caller's list is kept as it is, not copied, so later changes to it show up in
            // ToString and in PropertyPaths.
            this.propertyPaths = propertyPaths;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a list of properties and a value indicating whether this
        /// instance includes or exclude mime content.
        /// </summary>
        /// <param name="propertyPaths"></param>
        /// <param name="includeMimeContent"></param>
        public ItemShape(IList<PropertyPath> propertyPaths, bool includeMimeContent)
        {
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a list of properties and body type.
        /// </summary>
        /// <param name="propertyPaths"></param>
        /// <param name="bodyType"></param>
        public ItemShape(IList<PropertyPath> propertyPaths, BodyType bodyType)
        {
            this.propertyPaths = propertyPaths;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a list of properties, a value indicating whether this
        /// instance includes or exclude mime content, and body type.
        /// </summary>
        /// <param name="propertyPaths"></param>
        /// <param name="includeMimeContent"></param>
        /// <param name="bodyType"></param>
        public ItemShape(IList<PropertyPath> propertyPaths, bool includeMimeContent, BodyType bodyType)
        {
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a shape type and list of properties.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyPaths"></param>
        public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a shape type, a list of properties,
        /// and a value indicating whether this instance includes or exclude mime content.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyPaths"></param>
        /// <param name="includeMimeContent"></param>
        public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, bool includeMimeContent)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a shape type, a list of properties and body type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyPaths"></param>
        /// <param name="bodyType"></param>
        public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, BodyType bodyType)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Initialises a new instance of the ItemShape class with a shape type, a list of properties, a value indicating whether this 
        /// instance includes or exclude mime content, and body type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyPaths"></param>
        /// <param name="includeMimeContent"></param>
        /// <param name="bodyType"></param>
        public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, bool includeMimeContent, BodyType bodyType)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
            this.includeMimeContent = includeMimeContent;
            this.bodyType = bodyType;
        }

        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The fragment is built in a fixed order: BaseShape first, then each optional setting,
            // then AdditionalProperties; moving a block changes the order of the elements written.
            string value = "";

            // BaseShape is always written, even when no shape type was given.
            value = value + "<m:ItemShape>" + "<t:BaseShape>" + EnumUtil.ParseShapeType(type) + "</t:BaseShape>";

            // False flags are left out rather than written as false, so the service's own default
            // applies to them.
            if (includeMimeContent == true)
            {
                value = value + "<t:IncludeMimeContent>" + "true" + "</t:IncludeMimeContent>";
            }

            // BodyType.None means the element is left out, not that a body type of none is asked
            // for.
            if (bodyType != BodyType.None)
            {
                value = value + "<t:BodyType>" + EnumUtil.ParseBodyType(bodyType) + "</t:BodyType>";
            }

            if (filterHtmlContent != false)
            {
                value = value + "<t:FilterHtmlContent>" + "true" + "</t:FilterHtmlContent>";
            }

            if (convertHtmlCodePageToUTF8 != false)
            {
                value = value + "<t:ConvertHtmlCodePageToUTF8>" + "true" + "</t:ConvertHtmlCodePageToUTF8>";
            }

            // Null leaves the element out, but an empty string is still written as an empty
            // element.
            if (inlineImageUrlTemplate != null)
            {
                // The template is passed through XmlUtil before it goes between the tags, unlike
                // the enum and number values.
                value = value + "<t:InLineImageUrlTemplate>" + XmlUtil.CreateValidXmlTagValue(inlineImageUrlTemplate) + "</t:InLineImageUrlTemplate>";
            }

            if (blockExternalImages != false)
            {
                value = value + "<t:BlockExternalImages>" + "true" + "</t:BlockExternalImages>";
            }

            if (addBlankTargetToLinks != false)
            {
                value = value + "<t:AddBlankTargetToLinks>" + "true" + "</t:AddBlankTargetToLinks>";
            }

            // For example, 4096 is written as a MaximumBodySize element holding 4096, while 0
            // writes nothing.
            if (maximumBodySize > 0)
            {
                value = value + "<t:MaximumBodySize>" + maximumBodySize + "</t:MaximumBodySize>";
            }

            // Guards against a null list from a constructor; an empty list leaves
            // AdditionalProperties out entirely instead of writing an empty element.
            if (propertyPaths != null && propertyPaths.Count > 0)
            {
                value = value + "<t:AdditionalProperties>";
                
                for (int i = 0; i < propertyPaths.Count; i++)
                {
                    // Each PropertyPath writes its own XML, and the paths keep the order of the
                    // list.
                    value = value + propertyPaths[i].ToString();
                }

                value = value + "</t:AdditionalProperties>";
            }

            value = value + "</m:ItemShape>";

            return value;
        }

        /// <summary>
        /// Gets or sets  a value that identifies what information the item property set should contain. 
        /// </summary>
        public ShapeType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets additional properties that are not returned by default.
        /// </summary>
        public IList<PropertyPath> PropertyPaths
        {
            // There is no setter; paths are added to or removed from the list returned here, which
            // is null if a null list was given to a constructor.
            get { return propertyPaths; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance includes or exclude mime content.
        /// </summary>
        public bool IncludeMimeContent
        {
            get { return includeMimeContent; }
            set { includeMimeContent = value; }
        }

        /// <summary>
        /// Gets or sets the type of body that the item property will have.
        /// </summary>
        public BodyType BodyType
        {
            get { return bodyType; }
            set { bodyType = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether HTML content will be filtered before it is returned by the web service.
        /// </summary>
        public bool FilterHtmlContent
        {
            get { return filterHtmlContent; }
            set { filterHtmlContent = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the web service converts HTML content to UTF-8 format before returning the item.
        /// </summary>
        public bool ConvertHtmlCodePageToUTF8
        {
            get { return convertHtmlCodePageToUTF8; }
            set { convertHtmlCodePageToUTF8 = value; }
        }

        /// <summary>
        /// Gets or sets the template used to generate URLs for inline attachments.
        /// </summary>
        public string InlineImageUrlTemplate
        {
            get { return inlineImageUrlTemplate; }
            set { inlineImageUrlTemplate = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the web service blocks images that have the src attribute set to a URL that is outside the
        /// data dictionary of the Exchange server while filtering the HTML content of an item.
        /// </summary>
        public bool BlockExternalImages
        {
            get { return blockExternalImages; }
            set { blockExternalImages = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the web service adds the target attribute to the a and base elements while filtering the HTML content of an item.
        /// </summary>
        public bool AddBlankTargetToLinks
        {
            get { return addBlankTargetToLinks; }
            set { addBlankTargetToLinks = value; }
        }

        /// <summary>
        /// Gets or sets the maximum data size of the item body to be returned.
        /// </summary>
        public int MaximumBodySize
        {
            get { return maximumBodySize; }
            set { maximumBodySize = value; }
        }
    }
}
