/*
 * Builds the item-shape XML fragment that tells a request which item properties and which body
 * form to return. Constructors and setters fill private fields, and ToString reads them to emit a
 * base shape, optional flags, body settings and an optional list of extra property paths. Only
 * ToString turns this state into XML, so every setting must be in place before it is called.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class ItemShape
	{
		private ShapeType type;
		private bool includeMimeContent;
		/// <summary>
		/// Starts as an empty list, so instances built by the default or ShapeType-only
		/// constructors can be extended through PropertyPaths. Constructors that take a list
		/// replace it with the caller's own list reference, which may be null.
		/// </summary>
		private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
		/// <summary>
		/// None means that no BodyType element is written.
		/// </summary>
		private BodyType bodyType = BodyType.None;
		private bool filterHtmlContent;
		private bool convertHtmlCodePageToUTF8;
		private string inlineImageUrlTemplate;
		private bool blockExternalImages;
		private bool addBlankTargetToLinks;
		/// <summary>
		/// Zero or any negative value leaves MaximumBodySize out of the XML.
		/// </summary>
		private int maximumBodySize;

		public ItemShape()
		{
		}

		public ItemShape(ShapeType type)
		{
			this.type = type;
		}

		public ItemShape(ShapeType type, bool includeMimeContent)
		{
			this.type = type;
			this.includeMimeContent = includeMimeContent;
		}

		public ItemShape(ShapeType type, BodyType bodyType)
		{
			this.type = type;
			this.bodyType = bodyType;
		}

		public ItemShape(ShapeType type, bool includeMimeContent, BodyType bodyType)
		{
			this.type = type;
			this.includeMimeContent = includeMimeContent;
			this.bodyType = bodyType;
		}

		/// <summary>
		/// The list is stored as given, not copied, so later changes to the caller's list show up
		/// in ToString.
		/// </summary>
		public ItemShape(IList<PropertyPath> propertyPaths)
		{
			this.propertyPaths = propertyPaths;
		}

		public ItemShape(IList<PropertyPath> propertyPaths, bool includeMimeContent)
		{
			this.propertyPaths = propertyPaths;
			this.includeMimeContent = includeMimeContent;
		}

		public ItemShape(IList<PropertyPath> propertyPaths, BodyType bodyType)
		{
			this.propertyPaths = propertyPaths;
			this.bodyType = bodyType;
		}

		public ItemShape(IList<PropertyPath> propertyPaths, bool includeMimeContent, BodyType bodyType)
		{
			this.propertyPaths = propertyPaths;
			this.includeMimeContent = includeMimeContent;
			this.bodyType = bodyType;
		}

		public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths)
		{
			this.type = type;
			this.propertyPaths = propertyPaths;
		}

		public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, bool includeMimeContent)
		{
			this.type = type;
			this.includeMimeContent = includeMimeContent;
			this.propertyPaths = propertyPaths;
		}

		public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, BodyType bodyType)
		{
			this.type = type;
			this.bodyType = bodyType;
			this.propertyPaths = propertyPaths;
		}

		public ItemShape(ShapeType type, IList<PropertyPath> propertyPaths, bool includeMimeContent, BodyType bodyType)
		{
			this.type = type;
			this.propertyPaths = propertyPaths;
			this.includeMimeContent = includeMimeContent;
			this.bodyType = bodyType;
		}

		/// <summary>
		/// Appends elements in a fixed order, writing each optional one only when its field differs
		/// from its default. False flags, BodyType.None, a null template, a non-positive size and a
		/// null or empty path list all produce nothing. BaseShape is always written.
		/// </summary>
		public override string ToString()
		{
			string outerXml = "<m:ItemShape>";

			// Enum.GetName gives the member name, so the element text matches the C# identifier of
			// the ShapeType value.
			outerXml += "<t:BaseShape>" + Enum.GetName(typeof(ShapeType), type) + "</t:BaseShape>";

			if (includeMimeContent)
			{
				outerXml += "<t:IncludeMimeContent>true</t:IncludeMimeContent>";
			}

			if (bodyType != BodyType.None)
			{
				outerXml = outerXml + "<t:BodyType>" + Enum.GetName(typeof(BodyType), bodyType) + "</t:BodyType>";
			}

			if (filterHtmlContent)
			{
				outerXml += "<t:FilterHtmlContent>true</t:FilterHtmlContent>";
			}

			if (convertHtmlCodePageToUTF8)
			{
				outerXml += "<t:ConvertHtmlCodePageToUTF8>true</t:ConvertHtmlCodePageToUTF8>";
			}

			if (inlineImageUrlTemplate != null)
			{
				// The template is XML-escaped because it is free text, unlike the enum names and
				// fixed literals around it.
				outerXml = outerXml + "<t:InlineImageUrlTemplate>" + Util.EscapeXml(inlineImageUrlTemplate) + "</t:InlineImageUrlTemplate>";
			}

			if (blockExternalImages)
			{
				outerXml += "<t:BlockExternalImages>true</t:BlockExternalImages>";
			}

			if (addBlankTargetToLinks)
			{
				outerXml += "<t:AddBlankTargetToLinks>true</t:AddBlankTargetToLinks>";
			}

			if (maximumBodySize > 0)
			{
                // A size of 1024, for example, yields <t:MaximumBodySize
                // MaximumSizeInBytes="1024">Truncate</t:MaximumBodySize>, with Concat turning the
                // int into its text.
                outerXml = String.Concat(outerXml, "<t:MaximumBodySize MaximumSizeInBytes=\"", maximumBodySize, "\">Truncate</t:MaximumBodySize>");
			}

			// Each path writes its own XML through ToString, and all of them share one
			// AdditionalProperties wrapper.
			if (propertyPaths != null && propertyPaths.Count > 0)
			{
				outerXml += "<t:AdditionalProperties>";

				for (int i = 0; i < propertyPaths.Count; i++)
				{
					outerXml += propertyPaths[i].ToString();
				}

				outerXml += "</t:AdditionalProperties>";
			}

			outerXml += "</m:ItemShape>";

			return outerXml;
		}

		public ShapeType Type
		{
			get { return type; }
			set { type = value; }
		}

        /// <summary>
        /// There is no setter, so callers add paths to the returned live list or choose a different
        /// list through a constructor.
        /// </summary>
        public IList<PropertyPath> PropertyPaths
        {
            get
            {
                return propertyPaths;
            }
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

		public bool FilterHtmlContent
		{
			get { return filterHtmlContent; }
			set { filterHtmlContent = value; }
		}

		public bool ConvertHtmlCodePageToUTF8
		{
			get { return convertHtmlCodePageToUTF8; }
			set { convertHtmlCodePageToUTF8 = value; }
		}

		public string InlineImageUrlTemplate
		{
			get { return inlineImageUrlTemplate; }
			set { inlineImageUrlTemplate = value; }
		}

		public bool BlockExternalImages
		{
			get { return blockExternalImages; }
			set { blockExternalImages = value; }
		}

		public bool AddBlankTargetToLinks
		{
			get { return addBlankTargetToLinks; }
			set { addBlankTargetToLinks = value; }
		}

		public int MaximumBodySize
		{
			get { return maximumBodySize; }
			set { maximumBodySize = value; }
		}
	}
}
