using System;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Carries the relationships of a part as it was opened into the list of the part being
        /// saved: each earlier relationship whose id the new markup still names is kept, and the
        /// internal part it points at (an image, an embedded object) is written again from the
        /// opened package, resolved against the part's folder.
        /// </summary>
        private void CarryOverRelationships(Relationship previous, Relationship current, string xml, string folder)
        {
            if (previous == null || current == null || xml == null)
            {
                return;
            }

            foreach (RelationshipItem item in previous.Items)
            {
                if (item.ID == null || xml.IndexOf("\"" + item.ID + "\"", StringComparison.Ordinal) < 0 || current.Items[item.ID] != null)
                {
                    continue;
                }

                current.Items.Add(item.Clone());

                if (item.TargetMode != "External")
                {
                    string path = Util.ResolvePartPath(folder, item.Target);
                    byte[] data = path != null ? inputFileTable[path] : null;

                    if (data != null)
                    {
                        WritePart(path, data);
                    }
                }
            }
        }
    }
}
