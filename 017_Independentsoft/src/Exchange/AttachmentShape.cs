/*
 * Holds the options for fetching attachments and turns them into an m:AttachmentShape XML element.
 * The constructors set any mix of property paths, the MIME flag and the body type, and the
 * properties can change them later. ToString writes only the parts that differ from their
 * defaults.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class AttachmentShape
	{
		/// <summary>
		/// Starts as an empty list. Constructors that take a list store the caller's reference
		/// instead, so later edits to that list show up in the output. A null list is allowed and
		/// is skipped.
		/// </summary>
		private IList<PropertyPath> propertyPaths = new List<PropertyPath>();
		private bool includeMimeContent = false;
		/// <summary>
		/// None means no BodyType element is written.
		/// </summary>
		private BodyType bodyType = Independentsoft.Exchange.BodyType.None;
		private bool filterHtmlContent = false;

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
		/// Parts are always added in the same order: IncludeMimeContent, BodyType,
		/// FilterHtmlContent, then AdditionalProperties. For example, new AttachmentShape(true)
		/// gives
		/// "&lt;m:AttachmentShape&gt;&lt;IncludeMimeContent&gt;true&lt;/IncludeMimeContent&gt;&lt;/m:AttachmentShape&gt;".
		/// </summary>
		public override string ToString()
		{
			string value = "<m:AttachmentShape>";

			if (includeMimeContent)
			{
				value = value + "<IncludeMimeContent>true</IncludeMimeContent>";
			}

			if (bodyType != Independentsoft.Exchange.BodyType.None)
			{
				value = value + "<BodyType>" + EnumUtil.ParseBodyType(bodyType) + "</BodyType>";
			}

			if (filterHtmlContent)
			{
				value = value + "<FilterHtmlContent>true</FilterHtmlContent>";
			}

			// A null or empty list writes no AdditionalProperties wrapper at all. Otherwise each
			// path adds its own ToString text, in list order.
			if (propertyPaths != null && propertyPaths.Count > 0)
			{
				value = value + "<AdditionalProperties>";

				for (int i = 0; i < propertyPaths.Count; i++)
				{
					value = value + propertyPaths[i].ToString();
				}

				value = value + "</AdditionalProperties>";
			}

			value = value + "</m:AttachmentShape>";
			return value;
		}

		/// <summary>
		/// There is no setter, but the list can still be edited through the returned reference.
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
			get
			{
				return includeMimeContent;
			}
			set
			{
				includeMimeContent = value;
			}
		}

		public BodyType BodyType
		{
			get
			{
				return bodyType;
			}
			set
			{
				bodyType = value;
			}
		}

		/// <summary>
		/// No constructor takes this flag, so this setter is the only way to turn it on.
		/// </summary>
		public bool FilterHtmlContent
		{
			get
			{
				return filterHtmlContent;
			}
			set
			{
				filterHtmlContent = value;
			}
		}
	}
}
