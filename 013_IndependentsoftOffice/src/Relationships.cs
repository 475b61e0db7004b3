/*
 * Parses a relationships XML buffer into a list of entries, looks up their targets by id or type,
 * and writes the list back out as XML.
 */
using System;
using System.IO;
using System.Text;

internal class Relationships
{
    private ai items = new ai();

    internal Relationships()
    {
    }

    internal Relationships(byte[] buffer)
    {
        Fill(buffer);
    }

    /// <summary>
    /// Starting after the root element, each start element whose local name and namespace match
    /// fixed strings becomes one entry, built from the shared reader and appended in document
    /// order.
    /// </summary>
    private void Fill(byte[] buffer)
    {
        using (MemoryStream stream = new MemoryStream(buffer))
        {
            OfficeXmlReader reader = new OfficeXmlReader(stream);

            while (reader.Reader.Read())
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == jv.vtr(24703) && reader.Reader.NamespaceURI == jv.vtr(24650))
                {
                    ah relationship = new ah(reader);
                    items.ahh(relationship);
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the id is unknown or has no target; a target beginning with the fixed
    /// prefix loses its first character.
    /// </summary>
    public string GetTarget(string id)
    {
        string strResult = null;

        ah relationship = items.ahj(id);

        if (relationship != null)
        {
            strResult = relationship.way;
        }

        if (strResult != null)
        {
            if (strResult.Length > 0)
            {
                if (strResult.StartsWith(jv.vtr(27454)))
                {
                    strResult = strResult.Substring(1);
                }
            }
        }

        return strResult;
    }

    /// <summary>
    /// Applies the same first-character trim as GetTarget to each target of the given type; no
    /// matches give an empty array.
    /// </summary>
    public string[] GetTargets(string fileType)
    {
        ai relationships = items.ahk(fileType);

        string[] targetArray = new string[relationships.Count];

        
        for (int i = 0; i < targetArray.Length; i++)
        {
            targetArray[i] = relationships[i].way;

            if (targetArray[i].Length > 0)
            {
                if (targetArray[i].StartsWith(jv.vtr(27454)))
                {
                    targetArray[i] = targetArray[i].Substring(1);
                }
            }
        }

        return targetArray;
    }

    internal Relationships Clone()
    {
        Relationships clone = new Relationships();

        clone.items = items.ahi();

        return clone;
    }

    /// <summary>
    /// Writes two fixed header strings, then each non-null entry's own text, then a fixed closing
    /// string; the 16384 capacity is only an initial size.
    /// </summary>
    public override string ToString()
    {
        StringBuilder buffer = new StringBuilder(16384);
        
        buffer.Append(jv.vtr(24629));

        buffer.Append(jv.vtr(25084));

        foreach (ah relationship in items)
        {
            if (relationship != null)
            {
                buffer.Append(relationship.ToString());
            }
        }

        buffer.Append(jv.vtr(24967));

        return buffer.ToString();
    }

    internal ai Items
    {
        get
        {
            return items;
        }
    }
}
