/*
 * Models the xdr:cNvPicPr element: a preferRelativeResize flag and an optional a:picLocks child
 * held as a PictureLocking. The reader constructor takes the attribute first, while the reader is
 * still on the start element, then scans until the closing xdr:cNvPicPr. ToString writes the same
 * element back. NonVisualDrawingProperties creates and owns an instance, and Picture's Locking and
 * PreferRelativeResize forward here.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class PictureMark
	{
		/// <summary>
		/// Null means no a:picLocks child is written.
		/// </summary>
		private Independentsoft.Office.Drawing.PictureLocking pictureLocking;
		private bool preferRelativeResize;

		internal PictureMark()
		{
		}

        internal PictureMark( FormattingReader reader )
		{
            Parse(reader);
        }

        private void Parse( FormattingReader reader )
        {
            // Attributes have to be read before the loop calls Read, because after that the reader
            // sits on child nodes. A missing or empty attribute leaves the default false.
            string preferRelativeResizeValue = reader.XmlReader.GetAttribute("preferRelativeResize");

            if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
            {
                preferRelativeResize = Util.ParseBool(preferRelativeResizeValue);
            }

            string name = "";
            string ns = "";

            do
            {
                name = reader.XmlReader.LocalName;
                ns = reader.XmlReader.NamespaceURI;

                if (name == "picLocks" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        pictureLocking = new Independentsoft.Office.Drawing.PictureLocking(reader);
                    }
                }
                else if (name == "cNvPicPr" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Consumes and discards the content of an a:cNvPicPr element, so its
                        // children are not matched above.
                        reader.XmlReader.ReadInnerXml();
                    }
                }

                // Stops on the xdr closing tag, or at once on a self-closing <xdr:cNvPicPr/>,
                // which has no children to read.
                if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == Namespace.Xdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
		}

		/// <summary>
		/// Copies the flag and clones the locking only when it is set, so the copy never shares a
		/// PictureLocking with this instance.
		/// </summary>
		internal PictureMark Clone()
		{
			PictureMark pictureMark = new PictureMark();
        
			if(pictureLocking != null)
			{
				pictureMark.pictureLocking = pictureLocking.Clone();
			}

			pictureMark.preferRelativeResize = this.preferRelativeResize;
            
			return pictureMark;
		}

		/// <summary>
		/// The open and close tags are always emitted, even when nothing is set. The attribute
		/// appears only for true, and the locking only when it is non-null.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string attributes = "";

			if(preferRelativeResize)
			{
				attributes += " preferRelativeResize=\"1\"";
			}

			xml = "<xdr:cNvPicPr" + attributes +">";
   
			if(pictureLocking != null)
			{
				xml += pictureLocking.ToString();
			}

			xml += "</xdr:cNvPicPr>";

			return xml;
		}

		/// <summary>
		/// Plain string equality with the fixed text built in s; no xml is parsed, so any other
		/// text returns false.
		/// </summary>
		public static bool isNull( string thisPictureMark )
		{
			string s = "<xdr:cNvPicPr";
			s += "</xdr:cNvPicPr>";

			if(thisPictureMark == s )
			{
				return true;
			}

			return false;
		}

        public Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get
            {
                return pictureLocking;
            }
            set
            {
                pictureLocking = value;
            }
        }

        public bool PreferRelativeResize
        {
            get
            {
                return preferRelativeResize;
            }
            set
            {
                preferRelativeResize = value;
            }
        }
	}
}
