/*
 * Holds a category, a gallery and a three-state builtin flag, filled either through the public
 * properties or by the internal constructor that walks an XmlReader over one element and its
 * children. Clone copies the three fields into a new instance. ToString writes them back as text,
 * escaping the two strings and adding the flag only when it is not ExtendedBoolean.False.
 */
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
	public class BuiltinDocumentPart
	{
		private string category;
		private string gallery;
		private ExtendedBoolean builtin;

		public BuiltinDocumentPart()
		{			
		}

		/// <summary>
		/// Expects the reader on the enclosing element's start tag. Each node is tested against
		/// three child names in Namespace.W. The loop stops on that element's end tag, or on its
		/// start tag if it is empty, and leaves the reader there.
		/// </summary>
		internal BuiltinDocumentPart(InternalXmlReader reader)
		{
            string builtinValue = StringTable.Get(82233);
            string categoryValue = StringTable.Get(82230);
            string galleryValue = StringTable.Get(82182);
            string valValue = StringTable.Get(82199);
			

			while(!reader.XmlReader.EOF)
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == categoryValue && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					category = reader.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == galleryValue && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					gallery = reader.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == valValue && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string val = reader.XmlReader.GetAttribute(StringTable.Get(31360), Namespace.W);
					
					// A child that carries no attribute still counts as set, so a missing value
					// gives True. A value that Util.ParseBoolean reads as false gives Off, and any
					// other value gives True.
					if (val != null)
					{
						if(Util.ParseBoolean(val) == false)
						{
							builtin = ExtendedBoolean.Off;
						}
						else
						{
							builtin = ExtendedBoolean.True;
						}
					}
					else
					{
						builtin = ExtendedBoolean.True;
					}
				}

                if (reader.XmlReader.LocalName == builtinValue && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.XmlReader.Read();
			}
		}

		public BuiltinDocumentPart Clone()
		{
			BuiltinDocumentPart builtinDocumentPart = new BuiltinDocumentPart();

			builtinDocumentPart.builtin = builtin;
			builtinDocumentPart.category = category;
			builtinDocumentPart.gallery = gallery;

			return builtinDocumentPart;
		}
		
		public override string ToString()
		{
            string value = StringTable.Get(89825);

			// Null strings are skipped. Others pass through Util.EncodeEscapeCharacters and are
			// placed between their StringTable pieces.
			if(category != null)
			{
                value = value + StringTable.Get(89842) + Util.EncodeEscapeCharacters(category) + StringTable.Get(26786);
			}			
			if (gallery != null)
			{
                value = value + StringTable.Get(89823) + Util.EncodeEscapeCharacters(gallery) + StringTable.Get(26786);
			}			
			// A flag never parsed or set keeps the enum's default value and is written unless it
			// equals False. Off takes one piece and every other non-False value takes another.
			if (builtin != ExtendedBoolean.False)
			{
				if(builtin == ExtendedBoolean.Off)
				{
                    value = value + StringTable.Get(89765);
				}
				else
				{
                    value = value + StringTable.Get(89738);
				}
			}

            value = value + StringTable.Get(89749);
			
			return value;
		}
		
		public string Category
		{
			get
			{
				return category;	
			}
			set
			{
				category = value;	
			}
		}

		public string Gallery
		{
			get
			{
				return gallery;	
			}
			set
			{
				gallery = value;	
			}
		}
		
		public ExtendedBoolean Builtin
		{
			get
			{
				return builtin;	
			}
			set
			{
				builtin = value;	
			}
		}
	}
}
