/*
 * Models a table-family default style with the same read-and-write scheme as the other default
 * styles. A table-properties child becomes a TableProperties object, every other child element is
 * kept as raw XML, and ToString rebuilds the element from both. Every public property forwards to
 * the single tableProperties instance, so values set through this class reach output only through
 * that object's ToString.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultTableStyle : DefaultStyle
	{
		/// <summary>
		/// Raw XML of unrecognised children in source order; Clone copies these strings into its
		/// own list and does not re-parse them.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();
		/// <summary>
		/// Default empty properties, replaced when Parse meets a table-properties element.
		/// </summary>
		private TableProperties tableProperties = new TableProperties();


		public DefaultTableStyle()
		{
			family = StyleFamily.Table;
		}

		/// <summary>
		/// Chains to the default constructor first so family is Table before Parse runs; the reader
		/// must sit on the default-style start tag.
		/// </summary>
		internal DefaultTableStyle(InternalXmlReader reader) : this()
		{
			Parse(reader);
		}

		/// <summary>
		/// Trace for a default-style holding a table-properties element and one unknown child, then
		/// closing: the wrapper start is skipped, table-properties goes to TableProperties, the
		/// unknown child is stored through Util.ReadCurrentElementXml, and the loop breaks on the
		/// wrapper's end tag. Each pass ends with one Read unless it breaks.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            string elementName = "default-style";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";


            while (true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					tableProperties = new TableProperties(reader);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != ns)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Either ending stops the loop: an explicit closing default-style tag, or a
                // self-closing wrapper, which has no end tag to wait for.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
			}

		}
		
		public DefaultTableStyle Clone()
		{
			DefaultTableStyle defaultTableStyle = new DefaultTableStyle();
			
			defaultTableStyle.family = this.family;

            // The properties are cloned through TableProperties.Clone rather than shared by
            // reference, so the copy's forwarding setters target its own field.
            defaultTableStyle.tableProperties = this.tableProperties.Clone();

            // Strings are immutable, so copying the references gives the clone a separate list
            // with the same text.
            foreach (string s in verbatimChildren)
			{
				defaultTableStyle.verbatimChildren.Add(s);
			}
			
			return defaultTableStyle;
		}
		
		public override string ToString()
		{
            string innerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                innerXml += verbatimChildren[i];
            }

            string tablePropertiesString = tableProperties.ToString();
            // Properties XML is appended after the verbatim children when its present flag is set,
            // or when IsEmpty says the string has content; with neither, the wrapper holds only
            // the captured children.
            if (tableProperties.present || !TableProperties.IsEmpty(tablePropertiesString))
            {
                innerXml += tablePropertiesString;
            }

            return ToString(innerXml);
        }

		/// <summary>
		/// Each property from here to the end reads and writes the same-named member of
		/// tableProperties; this class adds no checks or defaults of its own.
		/// </summary>
		public TableAlignment Alignment
		{
            get
            {
                return tableProperties.Alignment;
            }
            set
            {
                tableProperties.Alignment = value;
            }
        }

		
		
		
		/// <summary>
		/// Width and RelativeWidth are separate members on tableProperties; setting one here leaves
		/// the other unchanged.
		/// </summary>
		public Size Width
		{
            get
            {
                return tableProperties.Width;
            }
            set
            {
                tableProperties.Width = value;
            }
        }

		
		
		
		public Size RelativeWidth
		{
            get
            {
                return tableProperties.RelativeWidth;
            }
            set
            {
                tableProperties.RelativeWidth = value;
            }
        }

		
		public string BackgroundColor
		{
            get
            {
                return tableProperties.BackgroundColor;
            }
            set
            {
                tableProperties.BackgroundColor = value;
            }
        }

	
		
		
		/// <summary>
		/// Margin and the four side margins below forward independently; this class does not derive
		/// one from the others.
		/// </summary>
		public Size Margin
		{
            get
            {
                return tableProperties.Margin;
            }
            set
            {
                tableProperties.Margin = value;
            }
        }

		
		
		
		public Size LeftMargin
		{
            get
            {
                return tableProperties.LeftMargin;
            }
            set
            {
                tableProperties.LeftMargin = value;
            }
        }

		
		
		
		public Size RightMargin
		{
            get
            {
                return tableProperties.RightMargin;
            }
            set
            {
                tableProperties.RightMargin = value;
            }
        }

		
		
		
		public Size TopMargin
		{
            get
            {
                return tableProperties.TopMargin;
            }
            set
            {
                tableProperties.TopMargin = value;
            }
        }

		
		
		
		public Size BottomMargin
		{
            get
            {
                return tableProperties.BottomMargin;
            }
            set
            {
                tableProperties.BottomMargin = value;
            }
        }

		
		
		
		public bool Display
		{
            get
            {
                return tableProperties.Display;
            }
            set
            {
                tableProperties.Display = value;
            }
        }

		
		
		
		public WritingMode WritingMode
		{
            get
            {
                return tableProperties.WritingMode;
            }
            set
            {
                tableProperties.WritingMode = value;
            }
        }

		
		
		
		public BorderModel BorderModel
		{
            get
            {
                return tableProperties.BorderModel;
            }
            set
            {
                tableProperties.BorderModel = value;
            }
        }

		
		
		public bool EnableBreakBetweenRows
		{
            get
            {
                return tableProperties.EnableBreakBetweenRows;
            }
            set
            {
                tableProperties.EnableBreakBetweenRows = value;
            }
        }

		
		
		
		public KeepTogether KeepTogether
		{
            get
            {
                return tableProperties.KeepTogether;
            }
            set
            {
                tableProperties.KeepTogether = value;
            }
        }

		
		public string Shadow
		{
            get
            {
                return tableProperties.Shadow;
            }
            set
            {
                tableProperties.Shadow = value;
            }
        }

		
		
		public Break BreakBefore
		{
            get
            {
                return tableProperties.BreakBefore;
            }
            set
            {
                tableProperties.BreakBefore = value;
            }
        }
		
		
		
		
		public Break BreakAfter
		{
            get
            {
                return tableProperties.BreakAfter;
            }
            set
            {
                tableProperties.BreakAfter = value;
            }
        }

		
		public string PageNumber
		{
            get
            {
                return tableProperties.PageNumber;
            }
            set
            {
                tableProperties.PageNumber = value;
            }
        }

		
		public BackgroundImage BackgroundImage
		{
            get
            {
                return tableProperties.BackgroundImage;
            }
            set
            {
                tableProperties.BackgroundImage = value;
            }
        }
	}
}
