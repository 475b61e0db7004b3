/*
 * Holds the anchors of a worksheet drawing part and converts the part between raw bytes and XML
 * text. Each anchor places a drawing element on the sheet. The byte constructor scans the XML for
 * absoluteAnchor, oneCellAnchor and twoCellAnchor elements. It builds the matching Anchor subtype
 * for each one and appends it in document order, passing over other elements. Clone fills a new
 * list with each anchor's Clone result, and ToString writes the anchors in list order inside a
 * wsDr root that declares the xdr and a prefixes.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Holds all drawing objects.
	/// </summary>
	public class DrawingObjects
	{
        /// <summary>
        /// Anchors returns this same list, so callers add, remove or reorder anchors by changing it
        /// directly.
        /// </summary>
        private IList<Anchor> anchors = new List<Anchor>();
     
		/// <summary>
		/// Creates a new empty instance of the DrawingObjects class
		/// </summary>
		public DrawingObjects()
		{
        }

        internal DrawingObjects(byte[] data, OoxmlContext context)
        {
            // The stream wraps the given bytes and is disposed in the finally block even when
            // parsing throws.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(data);

            try
            {
                OoxmlReader reader = new OoxmlReader(memoryStream, context);

                while (reader.Reader.Read())
                {
                    // The anchor constructor receives the shared reader and reads its element's
                    // content from it before the scan continues.
                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "absoluteAnchor" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        AbsoluteAnchor anchor = new AbsoluteAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "oneCellAnchor" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        OneCellAnchor anchor = new OneCellAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "twoCellAnchor" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        TwoCellAnchor anchor = new TwoCellAnchor(reader);
                        anchors.Add(anchor);
                    }
                }
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Clone the drawing objects.
        /// </summary>
        /// <returns>The new instance of the drawing objects</returns>
        public DrawingObjects Clone()
        {
            DrawingObjects drawingObjects = new DrawingObjects();

            // The new list holds each anchor's Clone result, not the original anchor references.
            foreach (Anchor anchor in anchors)
            {
                drawingObjects.anchors.Add(anchor.Clone());
            }

            return drawingObjects;
        }

        /// <summary>
        /// Converts the DrawingObjects to string.
        /// </summary>
        /// <returns>The string that contains the drawing objects</returns>
        public override string ToString()
        {
            string stringValue = "";
            // Child elements such as ConnectionShape write xdr: names without declaring the
            // prefix, so this root element binds both prefixes for the whole part.
            stringValue += "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" >";

            for (int i = 0; i < anchors.Count; i++)
            {
                stringValue += anchors[i].ToString();
            }

            stringValue += "</xdr:wsDr>";
            return stringValue;
        }

        /// <summary>
        /// Gets a drawing objects list.
        /// </summary>
        /// <value>A drawing objects list</value>
        public IList<Anchor> Anchors
        {
            get
            {
                return anchors;
            }
        }
    }
}
