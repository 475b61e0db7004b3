using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
	/// <summary>
	/// Represents OLE object embedding option.
	/// </summary>
	public class OleObjectEmbedded
	{
        private OleObjectFollowColorScheme oleObjectFollowColorScheme = OleObjectFollowColorScheme.NotDefined;

        /// <summary>
        /// Initializes a new instance of the <see cref="OleObjectEmbedded"/> class.
        /// </summary>
		public OleObjectEmbedded()
		{	
		}

        internal OleObjectEmbedded(InternalXmlReader reader)
        {
            Read(reader);
        }

        private void Read(InternalXmlReader reader)
        {
	        // The local name of the element this reader is parsing; the loop ends when it sees the
	        // end of that element.
	        string name = @"embed";

	        string follow = reader.XmlReader.GetAttribute("followColorScheme"); 
	        // When the attribute is missing or empty, the value stays NotDefined and nothing is
	        // written on output.
	        if(follow != null && follow.Length > 0)
	        {
		        oleObjectFollowColorScheme = Independentsoft.Office.Presentation.EnumConverter.ParseOleObjectFollowColorScheme(follow);
	        }

	        while (true)
	        {	
		        // An empty embed element ends the loop at once. Any child content is skipped
		        // without being parsed.
		        if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
		        {
			        break;
		        }
		        reader.XmlReader.Read(); 
	        }
        }

        /// <summary>
        /// Creates a deep copy of the OleObjectEmbedded instance.
        /// </summary>
        /// <returns>Returns newly created OleObjectEmbedded object.</returns>
        public OleObjectEmbedded Clone()
        {
			return new OleObjectEmbedded()
			{
		        oleObjectFollowColorScheme = oleObjectFollowColorScheme
			};
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
	        string renderAttributes = "";
	        // NotDefined means no attribute is written, so a value read as NotDefined also writes
	        // nothing.
	        if (oleObjectFollowColorScheme != OleObjectFollowColorScheme.NotDefined)
	        {
		        renderAttributes += " followColorScheme=\"" + Independentsoft.Office.Presentation.EnumConverter.GetOleObjectFollowColorSchemeString(oleObjectFollowColorScheme) + "\"";
	        }

	        // Always written as an empty element, because no child content is kept.
	        return "<p:embed" + renderAttributes + "/>";
        }

        /// <summary>
        /// Gets or sets how the OLE object follows the color scheme.
        /// </summary>
        public OleObjectFollowColorScheme OleObjectFollowColorScheme
        {
            get
            {
                return oleObjectFollowColorScheme;
            }
            set
            {
                oleObjectFollowColorScheme = value;
            }
        }
    }
}
