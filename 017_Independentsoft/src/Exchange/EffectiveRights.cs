/*
 * Reads the folder-rights flags of an EffectiveRights element in an XML response into six booleans
 * that callers can only read. The internal constructor hands the reader to Parse. Parse walks
 * forward node by node and parses the text of each recognised child in the types namespace. It
 * stops on the closing or empty EffectiveRights element and leaves the reader there for the caller
 * to continue. Any right that is absent or has empty text keeps its default of false.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies some of the effective access rights that are granted to a user on a folder.
	/// </summary>
	public class EffectiveRights
	{
		/// <summary>
		/// Each flag defaults to false and is changed only by Parse, so a missing child element
		/// means the right is reported as not granted.
		/// </summary>
		private bool createAssociated;
		private bool createContents;
		private bool createHierarchy;
		private bool delete;
		private bool modify;
		private bool read;
	
		/// <summary>
		/// Initializes a new instance of the EffectiveRights class.
		/// </summary>
		public EffectiveRights()
		{
		}

        /// <summary>
        /// Initializes a new instance of the EffectiveRights class.
        /// </summary>
        /// <param name="reader">XmlTextReader to read effective rights from</param>
        internal EffectiveRights(XmlTextReader reader)
        {
            Parse(reader);
        }

		private void Parse(XmlTextReader reader)
		{
			// The reader must be at or inside an EffectiveRights element in the types namespace,
			// because the loop exits only on that element's end tag or empty form.
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "CreateAssociated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString consumes the child's text and leaves the reader on its end tag,
					// which the Read at the bottom of the loop steps past.
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        // bool.Parse accepts only true or false, case-insensitive, so
                        // <t:CreateAssociated>true</t:CreateAssociated> sets the flag, while text
                        // such as 1 throws a FormatException out of the constructor.
                        createAssociated = bool.Parse(val);
                    }               
				}
				else if(reader.IsStartElement() && reader.LocalName == "CreateContents" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        createContents = bool.Parse(val);
                    }                
				}
				else if(reader.IsStartElement() && reader.LocalName == "CreateHierarchy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        createHierarchy = bool.Parse(val);
                    }						
				}
				else if(reader.IsStartElement() && reader.LocalName == "Delete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        delete = bool.Parse(val);
                    }					
				}
				else if(reader.IsStartElement() && reader.LocalName == "Modify" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        modify = bool.Parse(val);
                    }							
				}
				else if(reader.IsStartElement() && reader.LocalName == "Read" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        read = bool.Parse(val);
                    }							
				}

                // The end check runs after the child checks on the same node, so an empty
                // <t:EffectiveRights/> breaks on the first pass with every flag still false.
                if (reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

				// Advances one node; whitespace and comments are skipped by the IsStartElement
				// calls at the top of the next pass.
				reader.Read();
			}
        }

        /// <summary>
        /// Gets the create associated.
        /// </summary>
		public bool CreateAssociated
		{
			// With no setters, an instance from the public constructor reports every right as
			// false.
			get
			{
				return createAssociated;
			}
		}

        /// <summary>
        /// Gets the create contents.
        /// </summary>
		public bool CreateContents
		{
			get
			{
				return createContents;
			}
		}    
	
        /// <summary>
        /// Gets the create hierarchy.
        /// </summary>
		public bool CreateHierarchy
		{
			get
			{
				return createHierarchy;
			}
		}     
	
        /// <summary>
        /// Gets the delete.
        /// </summary>
		public bool Delete
		{
			get
			{
				return delete;
			}
		}			
	
        /// <summary>
        /// Gets the modify.
        /// </summary>
		public bool Modify
		{
			get
			{
				return modify;
			}
		}    
	
        /// <summary>
        /// Gets the read.
        /// </summary>
		public bool Read 
		{
			get
			{
				return read;
			}
		}    
	}
}
