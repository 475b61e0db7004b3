#if COREFX
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
#elif WINDOWS_UWP
using System;
using System.Xml;
using System.Collections;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
using System.Collections.Generic;
#else
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
#endif

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Describes the top edge border.
    /// </summary>
	public class TopBorder : Border, IShapeElement, IGroupElement, IContentElement
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        public TopBorder()
        {
        }

        internal TopBorder( Paragraph.ParseResult result)
        {
            Parse(result);
        }

		private void Parse( Paragraph.ParseResult result)
		{     
			string nodeName="top";

			string shadow= result.reader.GetAttribute("shadow");
			if(shadow!=null)
			{
				HasShadow= Conversion.ToOnOff(shadow);
			}

            string type = result.reader.GetAttribute( "type");
            if ( type != null && type.Length > 0 )
            {
                Type = Conversion.ToBorderType( type );
            }

            string width = result.reader.GetAttribute( "width" );
            if ( width != null && width.Length > 0 )
            {
                Width = int.Parse( width );
            }

			while(!(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.W10 && result.reader.NodeType== XmlNodeType.EndElement) && !(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.W10 && result.reader.IsEmptyElement == true))
			{				
                result.reader.Read();
			}
		}

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of TopBorder.
        /// </summary>
        public TopBorder Clone()
        {
            return new TopBorder()
            {
                HasShadow = this.HasShadow,
                Type = this.Type,
                Width = this.Width
            };
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			string val="";

            switch ( Type )
            {
                case BorderType.None:
                    break;
                default:
                    {
                        val += " type=\"" + Conversion.ToString( Type ) + "\"";
                    }
                    break;
            }

            if ( Width > -1 )
            {
                val += " width=\"" + Width.ToString() + "\"";
            }

            if ( HasShadow == true )
            {
                val += " shadow=\"" + Conversion.ToString( HasShadow ) + "\"";
            }

			return "<w10:top"+val+" />";
		}
	}
}
