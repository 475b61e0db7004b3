using System.Globalization;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// The numeric value of a six-digit hexadecimal RRGGBB colour, as the HTML writer uses it;
        /// text that is not hexadecimal gives -1.
        /// </summary>
        private static int ColorARGB(string color)
        {
            int value;

            if (color != null && int.TryParse(color, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return -1;
        }

        /// <summary>
        /// Writes an img element for an inline or anchored picture. Its image is saved in the
        /// export's files folder as imageN with the extension of its MIME type, as AppendDrawingObject
        /// saves its images; a drawing without picture data writes nothing.
        /// </summary>
        private void WriteDrawingObject(System.Text.StringBuilder b, DrawingObject x)
        {
            object graphicObject = x.Inline != null ? x.Inline.GraphicObject : x.Anchor != null ? x.Anchor.GraphicObject : null;
            System.Tuple<byte[], string> image = GetPictureStreamAndMime(graphicObject);

            if (image != null && image.Item1.Length > 0)
            {
                System.IO.Directory.CreateDirectory(htmlFilesPath);
                bookmarkCounter++;
                string fileName = "image" + bookmarkCounter + "." + image.Item2.Substring(image.Item2.IndexOf('/') + 1);
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(htmlFilesPath, fileName), image.Item1);
                b.Append("<img src=\"" + Util.EncodeEscapeCharacters(System.IO.Path.GetFileName(htmlFilesPath) + "/" + fileName) + "\" />");
            }
        }
    }
}
