#if COREFX
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
#elif WINDOWS_UWP
using System.Xml;
using System.Collections;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
using System.Collections.Generic;
#else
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
    /// Describes text path
    /// </summary>
	public class TextPath : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
        private bool fitPath = false;
        private bool fitShape = false;
        private string id;
        private bool display;
        private string text;
        private ShapeStyle style;
        private bool trim = false;
        private bool xscaling = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public TextPath()
        {
        }

        internal TextPath( Paragraph.ParseResult result)
        {
            Parse(result);
        }

		private void Parse( Paragraph.ParseResult result)
		{     
			string nodeName="textpath";

			this.id= result.reader.GetAttribute("id");

			this.text= result.reader.GetAttribute("string");

			string fitPath= result.reader.GetAttribute("fitpath");
			if(fitPath!=null && fitPath.Length>0)
			{
				this.fitPath= Conversion.ToOnOff(fitPath);
			}
			
			string fitShape= result.reader.GetAttribute("fitshape");
			if(fitShape!=null && fitShape.Length>0)
			{
				this.fitShape= Conversion.ToOnOff(fitShape);
			}

			string on= result.reader.GetAttribute("on");
			if(on!=null && on.Length>0)
			{
				this.display= Conversion.ToOnOff(on);
			}

			string style= result.reader.GetAttribute("style");
			if(style!=null && style.Length>0)
			{
				this.style= new ShapeStyle(style);
			}
			
			string trim= result.reader.GetAttribute("trim");
			if(trim!=null && trim.Length>0)
			{
				this.trim= Conversion.ToOnOff(trim);
			}

			string XScaling= result.reader.GetAttribute("xscale");
			if(XScaling!=null && XScaling.Length>0)
			{
				this.xscaling= Conversion.ToOnOff(XScaling);
			}				

			while(!(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.VML && result.reader.NodeType== XmlNodeType.EndElement) && !(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.VML && result.reader.IsEmptyElement == true))
			{				
				result.reader.Read();
			}
		}

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new copy of TextPath.
        /// </summary>
        public TextPath Clone()
        {
            TextPath clone = new TextPath();

            clone.display = this.display;
            clone.fitPath = this.fitPath;
            clone.fitShape = this.fitShape;
            clone.id = this.id;

            if ( this.style != null )
            {
                clone.style = this.style.Clone();
            }

            clone.text = this.text;
            clone.trim = this.trim;
            clone.xscaling = this.xscaling;

            return clone;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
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

            if ( id != null )
            {
                val += " id=\"" + Conversion.ToEscapeValue( id ) + "\"";
            }

            if ( style != null && style.ToString().Length > 0 )
            {
                val += " style=\"" + style.ToString() + "\"";
            }

            if ( display == true )
            {
                val += " on=\"" + Conversion.ToString( display ) + "\"";
            }

            if ( fitShape == true )
            {
                val += " fitshape=\"" + Conversion.ToString( fitShape ) + "\"";
            }

            if ( fitPath == true )
            {
                val += " fitpath=\"" + Conversion.ToString( fitPath ) + "\"";
            }

            if ( trim == true )
            {
                val += " trim=\"" + Conversion.ToString( trim ) + "\"";
            }

            if ( xscaling == true )
            {
                val += " xscale=\"" + Conversion.ToString( xscaling ) + "\"";
            }

            if ( text != null )
            {
                val += " string=\"" + Conversion.ToEscapeValue( text ) + "\"";
            }

			return "<v:textpath"+val+" />";
		}

        /// <summary>
        /// Gets or sets the field that defines whether the shape geometry shall be scaled to match the formatting of the text
        /// </summary>
        public bool FitPath { get { return fitPath; } set { fitPath = value; } }

        /// <summary>
        /// Gets or sets the field that defines whether the shape shall be scaled to fit the text
        /// </summary>
        public bool FitShape { get { return fitShape; } set { fitShape = value; } }

        /// <summary>
        /// Gets or sets the unique identifier of the shape
        /// </summary>
        public string ID { get { return id; } set { id = value; } }

        /// <summary>
        /// Gets or sets the value that determines whether or not the shape should be displayed
        /// </summary>
        public bool Display { get { return display; } set { display = value; } }

        /// <summary>
        /// Gets or sets the text to display
        /// </summary>
        public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Gets or sets the formatting and layout of the shape
        /// </summary>
        public ShapeStyle Style { get { return style; } set { style = value; } }

        /// <summary>
        /// Gets or sets the field that defines whether the kerning for this text is enabled.
        /// </summary>
        public bool Trim { get { return trim; } set { trim = value; } }

        /// <summary>
        /// Gets or sets the field that defines whether the horizontal shape scaling is on. If the value is TRUE, the shape is scaled horizontally
        /// </summary>
        public bool XScaling { get { return xscaling; } set { xscaling = value; } }
    }
}
