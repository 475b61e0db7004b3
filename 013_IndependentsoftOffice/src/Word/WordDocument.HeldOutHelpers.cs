// Two helpers of a file that stays out of the build: the HTML/RTF/Markdown writers (WordDocument.RtfExport/.RtfSections/.RtfTablesAndMarkdown) call
// GetPictureStreamAndMime and ResolveNumberingFormat, which live in the PDF layout file WordDocument.19.cs. Drop this file
// when that file builds.
using System;
using System.IO;
using Independentsoft.Office.Word.Numbering;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument
    {
        // The picture's bytes and their MIME type, or null when the object is no picture or has no data.
        private Tuple<byte[], string> GetPictureStreamAndMime(object graphicObject)
        {
            Independentsoft.Office.Drawing.Picture picture = graphicObject as Independentsoft.Office.Drawing.Picture;
            Stream stream = picture != null ? picture.GetStream() : null;
            if (stream == null)
            {
                return null;
            }
            byte[] data = ReadToEnd(stream);
            string mime = "image/png";
            if (data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8)
            {
                mime = "image/jpeg";
            }
            else if (data.Length > 3 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
            {
                mime = "image/gif";
            }
            else if (data.Length > 2 && data[0] == 'B' && data[1] == 'M')
            {
                mime = "image/bmp";
            }
            return new Tuple<byte[], string>(data, mime);
        }

        // The format of a list level: the level of the numbering instance's abstract numbering, else its first level.
        private NumberingFormat ResolveNumberingFormat(int numberingId, int level)
        {
            if (numberingDefinitions == null)
            {
                return NumberingFormat.None;
            }
            foreach (NumberingDefinitionInstance instance in numberingDefinitions.Numberings)
            {
                if (instance.ID != numberingId)
                {
                    continue;
                }
                foreach (AbstractNumbering abstractNumbering in numberingDefinitions.AbstractNumberings)
                {
                    if (abstractNumbering.ID == instance.AbstractNumberingID)
                    {
                        foreach (NumberingLevel numberingLevel in abstractNumbering.Levels)
                        {
                            if (numberingLevel.Level == level)
                            {
                                return numberingLevel.Format;
                            }
                        }
                        return abstractNumbering.Levels.Count > 0 ? abstractNumbering.Levels[0].Format : NumberingFormat.None;
                    }
                }
            }
            return NumberingFormat.None;
        }
    }
}
