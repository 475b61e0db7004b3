using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Contains a specification of the Building Block Entry Properties attached to this Building Block Entry in the Building Blocks Settings.
	/// </summary>
	public class GlossaryDocumentEntryProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new GlossaryDocumentEntryProperties().ToString();
		}

		private IList<InsertionBehavior> insertionBehaviors = new List<InsertionBehavior>();
		private GlossaryDocumentEntryCategory category;
		private string description;
		private string id;
		private string name;
		private string style;
		private GlossaryDocumentEntryTypes types;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlossaryDocumentEntryProperties" /> class.
        /// </summary>
        public GlossaryDocumentEntryProperties()
		{
		}

		internal GlossaryDocumentEntryProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElement = "docPartPr";

			// The loop ends on the closing w:docPartPr tag, or immediately if docPartPr is an
			// empty element; the caller's next Read moves past it.
			while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W))
			{
				if (reader.XmlReader.IsStartElement())
				{
                    if (reader.XmlReader.LocalName == "behaviors" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Consumes the whole behaviors block here, so the outer loop never sees
                        // the individual behavior elements.
                        while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "behaviors" && reader.XmlReader.NamespaceURI == Namespace.W) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "behaviors" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                if (reader.XmlReader.LocalName == "behavior" && reader.XmlReader.NamespaceURI == Namespace.W)
                                {
                                    string behavior = reader.XmlReader.GetAttribute("val", Namespace.W);

                                    // Behaviors with an absent or empty value are skipped rather
                                    // than added as a default entry.
                                    if (behavior != null && behavior.Length > 0)
                                    {
                                        InsertionBehavior insertionBehavior = Independentsoft.Office.Enumeration.LoadInsertionBehavior(behavior);
                                        insertionBehaviors.Add(insertionBehavior);
                                    }
                                }
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else
                    {
						if (reader.XmlReader.LocalName == "category" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							// The category constructor advances the reader to the end of the
							// category element, so its inner name element is not mistaken for the
							// entry's own name below.
							category = new GlossaryDocumentEntryCategory(reader);
						}
						else
						{
							if (reader.XmlReader.LocalName == "description" && reader.XmlReader.NamespaceURI == Namespace.W)
							{
								description = reader.XmlReader.GetAttribute("val", Namespace.W);
							}
							else
							{
								if (reader.XmlReader.LocalName == "guid" && reader.XmlReader.NamespaceURI == Namespace.W)
								{
									// The entry's unique identifier (w:guid) is stored in id and
									// written back as guid.
									id = reader.XmlReader.GetAttribute("val", Namespace.W);
								}
								else
								{
									if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.W)
									{
										name = reader.XmlReader.GetAttribute("val", Namespace.W);
									}
									else
									{
										if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.W)
										{
											style = reader.XmlReader.GetAttribute("val", Namespace.W);
										}
										else
										{
											if (reader.XmlReader.LocalName == "types" && reader.XmlReader.NamespaceURI == Namespace.W)
											{
												// Like category, the types constructor consumes
												// everything up to its closing tag before control
												// returns here.
												types = new GlossaryDocumentEntryTypes(reader);
											}
										}
									}
								}
							}
                        }
                    }
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clone this GlossaryDocumentEntryProperties.
		/// </summary>
		/// <returns>A deep copy of GlossaryDocumentEntryProperties.</returns>
		public GlossaryDocumentEntryProperties Clone()
		{
            GlossaryDocumentEntryProperties copy = new GlossaryDocumentEntryProperties();

            // Behaviors are enum values, so copying the items gives an independent list.
            foreach(InsertionBehavior insertionBehavior in insertionBehaviors)
            {
                copy.insertionBehaviors.Add(insertionBehavior);
            }

            if (category != null)
            {
                copy.category = category.Clone();
            }

            copy.description = description;
            copy.id = id;
            copy.name = name;
            copy.style = style;

            if (types != null)
            {
                copy.types = types.Clone();
            }

            return copy;
        }

		/// <summary>
		/// Converts the value of this instance to a string.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString()
		{
			// Elements are written in a fixed order: name, style, category, types, behaviors,
			// description, guid; the order in which they were read is not kept.
			string xml = "<w:docPartPr>";

			if(name != null)
			{
				xml += "<w:name w:val=\"" + Util.EncodeEscapeCharacters(name) + "\"/>";
			}
			
			if(style != null)
			{
				xml += "<w:style w:val=\"" + Util.EncodeEscapeCharacters(style) + "\"/>";
			}
			
			if(category != null)
			{
				xml += category.ToString();
			}

			if(types != null)
			{
				xml += types.ToString();
			}

			// The behaviors wrapper is written only when at least one behavior exists, so an empty
			// list produces no element.
			if(insertionBehaviors.Count > 0)
			{
				xml += "<w:behaviors>";
				
				for(int i = 0; i < insertionBehaviors.Count; i++)
				{
					xml += "<w:behavior w:val=\"" + Independentsoft.Office.Enumeration.ToString(insertionBehaviors[i]) + "\"/>";
				}

				xml += "</w:behaviors>";
			}

			if(description != null)
			{
				xml += "<w:description w:val=\"" + Util.EncodeEscapeCharacters(description) + "\"/>";
			}

			if(id != null)
			{
				xml += "<w:guid w:val=\"" + Util.EncodeEscapeCharacters(id) + "\"/>";
			}
            
            xml += "</w:docPartPr>";

			return xml;
		}

		/// <summary>
		/// True only for the exact text of InsertionBehavior.OrganizerText as produced by the
		/// enum's ToString.
		/// </summary>
		internal static bool IsValid(string s)
		{
			if(s == Independentsoft.Office.Word.InsertionBehavior.Content.ToString())
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Gets a collection of @"Independentsoft.Office.Word.InsertionBehavior" that determine the various operations on a Building Block.
        /// </summary>
        public IList<InsertionBehavior> InsertionBehaviors
        {
            get { return insertionBehaviors; }
        }

		/// <summary>
		/// Gets or sets the Building Block Entry Category of a Building Block.
		/// </summary>
		public GlossaryDocumentEntryCategory Category
		{
			get{ return category; }
			set{ category = value; }
		}

		/// <summary>
		/// Gets or sets the description of a Building Block.
		/// </summary>
		public string Description
		{
			get{ return description; }
			set{ description = value; }
		}

		/// <summary>
		/// Gets or sets the unique identifier (GUID) of the Building Block.
		/// </summary>
		public string ID
		{
			get{ return id; }
			set{ id = value; }
		}

		/// <summary>
		/// Gets or sets the name of the Building Block.
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}

		/// <summary>
		/// Gets or sets the style to be applied to the Building Block from the Building Block Gallery when the Building Block is inserted into the document.
		/// </summary>
		public string Style
		{
			get{ return style; }
			set{ style = value; }
		}

		/// <summary>
		/// Gets or sets the Building Block Types of a Building Block.
		/// </summary>
		public GlossaryDocumentEntryTypes Types
		{
			get{ return types; }
			set{ types = value; }
		}
	}
}
